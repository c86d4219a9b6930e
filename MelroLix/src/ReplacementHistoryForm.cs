/*
 * Lists replacement records matching the search text and lets the user create, edit and delete
 * them. Searching builds a new view model from the search box and binds its list to the grid. It
 * runs when the form is first shown and after every change, and each Add, Edit and Remove goes
 * through the view model it last built. Every outcome is reported to Program.AlarmManager: as
 * information on success, or as a warning plus a message box on failure. A check-box column marks
 * rows for deletion and stays in step with row selection and with a check box drawn over the
 * column header.
 */
using MelroLix.ViewModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class ReplacementHistoryForm : Form
    {
        /// <summary>
        /// Check box placed over the header of the first grid column. It is created in
        /// InitializeDataGridView, so that method must run before any handler reads it.
        /// </summary>
        private CheckBox HeaderCheckBox;

        /// <summary>
        /// Replaced on every search and null until the first Searching call, so Add, Edit and
        /// Remove always act on the latest search result.
        /// </summary>
        private ReplacementHistoryViewModel _viewModel;

        public ReplacementHistoryForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it reads the grid's header layout and adds a
            // control to the grid.
            InitializeDataGridView();
        }

        private void ReplacementHistoryForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        private void ItemTable_SelectionChanged(object sender, EventArgs e)
        {
            // Mirrors selection into the delete check boxes: selecting three of five rows checks
            // exactly those three and clears the other two.
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                row.Cells["DeleteColumn"].Value = row.Selected;
            }

            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = ItemTable.IsAnySelected();
        }

        private void ItemTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Refreshes the header box and the Delete button after a cell click, using
            // IsAllSelected and IsAnySelected to decide their states.
            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = ItemTable.IsAnySelected();
        }

        private void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row gives index -1 and opens nothing.
            if (e.RowIndex < 0)
                return;

            var history = ItemTable.Rows[e.RowIndex].DataBoundItem as ReplacementHistory;
            Editing(history);
        }

        private void HeaderCheckBox_Click(object sender, EventArgs e)
        {
            // Commits any check-box edit in progress so the loop below overwrites a committed
            // value.
            ItemTable.EndEdit();

            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                var checkBoxCell = row.Cells["DeleteColumn"] as DataGridViewCheckBoxCell;
                checkBoxCell.Value = HeaderCheckBox.Checked;
            }

            // When the header box is checked every row is checked, so Delete is enabled exactly
            // when the header box is checked.
            Delete.Enabled = HeaderCheckBox.Checked;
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

        private void SearchWord_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Searching();
            }
        }

        private void ReplacementEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
        {
            // The continue event carries the record as an object. A null record is skipped, while
            // any other type throws at the cast.
            var result = (ReplacementHistory)e.Item;
            if (result != null)
            {
                // Each continue saves the record at once and refreshes the grid, while the edit
                // dialog stays open.
                var _result = _viewModel.Add(result);

                AlarmSource source;
                AlarmLevel level;
                string message;
                if (_result.State == ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = $"{Translation.ItemRegisteredMessage} '{result.MeterName}'";
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = _result.Message;

                    AppMessageBox.Show(_result.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                Program.AlarmManager.Report(this, source, level, message);

                Searching();
            }
        }

        private void InitializeDataGridView()
        {
            // Add CheckBox to the column header
            var location = ItemTable.GetCellDisplayRectangle(0, -1, true).Location;
            HeaderCheckBox = new CheckBox();
            HeaderCheckBox.Location = new Point(location.X + 12, location.Y + 12);
            HeaderCheckBox.BackColor = Color.White;
            HeaderCheckBox.Size = new Size(16, 16);
            HeaderCheckBox.Click += HeaderCheckBox_Click;
            ItemTable.Controls.Add(HeaderCheckBox);

            ItemTable.RowTemplate.Resizable = DataGridViewTriState.True; // Row 크기 조절 가능으로 설정해야 Row height 변경이 가능함

            ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(Font, FontStyle.Bold);

            // Only the designer's columns are shown, each bound through its DataPropertyName.
            ItemTable.AutoGenerateColumns = false;

            // Cell selection color
            ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
            ItemTable.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
        }

        private int GetCheckedCount()
        {
            int result = 0;
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                // EditedFormattedValue includes a check the user has not yet committed, and an
                // empty cell converts to false.
                if (Convert.ToBoolean(row.Cells["DeleteColumn"].EditedFormattedValue))
                    result++;
            }
            return result;
        }

        private void Creating()
        {
            // A null record opens the dialog for a new entry. The continue handler is subscribed
            // only while this dialog exists and is removed at the end.
            var editForm = new ReplacementEditForm(null);
            editForm.RaiseContinueEvent += ReplacementEditForm_RaiseContinueEvent;
            if (editForm.ShowDialog() == DialogResult.OK)
            {
                var response = _viewModel.Add(editForm.ReplacementHistory);
                AlarmSource source;
                AlarmLevel level;
                string message;
                if (response.State == ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = $"{Translation.ItemRegisteredMessage} '{editForm.ReplacementHistory.MeterName}'";
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = response.Message;
                    AppMessageBox.Show(response.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Opens a new empty dialog without passing on the failed entry's values. The
                    // alarm report and refresh below run only after that nested dialog closes.
                    Creating();
                }
                Program.AlarmManager.Report(this, source, level, message);
                Searching();
            }
            editForm.RaiseContinueEvent -= ReplacementEditForm_RaiseContinueEvent;
            editForm.Dispose();
        }

        private void Editing(ReplacementHistory history)
        {
            var editForm = new ReplacementEditForm(history);
            if (editForm.ShowDialog() == DialogResult.OK)
            {
                var response = _viewModel.Edit(editForm.ReplacementHistory);
                AlarmSource source;
                AlarmLevel level;
                string message;
                if (response.State == ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = $"{Translation.ItemEditedMessage} '{editForm.ReplacementHistory.MeterName}'";
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = response.Message;

                    AppMessageBox.Show(response.Message, Translation.Edit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Reopens the dialog with the values just entered so the user can correct
                    // them. The warning report and refresh below follow after the nested call
                    // returns.
                    Editing(editForm.ReplacementHistory);
                }
                
                Program.AlarmManager.Report(this, source, level, message);
                Searching();
            }
            editForm.Dispose();
        }

        private void Deleting()
        {
            // With nothing checked, no confirmation is shown.
            if (GetCheckedCount() == 0)
                return;

            if (AppMessageBox.Show(Translation.ItemDeleteSelectedMessage, Translation.Delete, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                foreach (DataGridViewRow row in ItemTable.Rows)
                {
                    if (Convert.ToBoolean(row.Cells["DeleteColumn"].EditedFormattedValue))
                    {
                        // Rows are chosen by check state, not selection. Each checked row is
                        // removed by its ReplacementId and reported on its own, so one failure
                        // does not stop the rest.
                        var item = (ReplacementHistory)row.DataBoundItem;
                        if (item != null)
                        {
                            var _result = _viewModel.Remove(item.ReplacementId);

                            AlarmSource source;
                            AlarmLevel level;
                            string message;
                            if (_result.State == ActionState.Success)
                            {
                                source = AlarmSource.InputDataModify;
                                level = AlarmLevel.Information;
                                message = $"{Translation.ItemDeletedMessage} '{item.MeterName}' : '{item.ReplacementDate}'";
                            }
                            else
                            {
                                source = AlarmSource.InputDataWarning;
                                level = AlarmLevel.Warning;
                                message = _result.Message;

                                AppMessageBox.Show(_result.Message, Translation.Delete, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            Program.AlarmManager.Report(this, source, level, message);
                        }
                    }
                }
                // A single refresh runs after the loop, because rebinding inside it would replace
                // the rows being iterated.
                Searching();
            }
        }

        private void Searching()
        {
            _viewModel = new ReplacementHistoryViewModel(SearchWord.Text);

            HistoryBindingSource.DataSource = _viewModel.ReplacementHistories;
            // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
            ItemTable.DataSource = null;
            ItemTable.DataSource = HistoryBindingSource;
            // The count comes from the binding source; for example, 12 bound records show "12"
            // followed by Translation.Entries.
            SearchResults.Text = $"{HistoryBindingSource.Count} {Translation.Entries}";
        }
    }
}
