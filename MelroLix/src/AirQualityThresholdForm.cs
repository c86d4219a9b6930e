/*
 * Lists the indoor air quality limit entries stored for one meter and year, and lets the operator
 * add, edit and delete them through a grid. The constructor fills the year, building and meter
 * drop-downs, then prepares the grid. Shown selects the current year and runs the first search.
 * Each search replaces _viewModel, which Add, Edit and Remove then go through, so a change only
 * works after a search has found a meter. Every add, edit or delete is reported to
 * Program.AlarmManager as information on success or as a warning on failure, and the grid is then
 * reloaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ViewModels;

namespace MelroLix
{
    public partial class AirQualityThresholdForm : Form
    {
        /// <summary>
        /// Select-all box built in code rather than in the designer and laid over the header of the
        /// check column; it is kept in step with the per-row check cells by the selection and click
        /// handlers.
        /// </summary>
        private CheckBox HeaderCheckBox;
        private List<CustomValue> _yearsDataSource;
        /// <summary>
        /// Rebuilt on every search for the chosen meter and year, and null until a search has found
        /// a meter.
        /// </summary>
        private ViewModels.AirQualityThresholdViewModel _viewModel;


        public AirQualityThresholdForm()
        {
            // The fill order matters: the meter list is read from the selected building, so
            // buildings must be bound before InitializeMeters runs.
            InitializeComponent();

            InitializeYears();
            InitializeBuildings();
            InitializeMeters();
            InitializeDataGridView();
        }

        /* Event Handlers */

        private void AirQualityThresholdForm_Shown(object sender, EventArgs e)
        {
            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Searching();
        }

        private void ItemTable_SelectionChanged(object sender, EventArgs e)
        {
            // Copies row selection into the check column (column 0), so selecting rows with the
            // mouse or keyboard also checks them for Deleting.
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                row.Cells[0].Value = row.Selected;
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
            // RowIndex is -1 for a double-click on the column header, which has no bound item.
            if (e.RowIndex >= 0)
            {
                var threshold = ItemTable.Rows[e.RowIndex].DataBoundItem as AirQualityThreshold;
                Editing(threshold);
            }
        }

        private void HeaderCheckBox_Click(object sender, EventArgs e)
        {
            // Commits any pending edit in a check cell first, so the value written below is not
            // overwritten when that edit ends.
            ItemTable.EndEdit();

            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                var itemCheckBox = row.Cells[0] as DataGridViewCheckBoxCell;
                itemCheckBox.Value = HeaderCheckBox.Checked;
            }

            Delete.Enabled = HeaderCheckBox.Checked;

        }

        #region Resize ToolStripComboBox
        private void Buildings_DropDown(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            // The width only grows: it starts at the current DropDownWidth and is raised to the
            // widest building name. For example, with a width of 180, a longest name measuring 230
            // px and more items than MaxDropDownItems, a scroll bar width of 17 gives 247.
            var reportWidth = comboBox.DropDownWidth;
            var g = comboBox.ComboBox.CreateGraphics();
            var font = comboBox.Font;
            int vertScrollBarWidth = comboBox.Items.Count > comboBox.MaxDropDownItems ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (Building item in comboBox.Items)
            {
                newWidth = (int)g.MeasureString(item.BuildingName, font).Width + vertScrollBarWidth;

                if (reportWidth < newWidth)
                {
                    reportWidth = newWidth;
                }
            }

            g.Dispose();
            comboBox.DropDownWidth = reportWidth;
        }

        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            var g = comboBox.ComboBox.CreateGraphics();
            var font = comboBox.Font;

            var building = (Building)comboBox.SelectedItem;
            if (building != null)
            {
                // Sizes the box to the chosen name plus the scroll bar width plus 20, for example
                // 150 + 17 + 20 = 187 px.
                comboBox.Width = (int)g.MeasureString(building.BuildingName, font).Width
                                 + SystemInformation.VerticalScrollBarWidth + 20;
            }

            g.Dispose();

            // Reloads the meter list so it belongs to the newly chosen building.
            InitializeMeters();
        }

        private void AirQualityMeters_DropDown(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            // Same widening rule as Buildings_DropDown, applied to meter names.
            var reportWidth = comboBox.DropDownWidth;
            var g = comboBox.ComboBox.CreateGraphics();
            var font = comboBox.Font;
            int vertScrollBarWidth = comboBox.Items.Count > comboBox.MaxDropDownItems ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (AirQualityMeter item in comboBox.Items)
            {
                newWidth = (int)g.MeasureString(item.AirQualityMeterName, font).Width + vertScrollBarWidth;

                if (reportWidth < newWidth)
                {
                    reportWidth = newWidth;
                }
            }

            g.Dispose();
            comboBox.DropDownWidth = reportWidth;
        }
        private void AirQualityMeters_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            var g = comboBox.ComboBox.CreateGraphics();
            var font = comboBox.Font;

            var meter = (AirQualityMeter)comboBox.SelectedItem;
            if (meter != null)
            {
                comboBox.Width = (int)g.MeasureString(meter.AirQualityMeterName, font).Width
                                 + SystemInformation.VerticalScrollBarWidth + 20;
            }
            g.Dispose();
        }
        #endregion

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

        private void AirQualityThresholdEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
        {
            if (e.Item != null)
            {
                // A null Item is ignored, so nothing is added or reported. Otherwise the item is
                // added at once, and the outcome is logged and the grid reloaded, as in Creating.
                AirQualityThreshold item = (AirQualityThreshold)e.Item;

                AlarmSource source;
                AlarmLevel level;
                string message;
                var result = _viewModel.Add(item);
                if (result.State == ActionState.Success)
                {
                    var messageText = new System.Text.StringBuilder();
                    messageText.Append(Translation.ItemRegisteredMessage);
                    // The fixed text is the same as the screen title set in the designer, followed
                    // by the meter name and the year text.
                    messageText.Append(" '실내 공기질 기준 (" + item.AirQualityMeterName + ",");
                    messageText.Append(item.TargetYearText + ")'");

                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = messageText.ToString();
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = result.Message;

                    AppMessageBox.Show(result.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                Program.AlarmManager.Report(this, source, level, message);
                Searching();
            }
        }

        private void InitializeYears()
        {
            int startYear = Program.SettingsManager.Settings.BaseYear;
            // Offers 101 years, from BaseYear up to and including BaseYear + 100; for example,
            // 2020 gives 2020 through 2120.
            int endYear = startYear + 100;

            _yearsDataSource = new List<CustomValue>();
            for (int i = startYear; i <= endYear; i++)
            {
                _yearsDataSource.Add(new CustomValue() { Name = Helper.YearToString(i), Value = i });
            }
            // Display and value members are set before DataSource, so Shown can select the current
            // year through SelectedValue.
            Years.ComboBox.DisplayMember = "Name";
            Years.ComboBox.ValueMember = "Value";
            Years.ComboBox.DataSource = _yearsDataSource;
        }

        private void InitializeBuildings()
        {
            Buildings.ComboBox.DataSource = ViewModels.AirQualityThresholdViewModel.Buildings;
            Buildings.ComboBox.DisplayMember = "BuildingName";
            Buildings.ComboBox.ValueMember = "BuildingId";
        }

        private void InitializeMeters()
        {
            var building = (Building)Buildings.SelectedItem;
            if (building != null)
            {
                // When no building is selected, the previous meter list is left bound.
                AirQualityMeters.ComboBox.DataSource = ViewModels.AirQualityTrendViewModel.GetAirQualityMeters(building.BuildingId);
                AirQualityMeters.ComboBox.DisplayMember = "AirQualityMeterName";
                AirQualityMeters.ComboBox.ValueMember = "AirQualityMeterId";
            }

            // Searching and creating both need a meter, so both buttons follow whether the list
            // has any entries.
            if (AirQualityMeters.Items.Count > 0)
            {
                Search.Enabled = true;
                CreateNew.Enabled = true;
            }
            else
            {
                Search.Enabled = false;
                CreateNew.Enabled = false;
            }
        }

        private void InitializeDataGridView()
        {
            // Row index -1 gives the header cell of the check column; the box is drawn 12 px right
            // and 12 px down from its top-left corner.
            Point p = ItemTable.GetCellDisplayRectangle(0, -1, true).Location;
            HeaderCheckBox = new CheckBox();
            HeaderCheckBox.Location = new Point(p.X + 12, p.Y + 12);
            HeaderCheckBox.BackColor = System.Drawing.Color.White;
            HeaderCheckBox.Size = new System.Drawing.Size(16, 16);
            HeaderCheckBox.Click += new EventHandler(HeaderCheckBox_Click);
            ItemTable.Controls.Add(HeaderCheckBox);

            ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
            ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
            // Only the columns defined in the designer are shown, and they are bound through their
            // DataPropertyName.
            ItemTable.AutoGenerateColumns = false;
            ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
            ItemTable.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
        }

        private void Creating()
        {
            // A null argument opens the edit form for a new entry. The continue handler is
            // attached before the dialog opens and removed after it closes, so entries added
            // through that event while the dialog is open are also saved.
            var f = new AirQualityThresholdEditForm(null);
            f.RaiseContinueEvent += new AirQualityThresholdEditForm.ContinueEventHandler(AirQualityThresholdEditForm_RaiseContinueEvent);

            if (f.ShowDialog() == DialogResult.OK)
            {
                AlarmSource source;
                AlarmLevel level;
                string alarmMessage;
                var result = _viewModel.Add(f.Threshold);
                if (result.State == ActionState.Success)
                {
                    var messageText = new System.Text.StringBuilder();
                    messageText.Append(Translation.ItemRegisteredMessage);
                    messageText.Append(" '실내 공기질 기준 (" + f.Threshold.AirQualityMeterName + ",");
                    messageText.Append(f.Threshold.TargetYearText + ")'");

                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    alarmMessage = messageText.ToString();
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    alarmMessage = result.Message;

                    AppMessageBox.Show(result.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    // On failure the dialog is opened again by a recursive call. After that call
                    // returns, this failure is still reported as a warning and the grid is
                    // reloaded.
                    Creating();
                }

                Program.AlarmManager.Report(this, source, level, alarmMessage);
                Searching();
            }

            f.RaiseContinueEvent -= AirQualityThresholdEditForm_RaiseContinueEvent;
            f.Dispose();
        }

        private void Editing(AirQualityThreshold threshold)
        {
            var f = new AirQualityThresholdEditForm(threshold);
            if (f.ShowDialog() == DialogResult.OK)
            {
                AlarmSource source;
                AlarmLevel level;
                string alarmMessage;
                // The edited values come from f.Threshold, but the log text below names the entry
                // by the meter name and year of the threshold passed in.
                var result = _viewModel.Edit(f.Threshold);
                if (result.State == ActionState.Success)
                {
                    var messageText = new System.Text.StringBuilder();
                    messageText.Append(Translation.ItemEditedMessage);
                    messageText.Append(" '실내 공기질 기준 (" + threshold.AirQualityMeterName + ",");
                    messageText.Append(threshold.TargetYearText + ")'");

                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    alarmMessage = messageText.ToString();
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    alarmMessage = result.Message;

                    AppMessageBox.Show(result.Message, Translation.Edit, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    // On failure the dialog reopens with the rejected values in f.Threshold, so
                    // the operator can correct them.
                    Editing(f.Threshold);
                }

                Program.AlarmManager.Report(this, source, level, alarmMessage);
                Searching();
            }
            f.Dispose();
        }

        private void Deleting()
        {
            if (AppMessageBox.Show(Translation.ItemDeleteSelectedMessage, Translation.Delete,
               MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                foreach (DataGridViewRow row in ItemTable.Rows)
                {
                    // EditedFormattedValue also counts a check cell that was clicked but not yet
                    // committed.
                    if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                    {
                        AirQualityThreshold item = (AirQualityThreshold)row.DataBoundItem;
                        if (item != null)
                        {
                            AlarmSource source;
                            AlarmLevel level;
                            string alarmMessage;
                            // Each checked row is removed and reported on its own. A failed row
                            // shows a message but does not stop the loop, and the grid is reloaded
                            // once, after all rows.
                            var result = _viewModel.Remove(item);
                            if (result.State == ActionState.Success)
                            {
                                var messageText = new System.Text.StringBuilder();
                                messageText.Append(Translation.ItemDeletedMessage);
                                messageText.Append(" '실내 공기질 기준 (" + item.AirQualityMeterName + ",");
                                messageText.Append(item.TargetYearText + ")'");

                                source = AlarmSource.InputDataModify;
                                level = AlarmLevel.Information;
                                alarmMessage = messageText.ToString();
                            }
                            else
                            {
                                source = AlarmSource.InputDataWarning;
                                level = AlarmLevel.Warning;
                                alarmMessage = result.Message;

                                AppMessageBox.Show(result.Message, Translation.Delete, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }
                            Program.AlarmManager.Report(this, source, level, alarmMessage);
                        }
                    }
                }

                Searching();
            }
        }

        private void Searching()
        {
            var meter = (AirQualityMeter)AirQualityMeters.SelectedItem;
            if (meter != null)
            {
                // Assumes a year is always selected; the year list is bound in the constructor and
                // set to the current year in Shown.
                var customValue = (CustomValue)Years.SelectedItem;
                var year = customValue.Value;

                // A new view model is built for this meter id and year, and its
                // AirQualityThresholds list becomes the grid source.
                _viewModel = new ViewModels.AirQualityThresholdViewModel(meter.AirQualityMeterId, year);
                ItemsBindingSource.DataSource = _viewModel.AirQualityThresholds;
                // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
                ItemTable.DataSource = null;
                ItemTable.DataSource = ItemsBindingSource;
            }

            // Updated even when no meter is selected, and then counts whatever was bound before.
            SearchResults.Text = $"{ItemsBindingSource.Count} {Translation.Entries}";
        }

       
    }
}
