/*
 * Lets the user pick a building and a year, loads that pair's price records into the grid through
 * a fresh view model, and creates, edits, deletes or duplicates records through it. Each change
 * goes through _viewModel. On success it reports an information alarm; on failure it reports a
 * warning alarm and shows an error box. The grid is then reloaded with Searching. Column 0 is a
 * checkbox column kept in step with row selection, and delete and duplicate act on ticked rows.
 * The first search runs only when the form is shown, so _viewModel is null before that.
 */
#region using

using MelroLix.ViewModels;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Validation;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using MelroLix.Properties;

#endregion

namespace MelroLix
{
    public partial class PowerPriceForm : Form
    {
        #region Private variables

        /// <summary>
        /// Holds one entry per selectable year and also serves as the Years combo box's data
        /// source.
        /// </summary>
        private List<CustomValue> _yearsDataSource;
        /// <summary>
        /// Replaced on every search, so it always matches the building and year chosen at the last
        /// Searching call.
        /// </summary>
        private PowerPriceViewModel _viewModel;

        /// <summary>
        /// Select-all box drawn over the header of column 0; it is created in code rather than by
        /// the designer.
        /// </summary>
        private CheckBox HeaderCheckBox;

        #endregion

        #region Consturctor

        /// <summary>
        /// The combo boxes must be bound here, before the first search in the Shown handler reads
        /// their selections.
        /// </summary>
        public PowerPriceForm()
        {
            InitializeComponent();
            InitializeYears();
            InitializeBuildings();
            InitializeDataGridView();
        }

        /// <summary>
        /// Searching needs both combo boxes to have a selected item, so it runs here after
        /// construction has bound them; the year defaults to the current one first.
        /// </summary>
        private void PowerPriceForm_Shown(object sender, EventArgs e)
        {
            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Searching();
        }

        #endregion

        #region Event handler

