/*
 * Runs the water meter list screen. Each search builds a WaterMeterViewModel from the search box
 * text and binds its WaterMeters to the grid. Every create, edit, delete or copy goes through that
 * view model, reports an alarm and then searches again to refresh the list. The grid's first
 * column holds check boxes kept in step with row selection, and a header check box sets every row
 * at once. Delete and copy act on the checked rows. _viewModel exists only after the first search,
 * which the Shown event runs, so every action depends on that call having happened first.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using MelroLix.ViewModels;

namespace MelroLix
{
    /// <summary>
    /// 수도량계를 생성, 수정, 삭제, 복제, 검색 관리하는 폼입니다.
    /// </summary>
    public partial class WaterMeterForm : Form
    {
        /// <summary>
        /// Replaced on every search, so Add, Edit and Remove always go through the instance built
        /// for the current search text.
        /// </summary>
        private WaterMeterViewModel _viewModel;

        #region [ Constructor ]

        public WaterMeterForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since it reads the grid's header cell position and
            // creates HeaderCheckBox, which the designer code declares but never creates.
            InitializeDataGridView();
        }

        #endregion

        #region [ Private Event ]

        private void WaterMeterForm_Shown(object sender, EventArgs e)
        {
            // This first load of the list also creates _viewModel, which no other handler creates.
            Searching();
        }

        private void ItemTable_SelectionChanged(object sender, EventArgs e)
        {
            // Copies each row's selection into its check box cell, so Deleting and Duplicating,
            // which read that column, act on the selected rows.
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                row.Cells[0].Value = row.Selected;
            }

            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
        }

        /// <summary>
        /// Runs when a check box cell itself is clicked, so the header box and button state also
        /// follow check boxes toggled without changing the selection.
        /// </summary>
        private void ItemTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
        }

        private void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a double-click on a column header, which opens nothing.
            if (e.RowIndex >= 0)
            {
                WaterMeter waterMeter = ItemTable.Rows[e.RowIndex].DataBoundItem as WaterMeter;
                Editing(waterMeter);
            }
        }

        private void HeaderCheckBox_Click(object sender, EventArgs e)
        {
            // Commits any check box cell still in edit mode first, so its pending value does not
            // override the value set below.
            ItemTable.EndEdit();
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                (row.Cells[0] as DataGridViewCheckBoxCell).Value = HeaderCheckBox.Checked;
            }

            // Checking the header checks every row, so the buttons can follow the header box
            // directly.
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
        /// Handles saves that the edit dialog raises while it is still open during Creating. Each
        /// item is added, logged and the list refreshed without closing the dialog. A result state
        /// of Same counts as success, and any other state is shown as an error and logged as a
        /// warning with the view model's message.
        /// </summary>
        private void WaterMeterEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
        {
            if (e.Item != null)
            {
                WaterMeter waterMeter = (WaterMeter)e.Item;
                var actionResult = _viewModel.Add(waterMeter);

                AlarmSource alarmSource;
                AlarmLevel alarmLevel;

                string message;
                if (actionResult.State == ActionState.Success)
                {
                    alarmSource = AlarmSource.InputDataModify;
                    alarmLevel = AlarmLevel.Information;
                    message = $"{Translation.ItemRegisteredMessage} \'{waterMeter.WaterMeterName}\'";
                }
                else
                {
                    alarmSource = AlarmSource.InputDataWarning;
                    alarmLevel = AlarmLevel.Warning;
                    message = actionResult.Message;

                    AppMessageBox.Show(actionResult.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                Program.AlarmManager.Report(this, alarmSource, alarmLevel, message);

                Searching();
            }
        }

        #endregion

        #region [ Private Method ]

        private void InitializeDataGridView()
        {
            // Row index -1 gives the header cell of the check box column. The header check box is
            // placed 12 pixels inside that cell as a child of the grid, so it draws over the
            // header.
            Point location = this.ItemTable.GetCellDisplayRectangle(0, -1, true).Location;
            this.HeaderCheckBox = new CheckBox();
            this.HeaderCheckBox.Location = new Point(location.X + 12, location.Y + 12);
            this.HeaderCheckBox.BackColor = Color.White;
            this.HeaderCheckBox.Size = new Size(16, 16);
            this.HeaderCheckBox.Click += new EventHandler(this.HeaderCheckBox_Click);
            this.ItemTable.Controls.Add(this.HeaderCheckBox);

            ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
            ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
            ItemTable.AutoGenerateColumns = false;

            ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
            ItemTable.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
        }

        private void Creating()
        {
            // Built with no existing meter. RaiseContinueEvent is attached only for this dialog's
            // lifetime and is removed once ShowDialog returns.
            var inputForm = new WaterMeterEditForm(null);
            inputForm.RaiseContinueEvent += WaterMeterEditForm_RaiseContinueEvent;

            if (inputForm.ShowDialog() == DialogResult.OK)
            {
                var actionResult = _viewModel.Add(inputForm.WaterMeter);

                AlarmSource alarmSource;
                AlarmLevel alarmLevel;

                string message;
                // Same is taken as success, and any other state is treated as a failure whose
                // message is shown and logged.
                if (actionResult.State == ActionState.Success)
                {
                    alarmSource = AlarmSource.InputDataModify;
                    alarmLevel = AlarmLevel.Information;
                    message = $"{Translation.ItemRegisteredMessage} \'{inputForm.WaterMeter.WaterMeterName}\'";

                }
                else
                {
                    alarmSource = AlarmSource.InputDataWarning;
                    alarmLevel = AlarmLevel.Warning;
                    message = actionResult.Message;

                    AppMessageBox.Show(actionResult.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // After a failed add, a fresh creation dialog opens again, and the warning for
                    // the failed add is reported only after that nested call returns.
                    Creating();
                }

                Program.AlarmManager.Report(this, alarmSource, alarmLevel, message);

                Searching();
            }

            inputForm.RaiseContinueEvent -= WaterMeterEditForm_RaiseContinueEvent;
            inputForm.Dispose();
        }

        private void Editing(WaterMeter waterMeter)
        {
            var inputForm = new WaterMeterEditForm(waterMeter);

            if (inputForm.ShowDialog() == DialogResult.OK)
            {
                var actionResult = _viewModel.Edit(inputForm.WaterMeter);

                AlarmSource alarmSource;
                AlarmLevel alarmLevel;

                string message;
                if (actionResult.State == ActionState.Success)
                {
                    alarmSource = AlarmSource.InputDataModify;
                    alarmLevel = AlarmLevel.Information;
                    message = $"{Translation.ItemEditedMessage} \'{inputForm.WaterMeter.WaterMeterName}\'";
                }
                else
                {
                    alarmSource = AlarmSource.InputDataWarning;
                    alarmLevel = AlarmLevel.Warning;
                    message = actionResult.Message;

                    AppMessageBox.Show(actionResult.Message, Translation.Edit, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // Reopens the editor with the values just entered so the user can correct
                    // them, and the warning is reported only when that nested edit finishes.
                    Editing(inputForm.WaterMeter);
                }

                Program.AlarmManager.Report(this, alarmSource, alarmLevel, message);

                Searching();
            }

            inputForm.Dispose();
        }

        private void Deleting()
        {
            // Nothing is removed unless the user answers Yes.
            var result = AppMessageBox.Show(Translation.ItemDeleteSelectedMessage, Translation.Delete, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                AlarmSource alarmSource;
                AlarmLevel alarmLevel;

                string alarmMessage;

                foreach (DataGridViewRow row in ItemTable.Rows)
                {
                    // EditedFormattedValue also sees a check box that is still being edited, not
                    // just committed values, and an empty cell formats as false.
                    if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                    {
                        WaterMeter waterMeter = (WaterMeter)row.DataBoundItem;
                        if (waterMeter != null)
                        {
                            var actionResult = _viewModel.Remove(waterMeter.WaterMeterId);

                            if (actionResult.State == ActionState.Success)
                            {
                                // A removed meter is also taken out of the data connection
                                // settings; when the removal fails, the settings keep it.
                                Program.SettingsManager.Settings.DataConnections.RemoveMeter(waterMeter.WaterMeterId);

                                alarmSource = AlarmSource.InputDataModify;
                                alarmLevel = AlarmLevel.Information;
                                alarmMessage = $"{Translation.ItemDeletedMessage} \'{waterMeter.WaterMeterName}\'";
                            }
                            else
                            {
                                alarmSource = AlarmSource.InputDataWarning;
                                alarmLevel = AlarmLevel.Warning;
                                alarmMessage = actionResult.Message;

                                AppMessageBox.Show(actionResult.Message, Translation.Delete, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            Program.AlarmManager.Report(this, alarmSource, alarmLevel, alarmMessage);
                        }
                    }
                }

                // Refreshing only once, after the loop, keeps the grid's rows unchanged while they
                // are being walked.
                Searching();
            }
        }

        private void Searching()
        {
            _viewModel = new WaterMeterViewModel(SearchWord.Text);

            ItemsBindingSource.DataSource = _viewModel.WaterMeters;
            // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
            ItemTable.DataSource = null;
            ItemTable.DataSource = ItemsBindingSource;
            // Shows the bound count; for example, 3 rows gives '총 3건'.
            SearchResults.Text = $"총 {ItemsBindingSource.Count}건";
        }

        private void Duplicating()
        {
            AlarmSource alarmSource;
            AlarmLevel alarmLevel;

            string alarmMessage;

            // One Random per call, so all copies made in this loop draw from one sequence instead
            // of reseeding each time.
            Random rand = new Random();

            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                {
                    WaterMeter waterMeter = (WaterMeter)row.DataBoundItem;
                    if (waterMeter != null)
                    {
                        // The copy is named 수도량계 plus a number from 1000 to 9998, because the
                        // upper bound of Next is exclusive; for example, drawing 4821 gives '수도량계
                        // 4821'.
                        WaterMeter dupWaterMeter = waterMeter.Duplicate($"수도량계 {rand.Next(1000, 9999)}");
                        var actionResult = _viewModel.Add(dupWaterMeter);

                        if (actionResult.State == ActionState.Success)
                        {
                            alarmSource = AlarmSource.InputDataModify;
                            alarmLevel = AlarmLevel.Information;
                            alarmMessage = $"{Translation.ItemDuplicateMessage} \'{dupWaterMeter.WaterMeterName}\'";
                        }
                        else
                        {
                            alarmSource = AlarmSource.InputDataWarning;
                            alarmLevel = AlarmLevel.Warning;
                            alarmMessage = actionResult.Message;

                            AppMessageBox.Show(actionResult.Message, Translation.Duplicate, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        Program.AlarmManager.Report(this, alarmSource, alarmLevel, alarmMessage);
                    }
                }
            }

            // Refreshes once, so the copies appear in the list and in the count.
            Searching();
        }
        #endregion
    }
}
