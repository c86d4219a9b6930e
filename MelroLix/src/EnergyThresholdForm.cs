/*
 * Lists the monthly energy upper limits for one building, year and month, and lets the user
 * create, edit and delete them. The constructor fills the year, month and building pickers and
 * puts a checkbox in the grid header. The Shown handler then selects the current year and month
 * and runs the first search. Searching builds a new _viewModel and binds the grid to its list, and
 * every later Add, Edit and Remove goes through that view model. Each outcome is reported to
 * Program.AlarmManager, as information on success or as a warning on failure; failures are also
 * shown in a message box, and the grid is searched again afterwards.
 */
using MelroLix.Properties;
using MelroLix.ViewModels;
using Renmevik.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class EnergyThresholdForm : Form
    {
        /// <summary>
        /// Created in code, not in the designer, and laid over the header of the first grid column,
        /// so one click checks or clears every row's delete box.
        /// </summary>
        private CheckBox HeaderCheckBox;
        private List<CustomValue> _yearsDataSource;
        private List<CustomValue> _monthesDataSource;
        /// <summary>
        /// Replaced on every search that has a building selected, so Add, Edit and Remove act on
        /// the view model of the most recent such search.
        /// </summary>
        private EnergyThresholdViewModel _viewModel;

        public EnergyThresholdForm()
        {
            InitializeComponent();

            InitializeYearAndMonth();
            InitializeBuildings();
            InitializeDataGridView();
        }

        private void EnergyThresholdForm_Shown(object sender, EventArgs e)
        {
            // Preselects today's period, so the first list shown is for the current month.
            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Monthes.ComboBox.SelectedValue = DateTime.Today.Month;

            Searching();
        }

        private void ItemTable_SelectionChanged(object sender, EventArgs e)
        {
            // Mirrors row selection into the delete checkbox column, so selecting rows with the
            // mouse or keyboard also marks them for Deleting.
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                row.Cells["DeleteColumn"].Value = row.Selected;
            }

            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = ItemTable.IsAnySelected();
        }

        private void ItemTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = ItemTable.IsAnySelected();
        }

        private void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the column header, so double-clicking a header opens no editor.
            if (e.RowIndex >= 0)
            {
                EnergyThreshold threshold = ItemTable.Rows[e.RowIndex].DataBoundItem as EnergyThreshold;
                Editing(threshold);
            }
        }

        private void HeaderCheckBox_Click(object sender, EventArgs e)
        {
            // Commits any cell edit in progress first, so a checkbox still being edited does not
            // keep its own value over the one set below.
            ItemTable.EndEdit();

            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                (row.Cells["DeleteColumn"] as DataGridViewCheckBoxCell).Value = HeaderCheckBox.Checked;
            }
            Delete.Enabled = HeaderCheckBox.Checked;
        }

        private void Buildings_DropDown(object sender, EventArgs e)
        {
            ToolStripComboBox combo = sender as ToolStripComboBox;

            // Starts from the current drop-down width, so the list can grow to fit the widest name
            // but never shrinks.
            int width = combo.DropDownWidth;
            Graphics g = combo.ComboBox.CreateGraphics();
            Font font = combo.Font;

            int vertScrollBarWidth;
            // A scroll bar appears only when there are more items than MaxDropDownItems, so its
            // width is reserved only then; with 12 buildings, a limit of 8, a 17-pixel bar and a
            // widest name of 210 pixels, the width becomes 227.
            if (combo.Items.Count > combo.MaxDropDownItems)
            {
                vertScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            }
            else
            {
                vertScrollBarWidth = 0;
            }

            foreach (Building item in combo.Items)
            {
                int newWidth = (int)g.MeasureString(item.BuildingName, font).Width + vertScrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            combo.DropDownWidth = width;
            g.Dispose();
        }

        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox combo = sender as ToolStripComboBox;

            Graphics g = combo.ComboBox.CreateGraphics();
            Font font = combo.Font;

            Building item = combo.SelectedItem as Building;
            if (item != null)
            {
                // Buildings has AutoSize off, so this width is applied as set: a 150-pixel name
                // plus a 17-pixel scroll bar plus 20 gives 187 pixels.
                combo.Width = (int)g.MeasureString(item.BuildingName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
            }
            g.Dispose();
        }

        private void CreateNew_Click(object sender, EventArgs e)
        {
            Creating();
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            Deleting();
        }

        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        private void EnergyThresholdEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
        {
            // Items that the edit dialog sends through its continue event while Creating has it
            // open are saved and logged here, and the grid is refreshed each time. Unlike
            // Creating's failure path, a failure here does not reopen any dialog. A null item is
            // ignored.
            if (e.Item != null)
            {
                EnergyThreshold threshold = (EnergyThreshold)e.Item;
                AlarmSource source;
                AlarmLevel level;
                string message;

                ActionResult result = _viewModel.Add(threshold);
                if (result.State == ActionState.Success)
                {
                    StringBuilder sb = new StringBuilder();

                    sb.Append(Translation.ItemRegisteredMessage);
                    // The log text is the translated prefix followed by the building, the energy
                    // source, and the year and month texts joined with no separator.
                    sb.Append(" '에너지 소비량 상한치 (" + threshold.BuildingName + ",");
                    sb.Append(threshold.EnergySourceName + ",");
                    sb.Append(threshold.TargetYearText + threshold.TargetMonthText + ")'");

                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = sb.ToString();
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = result.Message;

                    AppMessageBox.Show(result.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                Program.AlarmManager.Report(this, source, level, message);
                Searching();
            }
        }

        private void InitializeYearAndMonth()
        {
            int baseYear = Program.SettingsManager.Settings.BaseYear;
            // The year list is inclusive at both ends and holds 101 entries: a base year of 2000
            // gives 2000 through 2100.
            int endYear = baseYear + 100;

            _yearsDataSource = new List<CustomValue>();
            for (int i = baseYear; i <= endYear; i++)
            {
                _yearsDataSource.Add(new CustomValue { Name = Helper.YearToString(i), Value = i });
            }

            _monthesDataSource = new List<CustomValue>();
            for (int i = 1; i <= 12; i++)
            {
                _monthesDataSource.Add(new CustomValue { Name = Helper.MonthToShortString(i), Value = i });
            }

            // Display and value members are set before the data source, so the first binding
            // already shows Name and returns Value.
            Years.ComboBox.DisplayMember = "Name";
            Years.ComboBox.ValueMember = "Value";
            Years.ComboBox.DataSource = _yearsDataSource;

            Monthes.ComboBox.DisplayMember = "Name";
            Monthes.ComboBox.ValueMember = "Value";
            Monthes.ComboBox.DataSource = _monthesDataSource;
        }

        private void InitializeBuildings()
        {
            Buildings.ComboBox.DataSource = EnergyThresholdViewModel.Buildings;
            Buildings.ComboBox.DisplayMember = "BuildingName";
            Buildings.ComboBox.ValueMember = "BuildingId";
        }

        private void InitializeDataGridView()
        {
            // Column 0 with row -1 is the header cell of the first column; the checkbox is offset
            // 12 pixels into it and added to the grid's own controls, so it stays with the grid.
            Point location = ItemTable.GetCellDisplayRectangle(0, -1, true).Location;
            this.HeaderCheckBox = new CheckBox();
            this.HeaderCheckBox.Location = new Point(location.X + 12, location.Y + 12);
            this.HeaderCheckBox.BackColor = Color.White;
            this.HeaderCheckBox.Size = new Size(16, 16);
            this.HeaderCheckBox.Click += HeaderCheckBox_Click;
            ItemTable.Controls.Add(this.HeaderCheckBox);

            ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
            ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font, FontStyle.Bold);
            // Only the designer's columns are shown, each bound through its DataPropertyName.
            ItemTable.AutoGenerateColumns = false;

            ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
            ItemTable.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
        }

        private void Creating()
        {
            var frm = new EnergyThresholdEditForm(null);
            // This subscription lasts only while this dialog is open and is removed at the end, so
            // edit dialogs never reach the continue handler.
            frm.RaiseContinueEvent += EnergyThresholdEditForm_RaiseContinueEvent;

            if (frm.ShowDialog() == DialogResult.OK)
            {
                AlarmSource source;
                AlarmLevel level;
                string message;

                ActionResult result = _viewModel.Add(frm.Threshold);
                if (result.State == ActionState.Success)
                {
                    StringBuilder sb = new StringBuilder();

                    sb.Append(Translation.ItemRegisteredMessage);
                    sb.Append(" '에너지 소비량 상한치 (" + frm.Threshold.BuildingName + ",");
                    sb.Append(frm.Threshold.EnergySourceName + ",");
                    sb.Append(frm.Threshold.TargetYearText + frm.Threshold.TargetMonthText + ")'");

                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = sb.ToString();
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = result.Message;

                    AppMessageBox.Show(result.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // On failure the error is shown and a new, empty dialog opens by recursion.
                    // The warning for this attempt is reported only after that nested call
                    // returns, so it is logged after the alarms of any later attempts.
                    Creating();
                }

                Program.AlarmManager.Report(this, source, level, message);
                Searching();
            }

            frm.RaiseContinueEvent -= EnergyThresholdEditForm_RaiseContinueEvent;
            frm.Dispose();
        }

        private void Editing(EnergyThreshold threshold)
        {
            EnergyThresholdEditForm frm = new EnergyThresholdEditForm(threshold);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                AlarmSource source;
                AlarmLevel level;
                string message;

                ActionResult result = _viewModel.Edit(frm.Threshold);
                if (result.State == ActionState.Success)
                {
                    StringBuilder sb = new StringBuilder();

                    sb.Append(Translation.ItemEditedMessage);
                    sb.Append(" '에너지 소비량 상한치 (" + frm.Threshold.BuildingName + ",");
                    sb.Append(frm.Threshold.EnergySourceName + ",");
                    sb.Append(frm.Threshold.TargetYearText + frm.Threshold.TargetMonthText + ")'");

                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = sb.ToString();
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = result.Message;

                    AppMessageBox.Show(result.Message, Translation.Edit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The dialog is reopened with the values the user entered, so they can be
                    // corrected rather than typed again. As in Creating, this attempt's warning is
                    // reported after the nested call returns.
                    Editing(frm.Threshold);
                }

                Program.AlarmManager.Report(this, source, level, message);
                Searching();
            }
            frm.Dispose();
        }

        private void Deleting()
        {
            //아이템 삭제
            if (AppMessageBox.Show(Translation.ItemDeleteSelectedMessage, Translation.Delete, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                AlarmSource source;
                AlarmLevel level;
                string message;

                foreach (DataGridViewRow row in ItemTable.Rows)
                {
                    // EditedFormattedValue includes a check the user has just clicked but not yet
                    // committed, so that row is still deleted.
                    bool chked = Convert.ToBoolean(row.Cells["DeleteColumn"].EditedFormattedValue);
                    if (chked)
                    {
                        EnergyThreshold threshold = (EnergyThreshold)row.DataBoundItem;
                        if (threshold != null)
                        {
                            // Each checked row is removed and reported on its own, and a failure
                            // shows its message and moves on to the next row. The grid is searched
                            // again only once, after the loop.
                            ActionResult result = _viewModel.Remove(threshold);
                            if (result.State == ActionState.Success)
                            {
                                StringBuilder sb = new StringBuilder();

                                sb.Append(Translation.ItemDeletedMessage);
                                sb.Append(" '에너지 소비량 상한치 (" + threshold.BuildingName + ",");
                                sb.Append(threshold.EnergySourceName + ",");
                                sb.Append(threshold.TargetYearText + threshold.TargetMonthText + ")'");

                                source = AlarmSource.InputDataModify;
                                level = AlarmLevel.Information;
                                message = sb.ToString();
                            }
                            else
                            {
                                source = AlarmSource.InputDataWarning;
                                level = AlarmLevel.Warning;
                                message = result.Message;

                                AppMessageBox.Show(result.Message, Translation.Delete, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            Program.AlarmManager.Report(this, source, level, message);
                        }
                    }
                }
                Searching();
            }
        }

        private void Searching()
        {
            // The year and month casts assume both pickers have a selection, which their data
            // sources and the Shown handler provide.
            Building building = Buildings.SelectedItem as Building;
            int year = ((CustomValue)Years.SelectedItem).Value;
            int month = ((CustomValue)Monthes.SelectedItem).Value;

            // With no building selected, the binding source keeps its previous list, and the count
            // below reflects that old list.
            if (building != null)
            {
                _viewModel = new EnergyThresholdViewModel(building.BuildingId, year, month);
                ItemsBindingSource.DataSource = _viewModel.EnergyThresholds;
                // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
                ItemTable.DataSource = null;
                ItemTable.DataSource = ItemsBindingSource;
            }

            // The count comes from the binding source, so it matches the rows currently bound to
            // the grid.
            SearchResults.Text = string.Format("{0} {1}", ItemsBindingSource.Count, Translation.Entries);
        }
    }
}
