/*
 * Lists the daily reduction targets for the chosen building, year and month, and lets the user
 * add, edit and delete them. Searching reads the three tool-strip combo boxes, builds a fresh view
 * model and binds its Plans to the grid. Every add, edit and delete goes through that view model,
 * is reported to the alarm manager and ends with another search. The view model is created only in
 * Searching, so the Shown handler must run before any button can act. Column 0 holds checkboxes
 * that follow row selection and, with a header checkbox, decide which rows Deleting removes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using MelroLix.ViewModels;

namespace MelroLix
{
    public partial class DailyPlanForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created in InitializeDataGridView and placed over the header of column 0. Its Checked
        /// state selects or clears every row's checkbox.
        /// </summary>
        CheckBox HeaderCheckBox = null;
        List<CustomValue> _YearsDataSource = null;
        List<CustomValue> _MonthesDataSource = null;
        /// <summary>
        /// Replaced on every Searching call. Add, Edit and Remove always act on the view model of
        /// the most recent search.
        /// </summary>
        ViewModels.DailyPlanViewModel _ViewModel = null;

        public DailyPlanForm()
        {
            // InitializeComponent must run first, because the following steps bind and measure
            // controls that it creates.
            InitializeComponent();
            InitializeYearsAndMonthes();
            InitializeBuildings();
            InitializeDataGridView();
        }

        void DailyPlanForm_Shown(Object sender, EventArgs e)
        {
            // Selects today's year and month before the first search, so Searching finds a
            // selected item in both combo boxes.
            this.Years.ComboBox.SelectedValue = DateTime.Today.Year;
            this.Monthes.ComboBox.SelectedValue = DateTime.Today.Month;
            this.Searching();
        }

        void ItemTable_SelectionChanged(Object sender, EventArgs e)
        {
            // The row selection drives the checkbox column. Selecting one row clears the checks on
            // all other rows.
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                row.Cells[0].Value = row.Selected;
            }
            // Keeps the header checkbox and the Delete button in step with the checkboxes after
            // any change.
            this.HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            this.Delete.Enabled = ItemTable.IsAnySelected();
        }

        void ItemTable_CellContentClick(Object sender, DataGridViewCellEventArgs e)
        {
            this.HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            this.Delete.Enabled = ItemTable.IsAnySelected();
        }

        void ItemTable_CellDoubleClick(Object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the column header, so double-clicking the header opens no
            // editor.
            if (e.RowIndex >= 0)
            {
                DailyPlan item = ItemTable.Rows[e.RowIndex].DataBoundItem as DailyPlan;
                this.Editing(item);
            }
        }

        void HeaderCheckBox_Click(Object sender, EventArgs e)
        {
            // Commits any pending cell edit first, so a checkbox cell still in edit mode takes the
            // value written below.
            ItemTable.EndEdit();
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                (row.Cells[0] as DataGridViewCheckBoxCell).Value = HeaderCheckBox.Checked;
            }
            // Delete is enabled exactly when every row has just been checked, and disabled when
            // every row has been cleared.
            this.Delete.Enabled = HeaderCheckBox.Checked;
        }

        private void Buildings_DropDown(object sender, EventArgs e)
        {
            ToolStripComboBox comboBox = sender as ToolStripComboBox;
            int width = comboBox.DropDownWidth;
            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;
            // Reserves room for the scrollbar only when the list has more items than it shows at
            // once.
            int vertScrollBarWidth =
                (comboBox.Items.Count > comboBox.MaxDropDownItems)
                ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (Building s in comboBox.Items)
            {
                // Measures each building name and keeps the widest. The starting width is the
                // current DropDownWidth, so the list never shrinks. For example, with a width of
                // 180, a name measuring 210.6 truncates to 210, plus a 17 px scrollbar, gives 227.
                newWidth = (int)g.MeasureString(s.BuildingName, font).Width
                    + vertScrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            g.Dispose();
            comboBox.DropDownWidth = width;
        }

        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox comboBox = sender as ToolStripComboBox;
            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;
            Building selected = (Building)(comboBox.SelectedItem);
            if (selected != null)
            {
                // Fits the box to the selected name plus scrollbar width and 20 px of padding, so
                // it can become narrower or wider than its designed 180 px.
                comboBox.Width = (int)g.MeasureString(selected.BuildingName, font).Width
                    + SystemInformation.VerticalScrollBarWidth + 20;
            }
            g.Dispose();
        }

        void CreateNew_Click(Object sender, EventArgs e)
        {
            this.Creating();
        }

        void Delete_Click(Object sender, EventArgs e)
        {
            this.Deleting();
        }

        void Search_Click(Object sender, EventArgs e)
        {
            this.Searching();
        }

        /// <summary>
        /// Raised by the edit form opened in Creating. Each raised item is added and listed at
        /// once, separately from the dialog's OK result.
        /// </summary>
        void DailyPlanEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
        {
            if (e.Item != null)
            {
                MelroLix.DailyPlan plan = (MelroLix.DailyPlan)e.Item;
                AlarmSource source;
                AlarmLevel level;
                string message;

                // Searching below replaces _ViewModel, so the next item raised this way is added
                // through the refreshed view model.
                var result = _ViewModel.Add(plan);
                if (result.State == ActionState.Success)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append($"{Translation.ItemRegisteredMessage}");
                    sb.Append($" '일별 절감목표({plan.BuildingName},");
                    sb.Append($"{plan.EnergySourceName},");
                    sb.Append($"{plan.TargetDateText})'");

                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = sb.ToString();
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = result.Message;
                    AppMessageBox.Show(result.Message, Translation.Registration,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // Both outcomes are reported. Success uses the information level and the fixed
                // label; failure uses the warning level and the view model's message.
                Program.AlarmManager.Report(this, source, level, message);
                Searching();
            }
        }

        #region 내부 처리

        void InitializeYearsAndMonthes()
        {
            int baseYear = Program.SettingsManager.Settings.BaseYear;
            // The range includes both ends, so it holds 101 years. A base year of 2000 gives 2000
            // through 2100.
            int toYear = baseYear + 100;

            _YearsDataSource = new List<CustomValue>();
            for (int y = baseYear; y <= toYear; ++y)
            {
                _YearsDataSource.Add(new CustomValue()
                {
                    Name = Helper.YearToString(y),
                    Value = y
                });
            }

            _MonthesDataSource = new List<CustomValue>();
            for (int m = 1; m <= 12; ++m)
            {
                _MonthesDataSource.Add(new CustomValue()
                {
                    Name = Helper.MonthToShortString(m),
                    Value = m
                });
            }

            // Display and value members are set before the data source, so the list binds once
            // with the right columns and SelectedValue can match plain ints.
            Years.ComboBox.DisplayMember = "Name";
            Years.ComboBox.ValueMember = "Value";
            Years.ComboBox.DataSource = _YearsDataSource;

            Monthes.ComboBox.DisplayMember = "Name";
            Monthes.ComboBox.ValueMember = "Value";
            Monthes.ComboBox.DataSource = _MonthesDataSource;
        }

        void InitializeBuildings()
        {
            Buildings.ComboBox.DataSource = ViewModels.DailyPlanViewModel.Buildings;
            Buildings.ComboBox.DisplayMember = "BuildingName";
            Buildings.ComboBox.ValueMember = "BuildingId";
        }

        void InitializeDataGridView()
        {
            // The header cell rectangle of column 0 is read here because row index -1 means the
            // header row. The box sits 12 px in and down from the cell's corner.
            Point startPoint = ItemTable.GetCellDisplayRectangle(0, -1, true).Location;
            HeaderCheckBox = new CheckBox();
            HeaderCheckBox.Location = new Point(startPoint.X + 12, startPoint.Y + 12);
            HeaderCheckBox.BackColor = Color.White;
            HeaderCheckBox.Size = new Size(16, 16);
            HeaderCheckBox.Click += new EventHandler(HeaderCheckBox_Click);
            ItemTable.Controls.Add(HeaderCheckBox);

            ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
            ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font, FontStyle.Bold);
            ItemTable.AutoGenerateColumns = false;
            ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
            ItemTable.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
        }

        void Creating()
        {
            // A null plan opens the editor empty, for a new entry.
            DailyPlanEditForm editForm = new DailyPlanEditForm(null);
            editForm.RaiseContinueEvent +=
                new DailyPlanEditForm.ContinueEventHandler(
                    DailyPlanEditForm_RaiseContinueEvent);
            // The continue handler stays attached while the dialog is open and is detached below
            // once it closes.
            if (editForm.ShowDialog() == DialogResult.OK)
            {
                AlarmSource source;
                AlarmLevel level;
                string message;

                var result = _ViewModel.Add(editForm.Plan);
                if (result.State == ActionState.Success)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append($"{Translation.ItemRegisteredMessage}");
                    sb.Append($" '일별 절감목표({editForm.Plan.BuildingName},");
                    sb.Append($"{editForm.Plan.EnergySourceName},");
                    sb.Append($"{editForm.Plan.TargetDateText})'");

                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = sb.ToString();
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = result.Message;
                    AppMessageBox.Show(result.Message, Translation.Registration,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    // After a failed add, a fresh empty editor is opened. The failure is reported
                    // and the list searched only after that nested dialog returns, so later
                    // attempts are logged first.
                    Creating();
                }

                Program.AlarmManager.Report(this, source, level, message);
                Searching();
            }
            editForm.RaiseContinueEvent -=
                new DailyPlanEditForm.ContinueEventHandler(
                    DailyPlanEditForm_RaiseContinueEvent);
            editForm.Dispose();
        }

        void Editing(DailyPlan plan)
        {
            using (DailyPlanEditForm editForm = new DailyPlanEditForm(plan))
            // Opens the editor with the bound plan. Only an OK result leads to a save.
            if (editForm.ShowDialog() == DialogResult.OK)
            {
                AlarmSource source;
                AlarmLevel level;
                string message;

                var result = _ViewModel.Edit(editForm.Plan);
                if (result.State == ActionState.Success)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append($"{Translation.ItemEditedMessage}");
                    sb.Append($" '일별 절감목표({editForm.Plan.BuildingName},");
                    sb.Append($"{editForm.Plan.EnergySourceName},");
                    sb.Append($"{editForm.Plan.TargetDateText})'");

                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = sb.ToString();
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = result.Message;
                    AppMessageBox.Show(result.Message, Translation.Edit,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    // Reopens the editor with the values just entered, so the user can correct
                    // them. The failure is reported after that nested edit finishes.
                    Editing(editForm.Plan);
                }

                Program.AlarmManager.Report(this, source, level, message);
                Searching();
            }
        }

        void Deleting()
        {
            if (AppMessageBox.Show(Translation.ItemDeleteSelectedMessage,
                Translation.Delete, MessageBoxButtons.YesNo,
                MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                AlarmSource source;
                AlarmLevel level;
                string message;

                foreach (DataGridViewRow row in ItemTable.Rows)
                {
                    // EditedFormattedValue includes a check that is still being edited and not yet
                    // committed to the cell.
                    if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                    {
                        DailyPlan item = (DailyPlan)row.DataBoundItem;
                        if (item != null)
                        {
                            var result = _ViewModel.Remove(item);
                            if (result.State == ActionState.Success)
                            {
                                StringBuilder sb = new StringBuilder();
                                sb.Append($"{Translation.ItemDeletedMessage}");
                                sb.Append($" '일별 절감목표({item.BuildingName},");
                                sb.Append($"{item.EnergySourceName},");
                                sb.Append($"{item.TargetDateText})'");

                                source = AlarmSource.InputDataModify;
                                level = AlarmLevel.Information;
                                message = sb.ToString();
                            }
                            else
                            {
                                source = AlarmSource.InputDataWarning;
                                level = AlarmLevel.Warning;
                                message = result.Message;
                                AppMessageBox.Show(result.Message,
                                    Translation.Delete, MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                            }

                            // Each checked row is removed and reported on its own. A failure shows
                            // a message but the loop goes on to the remaining rows.
                            Program.AlarmManager.Report(this, source, level,
                                message);
                        }
                    }
                }

                // The grid is reloaded once, after all removals, rather than after each row.
                Searching();
            }
        }

        void Searching()
        {
            // The direct casts expect a year and a month to be selected. With no building
            // selected, as when the building list is empty, nothing is searched.
            Building building = (Building)this.Buildings.SelectedItem;
            if (building is null)
                return;
            int year = ((CustomValue)Years.SelectedItem).Value;
            int month = ((CustomValue)Monthes.SelectedItem).Value;
            _ViewModel = new ViewModels.DailyPlanViewModel(building.BuildingId, year, month);

            ItemsBindingSource.DataSource = _ViewModel.Plans;
            // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
            ItemTable.DataSource = null;
            ItemTable.DataSource = ItemsBindingSource;

            // Shows the bound row count followed by the translated entries label, for example "12
            // entries".
            this.SearchResults.Text = string.Format("{0} {1}",
                ItemsBindingSource.Count, Translation.Entries);
        }

        #endregion
    }
}
