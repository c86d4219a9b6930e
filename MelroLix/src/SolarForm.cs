/*
 * Shows the solar installations returned by a view model in a grid, and runs create, edit,
 * duplicate and delete through an edit dialog and that view model. Searching builds a new view
 * model from the search text and rebinds the grid, and every action ends by calling it, so
 * _viewModel is the state all actions share. Column 0 is a tick column that follows row selection
 * and a header tick box drawn over the grid. Delete and duplicate act on ticked rows, which they
 * read through EditedFormattedValue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ViewModels;

namespace MelroLix
{
    public partial class SolarForm : Form
    {
        /// <summary>
        /// Drawn over the header of column 0, and sets every row's tick cell when clicked.
        /// </summary>
        private CheckBox HeaderCheckBox;
        /// <summary>
        /// Null until Searching first runs from the Shown handler, and replaced on every search
        /// after that.
        /// </summary>
        private SolarViewModel _viewModel;

        /// <summary>
        /// InitializeDataGridView must run after InitializeComponent because it reads the grid's
        /// header rectangle and adds a control to the grid.
        /// </summary>
        public SolarForm()
        {
            InitializeComponent();
            InitializeDataGridView();
        }

        private void SolarForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        // ---- Events ----
        private void ItemTable_SelectionChanged(object sender, EventArgs e)
        {
            // Copies row selection into the tick cells, so selecting rows by mouse or keyboard
            // ticks exactly those rows and clears the rest.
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
            // The header row has index -1, so double-clicks on it open nothing.
            if (e.RowIndex >= 0)
            {
                // The as-cast gives null when the bound item is not a Solar, and Editing then
                // opens the dialog with null, the same argument Creating uses.
                var solar = ItemTable.Rows[e.RowIndex].DataBoundItem as Solar;
                Editing(solar);
            }
        }

        private void HeaderCheckBox_Click(object sender, EventArgs e)
        {
            // Commits any pending edit in a tick cell first, so the value written below is not
            // replaced by the cell's in-progress edit.
            ItemTable.EndEdit();
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                (row.Cells[0] as DataGridViewCheckBoxCell).Value = HeaderCheckBox.Checked;
            }
            // Every row now has the header's state, so the buttons can follow that state directly.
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
            // Only Enter runs a query; other keystrokes do not.
            if (e.KeyCode == Keys.Return)
            {
                Searching();
            }
        }

        #region +SolarEditForm Events uesd for 'New'
        /// <summary>
        /// Each item the dialog raises through this event is added, reported and shown at once; a
        /// null item is ignored.
        /// </summary>
        private void SolarEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
        {
            if (e.Item != null)
            {
                Solar solar = (Solar)e.Item;
                AlarmSource source;
                AlarmLevel level;
                String message;
                ActionResult result = _viewModel.Add(solar);
                if (result.State == ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = Translation.ItemRegisteredMessage + " '" + solar.SolarName + "'";
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = result.Message;
                    // A failure both shows a stop box and is reported as a warning carrying the
                    // view model's message.
                    AppMessageBox.Show(result.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                Program.AlarmManager.Report(this, source, level, message);
                Searching();
            }
        }
        #endregion

        private void InitializeDataGridView()
        {
            // draw header checkbox
            var location = ItemTable.GetCellDisplayRectangle(0, -1, true).Location;
            HeaderCheckBox = new CheckBox();
            HeaderCheckBox.Location = new Point(location.X + 12, location.Y + 12);
            HeaderCheckBox.BackColor = Color.White;
            HeaderCheckBox.Size = new Size(16, 16);
            HeaderCheckBox.Click += new EventHandler(HeaderCheckBox_Click);
            // As a child of the grid, the box is positioned in grid coordinates and drawn on top
            // of the header.
            ItemTable.Controls.Add(HeaderCheckBox);

            ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
            ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font, FontStyle.Bold);

            // Columns come from the designer with their DataPropertyName set, so automatic
            // generation would add extra columns.
            ItemTable.AutoGenerateColumns = false;
            ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
            ItemTable.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
        }

        /// <summary>
        /// Counts ticked rows. EditedFormattedValue also sees a tick that has not been committed
        /// yet, and an unset cell formats to false through the column's NullValue.
        /// </summary>
        private int GetCheckedCount()
        {
            int count = 0;
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                {
                    ++count;
                }
            }
            return count;
        }

        #region Edit Functions

        /// <summary>
        /// Passing null to the dialog means a new item. The continue handler stays attached for the
        /// whole dialog, including nested retries, and is detached at the end.
        /// </summary>
        private void Creating()
        {
            SolarEditForm form = new SolarEditForm(null);
            form.RaiseContinueEvent += SolarEditForm_RaiseContinueEvent;

            if (form.ShowDialog() == DialogResult.OK)
            {
                AlarmSource source;
                AlarmLevel level;
                String message;
                ActionResult result = _viewModel.Add(form.Solar);
                if (result.State == ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = Translation.ItemRegisteredMessage + " '" + form.Solar.SolarName + "'";
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = result.Message;
                    AppMessageBox.Show(result.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    // Opens a fresh empty dialog from within this call, so the retry finishes
                    // before the outer failure is reported and the list refreshed. Each further
                    // failure nests one more call.
                    Creating(); // Reset
                }
                Program.AlarmManager.Report(this, source, level, message);
                Searching();
            }
            form.RaiseContinueEvent -= SolarEditForm_RaiseContinueEvent;
            form.Dispose();
        }

        /// <summary>
        /// Passes the existing Solar to the dialog; only an OK result sends form.Solar to Edit.
        /// </summary>
        private void Editing(Solar solar)
        {
            SolarEditForm form = new SolarEditForm(solar);
            if (form.ShowDialog() == DialogResult.OK)
            {
                AlarmSource source;
                AlarmLevel level;
                String message;
                ActionResult result = _viewModel.Edit(form.Solar);
                if (result.State == ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = Translation.ItemEditedMessage + " '" + form.Solar.SolarName + "'";
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = result.Message;
                    AppMessageBox.Show(result.Message, Translation.Edit, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    // Reopens with form.Solar, so the user's rejected values are still in the
                    // dialog for correction.
                    Editing(form.Solar); // Reset
                }
                Program.AlarmManager.Report(this, source, level, message);
                Searching();

            }
            form.Dispose();
        }

        private void Deleting()
        {
            int selectedRowCount = GetCheckedCount();
            if (selectedRowCount == 0)
            {
                return;
            }
            // One confirmation covers every ticked row.
            if (AppMessageBox.Show(Translation.ItemDeleteSelectedMessage, Translation.Delete, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                AlarmSource source;
                AlarmLevel level;
                String message;
                foreach (DataGridViewRow row in ItemTable.Rows)
                {
                    // Each ticked row is removed and reported on its own, so a failure on one row
                    // shows its box and the loop goes on to the next.
                    if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                    {
                        var solar = (Solar)row.DataBoundItem;
                        if (solar != null)
                        {
                            ActionResult result = _viewModel.Remove(solar.SolarId);
                            if (result.State == ActionState.Success)
                            {
                                // Only after a successful removal is the meter with the same id
                                // dropped from the data connections in settings.
                                Program.SettingsManager.Settings.DataConnections.RemoveMeter(solar.SolarId);

                                source = AlarmSource.InputDataModify;
                                level = AlarmLevel.Information;
                                message = Translation.ItemDeletedMessage + " '" + solar.SolarName + "'";
                            }
                            else
                            {
                                source = AlarmSource.InputDataWarning;
                                level = AlarmLevel.Warning;
                                message = result.Message;
                                AppMessageBox.Show(result.Message, Translation.Delete, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }
                            Program.AlarmManager.Report(this, source, level, message);
                        }
                    }
                }
                // The grid is rebound once, after every ticked row has been handled.
                Searching();
            }
        }

        private void Searching()
        {
            // The view model is built with the search text; the label then shows the bound count,
            // for example "12" followed by the entries text.
            _viewModel = new SolarViewModel(SearchWord.Text);
            ItemsBindingSource.DataSource = _viewModel.Solars;
            // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
            ItemTable.DataSource = null;
            ItemTable.DataSource = ItemsBindingSource;
            SearchResults.Text = string.Format("{0} {1}", ItemsBindingSource.Count, Translation.Entries);
        }

        private void Duplicating()
        {
            // One Random serves the whole loop. Next(1000, 9999) excludes the upper bound, so
            // names end in 1000 to 9998, and two copies can draw the same number.
            Random rand = new Random();
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                {
                    var solar = (Solar)row.DataBoundItem;
                    if (solar != null)
                    {
                        // The copy is named with the Solar text, a space and the number, for
                        // example "<Solar text> 4821". It is added without a confirmation.
                        var newSolar = solar.Duplicate($"{Translation.Solar} {rand.Next(1000, 9999)}");
                        ActionResult result = _viewModel.Add(newSolar);

                        AlarmSource source;
                        AlarmLevel level;
                        String message;
                        if (result.State == ActionState.Success)
                        {
                            source = AlarmSource.InputDataModify;
                            level = AlarmLevel.Information;
                            message = Translation.ItemDuplicateMessage + " '" + newSolar.SolarName + "'";
                        }
                        else
                        {
                            source = AlarmSource.InputDataWarning;
                            level = AlarmLevel.Warning;
                            message = result.Message;
                            AppMessageBox.Show(result.Message, Translation.Duplicate, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                        // Each copy's result is reported separately, and a failed Add does not
                        // stop the remaining rows.
                        Program.AlarmManager.Report(this, source, level, message);
                    }
                }
            }
            // The list is refreshed once, after all ticked rows have been copied.
            Searching();
        }

        #endregion
    }
}
