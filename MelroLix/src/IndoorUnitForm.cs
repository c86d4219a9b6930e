/*
 * Manages air-conditioner indoor units in a grid: each search builds a fresh IndoorUnitViewModel
 * from the search text, binds its IndoorUnits list to the grid, and every later add, edit, remove
 * or import goes through that same view model. Column 0 holds checkboxes that follow row
 * selection, and together with a header checkbox they decide which rows Delete and Duplicate act
 * on and whether those buttons are enabled. Each change is reported to Program.AlarmManager, as
 * information on success or as a warning on failure, and then the list is searched again so the
 * grid shows the stored state. Searching must run, which the Shown event does, before any command
 * that uses _ViewModel.
 */
using MelroLix.ViewModels;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class IndoorUnitForm : Form
    {
        #region Fields

        /// <summary>
        /// Select-all box drawn over the header cell of column 0; it is created in code because the
        /// designer has no header checkbox.
        /// </summary>
        private CheckBox HeaderCheckBox;

        /// <summary>
        /// Replaced on every search, so commands always act on the view model behind the rows
        /// currently shown.
        /// </summary>
        private IndoorUnitViewModel _ViewModel;

        #endregion

        #region Methods

        /// <summary>
        /// The grid setup runs after InitializeComponent because it needs ItemTable and its column
        /// 0 header to exist.
        /// </summary>
        public IndoorUnitForm()
        {
            InitializeComponent();
            InitializeDataGridView();
        }

        /// <summary>
        /// The first load waits for Shown rather than the constructor, so the grid is populated
        /// only once the window is visible.
        /// </summary>
        private void IndoorUnitForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        /// <summary>
        /// Selection drives the checkboxes: each row's column 0 value is overwritten with its
        /// selected state, so selecting rows checks them and deselecting unchecks them.
        /// </summary>
        private void ItemTable_SelectionChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                row.Cells[0].Value = row.Selected;
            }

            // The header box and the Delete and Duplicate buttons are recomputed from the grid
            // after every change to the checkboxes.
            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
        }

        /// <summary>
        /// Covers clicks on a checkbox cell itself, which change the check state without going
        /// through SelectionChanged.
        /// </summary>
        private void ItemTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
        }

        private void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                DataGridViewRow row = ItemTable.Rows[e.RowIndex];
                IndoorUnit item = row.DataBoundItem as IndoorUnit;
                Editing(item);
            }
        }

        /// <summary>
        /// Sets every row's column 0 to the header box state; Delete and Duplicate are enabled only
        /// when the header box is checked.
        /// </summary>
        private void HeaderCheckBox_Click(object sender, EventArgs e)
        {
            // Commits any checkbox still in edit mode first, so the value it is editing does not
            // win over the one written below.
            ItemTable.EndEdit();

            foreach (DataGridViewRow row in ItemTable.Rows)
                if (row.Cells[0] as DataGridViewCheckBoxCell != null)
                    (row.Cells[0] as DataGridViewCheckBoxCell).Value = HeaderCheckBox.Checked;

            Delete.Enabled = Duplicate.Enabled = HeaderCheckBox.Checked;
        }

        private void CreateNew_Click(object sender, EventArgs e)
        {
            Creating();
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            Deleting();
        }

        private void Duplicate_Click(object sender, EventArgs e)
        {
            Duplicating();
        }

        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        private void SearchWord_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Searching();
            }
        }

        private void DownloadForm_Click(object sender, EventArgs e)
        {
            Downloading();
        }

        private void Import_ButtonClick(object sender, EventArgs e)
        {
            Importing();
        }

        /// <summary>
        /// Adds the item that the edit dialog sends through its continue event while the dialog
        /// stays open, and on failure shows the error without reopening anything.
        /// </summary>
        private void IndoorUnitEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
        {
            if (e.Item != null)
            {
                IndoorUnit item = (IndoorUnit)e.Item;
                ActionResult result = _ViewModel.Add(item);
                AlarmSource source;
                AlarmLevel level;
                string message;

                if (result.State == ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = $"에어컨 실내기 '{item.IndoorUnitName}'이(가) 등록되었습니다.";
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = result.Message;
                    AppMessageBox.Show(result.Message, "새로 만들기", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Success and failure are both reported, and the grid is reloaded either way.
                Program.AlarmManager.Report(this, source, level, message);
                Searching();
            }
        }
        private void InitializeDataGridView()
        {
            // Row index -1 addresses the header row, so this is the top-left corner of the header
            // cell in column 0; the box sits 12 pixels in from there.
            Point pos = ItemTable.GetCellDisplayRectangle(0, -1, true).Location;
            HeaderCheckBox = new CheckBox() { Location = new Point(pos.X + 12, pos.Y + 12), BackColor = Color.White, Size = new Size(16, 16) };
            HeaderCheckBox.Click += new EventHandler(HeaderCheckBox_Click);
            // Adding the box to the grid's own controls keeps its position relative to the grid.
            ItemTable.Controls.Add(HeaderCheckBox);

            ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
            ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
            ItemTable.AutoGenerateColumns = false;
            ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
            ItemTable.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
        }

        /// <summary>
        /// EditedFormattedValue also counts a checkbox whose toggle has not yet been committed to
        /// the cell value.
        /// </summary>
        private int GetCheckedCount()
        {
            int count = 0;

            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                    count += 1;
            }

            return count;
        }

        /// <summary>
        /// Opens an empty edit dialog and adds its unit when the dialog returns OK; Cancel adds and
        /// reports nothing.
        /// </summary>
        private void Creating()
        {
            IndoorUnitEditForm form = new IndoorUnitEditForm(null);
            // Subscribed only for the life of this dialog and removed below, so each dialog adds
            // items through this form only while it is shown.
            form.RaiseContinueEvent += IndoorUnitEditForm_RaiseContinueEvent;

            if (form.ShowDialog() == DialogResult.OK)
            {
                ActionResult result = _ViewModel.Add(form.IndoorUnit);
                AlarmSource source;
                AlarmLevel level;
                string message;

                if (result.State == ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = $"에어컨 실내기 '{form.IndoorUnit.IndoorUnitName}'이(가) 등록되었습니다.";
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = result.Message;
                    AppMessageBox.Show(result.Message, "새로 만들기", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // On failure a new empty dialog opens at once by recursion; the warning for
                    // the failed attempt is reported, and the grid reloaded, only after that
                    // nested dialog and its own handling have finished.
                    Creating();
                }

                Program.AlarmManager.Report(this, source, level, message);
                Searching();
            }

            form.RaiseContinueEvent -= IndoorUnitEditForm_RaiseContinueEvent;
            form.Dispose();
        }

        /// <summary>
        /// Opens the dialog on an existing unit and saves it through Edit only when the dialog
        /// returns OK.
        /// </summary>
        private void Editing(IndoorUnit indoorUnit)
        {
            IndoorUnitEditForm form = new IndoorUnitEditForm(indoorUnit);

            if (form.ShowDialog() == DialogResult.OK)
            {
                ActionResult result = _ViewModel.Edit(form.IndoorUnit);
                AlarmSource source;
                AlarmLevel level;
                string message;

                if (result.State == ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = $"에어컨 실내기 '{form.IndoorUnit.IndoorUnitName}'의 정보가 수정되었습니다.";
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = result.Message;
                    AppMessageBox.Show(result.Message, "에어컨 실내기 정보 수정", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Reopens the dialog with the values the user just entered, so a rejected edit
                    // can be corrected without retyping; the warning is reported after that nested
                    // call returns.
                    Editing(form.IndoorUnit);
                }

                Program.AlarmManager.Report(this, source, level, message);
                Searching();
            }
            form.Dispose();
        }

        /// <summary>
        /// The confirmation shows the checked count, which can be 0. Each checked row is removed on
        /// its own, so a failure on one row does not stop the others.
        /// </summary>
        private void Deleting()
        {
            int selectedCount = GetCheckedCount();

            if (AppMessageBox.Show(string.Format("{0}건의 항목을 삭제합니다. 정말 삭제합니까?", selectedCount), "삭제", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                foreach (DataGridViewRow row in ItemTable.Rows)
                {
                    if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue) == true)
                    {
                        IndoorUnit item = (IndoorUnit)row.DataBoundItem;
                        if (item != null)
                        {
                            ActionResult result = _ViewModel.Remove(item.IndoorUnitId);
                            AlarmSource source;
                            AlarmLevel level;
                            string message;

                            if (result.State == ActionState.Success)
                            {
                                // A unit is removed from the data-connection settings only after
                                // the view model has removed it, which keeps the settings in line
                                // with what is stored.
                                Program.SettingsManager.Settings.DataConnections.RemoveMeter(item.IndoorUnitId);

                                source = AlarmSource.InputDataModify;
                                level = AlarmLevel.Information;
                                message = $"에어컨 실내기 '{item.IndoorUnitName}'이(가) 삭제되었습니다.";
                            }
                            else
                            {
                                source = AlarmSource.InputDataWarning;
                                level = AlarmLevel.Warning;
                                message = result.Message;
                                AppMessageBox.Show(result.Message, "에어컨 실내기 정보 삭제", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            Program.AlarmManager.Report(this, source, level, message);
                        }
                    }
                }

                // The grid is reloaded once, after the loop, because rebinding during the loop
                // would change the rows being iterated.
                Searching();
            }
        }

        /// <summary>
        /// Rebuilding the view model runs the query again: the SearchWord text is passed to it, the
        /// binding source is given the new list, and the label shows the bound count, for example
        /// "총 3건" for three rows.
        /// </summary>
        private void Searching()
        {
            _ViewModel = new IndoorUnitViewModel(SearchWord.Text);
            ItemsBindingSource.DataSource = _ViewModel.IndoorUnits;
            // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
            ItemTable.DataSource = null;
            ItemTable.DataSource = ItemsBindingSource;
            SearchResults.Text = string.Format("총 {0}건", ItemsBindingSource.Count);
        }

        /// <summary>
        /// Adds a copy of every checked unit under a generated name and reports each one; a
        /// rejected copy shows its error and the loop continues with the next row.
        /// </summary>
        private void Duplicating()
        {
            Random rand = new Random();

            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue) == true)
                {
                    IndoorUnit item = (IndoorUnit)row.DataBoundItem;
                    if (item != null)
                    {
                        // Random.Next excludes its upper bound, so the suffix is a four-digit
                        // number from 1000 to 9998, for example "_4521".
                        IndoorUnit duplicatedUnit = item.Duplicate(string.Format("에어컨 실내기_{0}", rand.Next(1000, 9999)));
                        ActionResult result = _ViewModel.Add(duplicatedUnit);
                        AlarmSource source;
                        AlarmLevel level;
                        string message;

                        if (result.State == ActionState.Success)
                        {
                            source = AlarmSource.InputDataModify;
                            level = AlarmLevel.Information;
                            message = $"에어컨 실내기 '{item.IndoorUnitName}'이(가) '{duplicatedUnit.IndoorUnitName}'로 복제되었습니다.";
                        }
                        else
                        {
                            source = AlarmSource.InputDataWarning;
                            level = AlarmLevel.Warning;
                            message = result.Message;
                            AppMessageBox.Show(result.Message, "복제하기", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        Program.AlarmManager.Report(this, source, level, message);
                    }
                }
            }

            Searching();
        }

        /// <summary>
        /// Writes a blank CSV template and does not touch any data; Cancel writes nothing.
        /// </summary>
        private void Downloading()
        {
            SaveFileDialog saveFile = new SaveFileDialog()
            {
                DefaultExt = "csv",
                Filter = "CSV (쉼표로 분리) (*.csv)|*.csv",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                FileName = string.Format("에어컨실내기_{0:yyyyMMddHHmmss}", DateTime.Now)
            };

            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                // Encoding.UTF8 writes a byte-order mark, so spreadsheet programs read the Korean
                // text correctly.
                using (StreamWriter writer = new StreamWriter(saveFile.FileName, false, Encoding.UTF8))
                {
                    StringBuilder builder = new StringBuilder();
                    builder.Append("Name,");
                    builder.Append("UnitCode,");
                    builder.Append("Manufacturer,");
                    builder.Append("ModelName,");
                    builder.Append("Location");

                    writer.WriteLine(builder.ToString());
                    // Adds one data row of five empty fields under the five header names.
                    writer.WriteLine(",,,,");
                }
            }
        }

        /// <summary>
        /// The building is chosen first, and every imported row is added under that BuildingId;
        /// cancelling either dialog imports nothing.
        /// </summary>
        private void Importing()
        {
            BuildingSelectForm buildingSelect = new BuildingSelectForm();
            if (buildingSelect.ShowDialog() == DialogResult.OK)
            {
                OpenFileDialog openFile = new OpenFileDialog()
                {
                    DefaultExt = "csv",
                    Filter = "CSV (쉼표로 분리) (*.csv)|*.csv",
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
                };

                if (openFile.ShowDialog() == DialogResult.OK)
                {
                    int allItems = 0;
                    int importedItems = 0;

                    using (StreamReader reader = new StreamReader(openFile.FileName, Encoding.UTF8))
                    {
                        // Skips the header line that Downloading writes.
                        reader.ReadLine();

                        while (!reader.EndOfStream)
                        {
                            string line = reader.ReadLine();
                            // Plain comma split: fields are not unquoted, so a value that contains
                            // a comma spreads over more than one token.
                            string[] tokens = line.Split(',');
                            // Every line read counts toward the total, blank ones included, so any
                            // line that Substitute turns into null or that Add rejects appears as
                            // not imported.
                            allItems++;

                            IndoorUnit item = IndoorUnit.Substitute(buildingSelect.BuildingId, tokens);
                            if (item != null && _ViewModel.Add(item).State == ActionState.Success)
                                importedItems++;
                        }
                    }

                    // For example, 5 lines with 4 added reports a warning saying only 4 of 5 were
                    // registered, while 5 of 5 reports information; an empty file reports 0
                    // registered as information.
                    if (allItems - importedItems == 0)
                        Program.AlarmManager.Report(this, AlarmSource.Application, AlarmLevel.Information, string.Format("{0}개의 에어컨 실내기 정보를 일괄 등록했습니다.", allItems));
                    else
                        Program.AlarmManager.Report(this, AlarmSource.Application, AlarmLevel.Warning, string.Format("{0}개 중 {1}개의 에어컨 실내기 정보만 등록했습니다.", allItems, importedItems));

                    Searching();
                }
            }
            buildingSelect.Dispose();
        }

        #endregion
    }
}