        /// <summary>
        /// Copies each row's selection state into its checkbox cell, so selecting rows with the
        /// mouse or keyboard also ticks them, then syncs the header box and the Delete and
        /// Duplicate buttons.
        /// </summary>
        private void ItemTable_SelectionChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                row.Cells[0].Value = row.Selected;
            }

            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
        }

        /// <summary>
        /// Handles a direct click on a cell, such as a checkbox, without rewriting the other rows'
        /// checkboxes.
        /// </summary>
        private void ItemTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
        }

        private void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the column header, which has no bound item.
            if (e.RowIndex >= 0)
            {
                var powerPrice = ItemTable.Rows[e.RowIndex].DataBoundItem as PowerPrice;

                Editing(powerPrice);
            }
        }


        private void HeaderCheckBox_Click(object sender, EventArgs e)
        {
            // Commits a checkbox cell still in edit mode before every cell is overwritten with the
            // header box's state.
            ItemTable.EndEdit();
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                (row.Cells[0] as DataGridViewCheckBoxCell).Value = HeaderCheckBox.Checked;
            }

            // The buttons follow the header box directly: ticked means every row is ticked,
            // unticked means none.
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
            // Only Enter triggers a search; other keys are ignored.
            if (e.KeyCode == Keys.Enter)
            {
                Searching();
            }
        }

        /// <summary>
        /// Raised by the edit dialog opened in Creating while it stays open, so several records can
        /// be added in one session. Each item is added, reported and the grid reloaded right away.
        /// A null item is ignored.
        /// </summary>
        private void PowerPriceEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
        {
            if (e.Item != null)
            {
                var powerPrice = (PowerPrice)e.Item;

                AlarmSource source;
                AlarmLevel level;
                string message;

                var result = _viewModel.Add(powerPrice);
                if (result.State == ViewModels.ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = string.Format("{0} '{1}'", Translation.ItemRegisteredMessage, powerPrice.BillingYear);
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

        #endregion

        #region Private methods

        /// <summary>
        /// Fills the year list from the configured base year through 100 years later, inclusive: a
        /// base year of 2000 gives 101 entries, 2000 to 2100. Each entry's Value is the numeric
        /// year and its Name the display text.
        /// </summary>
        private void InitializeYears()
        {
            var baseYear = Program.SettingsManager.Settings.BaseYear;
            var endYear = 100 + baseYear;

            _yearsDataSource = new List<CustomValue>();
            for (var i = baseYear; i <= endYear; i++)
            {
                _yearsDataSource.Add(new CustomValue() { Name = Helper.YearToString(i), Value = i });
            }

            Years.ComboBox.DataSource = _yearsDataSource;
            Years.ComboBox.DisplayMember = "Name";
            Years.ComboBox.ValueMember = "Value";
        }

        private void InitializeBuildings()
        {
            // Items are Building objects; Searching casts SelectedItem back to Building to read
            // its BuildingId.
            Buildings.ComboBox.DataSource = EnergyStatusViewModel.Buildings;
            Buildings.ComboBox.DisplayMember = "BuildingName";
            Buildings.ComboBox.ValueMember = "BuildingId";
        }

        private void InitializeDataGridView()
        {
            // Positions the header checkbox 12 pixels into the column 0 header cell. It is added
            // as a child control of the grid so it is drawn on top of it.
            Point headerCellLocation = ItemTable.GetCellDisplayRectangle(0, -1, true).Location;

            HeaderCheckBox = new CheckBox();
            HeaderCheckBox.Location = new Point(headerCellLocation.X + 12, headerCellLocation.Y + 12);
            HeaderCheckBox.BackColor = Color.White;
            HeaderCheckBox.Size = new Size(16, 16);
            HeaderCheckBox.Click += new EventHandler(HeaderCheckBox_Click);

            ItemTable.Controls.Add(HeaderCheckBox);

            ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
            ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
            // Without this, the grid would add a column for every public property of the bound
            // items alongside the designer columns.
            ItemTable.AutoGenerateColumns = false;
            ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
            ItemTable.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
        }

        /// <summary>
        /// Counts rows whose checkbox reads true; EditedFormattedValue includes a tick the user has
        /// made but the grid has not yet committed.
        /// </summary>
        private int GetCheckedCount()
        {
            var checkedCount = 0;
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                {
                    checkedCount++;
                }
            }

            return checkedCount;
        }

        /// <summary>
        /// Opens an empty edit dialog. Records sent through its continue event are saved as they
        /// arrive, and the record still in the dialog is saved on OK.
        /// </summary>
        private void Creating()
        {
            var powerPriceEditForm = new PowerPriceEditForm(null);
            powerPriceEditForm.RaiseContinueEvent += PowerPriceEditForm_RaiseContinueEvent;

            if (powerPriceEditForm.ShowDialog() == DialogResult.OK)
            {
                AlarmSource source;
                AlarmLevel level;
                string message;

                var result = _viewModel.Add(powerPriceEditForm.PowerPrice);

                if (result.State == ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = string.Format("{0} '{1}'", Translation.ItemRegisteredMessage, powerPriceEditForm.PowerPrice.BillingYear);
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = result.Message;

                    AppMessageBox.Show(result.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // On failure a new, empty dialog is opened by calling Creating again; this
                    // outer call's alarm report and reload run only after that nested dialog
                    // closes.
                    Creating();
                }

                Program.AlarmManager.Report(this, source, level, message);

                Searching();
            }

            // Detaches the handler once the dialog has closed; each nested Creating call attaches
            // and detaches its own.
            powerPriceEditForm.RaiseContinueEvent -= PowerPriceEditForm_RaiseContinueEvent;
            powerPriceEditForm.Dispose();
        }

        /// <summary>
        /// Saves through _viewModel.Edit; unlike Creating, no continue event is attached.
        /// </summary>
        private void Editing(PowerPrice powerPrice)
        {
            var powerPriceEditForm = new PowerPriceEditForm(powerPrice);

            if (powerPriceEditForm.ShowDialog() == DialogResult.OK)
            {
                AlarmSource source;
                AlarmLevel level;
                string message;

                var result = _viewModel.Edit(powerPriceEditForm.PowerPrice);

                if (result.State == ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = string.Format("{0} '{1}'", Translation.ItemEditedMessage, powerPriceEditForm.PowerPrice.BillingYear);
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = result.Message;

                    AppMessageBox.Show(result.Message, Translation.Edit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Reopens the dialog with the rejected values so they can be corrected; the
                    // outer report and reload follow once it closes.
                    Editing(powerPriceEditForm.PowerPrice);
                }

                Program.AlarmManager.Report(this, source, level, message);

                Searching();
            }
            powerPriceEditForm.Dispose();
        }

        /// <summary>
        /// Asks once for confirmation, then removes each ticked row by its building id and billing
        /// year, reporting every row separately. A failed row does not stop the loop.
        /// </summary>
        private void Deleting()
        {
            var count = GetCheckedCount();
            if (count == 0)
            {
                return;
            }
            
            if (AppMessageBox.Show(Translation.ItemDeleteSelectedMessage, Translation.Delete, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                foreach (DataGridViewRow row in ItemTable.Rows)
                {
                    if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                    {
                        AlarmSource source;
                        AlarmLevel level;
                        string message;

                        var item = (PowerPrice)row.DataBoundItem;
                        if (item != null)
                        {
                            var result = _viewModel.Remove(item.BuildingId, item.BillingYear);

                            if (result.State == ActionState.Success)
                            {
                                source = AlarmSource.InputDataModify;
                                level = AlarmLevel.Information;
                                message = string.Format("{0} '{1}'", Translation.ItemDeletedMessage, item.BillingYear);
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

                // The grid is reloaded only after the loop, so its rows and their bound items stay
                // unchanged while being iterated.
                Searching();
            }
        }

        /// <summary>
        /// Builds a new view model for the chosen building and year, binds its PowerPrices to the
        /// grid, then shows the row count followed by the localized entries word, e.g. "3 entries".
        /// </summary>
        private void Searching()
        {
            var building = (Building) Buildings.SelectedItem;
            var year = (CustomValue) Years.SelectedItem;

            _viewModel = new PowerPriceViewModel(building.BuildingId, year.Value);
            ItemsBindingSource.DataSource = _viewModel.PowerPrices;
            // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
            ItemTable.DataSource = null;
            ItemTable.DataSource = ItemsBindingSource;

            SearchResults.Text = string.Format("{0} {1}", ItemsBindingSource.Count, Translation.Entries);
        }

        /// <summary>
        /// Copies every ticked row through Duplicate and adds the copy, with no confirmation step.
        /// Each row is reported on its own, and the grid is reloaded once at the end.
        /// </summary>
        private void Duplicating()
        {
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                {
                    AlarmSource source;
                    AlarmLevel level;
                    string message;

                    var powerPrice = (PowerPrice)row.DataBoundItem;
                    if (powerPrice != null)
                    {
                        var tempPowerPrice = powerPrice.Duplicate();

                        var result = _viewModel.Add(tempPowerPrice);

                        if (result.State == ActionState.Success)
                        {
                            source = AlarmSource.InputDataModify;
                            level = AlarmLevel.Information;
                            message = string.Format("{0} '{1}'", Translation.ItemDuplicateMessage, tempPowerPrice.BillingYear);
                        }
                        else
                        {
                            source = AlarmSource.InputDataWarning;
                            level = AlarmLevel.Warning;
                            message = result.Message;

                            AppMessageBox.Show(result.Message, Translation.Duplicate, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        Program.AlarmManager.Report(this, source, level, message);
                    }
                }
            }
            Searching();
        }

        #endregion
    }
}
