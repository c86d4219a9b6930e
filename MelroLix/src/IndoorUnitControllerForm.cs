/*
 * Shows the entries matching a name search in a grid fed through a binding source, and sends add,
 * edit and delete through a view model. Each outcome goes to the alarm manager, and the search
 * then runs again. Every search builds a new view model from the search text, so the grid and all
 * later add, edit and remove calls use the view model from the latest search. Check cells in
 * column 0, plus a header check box drawn over that column, follow row selection and decide
 * whether Delete is enabled.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ViewModels;

namespace MelroLix
{
    public partial class IndoorUnitControllerForm : Form
    {
        /// <summary>
        /// Created in InitializeDataGridView as a child control of the grid, not as a grid cell, so
        /// the handlers below must keep its checked state in step by hand.
        /// </summary>
        CheckBox HeaderCheckBox;
        /// <summary>
        /// Replaced on every search; add, edit and remove go to the instance from the most recent
        /// search.
        /// </summary>
        IndoorUnitControllerViewModel _ViewModel;

        public IndoorUnitControllerForm()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because it reads the header geometry of
            // ItemTable's first column.
            InitializeDataGridView();
        }

        private void IndoorUnitControllerForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        private void ItemTable_SelectionChanged(object sender, EventArgs e)
        {
            // Selection overwrites the check cells: selected rows become checked and all others
            // unchecked, so any box ticked by clicking is lost when the selection changes.
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                row.Cells[0].Value = row.Selected;
            }
            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = ItemTable.IsAnySelected();
        }

        /// <summary>
        /// Clicking a check cell changes no selection, so only the header box and Delete need
        /// refreshing here.
        /// </summary>
        private void ItemTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = ItemTable.IsAnySelected();
        }

        private void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header, so a double-click on the header opens nothing.
            if (e.RowIndex >= 0)
            {
                var row = ItemTable.Rows[e.RowIndex];
                IndoorUnitController Selected = row.DataBoundItem as IndoorUnitController;

                Editing(Selected);
            }
        }

        private void HeaderCheckBox_Click(object sender, EventArgs e)
        {
            // Commits any pending cell edit first, so that edit cannot overwrite the values the
            // loop writes.
            ItemTable.EndEdit();
            foreach (DataGridViewRow r in ItemTable.Rows)
            {
                (r.Cells[0] as DataGridViewCheckBoxCell).Value = HeaderCheckBox.Checked;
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

        private void RestartMonitoring_Click(object sender, EventArgs e)
        {
            Program.ValueManager.StopMonitoring();
            // Blocks the UI thread for one second between stopping and starting.
            System.Threading.Thread.Sleep(1000);
            Program.ValueManager.StartMonitoring();
            AppMessageBox.Show("에어컨 중계기의 데이터 수집을 재시작했습니다.", "데이터 수집 재시작", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void InitializeDataGridView()
        {
            // With a header rectangle at (0, 0), the 16x16 box lands at (12, 12), inside the
            // 34-pixel header.
            Point CellLocation = ItemTable.GetCellDisplayRectangle(0, -1, true).Location;

            HeaderCheckBox = new CheckBox()
            {
                Location = new Point(CellLocation.X + 12, CellLocation.Y + 12),
                BackColor = Color.White,
                Size = new Size(16, 16)
            };
            HeaderCheckBox.Click += new EventHandler(HeaderCheckBox_Click);
            ItemTable.Controls.Add(HeaderCheckBox);

            ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;

            ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font, FontStyle.Bold);
            ItemTable.AutoGenerateColumns = false;

            ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
            ItemTable.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
        }

        /// <summary>
        /// Reads EditedFormattedValue, so a box being toggled but not yet committed still counts;
        /// Deleting uses the same test, so the confirmed count matches the rows actually processed.
        /// </summary>
        private int GetCheckedCount()
        {
            int Count = 0;
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                {
                    Count++;
                }
            }
            return Count;
        }

        private void Creating()
        {
            IndoorUnitControllerEditForm EditForm = new IndoorUnitControllerEditForm(null);

            if (EditForm.ShowDialog() == DialogResult.OK)
            {
                var Result = _ViewModel.Add(EditForm.Controller);

                AlarmSource AlarmSource; AlarmLevel AlarmLevel; string Message;
                if (Result.State == ActionState.Success)
                {
                    AlarmSource = AlarmSource.InputDataModify;
                    AlarmLevel = AlarmLevel.Information;
                    Message = "에어컨 중계기 '" + EditForm.Controller.IndoorUnitControllerName + "'이(가) 등록되었습니다.";
                }
                else
                {
                    AlarmSource = AlarmSource.InputDataWarning;
                    AlarmLevel = AlarmLevel.Warning;
                    Message = Result.Message;

                    AppMessageBox.Show(Result.Message, "새로 만들기", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Reopens an empty dialog recursively after an error. The warning for this
                    // failure is reported only after the nested attempt returns. If it fails once
                    // and then succeeds, the success alarm and its search come first, then the
                    // outer warning and a second search.
                    Creating();
                }
                Program.AlarmManager.Report(this, AlarmSource, AlarmLevel, Message);
                Searching();
            }
            EditForm.Dispose();
        }

        private void Editing(IndoorUnitController controller)
        {
            IndoorUnitControllerEditForm EditForm = new IndoorUnitControllerEditForm(controller);

            if (EditForm.ShowDialog() == DialogResult.OK)
            {
                var Result = _ViewModel.Edit(EditForm.Controller);

                AlarmSource AlarmSource; AlarmLevel AlarmLevel; string Message;
                if (Result.State == ActionState.Success)
                {
                    AlarmSource = AlarmSource.InputDataModify;
                    AlarmLevel = AlarmLevel.Information;
                    Message = "에어컨 중계기 '" + EditForm.Controller.IndoorUnitControllerName + "'의 정보가 수정되었습니다.";
                }
                else
                {
                    AlarmSource = AlarmSource.InputDataWarning;
                    AlarmLevel = AlarmLevel.Warning;
                    Message = Result.Message;

                    AppMessageBox.Show(Result.Message, "에어컨 중계기 정보 수정", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Retries with the values the user just entered, so the input is kept. Like
                    // Creating, the outer failure is reported after the nested attempt.
                    Editing(EditForm.Controller);
                }
                Program.AlarmManager.Report(this, AlarmSource, AlarmLevel, Message);
                Searching();
            }
            EditForm.Dispose();
        }

        private void Deleting()
        {
            // The count comes from the check cells, not the row selection.
            int Count = GetCheckedCount();
            if (AppMessageBox.Show(string.Format("{0}건의 항목을 삭제합니다. 정말 삭제합니까?", Count),
                "삭제", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Each checked row is removed and reported on its own; a failed removal shows an
                // error but does not stop the remaining rows.
                foreach (DataGridViewRow r in ItemTable.Rows)
                {
                    if (Convert.ToBoolean(r.Cells[0].EditedFormattedValue))
                    {
                        var Selected = (IndoorUnitController)r.DataBoundItem;
                        // Rows with no bound item are skipped.
                        if (Selected != null)
                        {
                            var Result = _ViewModel.Remove(Selected.IndoorUnitControllerId);

                            AlarmSource AlarmSource; AlarmLevel AlarmLevel; string Message;
                            if (Result.State == ActionState.Success)
                            {
                                AlarmSource = AlarmSource.InputDataModify;
                                AlarmLevel = AlarmLevel.Information;
                                Message = "에어컨 중계기 '" + Selected.IndoorUnitControllerName + "'이(가) 삭제되었습니다.";
                            }
                            else
                            {
                                AlarmSource = AlarmSource.InputDataWarning;
                                AlarmLevel = AlarmLevel.Warning;
                                Message = Result.Message;

                                AppMessageBox.Show(Result.Message, "에어컨 중계기 정보 삭제", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            Program.AlarmManager.Report(this, AlarmSource, AlarmLevel, Message);
                        }
                    }
                }
                // The grid is reloaded once, after every checked row has been processed.
                Searching();
            }
        }

        private void Searching()
        {
            _ViewModel = new IndoorUnitControllerViewModel(SearchWord.Text);
            ItemsBindingSource.DataSource = _ViewModel.Controllers;
            // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
            ItemTable.DataSource = null;
            ItemTable.DataSource = ItemsBindingSource;
            // The count is taken from the binding source after it is rebound; for three matches
            // the label reads "총 3건".
            SearchResults.Text = string.Format("총 {0}건", ItemsBindingSource.Count);
        }
    }
}
