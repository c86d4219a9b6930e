/*
 * Lists the air-quality meters whose names match the search box, and registers, edits, deletes or
 * duplicates them through the view model, reporting every outcome to the alarm manager. Each
 * operation ends with Searching, which rebuilds the view model and rebinds the grid, so the grid
 * always shows a fresh query rather than rows changed in memory. Which rows an action applies to
 * is kept in the unbound checkbox column 0. That column follows grid selection and a header
 * checkbox laid over the column header, and delete and duplicate act only on the checked rows.
 */
using MelroLix.Properties;
using MelroLix.ViewModels;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class AirQualityMeterForm : Form
    {
        #region Field
        /// <summary>
        /// Laid over column 0's header by InitializeDataGridView; checking it checks every row.
        /// </summary>
        private CheckBox HeaderCheckBox;
        /// <summary>
        /// Replaced on every search, so Add, Edit and Remove always go through the instance built
        /// by the latest search.
        /// </summary>
        private AirQualityMeterViewModel _viewModel;
        #endregion

        #region Constructor
        public AirQualityMeterForm()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because it reads the header cell position of
            // the designed grid and attaches the header checkbox to it.
            InitializeDataGridView();
        }
        #endregion

        #region EventHandler
        private void AirQualityMeterForm_Shown(object sender, EventArgs e)
        {
            // Loads the first list only once the form is shown, using whatever the search box
            // holds.
            Searching();
        }

        private void ItemTable_SelectionChanged(object sender, EventArgs e)
        {
            // Row selection drives the checkboxes: every row's column-0 value is overwritten with
            // its selected state, so selecting one row unchecks the rows that are not selected.
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                row.Cells[0].Value = row.Selected;
            }

            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
        }

        private void ItemTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A checkbox click leaves selection untouched, so only the header box and the button
            // states are refreshed here.
            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
        }

        private void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header, and double-clicking it opens no editor.
            if (e.RowIndex >= 0)
            {
                var item = ItemTable.Rows[e.RowIndex].DataBoundItem as AirQualityMeter;
                Editing(item);
            }
        }

        private void HeaderCheckBox_Click(object sender, EventArgs e)
        {
            // Commits any cell still in edit first, so a checkbox being edited does not keep its
            // old value over the one set below.
            ItemTable.EndEdit();
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                ((row.Cells[0] as DataGridViewCheckBoxCell).Value) = HeaderCheckBox.Checked;
            }
            // The buttons follow the header state directly: checking all enables them and clearing
            // all disables them.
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
            if (e.KeyCode == Keys.Return)
            {
                Searching();
            }
        }

        /// <summary>
        /// Raised by the create dialog while it stays open, so several meters can be registered in
        /// one session. Each one is added, logged and the list refreshed at once, separately from
        /// the final OK path in Creating.
        /// </summary>
        private void AirQualityMeterEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
        {
            if (e.Item != null)
            {
                var newMeter = (AirQualityMeter)e.Item;
                var addResult = _viewModel.Add(newMeter);
                
                AlarmSource source; 
                AlarmLevel level;
                string contents;
                if (addResult.State == ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    contents = $"공기질 측정기 '{newMeter.AirQualityMeterName}'이(가) 등록되었습니다.";
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    contents = addResult.Message;

                    AppMessageBox.Show(addResult.Message, "새로 만들기", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Reported on both branches, so every attempt leaves one alarm: information on
                // success, or a warning carrying the view model's message on failure.
                Program.AlarmManager.Report(this, source, level, contents);
 
                Searching();
            }
        }
        #endregion


        #region Functions
        private void InitializeDataGridView()
        {
            // Row -1 asks for the header cell of column 0, and the checkbox is placed 12 pixels in
            // from that cell's top-left corner.
            var cursor = ItemTable.GetCellDisplayRectangle(0, -1, true).Location;

            HeaderCheckBox = new CheckBox();
            HeaderCheckBox.Location = new Point(cursor.X + 12, cursor.Y + 12);
            HeaderCheckBox.BackColor = Color.White;
            HeaderCheckBox.Size = new Size(16, 16);
            HeaderCheckBox.Click += new EventHandler(HeaderCheckBox_Click);

            // Added to the grid's own controls, so its location is relative to the grid and it
            // draws over the header.
            ItemTable.Controls.Add(HeaderCheckBox);

            ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
            ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
            ItemTable.AutoGenerateColumns = false;
            ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
            ItemTable.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
        }

        private int GetCheckedCount()
        {
            int count = 0;
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                // EditedFormattedValue includes a checkbox change not yet committed, so a box
                // ticked just before clicking a button is counted.
                if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                {
                    count++;
                }
            }
            return count;
        }

        private void Creating()
        {
            // Null opens the dialog in create mode. The continue handler is attached only for this
            // dialog's lifetime and is detached at the end.
            var createForm = new AirQualityMeterEditForm(null);
            
            createForm.RaiseContinueEvent += AirQualityMeterEditForm_RaiseContinueEvent;
            if (createForm.ShowDialog() == DialogResult.OK)
            {
                var addResult = _viewModel.Add(createForm.AirQualityMeter);

                AlarmSource source; 
                AlarmLevel level;
                string contents;
                if (addResult.State == ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    contents = $"공기질 측정기 '{createForm.AirQualityMeter.AirQualityMeterName}'이(가) 등록되었습니다.";
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    contents = addResult.Message;

                    AppMessageBox.Show(addResult.Message, "새로 만들기", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // On failure a fresh create dialog opens before this call's alarm is reported.
                    // The retry's own alarms are therefore logged first, and this failure is
                    // logged only after the retry dialog closes.
                    Creating();
                }
                Program.AlarmManager.Report(this, source, level, contents);

                Searching();
            }
            createForm.RaiseContinueEvent -= AirQualityMeterEditForm_RaiseContinueEvent;
            createForm.Dispose();
        }

        private void Editing(AirQualityMeter airQualityMeter)
        {
            var editForm = new AirQualityMeterEditForm(airQualityMeter);
            if (editForm.ShowDialog() == DialogResult.OK)
            {
                var editResult = _viewModel.Edit(editForm.AirQualityMeter);
                
                AlarmSource source; 
                AlarmLevel level;
                string contents;
                if (editResult.State == ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    contents = $"공기질 측정기 '{editForm.AirQualityMeter.AirQualityMeterName}'의 정보가 수정되었습니다.";
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    contents = editResult.Message;

                    AppMessageBox.Show(editResult.Message, "공기질 측정기 정보 수정", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Reopens the editor with the rejected values so the operator can correct
                    // them; as with creating, this attempt's warning is reported only after that
                    // retry returns.
                    Editing(editForm.AirQualityMeter);
                }
                Program.AlarmManager.Report(this, source, level, contents);
                Searching();
            }
            editForm.Dispose();
        }

        private void Deleting()
        {
            // Used only for the confirmation text; the loop below reads the checkboxes again
            // itself.
            int itemCount = GetCheckedCount();
            if (AppMessageBox.Show($"{itemCount}건의 항목을 삭제합니다. 정말 삭제합니까?", "삭제", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                foreach (DataGridViewRow row in ItemTable.Rows)
                {
                    if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                    {
                        var item = (AirQualityMeter)row.DataBoundItem;
                        if (item != null)
                        {
                            // Each checked row is removed by its id, one at a time; a failure
                            // shows a message and the loop goes on to the next row.
                            var removeResult = _viewModel.Remove(item.AirQualityMeterId);

                            AlarmSource source;
                            AlarmLevel level;
                            string contents;
                            if (removeResult.State == ActionState.Success)
                            {
                                // The meter is dropped from the data connection settings only
                                // after the view model removal succeeded.
                                var dataConnections = Program.SettingsManager.Settings.DataConnections;
                                dataConnections.RemoveMeter(item.AirQualityMeterId);

                                source = AlarmSource.InputDataModify;
                                level = AlarmLevel.Information;
                                contents = $"공기질 측정기 '{item.AirQualityMeterName}'이(가) 삭제되었습니다.";
                            }
                            else
                            {
                                source = AlarmSource.InputDataWarning;
                                level = AlarmLevel.Warning;
                                contents = removeResult.Message;

                                AppMessageBox.Show(removeResult.Message, "공기질 측정기 정보 삭제", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            Program.AlarmManager.Report(this, source, level, contents);
                        }
                    }
                }

                // The grid is rebound once, after the whole loop, so the rows being iterated stay
                // in place until every checked item is handled.
                Searching();
            }
        }

        private void Searching()
        {
            // A new view model is built from the search text on every call, discarding the
            // previous list.
            _viewModel = new AirQualityMeterViewModel(SearchWord.Text);
            ItemsBindingSource.DataSource = _viewModel.AirQualityMeters;
            // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
            ItemTable.DataSource = null;
            ItemTable.DataSource = ItemsBindingSource;
            // Counts the rows now bound; for example, 12 matches shows a total of 12.
            SearchResults.Text = string.Format("총 {0}건", ItemsBindingSource.Count);
        }

        private void Duplicating()
        {
            // One generator serves the whole loop.
            var randomizer = new Random();
            AlarmSource source; AlarmLevel level; string contents;
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                {
                    var item = (AirQualityMeter)row.DataBoundItem;
                    if (item != null)
                    {
                        // Next(1000, 9999) excludes its upper bound, so each copy gets a
                        // four-digit suffix from 1000 to 9998, for example _4821.
                        var duplicate = item.Duplicate($"공기질 측정기_{randomizer.Next(1000, 9999)}");
                        var addResult = _viewModel.Add(duplicate);
                        
                        if (addResult.State == ActionState.Success)
                        {
                            source = AlarmSource.InputDataModify;
                            level = AlarmLevel.Information;
                            contents = $"공기질 측정기 '{item.AirQualityMeterName}'이(가) '{duplicate.AirQualityMeterName}'로 복제되었습니다.";
                        }
                        else
                        {
                            source = AlarmSource.InputDataWarning;
                            level = AlarmLevel.Warning;
                            contents = addResult.Message;

                            AppMessageBox.Show(addResult.Message, "복제하기", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        Program.AlarmManager.Report(this, source, level, contents);
                    }
                }
            }
            // Refreshes once, after all copies are made, so the new meters appear in the list.
            Searching();
        }
        #endregion
    }
}
