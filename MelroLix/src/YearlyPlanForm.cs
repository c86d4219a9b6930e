/*
 * Lists a selected building's yearly saving targets in a grid and lets the user add, edit and
 * delete them through a modal edit dialog. Every action goes through the view model built by
 * Searching for the current building, and the grid is then reloaded by calling Searching again.
 * Each outcome is reported to Program.AlarmManager: a warning carrying the failure message, or an
 * information entry naming building, energy source and year. A checkbox column marks rows for
 * deletion, kept in step with row selection, with a header checkbox and the Delete button.
 */
using MelroLix.ViewModels;
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class YearlyPlanForm : Form
    {
        /// <summary>
        /// Replaced on every Searching call, so Add, Edit and Remove always act on the view model
        /// of the building that was last searched.
        /// </summary>
        private ViewModels.YearlyPlanViewModel _ViewModel;
        public YearlyPlanForm()
        {
            InitializeComponent();
            // Buildings must be bound before the form is shown, because Searching reads the
            // selected building.
            InitializeBuildings();
            InitializeDataGridView();
        }

        private void YearlyPlanForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        /// <summary>
        /// Selecting rows ticks their delete checkbox and clearing the selection unticks it, so the
        /// checkboxes always end up matching the row selection.
        /// </summary>
        private void ItemTable_SelectionChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                row.Cells["DeleteColumn"].Value = row.Selected;
            }
            HeaderCheckBox.Checked = DataGridViewExt.IsAllSelected(ItemTable);
            Delete.Enabled = DataGridViewExt.IsAnySelected(ItemTable);
        }

        /// <summary>
        /// A checkbox click is not yet committed here, which is why the helpers read
        /// EditedFormattedValue and so see the new tick state.
        /// </summary>
        private void ItemTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {            
            HeaderCheckBox.Checked = DataGridViewExt.IsAllSelected(ItemTable);
            Delete.Enabled = DataGridViewExt.IsAnySelected(ItemTable);
        }

        private void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header double-click, which must not open the editor.
            if (e.RowIndex >= 0)
            {
                var Plan = ItemTable.Rows[e.RowIndex].DataBoundItem as YearlyPlan;
                Editing(Plan);
            }
        }

        private void HeaderCheckBox_Click(object sender, EventArgs e)
        {
            // Commits any cell edit in progress before every checkbox is overwritten with the
            // header state.
            ItemTable.EndEdit();
            foreach (DataGridViewRow i in ItemTable.Rows)
            {
                ((DataGridViewCheckBoxCell)i.Cells["DeleteColumn"]).Value = HeaderCheckBox.Checked;
            }
            Delete.Enabled = HeaderCheckBox.Checked;
        }

        /// <summary>
        /// Widens the drop-down to fit the longest building name but never narrows it below its
        /// current width. Example: width 180 with ten items over a MaxDropDownItems of 8 and a 17
        /// px scroll bar, where the widest name measures 230, gives 247.
        /// </summary>
        private void Buildings_DropDown(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            int width = comboBox.DropDownWidth;
            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;
            int scrollBarWidth = (comboBox.Items.Count > comboBox.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;
            foreach (Building building in comboBox.Items)
            {
                int itemWidth = (int)g.MeasureString(building.BuildingName, font).Width + scrollBarWidth;
                width = width < itemWidth ? itemWidth : width;
            }
            comboBox.DropDownWidth = width;
            g.Dispose();
        }

        /// <summary>
        /// Resizes the closed box to the selected name plus scroll bar width plus 20. Example: a
        /// 120 px name with a 17 px scroll bar gives 157.
        /// </summary>
        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;

            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;
            var item = (Building)comboBox.SelectedItem;
            if(item != null)
                comboBox.Width = (int)g.MeasureString(item.BuildingName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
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

        /// <summary>
        /// Raised by the edit dialog while it is still open during Creating, so a plan is added
        /// without closing it; a null item does nothing.
        /// </summary>
        private void YearlyPlanEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
        {
            if (e.Item != null)
            {
                var Plan = (YearlyPlan)e.Item;
                var message = new StringBuilder();
                // Starts as a warning and is switched to information only when the add succeeds.
                AlarmSource source = AlarmSource.InputDataWarning;
                AlarmLevel level = AlarmLevel.Warning;

                ActionResult add = _ViewModel.Add(Plan);
                if (add.State == ActionState.Success)
                {
                    //성공
                    message.Append(Translation.ItemRegisteredMessage);
                    // Produces Translation.ItemRegisteredMessage followed by " '연별
                    // 절감목표(building,energy,year)'" from the plan's display texts.
                    message.Append(" '연별 절감목표(" + Plan.BuildingName + ",");
                    message.Append(Plan.EnergySourceName + ",");
                    message.Append(Plan.TargetYearText + ")'");

                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                }
                else
                {
                    //실패
                    message.Append(add.Message);
                    AppMessageBox.Show(add.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Both outcomes are reported, and the grid is reloaded even when the add failed.
                Program.AlarmManager.Report(this, source, level, message.ToString());
                Searching();
            }
        }

        private void InitializeBuildings()
        {
            // Bound to the static building list; SelectedItem is therefore a Building and
            // BuildingId is its value.
            Buildings.ComboBox.DataSource = YearlyPlanViewModel.Buildings;
            Buildings.ComboBox.DisplayMember = "BuildingName";
            Buildings.ComboBox.ValueMember = "BuildingId";
        }

        private void InitializeDataGridView()
        {
            // Places the select-all checkbox over the header cell of column 0, which is the
            // DeleteColumn, offset by 12 px from its top-left corner.
            Point headerLocation = ItemTable.GetCellDisplayRectangle(0, -1, true).Location;
            HeaderCheckBox = new CheckBox();
            HeaderCheckBox.Location = new Point(headerLocation.X + 12, headerLocation.Y + 12);
            HeaderCheckBox.BackColor = Color.White;
            HeaderCheckBox.Size = new Size(16, 16);
            HeaderCheckBox.Click += new EventHandler(HeaderCheckBox_Click);
            ItemTable.Controls.Add(HeaderCheckBox);
            ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
            ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
            // Only the designer columns are shown, each mapped by DataPropertyName to a plan
            // property.
            ItemTable.AutoGenerateColumns = false;

            ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
            ItemTable.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
        }

        /// <summary>
        /// Opens an empty editor and adds its plan when it closes with OK. On failure it shows the
        /// error and calls itself to open a new empty dialog; the failure alarm and reload run only
        /// after that nested dialog returns.
        /// </summary>
        private void Creating()
        {
            YearlyPlanEditForm form = new YearlyPlanEditForm(null);
            // Subscribed only while this dialog is open and removed after ShowDialog returns, so
            // the continue handler serves this dialog alone.
            form.RaiseContinueEvent += YearlyPlanEditForm_RaiseContinueEvent;
            DialogResult dlgResult = form.ShowDialog();
            if (dlgResult == DialogResult.OK)
            {
                var message = new StringBuilder();
                AlarmSource source = AlarmSource.InputDataWarning;
                AlarmLevel level = AlarmLevel.Warning;

                ActionResult add = _ViewModel.Add(form.Plan);
                if (add.State == ActionState.Success)
                {
                    //성공
                    message.Append(Translation.ItemRegisteredMessage);
                    message.Append(" '연별 절감목표(" + form.Plan.BuildingName + ",");
                    message.Append(form.Plan.EnergySourceName + ",");
                    message.Append(form.Plan.TargetYearText + ")'");

                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                }
                else
                {
                    //실패
                    message.Append(add.Message);
                    AppMessageBox.Show(add.Message,Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Creating();
                }
                Program.AlarmManager.Report(this, source, level, message.ToString());
                Searching();
            }
            form.RaiseContinueEvent -= YearlyPlanEditForm_RaiseContinueEvent;
            form.Dispose();
        }

        /// <summary>
        /// Opens the editor on an existing plan and saves it with Edit on OK. On failure the editor
        /// reopens with the plan as the user left it, and every failed attempt is reported once its
        /// nested call unwinds.
        /// </summary>
        private void Editing(YearlyPlan plan)
        {
            YearlyPlanEditForm form = new YearlyPlanEditForm(plan);
            DialogResult dlgResult = form.ShowDialog();
            if (dlgResult == DialogResult.OK)
            {
                var message = new StringBuilder();
                AlarmSource source = AlarmSource.InputDataWarning;
                AlarmLevel level = AlarmLevel.Warning;

                ActionResult add = _ViewModel.Edit(form.Plan);
                if (add.State == ActionState.Success)
                {
                    //성공
                    message.Append(Translation.ItemEditedMessage);
                    message.Append(" '연별 절감목표(" + form.Plan.BuildingName + ",");
                    message.Append(form.Plan.EnergySourceName + ",");
                    message.Append(form.Plan.TargetYearText + ")'");

                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                }
                else
                {
                    //실패
                    message.Append(add.Message);
                    AppMessageBox.Show(add.Message, Translation.Edit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Editing(form.Plan);
                }
                Program.AlarmManager.Report(this, source, level, message.ToString());
                Searching();
            }
            form.Dispose();
        }

        /// <summary>
        /// After confirmation, removes every plan whose delete checkbox is ticked, one Remove call
        /// each. Each row gets its own alarm, a failure shows its message but does not stop the
        /// loop, and the grid is reloaded once at the end.
        /// </summary>
        private void Deleting()
        {
            if (AppMessageBox.Show(Translation.ItemDeleteSelectedMessage, Translation.Delete, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                foreach (DataGridViewRow row in ItemTable.Rows)
                {
                    // EditedFormattedValue also picks up a tick that has not been committed yet.
                    bool isDeleted = Convert.ToBoolean(row.Cells["DeleteColumn"].EditedFormattedValue);
                    if (isDeleted)
                    {
                        YearlyPlan plan = (YearlyPlan)row.DataBoundItem;
                        // Rows without a bound item are skipped.
                        if (plan != null)
                        {
                            var message = new StringBuilder();
                            AlarmSource source = AlarmSource.InputDataWarning;
                            AlarmLevel level = AlarmLevel.Warning;

                            ActionResult remove = _ViewModel.Remove(plan);
                            if (remove.State == ActionState.Success)
                            {
                                //성공
                                message.Append(Translation.ItemDeletedMessage);
                                message.Append(" '연별 절감목표(" + plan.BuildingName + ",");
                                message.Append(plan.EnergySourceName + ",");
                                message.Append(plan.TargetYearText + ")'");

                                source = AlarmSource.InputDataModify;
                                level = AlarmLevel.Information;
                            }
                            else
                            {
                                //실패
                                message.Append(remove.Message);
                                AppMessageBox.Show(remove.Message, Translation.Delete, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            Program.AlarmManager.Report(this, source, level, message.ToString());
                        }
                    }
                }
                Searching();
            }
        }

        /// <summary>
        /// Needs a selected building; builds a new view model for its id, binds its Plans to the
        /// grid and shows the row count, for example "3" followed by Translation.Entries.
        /// </summary>
        private void Searching()
        {
            var building = (Building)Buildings.SelectedItem;
            if (building is null)
                return;
            _ViewModel = new YearlyPlanViewModel(building.BuildingId);

            ItemsBindingSource.DataSource = _ViewModel.Plans;
            // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
            ItemTable.DataSource = null;
            ItemTable.DataSource = ItemsBindingSource;
            SearchResults.Text = string.Format("{0} {1}", ItemsBindingSource.Count, Translation.Entries);
        }
    }
}
