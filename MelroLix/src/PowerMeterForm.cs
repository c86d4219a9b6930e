/*
 * Lists power meters in a grid bound to the meter list of a view model that every search rebuilds
 * from the search box text, so later add, edit, remove and duplicate calls go through the view
 * model of the latest search. Column 0 holds one checkbox per row. It mirrors row selection and
 * can be set for all rows by a header checkbox laid over the grid, and delete and duplicate act on
 * ticked rows. Every change reports an information or warning entry to the alarm manager and then
 * searches again to refresh the grid. Import reads a CSV file for a building chosen first, and
 * download writes a template with the matching header.
 */
using MelroLix.ViewModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class PowerMeterForm : Form
    {
        /// <summary>
        /// Created in code rather than by the designer and placed over the header cell of column 0;
        /// clicking it writes its state into every row's checkbox.
        /// </summary>
        CheckBox HeaderCheckBox;
        /// <summary>
        /// Null until the first search when the form is shown; each later search replaces it with a
        /// new instance.
        /// </summary>
        PowerMeterViewModel _viewModel;

        public PowerMeterForm()
        {
            InitializeComponent();
            InitializeDataGridView();
        }

        private void PowerMeterForm_Shown(object sender, EventArgs e)
        {
            // Builds the first view model and fills the grid, so the handlers that use _viewModel
            // have it from here on.
            Searching();
        }

        private void ItemTable_SelectionChanged(object sender, EventArgs e)
        {
            // Copies each row's selection into its checkbox, so selecting rows with the mouse,
            // including Ctrl or Shift selection, ticks exactly those rows and unticks the rest.
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                row.Cells[0].Value = row.Selected;
            }
            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
        }

        private void ItemTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
        }

        private void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                PowerMeter powerMeter = ItemTable.Rows[e.RowIndex].DataBoundItem as PowerMeter;

                Editing(powerMeter);
            }
        }

        private void HeaderCheckBox_Click(object sender, EventArgs e)
        {
            // Commits any checkbox cell still in edit mode first, so a pending edit is not applied
            // after the values written below.
            ItemTable.EndEdit();

            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                DataGridViewCheckBoxCell checkbox = row.Cells[0] as DataGridViewCheckBoxCell;

                checkbox.Value = HeaderCheckBox.Checked;
            }
            // Every row now carries the header's value, so the header state alone decides whether
            // the buttons are enabled.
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

        private void Import_ButtonClick(object sender, EventArgs e)
        {
            Importing();
        }

        private void DownloadForm_Click(object sender, EventArgs e)
        {
            Downloading();
        }

        private void Import_Click(object sender, EventArgs e)
        {
            Importing();
        }

        private void SearchWord_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Searching();
            }
        }

        /// <summary>
        /// Raised by the dialog opened in Creating while it is still open. Each item it passes is
        /// added at once and the grid refreshed, separately from the OK result that Creating
        /// handles. A null item does nothing.
        /// </summary>
        private void PowerMeterEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
        {
            if (e.Item != null)
            {
                PowerMeter powerMeter = (PowerMeter)e.Item;
                AlarmSource source;
                AlarmLevel level;
                string message;
                ActionResult actionResult = _viewModel.Add(powerMeter);

                if (actionResult.State == ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = string.Format("{0} '{1}'", Translation.ItemRegisteredMessage, powerMeter.PowerMeterName);
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = actionResult.Message;
                    AppMessageBox.Show(actionResult.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                Program.AlarmManager.Report(this, source, level, message);

                Searching();
            }
        }

        private void InitializeDataGridView()
        {
            // A row index of -1 gives the header cell of column 0; the checkbox sits 12 pixels
            // right of and below that cell's top-left corner.
            Point location = ItemTable.GetCellDisplayRectangle(0, -1, true).Location;
            HeaderCheckBox = new CheckBox();
            HeaderCheckBox.Location = new Point(location.X + 12, location.Y + 12);
            HeaderCheckBox.BackColor = Color.White;
            HeaderCheckBox.Size = new Size(16, 16);
            HeaderCheckBox.Click += new EventHandler(HeaderCheckBox_Click);
            // Added as a child control of the grid, so it is drawn on top of the header row.
            ItemTable.Controls.Add(HeaderCheckBox);

            ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
            ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
            // Columns come only from the designer, which keeps column 0 as the checkbox column
            // that every Cells[0] lookup in this class depends on.
            ItemTable.AutoGenerateColumns = false;
            ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
            ItemTable.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
        }

        private int GetCheckedCount()
        {
            int checkedRows = 0;

            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                // EditedFormattedValue includes a checkbox click that has not been committed yet,
                // so a tick made just before this is counted.
                if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                {
                    checkedRows++;
                }
            }
            return checkedRows;
        }

        private void Creating()
        {
            // A null meter opens the dialog empty, for a new entry.
            PowerMeterEditForm editForm = new PowerMeterEditForm(null);
            // Continue events are handled only while this dialog is open; the handler is removed
            // after it closes.
            editForm.RaiseContinueEvent += PowerMeterEditForm_RaiseContinueEvent;
            DialogResult result = editForm.ShowDialog();

            if (result == DialogResult.OK)
            {
                AlarmSource source;
                AlarmLevel level;
                string message;
                ActionResult actionResult = _viewModel.Add(editForm.PowerMeter);

                if (actionResult.State == ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = string.Format("{0} '{1}'", Translation.ItemRegisteredMessage, editForm.PowerMeter.PowerMeterName);
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = actionResult.Message;
                    AppMessageBox.Show(actionResult.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // On failure this opens a fresh empty dialog by calling itself. When that
                    // nested call returns, this call still reports its own warning and searches.
                    Creating();
                }
                Program.AlarmManager.Report(this, source, level, message);

                Searching();
            }
            editForm.RaiseContinueEvent -= PowerMeterEditForm_RaiseContinueEvent;
            editForm.Dispose();
        }

        private void Editing(PowerMeter powerMeter)
        {
            // The dialog opens filled with the chosen meter; its result is read back from
            // editForm.PowerMeter.
            PowerMeterEditForm editForm = new PowerMeterEditForm(powerMeter);
            DialogResult result = editForm.ShowDialog();

            if (result == DialogResult.OK)
            {
                AlarmSource source;
                AlarmLevel level;
                string message;
                ActionResult actionResult = _viewModel.Edit(editForm.PowerMeter);

                if (actionResult.State == ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = string.Format("{0} '{1}'", Translation.ItemEditedMessage, editForm.PowerMeter.PowerMeterName);
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = actionResult.Message;
                    AppMessageBox.Show(actionResult.Message, Translation.Edit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The dialog reopens with the rejected values from editForm.PowerMeter so they
                    // can be corrected. This repeats until an edit succeeds or the dialog is
                    // cancelled, and each level reports and searches as it returns.
                    Editing(editForm.PowerMeter);
                }
                Program.AlarmManager.Report(this, source, level, message);

                Searching();
            }
            editForm.Dispose();
        }

        private void Deleting()
        {
            int checkedRows = GetCheckedCount();
            if (checkedRows == 0)
            {
                return;
            }
            // Nothing is removed unless the user answers Yes.
            DialogResult result = AppMessageBox.Show(Translation.ItemDeleteSelectedMessage, Translation.Delete, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (result == DialogResult.Yes)
            {
                AlarmSource source;
                AlarmLevel level;
                string message;

                foreach (DataGridViewRow row in ItemTable.Rows)
                {
                    if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                    {
                        PowerMeter powerMeter = row.DataBoundItem as PowerMeter;

                        if (powerMeter != null)
                        {
                            ActionResult actionResult = _viewModel.Remove(powerMeter.PowerMeterId);

                            if (actionResult.State == ActionState.Success)
                            {
                                // The meter id is dropped from the data connection settings only
                                // after the view model removal has succeeded.
                                Program.SettingsManager.Settings.DataConnections.RemoveMeter(powerMeter.PowerMeterId);
                                source = AlarmSource.InputDataModify;
                                level = AlarmLevel.Information; 
                                message = string.Format("{0} '{1}'", Translation.ItemDeletedMessage, powerMeter.PowerMeterName);
                            }
                            else
                            {
                                source = AlarmSource.InputDataWarning;
                                level = AlarmLevel.Warning;
                                message = actionResult.Message;
                                AppMessageBox.Show(actionResult.Message, Translation.Delete, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            // Each ticked row is logged as one alarm entry. If three meters are
                            // deleted and one fails, the log gets two information entries and one
                            // warning.
                            Program.AlarmManager.Report(this, source, level, message);
                        }
                    }
                }
                // The grid is rebound once after the loop, which drops the removed meters from the
                // view.
                Searching();
            }
        }

        private void Searching()
        {
            // A new view model is built for the current search text and the binding source is
            // pointed at its list. The label then shows the bound count, for example 12 followed
            // by the Entries text.
            _viewModel = new PowerMeterViewModel(SearchWord.Text);
            ItemsBindingSource.DataSource = _viewModel.PowerMeters;
            // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
            ItemTable.DataSource = null;
            ItemTable.DataSource = ItemsBindingSource;
            SearchResults.Text = string.Format("{0} {1}", ItemsBindingSource.Count, Translation.Entries);
        }

        private void Duplicating()
        {
            AlarmSource source;
            AlarmLevel level;
            string message;
            // A single Random serves the whole loop. Random instances created in quick succession
            // on .NET Framework share a time-based seed and would give the same number.
            Random random = new Random();

            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                {
                    PowerMeter powerMeter = row.DataBoundItem as PowerMeter;

                    if (powerMeter != null)
                    {
                        // The new name is the PowerMeter text, a space and a number from 1000 to
                        // 9998, since the upper bound of Next is exclusive. For example, the
                        // PowerMeter text followed by " 4821".
                        PowerMeter newPowerMeter = powerMeter.Duplicate(string.Format("{0} {1}", Translation.PowerMeter, random.Next(1000, 9999)));

                        ActionResult actionResult = _viewModel.Add(newPowerMeter);

                        if (actionResult.State == ActionState.Success)
                        {
                            source = AlarmSource.InputDataModify;
                            level = AlarmLevel.Information;
                            message = string.Format("{0} '{1}'", Translation.ItemDuplicateMessage, newPowerMeter.PowerMeterName);
                        }
                        else
                        {
                            source = AlarmSource.InputDataWarning;
                            level = AlarmLevel.Warning;
                            message = actionResult.Message;
                            AppMessageBox.Show(actionResult.Message, Translation.Duplicate, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        Program.AlarmManager.Report(this, source, level, message);
                    }
                }
            }
            Searching();
        }

        private void Downloading()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                DefaultExt = "csv",
                Filter = "CSV (쉼표로 분리) (*.csv)|*.csv",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                FileName = string.Format("{0}_{1:yyyyMMddHHmmss}", Translation.PowerMeter, DateTime.Now),
            };

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Passing false overwrites an existing file. Encoding.UTF8 writes a byte order
                // mark, and Importing reads the file back with the same encoding.
                using (StreamWriter sw = new StreamWriter(saveFileDialog.FileName, false, Encoding.UTF8))
                {
                    StringBuilder sb = new StringBuilder();

                    // These twelve header names set the column order. Importing skips this line
                    // and hands the fields of each later line to PowerMeter.Substitute by
                    // position.
                    sb.Append("Name,");
                    sb.Append("Purpose,");
                    sb.Append("Manufacturer,");
                    sb.Append("Model,");
                    sb.Append("Location,");
                    sb.Append("ManagementLevel,");
                    sb.Append("CalibrationCycel,");
                    sb.Append("HighCurrent,");
                    sb.Append("LowCurrent,");
                    sb.Append("HighVoltage,");
                    sb.Append("LowVoltage,");
                    sb.Append("Correction");

                    sw.WriteLine(sb.ToString());
                    // One sample row with the same twelve fields follows the header.
                    sw.WriteLine(",없음,,,,3,24개월,1,1,1,1,0");
                }
            }
        }

        private void Importing()
        {
            // The building is chosen first, and its id is applied to every imported row.
            // Cancelling either dialog ends the import with no change.
            BuildingSelectForm buildingSelectForm = new BuildingSelectForm();
            DialogResult buildingResult = buildingSelectForm.ShowDialog();

            if (buildingResult == DialogResult.OK)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog()
                {
                    DefaultExt = "csv",
                    Filter = "CSV (쉼표로 분리) (*.csv)|*.csv",
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                };
                DialogResult fileResult = openFileDialog.ShowDialog();

                if (fileResult == DialogResult.OK)
                {
                    UseWaitCursor = true;
                    int totalRows = 0;
                    int importedRows = 0;

                    using (StreamReader sr = new StreamReader(openFileDialog.FileName, Encoding.UTF8))
                    {
                        // The first line is discarded as the header, whatever it contains.
                        sr.ReadLine();

                        while (!sr.EndOfStream)
                        {
                            // Fields are split on every comma with no quote handling, so a value
                            // that contains a comma shifts all later fields by one.
                            string[] splitText = sr.ReadLine().Split(',');
                            totalRows++;

                            // A row for which Substitute returns null counts toward totalRows
                            // only, just like a row whose Add fails.
                            PowerMeter powerMeter = PowerMeter.Substitute(buildingSelectForm.BuildingId, splitText);

                            if (powerMeter != null)
                            {
                                ActionResult result = _viewModel.Add(powerMeter);

                                if (result.State == ActionState.Success)
                                    importedRows++;
                            }
                            // Pauses the UI thread for 50 ms per row, so a file with 200 rows
                            // takes at least 10 seconds.
                            System.Threading.Thread.Sleep(50);
                        }
                    }
                    UseWaitCursor = false;

                    // If every row was added, an information entry records the total. Otherwise a
                    // warning records both counts, for example 10 rows with 8 added. A file with
                    // only a header gives 0 and 0 and is logged as information.
                    if ((totalRows - importedRows) == 0)
                        Program.AlarmManager.Report(this, AlarmSource.Application, AlarmLevel.Information, string.Format("{0}개의 전력량계 정보를 일괄 등록했습니다.", totalRows));
                    else
                        Program.AlarmManager.Report(this, AlarmSource.Application, AlarmLevel.Warning, string.Format("{0}개 중 {1}개의 전력량계 정보만 등록했습니다.", totalRows, importedRows));
                                        
                    Searching();
                }
            }
            buildingSelectForm.Dispose();
        }
    }
}
