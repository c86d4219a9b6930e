/*
 * Lists efficiency analysis setups in a grid, filters them by name, opens
 * EfficiencyAnalyzerEditForm to create or edit one, and deletes the checked rows. Every action
 * ends in Searching, which replaces _viewModel and rebinds ItemsBindingSource. The view model is
 * first built when the form is Shown, so add, edit and remove calls rely on that having happened.
 * Row selection and the checkbox column stay in step, and each create, edit or delete outcome goes
 * to Program.AlarmManager: success as information, failure as a warning.
 */
using MelroLix.ViewModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace MelroLix
{
    public partial class EfficiencyAnalyzerForm : Form
    {
        /// <summary>
        /// Drawn over the DeleteColumn header cell by InitializeDataGridView; it is ticked when
        /// every row is selected and ticks or clears every row when clicked.
        /// </summary>
        private CheckBox HeaderCheckBox;
        /// <summary>
        /// Null until the first Searching call on Shown; each search replaces it, and Add, Edit and
        /// Remove always go through the current instance.
        /// </summary>
        private EfficiencyAnalyzerViewModel _viewModel;
        public EfficiencyAnalyzerForm()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because it reads ItemTable's header cell
            // position and adds the checkbox to the grid's controls.
            InitializeDataGridView();
        }

        private void EfficiencyAnalyzerForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        private void ItemTable_SelectionChanged(object sender, EventArgs e)
        {
            foreach (var row in ItemTable.Rows.Cast<DataGridViewRow>())
            {
                // Selection drives the delete checkboxes: selected rows become checked and
                // unselected rows unchecked, so clicking one row clears ticks left on others.
                row.Cells[DeleteColumn.Index].Value = row.Selected;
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
            // Row index -1 is the column header, so double-clicking a header opens no dialog.
            if (e.RowIndex >= 0)
            {
                var eff = ItemTable.Rows[e.RowIndex].DataBoundItem as EfficiencyAnalyzer;

                Editing(eff);
            }

        }

        private void HeaderCheckBox_Click(object sender, EventArgs e)
        {
            // Ends the current cell edit before the loop writes values, so a checkbox still being
            // edited takes the header's value like the others.
            ItemTable.EndEdit();

            // Cell 0 is DeleteColumn, the first column in the grid layout.
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                ((row.Cells[0] as DataGridViewCheckBoxCell).Value) = HeaderCheckBox.Checked;
            }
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

        private void InitializeDataGridView()
        {
            // Column 0 header cell; the 16x16 box sits 12 pixels right of and below its top-left
            // corner, so a header at (0,0) puts it at (12,12).
            var cellHeaderLocation = ItemTable.GetCellDisplayRectangle(0, -1, true).Location;

            HeaderCheckBox = new CheckBox();
            HeaderCheckBox.Location = new Point(cellHeaderLocation.X + 12, cellHeaderLocation.Y + 12);
            HeaderCheckBox.BackColor = Color.White;
            HeaderCheckBox.Size = new Size(16, 16);
            HeaderCheckBox.Click += HeaderCheckBox_Click;

            ItemTable.Controls.Add(HeaderCheckBox);
            ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
            ItemTable.RowTemplate.MinimumHeight = 34;
            ItemTable.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(this.Font, FontStyle.Bold);
            ItemTable.AutoGenerateColumns = false;
            ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
            ItemTable.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
        }

        private int GetCheckedCount()
        {
            var count = 0;

            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                // EditedFormattedValue includes a toggle not yet committed, so a box the user just
                // clicked is counted.
                if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue) == true)
                    count++;
            }

            return count;
        }

        private void Creating()
        {
            // A null argument makes the dialog start a new setup; if it is cancelled nothing is
            // saved, reported or refreshed.
            EfficiencyAnalyzerEditForm dlg = new EfficiencyAnalyzerEditForm(null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                AlarmSource source;
                AlarmLevel level;
                string message;

                var result = _viewModel.Add(dlg.EfficiencyAnalyzer, dlg.SelectedPowers, dlg.SelectedGas, dlg.SelectedCalories);
                if (result.State == ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = $"효율 분석 '{dlg.EfficiencyAnalyzer.EfficiencyAnalyzerName}'이(가) 등록되었습니다.";
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = result.Message;

                    AppMessageBox.Show(result.Message, "새로 만들기", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The retry opens a blank dialog, so typed values are lost, and it runs to the
                    // end with its own report and refresh before this failure is reported below.
                    Creating();
                }

                Program.AlarmManager.Report(this, source, level, message);

                Searching();
            }
            dlg.Dispose();
        }

        private void Editing(EfficiencyAnalyzer efficiencyAnalyzer)
        {
            EfficiencyAnalyzerEditForm dlg = new EfficiencyAnalyzerEditForm(efficiencyAnalyzer);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                AlarmSource source;
                AlarmLevel level;
                string message;

                var result = _viewModel.Edit(dlg.EfficiencyAnalyzer, dlg.SelectedPowers, dlg.SelectedGas, dlg.SelectedCalories);
                if (result.State == ActionState.Success)
                {
                    source = AlarmSource.InputDataModify;
                    level = AlarmLevel.Information;
                    message = $"효율 분석 '{dlg.EfficiencyAnalyzer.EfficiencyAnalyzerName}'의 정보가 수정되었습니다.";
                }
                else
                {
                    source = AlarmSource.InputDataWarning;
                    level = AlarmLevel.Warning;
                    message = result.Message;

                    AppMessageBox.Show(result.Message, "효율 분석 정보 수정", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The retry reopens with the dialog's edited object, so the user's changes
                    // stay in place.
                    Editing(dlg.EfficiencyAnalyzer);
                }

                Program.AlarmManager.Report(this, source, level, message);

                Searching();
            }
            dlg.Dispose();
        }

        private void Deleting()
        {
            int deleteCount = GetCheckedCount();

            // The count comes from the checkboxes, not from the selection; with three rows ticked
            // the prompt asks about three items.
            if (AppMessageBox.Show(string.Format("{0}건의 항목을 삭제합니다. 정말 삭제합니까?",
                deleteCount), "삭제",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                AlarmSource source;
                AlarmLevel level;
                string message;

                foreach (DataGridViewRow row in ItemTable.Rows)
                {
                    // Each checked row is removed and reported on its own; a failed removal shows
                    // an error but the loop goes on to the next row.
                    if (Convert.ToBoolean(row.Cells[DeleteColumn.Index].EditedFormattedValue))
                    {
                        var efficiencyAnalyzer = (EfficiencyAnalyzer)row.DataBoundItem;

                        if (efficiencyAnalyzer != null)
                        {
                            var result = _viewModel.Remove(efficiencyAnalyzer.EfficiencyAnalyzerId);

                            if (result.State == ActionState.Success)
                            {
                                // The id leaves the data connection settings only after the
                                // database removal succeeds.
                                Program.SettingsManager.Settings.DataConnections.RemoveMeter(efficiencyAnalyzer.EfficiencyAnalyzerId);

                                source = AlarmSource.InputDataModify;
                                level = AlarmLevel.Information;
                                message = $"효율 분석 '{efficiencyAnalyzer.EfficiencyAnalyzerName}'이(가) 삭제되었습니다.";
                            }
                            else
                            {
                                source = AlarmSource.InputDataWarning;
                                level = AlarmLevel.Warning;
                                message = result.Message;

                                AppMessageBox.Show(result.Message, "효율 분석 정보 삭제", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            Program.AlarmManager.Report(this, source, level, message);
                        }
                    }
                }

                // One refresh after all removals reloads the grid and the count.
                Searching();
            }
        }

        private void Searching()
        {
            // The search text is passed as is; filtering happens inside the view model.
            _viewModel = new EfficiencyAnalyzerViewModel(SearchWord.Text);

            ItemsBindingSource.DataSource = _viewModel.EfficiencyAnalyzers;
            // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
            ItemTable.DataSource = null;
            ItemTable.DataSource = ItemsBindingSource;
            // The count shown is the number of bound items, e.g. 12 matches shows 총 12건.
            SearchResults.Text = string.Format("총 {0}건", ItemsBindingSource.Count);
        }
    }
}
