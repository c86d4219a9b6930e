/*
 * Lists fuel cell units in a grid bound through ItemsBindingSource to a FuelCellViewModel that
 * Searching rebuilds from the search word, first when the form is shown and again after every
 * change. Create, edit, delete and duplicate each call the view model and report an information or
 * warning alarm through Program.AlarmManager. On failure they also show an error box, and
 * afterwards they search again so the grid is reloaded. A header checkbox and a checkbox column
 * mirror the row selection, and the rows whose checkbox is ticked are the ones deleted or
 * duplicated. New units come from FuelCellEditForm, whose Continue button adds entries through an
 * event while the dialog stays open.
 */
using MelroLix.ViewModels;
using Renmevik.Drivers.RalreTix;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class FuelCellForm : Form
    {
        /// <summary>
        /// Drawn over the header of the checkbox column by InitializeDataGridView. It ticks or
        /// clears every row, and the selection and click handlers keep it in step with the rows.
        /// </summary>
        private CheckBox HeaderCheckBox;
        /// <summary>
        /// Assigned only by Searching, first on Shown, so every Add, Edit and Remove goes through
        /// the instance created for the latest search.
        /// </summary>
        private FuelCellViewModel _viewModel;

        public FuelCellForm()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it reads the position of the column 0
            // header cell that the designer columns create.
            InitializeDataGridView();
        }

        // ----- DataGridView Events ----- 
        private void FuelCellForm_Shown(object sender, EventArgs e)
        {
            // 검색 수행
            Searching();
        }
        private void ItemTable_SelectionChanged(object sender, EventArgs e)
        {
            // The checkbox column follows the row selection, so selecting rows with the mouse or
            // keyboard also marks them for delete and duplicate, which read the checkbox values
            // rather than the selection.
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                row.Cells["DeleteColumn"].Value = row.Selected;
            }

            HeaderCheckBox.Checked = ItemTable.IsAllSelected();

            // 선택 여부에 따라 삭제버튼 상태 변경
            Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
        }
        private void ItemTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Runs after a click on cell content such as a row checkbox, so the header checkbox
            // and the button state catch up with the rows.
            HeaderCheckBox.Checked = ItemTable.IsAllSelected();

            // 선택 여부에 따라 삭제버튼 상태 변경
            Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
        }
        private void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row gives RowIndex -1 and is ignored.
            if (e.RowIndex >= 0)
            {
                DataGridViewRow row = ItemTable.Rows[e.RowIndex];

                var fuelCell = row.DataBoundItem as FuelCell;

                Editing(fuelCell);
            }
        }
        private void HeaderCheckBox_Click(object sender, EventArgs e)
        {
            // Committing any pending cell edit first keeps an edited checkbox from overwriting the
            // value set in the loop below.
            ItemTable.EndEdit();
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                (row.Cells[0] as DataGridViewCheckBoxCell).Value = HeaderCheckBox.Checked;
            }

            // 선택 여부에 따라 삭제버튼 상태 변경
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
            if (e.KeyCode == Keys.Enter)
            {
                Searching();
            }
        }
        private void FuelCellEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
        {
            // Raised by FuelCellEditForm for each Continue click, so each entry is added while the
            // dialog stays open. The final OK is handled separately in Creating.
            if (e.Item != null)
            {
                var tanant = (FuelCell)e.Item;

                var result = _viewModel.Add(tanant);

                AlarmSource alarmSource;
                AlarmLevel alarmLevel;
                string alarmMessage;

                if (result.State == ActionState.Success)
                {
                    alarmSource = AlarmSource.InputDataModify;
                    alarmLevel = AlarmLevel.Information;
                    // Produces the registered text, a space, and the unit name in single quotes.
                    alarmMessage = String.Format("{0} '{1}'", Translation.ItemRegisteredMessage, tanant.FuelCellName);
                }
                else
                {
                    alarmSource = AlarmSource.InputDataWarning;
                    alarmLevel = AlarmLevel.Warning;
                    alarmMessage = result.Message;

                    AppMessageBox.Show(result.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                Program.AlarmManager.Report(this, alarmSource, alarmLevel, alarmMessage);

                // 검색 수행
                Searching();
            }
        }

        // ----- DataGridView Methods -----
        private void InitializeDataGridView()
        {
            // Row index -1 selects the header cell, so the checkbox sits 12 pixels right of and
            // below the top-left corner of the column 0 header.
            var point = this.ItemTable.GetCellDisplayRectangle(0, -1, true).Location;
            HeaderCheckBox = new CheckBox();
            HeaderCheckBox.Location = new Point(point.X + 12, point.Y + 12);
            HeaderCheckBox.BackColor = Color.White;
            HeaderCheckBox.Size = new Size(16, 16);
            HeaderCheckBox.Click += HeaderCheckBox_Click;

            // Added to the grid's own controls, so the location above is relative to the grid.
            this.ItemTable.Controls.Add(HeaderCheckBox);

            // Set properties of DataGridView
            this.ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
            this.ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font, FontStyle.Bold);
            // Only the designer columns are shown, each bound through its DataPropertyName.
            this.ItemTable.AutoGenerateColumns = false;
            this.ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
            this.ItemTable.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
        }
        private int GetCheckedCount()
        {
            int Count = 0;
            for (int i = 0; i < ItemTable.Rows.Count; i++)
            {
                // EditedFormattedValue is the value shown in the cell, including a checkbox change
                // not yet committed. With 5 rows and 2 of them ticked, the result is 2.
                if (Convert.ToBoolean(this.ItemTable.Rows[i].Cells[0].EditedFormattedValue))
                {
                    Count++;
                }
            }            
            return Count;
        }

        // ----- CRUD Methods ----- 
        private void Creating()
        {
            // A null item opens the dialog in create mode with a new FuelCell.
            var editor = new FuelCellEditForm(null);
            // Subscribed only for this dialog and removed once it closes, so the handler never
            // runs for an edit dialog.
            editor.RaiseContinueEvent += FuelCellEditForm_RaiseContinueEvent;

            // OK comes back only when validation in the dialog passes. A failed check sets Retry,
            // and that keeps the dialog open.
            if (editor.ShowDialog() == DialogResult.OK)
            {
                var result = _viewModel.Add(editor.FuelCell);

                AlarmSource alarmSource;
                AlarmLevel alarmLevel;
                string alarmMessage;

                if (result.State == ActionState.Success)
                {
                    alarmSource = AlarmSource.InputDataModify;
                    alarmLevel = AlarmLevel.Information;
                    alarmMessage = Translation.ItemRegisteredMessage + " '" + editor.FuelCell.FuelCellName + "'";
                }
                else
                {
                    alarmSource = AlarmSource.InputDataWarning;
                    alarmLevel = AlarmLevel.Warning;
                    alarmMessage = result.Message;

                    AppMessageBox.Show(result.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // Opens a new, empty dialog. The nested call reports its own alarm and
                    // searches before this call reports its warning, so a failure followed by a
                    // success logs the success first.
                    Creating();
                }
                Program.AlarmManager.Report(this, alarmSource, alarmLevel, alarmMessage);

                // 검색 수행
                Searching();
            }
            editor.RaiseContinueEvent -= FuelCellEditForm_RaiseContinueEvent;
            editor.Dispose();
        }
        private void Editing(FuelCell fuelCell)
        {
            // Edit mode hides Continue, so no handler is attached here.
            var editor = new FuelCellEditForm(fuelCell);
            
            if (editor.ShowDialog() == DialogResult.OK)
            {
                var result = _viewModel.Edit(editor.FuelCell);

                AlarmSource alarmSource;
                AlarmLevel alarmLevel;
                string alarmMessage;

                if (result.State == ActionState.Success)
                {       
                    alarmSource = AlarmSource.InputDataModify;
                    alarmLevel = AlarmLevel.Information;
                    alarmMessage = Translation.ItemEditedMessage + " '" + editor.FuelCell.FuelCellName + "'";
                }
                else
                {
                    alarmSource = AlarmSource.InputDataWarning;
                    alarmLevel = AlarmLevel.Warning;
                    alarmMessage = result.Message;

                    AppMessageBox.Show(result.Message, Translation.Edit, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // Reopens the dialog with the same object, which now carries the rejected
                    // values, so the user can correct them instead of retyping.
                    Editing(editor.FuelCell);
                }
                Program.AlarmManager.Report(this, alarmSource, alarmLevel, alarmMessage);

                // 검색 수행
                Searching();
            }
            editor.Dispose();
        }
        private void Deleting()
        {
            var selectedCount = GetCheckedCount();
            if (selectedCount == 0)
            {
                return;
            }

            // One Yes deletes every row whose checkbox is ticked. A failure on one row shows its
            // message, and the loop then continues with the remaining rows.
            var result = AppMessageBox.Show(Translation.ItemDeleteSelectedMessage, Translation.Delete, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {                
                foreach (DataGridViewRow item in ItemTable.Rows)
                {
                    if (Convert.ToBoolean(item.Cells[0].EditedFormattedValue))
                    {
                        var fuelCell = (FuelCell)item.DataBoundItem;
                        if (fuelCell != null)
                        {
                            // Each unit is removed by its id.
                            var deleteResult = _viewModel.Remove(fuelCell.FuelCellId);

                            AlarmSource alarmSource;
                            AlarmLevel alarmLevel;
                            string alarmMessage;

                            // On success, the unit's device connection entry is also removed from
                            // the settings using the same id.
                            if (deleteResult.State == ActionState.Success)
                            {
                                alarmSource = AlarmSource.InputDataModify;
                                alarmLevel = AlarmLevel.Information;
                                alarmMessage = Translation.ItemDeletedMessage + " '" + fuelCell.FuelCellName + "'";

                                // 장치 연결정보 삭제 
                                Program.SettingsManager.Settings.DataConnections.RemoveMeter(fuelCell.FuelCellId);
                            }
                            else
                            {
                                alarmSource = AlarmSource.InputDataWarning;
                                alarmLevel = AlarmLevel.Warning;
                                alarmMessage = deleteResult.Message;

                                AppMessageBox.Show(deleteResult.Message, Translation.Delete, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            Program.AlarmManager.Report(this, alarmSource, alarmLevel, alarmMessage);
                        }
                    }
                }



                // 검색 수행
                Searching();
            }
        }
        private void Searching()
        {
            // A new view model is built on every search from the current search word.
            _viewModel = new FuelCellViewModel(this.SearchWord.Text);
            this.ItemsBindingSource.DataSource = _viewModel.FuelCells;
            // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
            this.ItemTable.DataSource = null;
            this.ItemTable.DataSource = this.ItemsBindingSource;
            // With 12 bound items the label reads 12, a space, then Translation.Entries.
            this.SearchResults.Text = String.Format("{0} {1}", this.ItemsBindingSource.Count, Translation.Entries);
        }
        private void Duplicating()
        {
            // A single Random is used for the whole call, so copies made in the same run draw from
            // one sequence.
            var random = new Random();

            foreach (DataGridViewRow item in this.ItemTable.Rows)
            {
                if (Convert.ToBoolean(item.Cells[0].EditedFormattedValue))
                {
                    var fuelCell = (FuelCell)item.DataBoundItem;
                    if (fuelCell != null)
                    {
                        // Random.Next(1000, 9999) excludes the upper bound, so the copy is named
                        // Translation.FuelCell, a space and a number from 1000 to 9998, for
                        // example 4821.
                        var duplicatedItem = fuelCell.Duplicate(String.Format("{0} {1}", Translation.FuelCell, random.Next(1000, 9999)));

                        // A failed add shows its message, and the loop goes on to the next ticked
                        // row.
                        var result = _viewModel.Add(duplicatedItem);

                        AlarmSource alarmSource;
                        AlarmLevel alarmLevel;
                        string alarmMessage;

                        if (result.State == ActionState.Success)
                        {
                            alarmSource = AlarmSource.InputDataModify;
                            alarmLevel = AlarmLevel.Information;
                            alarmMessage = Translation.ItemDuplicateMessage + " '" + duplicatedItem.FuelCellName + "'";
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
            // 검색 수행
            Searching();
        }
    }
}
