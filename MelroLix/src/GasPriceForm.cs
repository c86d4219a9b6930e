/*
 * Lists gas price entries for one building and year in a grid and lets the user add, edit, delete
 * and copy them through a GasPriceViewModel. Searching is the one place that rebuilds _viewModel
 * from the two toolbar combo boxes and rebinds the grid, and every change path calls it
 * afterwards, so the grid always shows the view model from the last search. Column 0 of the grid
 * is a checkbox column kept in step with row selection and with a header checkbox, and delete and
 * copy act on the checked rows. Each add, edit, delete or copy reports one alarm per entry through
 * Program.AlarmManager.
 */
using MelroLix.ViewModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class GasPriceForm : Form
    {
        /// <summary>
        /// Drawn over the header cell of column 0 and added to the grid's own controls. Its state
        /// shows whether every row is selected, and clicking it checks or unchecks all rows.
        /// </summary>
        CheckBox HeaderCheckBox;

        /// <summary>
        /// Holds one entry per year, from the base year setting up to 100 years after it, and is
        /// bound to the Years combo box.
        /// </summary>
        List<CustomValue> _yearsDataSource;

        /// <summary>
        /// Replaced on every search and null until the first search runs from the Shown handler, so
        /// the change handlers depend on that search having happened.
        /// </summary>
        GasPriceViewModel _viewModel;
        
        public GasPriceForm()
        {
            InitializeComponent();
            // Both combo boxes are bound before the form is shown, so Shown can preselect the
            // current year and search.
            InitializeYears();
            InitializeBuildings();
            InitializeDataGridView();
        }

        private void GasPriceForm_Shown(object sender, EventArgs e)
        {
            // Selecting by value matches the Value member of the year list, and the search that
            // follows builds the first view model.
            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Searching();
        }

        private void ItemTable_SelectionChanged(object sender, EventArgs e)
        {
            // Copies row selection into the checkbox column, so rows selected with the mouse or
            // keyboard become checked and deselected rows become unchecked.
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                row.Cells[0].Value = row.Selected;
            }

            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            // Delete and copy are enabled only while at least one row is selected.
            Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
        }

        private void ItemTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on cell content such as the checkbox refresh the header checkbox and the
            // button states.
            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
        }

        private void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a double click on the column header, which is ignored.
            if (e.RowIndex >= 0)
            {
                var gasPrice = ItemTable.Rows[e.RowIndex].DataBoundItem as GasPrice;
                Editing(gasPrice);
            }
        }

        private void HeaderCheckBox_Click(object sender, EventArgs e)
        {
            // Commits any pending checkbox edit first, so it cannot overwrite the value set below.
            ItemTable.EndEdit();
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                (row.Cells[0] as DataGridViewCheckBoxCell).Value = HeaderCheckBox.Checked;
            }

            // Buttons follow the header state: checking all rows enables them and unchecking all
            // disables them.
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


        /// <summary>
        /// Handles entries that the creation dialog passes through RaiseContinueEvent. It is
        /// subscribed only while Creating shows that dialog, and a null item does nothing.
        /// </summary>
        private void GasPriceEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
        {
            if (e.Item != null)
            {
                var gasPrice = (GasPrice)e.Item;
                var result = _viewModel.Add(gasPrice);
                AlarmSource alarmSource;
                AlarmLevel alarmLevel;
                string alarmMessage;

                // Success logs an information alarm with the billing year. Failure logs a warning
                // with the view model's message and also shows that message in an error box. Every
                // change path below uses the same pattern.
                if (result.State == ActionState.Success)
                {
                    alarmSource = AlarmSource.InputDataModify;
                    alarmLevel = AlarmLevel.Information;
                    alarmMessage = $"{ Translation.ItemRegisteredMessage} '{gasPrice.BillingYear}'";
                }
                else
                {
                    alarmSource = AlarmSource.InputDataWarning;
                    alarmLevel = AlarmLevel.Warning;
                    alarmMessage = result.Message;

                    AppMessageBox.Show(result.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                Program.AlarmManager.Report(this, alarmSource, alarmLevel, alarmMessage);

                Searching();
            }
        }

        private void InitializeYears()
        {
            int baseYear = Program.SettingsManager.Settings.BaseYear;
            // The range is inclusive: with a base year of 2000 the list runs from 2000 to 2100,
            // which is 101 entries.
            int lastYear = baseYear + 100;

            _yearsDataSource = new List<CustomValue>();

            for (int year = baseYear; year <= lastYear; year++)
            {
                _yearsDataSource.Add(new CustomValue { Name = Helper.YearToString(year), Value = year });
            }

            // Value holds the int year that Searching passes to the view model, and Name is the
            // text shown in the list.
            Years.ComboBox.DataSource = _yearsDataSource;
            Years.ComboBox.DisplayMember = "Name";
            Years.ComboBox.ValueMember = "Value";
        }

        private void InitializeBuildings()
        {
            // Bound to the shared EnergyStatusViewModel.Buildings list, and Searching casts
            // SelectedItem to Building.
            Buildings.ComboBox.DataSource = EnergyStatusViewModel.Buildings;
            Buildings.ComboBox.DisplayMember = $"BuildingName";
            Buildings.ComboBox.ValueMember = $"BuildingId";
        }

        private void InitializeDataGridView()
        {
            // Gets the location of the column 0 header cell, using -1 as the header row index; the
            // checkbox is placed 12 pixels inside it.
            Point headerCellLocation = ItemTable.GetCellDisplayRectangle(0, -1, true).Location;
            HeaderCheckBox = new CheckBox();
            HeaderCheckBox.Location = new Point(headerCellLocation.X + 12, headerCellLocation.Y + 12);
            HeaderCheckBox.BackColor = Color.White;
            HeaderCheckBox.Size = new Size(16, 16);
            HeaderCheckBox.Click += new EventHandler(HeaderCheckBox_Click);
            ItemTable.Controls.Add(HeaderCheckBox);

            ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
            ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font, FontStyle.Bold);
            // Only the columns defined in the designer are shown; the grid adds no column per
            // bound property.
            ItemTable.AutoGenerateColumns = false;
            ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
            ItemTable.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
        }

        private int GetCheckedCount()
        {
            int count = 0;

            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                // EditedFormattedValue reads the displayed state, which includes a checkbox that
                // is being edited and is not yet committed.
                if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                {
                    count++;
                }
            }

            return count;
        }

        private void Creating()
        {
            // Passes null instead of an existing entry, unlike Editing.
            GasPriceEditForm childForm = new GasPriceEditForm(null);
            childForm.RaiseContinueEvent += GasPriceEditForm_RaiseContinueEvent;

            // Only an OK result adds childForm.GasPrice; any other result only unsubscribes the
            // handler.
            if (childForm.ShowDialog() == DialogResult.OK)
            {
                var result = _viewModel.Add(childForm.GasPrice);
                AlarmSource alarmSource;
                AlarmLevel alarmLevel;
                string alarmMessage;

                if (result.State == ActionState.Success)
                {
                    alarmSource = AlarmSource.InputDataModify;
                    alarmLevel = AlarmLevel.Information;
                    alarmMessage = $"{ Translation.ItemRegisteredMessage} '{childForm.GasPrice.BillingYear}'";
                }
                else
                {
                    alarmSource = AlarmSource.InputDataWarning;
                    alarmLevel = AlarmLevel.Warning;
                    alarmMessage = result.Message;

                    AppMessageBox.Show(result.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // On failure a fresh blank dialog opens recursively. The warning alarm and the
                    // search for this attempt run only after that nested dialog closes.
                    Creating();
                }

                Program.AlarmManager.Report(this, alarmSource, alarmLevel, alarmMessage);

                Searching();
            }

            // Detached once the dialog has closed, so the handler stays attached to no discarded
            // form.
            childForm.RaiseContinueEvent -= GasPriceEditForm_RaiseContinueEvent;
            childForm.Dispose();
        }

        private void Editing(GasPrice gasPrice)
        {
            GasPriceEditForm childForm = new GasPriceEditForm(gasPrice);

            if (childForm.ShowDialog() == DialogResult.OK)
            {
                var result = _viewModel.Edit(childForm.GasPrice);
                AlarmSource alarmSource;
                AlarmLevel alarmLevel;
                string alarmMessage;

                if (result.State == ActionState.Success)
                {
                    alarmSource = AlarmSource.InputDataModify;
                    alarmLevel = AlarmLevel.Information;
                    alarmMessage = $"{Translation.ItemEditedMessage} '{childForm.GasPrice.BillingYear}'";
                }
                else
                {
                    alarmSource = AlarmSource.InputDataWarning;
                    alarmLevel = AlarmLevel.Warning;
                    alarmMessage = result.Message;

                    AppMessageBox.Show(result.Message, Translation.Edit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Reopens the dialog with the values just entered so they can be corrected. As
                    // in Creating, the alarm and search for this attempt follow the nested call.
                    Editing(childForm.GasPrice);
                }

                Program.AlarmManager.Report(this, alarmSource, alarmLevel, alarmMessage);

                Searching();
            }

            childForm.Dispose();
        }

        private void Deleting()
        {
            int count = GetCheckedCount();
            if (count == 0)
            {
                return;
            }

            // One confirmation covers all checked rows.
            var result = AppMessageBox.Show(Translation.ItemDeleteSelectedMessage, Translation.Delete,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (result == DialogResult.Yes)
            {
                foreach (DataGridViewRow row in ItemTable.Rows)
                {
                    if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                    {
                        var gasPrice = (GasPrice)row.DataBoundItem;
                        if (gasPrice != null)
                        {
                            // Entries are removed by the pair of billing year and gas meter id. A
                            // failure shows a message, and the loop goes on with the next checked
                            // row.
                            var removeResult = _viewModel.Remove(gasPrice.BillingYear, gasPrice.GasMeterId);
                            AlarmSource alarmSource;
                            AlarmLevel alarmLevel;
                            string alarmMessage;

                            if (removeResult.State == ActionState.Success)
                            {
                                alarmSource = AlarmSource.InputDataModify;
                                alarmLevel = AlarmLevel.Information;
                                alarmMessage = $"{Translation.ItemDeletedMessage} '{gasPrice.BillingYear}'";
                            }
                            else
                            {
                                alarmSource = AlarmSource.InputDataWarning;
                                alarmLevel = AlarmLevel.Warning;
                                alarmMessage = removeResult.Message;

                                AppMessageBox.Show(removeResult.Message, Translation.Delete, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            Program.AlarmManager.Report(this, alarmSource, alarmLevel, alarmMessage);
                        }
                    }
                }

                // One search after the loop reloads the grid from a new view model.
                Searching();
            }
        }

        private void Searching()
        {
            Building building = (Building)Buildings.SelectedItem;
            CustomValue year = (CustomValue)Years.SelectedItem;

            // Expects both combo boxes to have a selected item, because the casts above run
            // without checks.
            _viewModel = new GasPriceViewModel(building.BuildingId, year.Value);

            ItemsBindingSource.DataSource = _viewModel.GasPrices;
            // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
            ItemTable.DataSource = null;
            ItemTable.DataSource = ItemsBindingSource;
            // The label shows how many entries the new binding holds.
            SearchResults.Text = $"{ItemsBindingSource.Count} {Translation.Entries}";
        }

        private void Duplicating()
        {
            // Copies each checked row without a confirmation prompt; each copy is added and logged
            // on its own.
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                {
                    var gasPrice = (GasPrice)row.DataBoundItem;
                    if (gasPrice != null)
                    {
                        // The copy comes from GasPrice.Duplicate and is added as a new entry
                        // through the same Add path as a created one.
                        var newGasPrice = gasPrice.Duplicate();

                        var result = _viewModel.Add(newGasPrice);
                        AlarmSource alarmSource;
                        AlarmLevel alarmLevel;
                        string alarmMessage;

                        if (result.State == ActionState.Success)
                        {
                            alarmSource = AlarmSource.InputDataModify;
                            alarmLevel = AlarmLevel.Information;
                            alarmMessage = $"{Translation.ItemDuplicateMessage} '{newGasPrice.BillingYear}'";
                        }
                        else
                        {
                            alarmSource = AlarmSource.InputDataWarning;
                            alarmLevel = AlarmLevel.Warning;
                            alarmMessage = result.Message;

                            AppMessageBox.Show(result.Message, Translation.Duplicate, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        Program.AlarmManager.Report(this, alarmSource, alarmLevel, alarmMessage);
                    }
                }
            }

            Searching();
        }
    }
}
