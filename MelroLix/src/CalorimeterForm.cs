/*
 * Lists heat meters matching the search box in a grid and lets the user create, edit, delete and
 * duplicate them through a CalorimeterViewModel that is rebuilt on every search. Column 0 of the
 * grid is a checkbox column kept in step with row selection, and delete and duplicate act on every
 * row whose checkbox is ticked. Each add, edit, remove or copy reports one alarm: Information
 * level on success, Warning level on failure. The list is then refreshed through Searching. For a
 * meter marked virtual, ApplyVirtualCalorimeter stores its fixed value in the settings as a
 * DecimalValue, links it to the meter with a DataConnection, and saves the settings. Searching
 * must run before any action, because _viewModel stays null until the form is first shown.
 */
using MelroLix.ViewModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class CalorimeterForm : Form
    {
        /// <summary>
        /// Checkbox drawn over the header of column 0; clicking it ticks or clears every row's
        /// checkbox at once.
        /// </summary>
        CheckBox HeaderCheckBox;
        /// <summary>
        /// Replaced by each Searching call, so it always holds the list for the current search
        /// text.
        /// </summary>
        CalorimeterViewModel _viewModel;

        public CalorimeterForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the ItemTable that the header
            // checkbox is placed on.
            InitializeDataGridView();
        }

        private void CalorimeterForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        private void ItemTable_SelectionChanged(object sender, EventArgs e)
        {
            // Copies each row's selection state into its checkbox cell, so selecting rows also
            // marks them for delete and duplicate.
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                row.Cells[0].Value = row.Selected;
            }

            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
        }

        private void ItemTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Runs after a cell's content is clicked, so the header box and the two buttons follow
            // the new tick state.
            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
        }

        private void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative RowIndex is the column header row, and double-clicking it opens no
            // editor.
            if (e.RowIndex >= 0)
            {
                Calorimeter calorimeter = ItemTable.Rows[e.RowIndex].DataBoundItem as Calorimeter;
                Editing(calorimeter);
            }
        }

        private void HeaderCheckBox_Click(object sender, EventArgs e)
        {
            // Commits any checkbox still being edited so the loop below overwrites its value
            // instead of leaving a pending edit in place.
            ItemTable.EndEdit();
            foreach (DataGridViewRow dr in ItemTable.Rows)
                (dr.Cells[0] as DataGridViewCheckBoxCell).Value = HeaderCheckBox.Checked;

            Delete.Enabled = HeaderCheckBox.Checked;
            Duplicate.Enabled = HeaderCheckBox.Checked;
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
            // Only the Enter key starts a search; any other key leaves the list as it is.
            if (e.KeyCode == Keys.Return)
                Searching();
        }
        private void CalorimeterEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
        {
            // A null Item is ignored, so no add, alarm or refresh happens.
            if (e.Item != null)
            {
                Calorimeter calorimeter = (Calorimeter)e.Item;

                ActionResult result = _viewModel.Add(calorimeter);

                AlarmSource alarmSource;
                AlarmLevel alarmLevel;
                string msg;

                if (result.State == ActionState.Success)
                {
                    // The sender is the edit dialog that carries the virtual-meter choices; if it
                    // is not a CalorimeterEditForm the cast gives null and ApplyVirtualCalorimeter
                    // returns at once.
                    ApplyVirtualCalorimeter(sender as CalorimeterEditForm);
                    alarmSource = AlarmSource.InputDataModify;
                    alarmLevel = AlarmLevel.Information;

                    msg = "열량계 '" + calorimeter.CalorimeterName + "'이(가) 등록되었습니다.";
                }
                else
                {
                    alarmSource = AlarmSource.InputDataWarning;
                    alarmLevel = AlarmLevel.Warning;

                    msg = result.Message;
                    AppMessageBox.Show(result.Message, "새로 만들기", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                Program.AlarmManager.Report(this, alarmSource, alarmLevel, msg);

                Searching();
            }
        }

        private void InitializeDataGridView()
        {
            // Column 0 with row index -1 is the header cell of the checkbox column; its top-left
            // corner plus 12 pixels in each direction places the 16x16 box inside it.
            Point address = this.ItemTable.GetCellDisplayRectangle(0, -1, true).Location;

            HeaderCheckBox = new CheckBox();
            HeaderCheckBox.Location = new Point(address.X + 12, address.Y + 12);
            HeaderCheckBox.BackColor = Color.White;
            HeaderCheckBox.Size = new Size(16, 16);
            HeaderCheckBox.Click += new EventHandler(HeaderCheckBox_Click);
            // Added to the grid's own controls, so its location is relative to the grid rather
            // than the form.
            this.ItemTable.Controls.Add(HeaderCheckBox);

            ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
            ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
            ItemTable.AutoGenerateColumns = false;
            ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
            ItemTable.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
        }

        private int GetCheckedCount()
        {
            int checkedCount = 0;
            foreach (DataGridViewRow r in ItemTable.Rows)
            {
                // EditedFormattedValue includes a tick the user has made but not yet committed, so
                // a box just clicked is counted; with three ticked rows this returns 3 for the
                // delete prompt.
                if (Convert.ToBoolean(r.Cells[0].EditedFormattedValue))
                {
                    checkedCount++;
                }
            }

            return checkedCount;
        }

        private void Creating()
        {
            CalorimeterEditForm calorimeterEditForm = new CalorimeterEditForm(null);
            // The handler is attached only for this dialog and detached at the end, so the dialog
            // keeps no handler after it closes.
            calorimeterEditForm.RaiseContinueEvent += CalorimeterEditForm_RaiseContinueEvent;

            if (calorimeterEditForm.ShowDialog() == DialogResult.OK)
            {
                ActionResult result = _viewModel.Add(calorimeterEditForm.Calorimeter);

                AlarmSource alarmSource;
                AlarmLevel alarmLevel;
                string msg;

                if (result.State == ActionState.Success)
                {
                    ApplyVirtualCalorimeter(calorimeterEditForm);
                    alarmSource = AlarmSource.InputDataModify;
                    alarmLevel = AlarmLevel.Information;

                    msg = "열량계 '" + calorimeterEditForm.Calorimeter.CalorimeterName + "'이(가) 등록되었습니다.";
                }
                else
                {
                    alarmSource = AlarmSource.InputDataWarning;
                    alarmLevel = AlarmLevel.Warning;

                    msg = result.Message;
                    AppMessageBox.Show(result.Message, "새로 만들기", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // On failure a fresh empty dialog opens again before this attempt's warning is
                    // reported, and the nested call reports its own outcome.
                    Creating();
                }

                Program.AlarmManager.Report(this, alarmSource, alarmLevel, msg);

                Searching();
            }

            calorimeterEditForm.RaiseContinueEvent -= CalorimeterEditForm_RaiseContinueEvent;
            calorimeterEditForm.Dispose();
        }

        private void Editing(Calorimeter calorimeter)
        {
            CalorimeterEditForm calorimeterEditForm = new CalorimeterEditForm(calorimeter);
            if (calorimeterEditForm.ShowDialog() == DialogResult.OK)
            {
                ActionResult result = _viewModel.Edit(calorimeterEditForm.Calorimeter);

                AlarmSource alarmSource;
                AlarmLevel alarmLevel;
                string msg;

                if (result.State == ActionState.Success)
                {
                    ApplyVirtualCalorimeter(calorimeterEditForm);
                    alarmSource = AlarmSource.InputDataModify;
                    alarmLevel = AlarmLevel.Information;

                    msg = "열량계 '" + calorimeterEditForm.Calorimeter.CalorimeterName + "'의 정보가 수정되었습니다.";
                }
                else
                {
                    alarmSource = AlarmSource.InputDataWarning;
                    alarmLevel = AlarmLevel.Warning;

                    msg = result.Message;
                    AppMessageBox.Show(result.Message, "열량계 정보 수정", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Reopens the dialog with the meter as the user left it, so a rejected edit
                    // can be corrected rather than typed again.
                    Editing(calorimeterEditForm.Calorimeter);
                }

                Program.AlarmManager.Report(this, alarmSource, alarmLevel, msg);

                Searching();
            }

            calorimeterEditForm.Dispose();
        }

        private void Deleting()
        {
            // Counted before the confirmation so the prompt states how many ticked rows will be
            // removed.
            int checkedCount = GetCheckedCount();
            if (AppMessageBox.Show(string.Format("{0}건의 항목을 삭제합니다. 정말 삭제합니까?", checkedCount), "삭제",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                foreach (DataGridViewRow dataGridViewRow in ItemTable.Rows)
                {
                    if (Convert.ToBoolean(dataGridViewRow.Cells[0].EditedFormattedValue))
                    {
                        Calorimeter calorimeter = (Calorimeter)dataGridViewRow.DataBoundItem;

                        if (calorimeter != null)
                        {
                            ActionResult result = _viewModel.Remove(calorimeter.CalorimeterId);

                            AlarmSource alarmSource;
                            AlarmLevel alarmLevel;
                            string msg;

                            if (result.State == ActionState.Success)
                            {
                                // The meter's data connection and any virtual value are dropped
                                // only after a successful removal, and the settings are then saved
                                // once per deleted meter.
                                RemoveMeterConnectionAndVirtualValue(calorimeter.CalorimeterId);
                                Program.SettingsManager.SaveSettings();

                                alarmSource = AlarmSource.InputDataModify;
                                alarmLevel = AlarmLevel.Information;

                                msg = "열량계 '" + calorimeter.CalorimeterName + "'이(가) 삭제되었습니다.";
                            }
                            else
                            {
                                alarmSource = AlarmSource.InputDataWarning;
                                alarmLevel = AlarmLevel.Warning;

                                msg = result.Message;
                                AppMessageBox.Show(result.Message, "열량계 정보 삭제", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            Program.AlarmManager.Report(this, alarmSource, alarmLevel, msg);
                        }
                    }
                }

                // The list is refreshed once, after all ticked rows are processed.
                Searching();
            }
        }

        private void Searching()
        {
            // A new view model is built for each search, and the earlier instance is discarded.
            _viewModel = new CalorimeterViewModel(SearchWord.Text);

            ItemsBindingSource.DataSource = _viewModel.Calorimeters;
            // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
            ItemTable.DataSource = null;
            ItemTable.DataSource = ItemsBindingSource;
            SearchResults.Text = string.Format("총 {0}건", ItemsBindingSource.Count);
        }

        private void Duplicating()
        {
            AlarmSource alarmSource;
            AlarmLevel alarmLevel;
            string msg;
            // One Random serves the whole loop, so copies made in the same pass draw from a single
            // sequence.
            Random random = new Random();

            foreach (DataGridViewRow dataGridViewRow in ItemTable.Rows)
            {
                if (Convert.ToBoolean(dataGridViewRow.Cells[0].EditedFormattedValue))
                {
                    Calorimeter calorimeter = (Calorimeter)dataGridViewRow.DataBoundItem;

                    if (calorimeter != null)
                    {
                        // Next(1000, 9999) yields 1000 to 9998, so a draw of 4821 names the copy
                        // 열량계_4821.
                        Calorimeter copy = calorimeter.Duplicate(string.Format("열량계_{0}", random.Next(1000, 9999)));
                        ActionResult result = _viewModel.Add(copy);

                        if (result.State == ActionState.Success)
                        {
                            alarmSource = AlarmSource.InputDataModify;
                            alarmLevel = AlarmLevel.Information;

                            msg = "열량계 '" + calorimeter.CalorimeterName + "'이(가) '" + copy.CalorimeterName + "'로 복제되었습니다.";
                        }
                        else
                        {
                            alarmSource = AlarmSource.InputDataWarning;
                            alarmLevel = AlarmLevel.Warning;

                            msg = result.Message;
                            AppMessageBox.Show(result.Message, "복제하기", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        Program.AlarmManager.Report(this, alarmSource, alarmLevel, msg);
                    }
                }
            }

            Searching();
        }

        private void ApplyVirtualCalorimeter(CalorimeterEditForm form)
        {
            // Guid.Empty means the meter has no id that settings could refer to, so nothing is
            // written.
            if (form == null || form.Calorimeter == null || form.Calorimeter.CalorimeterId == Guid.Empty)
                return;

            Guid calorimeterId = form.Calorimeter.CalorimeterId;

            if (form.IsVirtualCalorimeter)
            {
                // Clears any earlier link and value first, so saving a virtual meter again leaves
                // exactly one DecimalValue for it.
                RemoveMeterConnectionAndVirtualValue(calorimeterId);

                DecimalValue virtualValue = new DecimalValue
                {
                    Value = form.VirtualCalorimeterValue
                };

                Program.SettingsManager.Settings.DecimalValues.Add(virtualValue);

                // Links the meter's GigaJoule value as input to the new DecimalValue as output;
                // GetVirtualDecimalValueId later finds the value through this link.
                Program.SettingsManager.Settings.DataConnections.Add(new DataConnection
                {
                    Input = new MeterNodePoint
                    {
                        Owner = calorimeterId,
                        ValueType = PresentValueType.GigaJoule
                    },
                    Output = new DecimalValueNodePoint
                    {
                        Owner = virtualValue.DecimalValueId
                    }
                });

                Program.SettingsManager.SaveSettings();
                return;
            }

            // A meter switched from virtual to real loses its link and value, while a meter that
            // was never virtual causes no save.
            if (form.OriginalVirtualCalorimeter)
            {
                RemoveMeterConnectionAndVirtualValue(calorimeterId);
                Program.SettingsManager.SaveSettings();
            }
        }

        private void RemoveMeterConnectionAndVirtualValue(Guid calorimeterId)
        {
            // Looked up before RemoveMeter, because the lookup scans the very connections that
            // RemoveMeter deletes.
            Guid? virtualDecimalValueId = GetVirtualDecimalValueId(calorimeterId);

            Program.SettingsManager.Settings.DataConnections.RemoveMeter(calorimeterId);

            if (virtualDecimalValueId.HasValue)
            {
                DecimalValue virtualValue = Program.SettingsManager.GetDecimalValue(virtualDecimalValueId.Value);
                // If no DecimalValue exists for the id, only the connection removal above takes
                // effect.
                if (virtualValue != null)
                    Program.SettingsManager.Settings.DecimalValues.Remove(virtualValue);
            }
        }

        private Guid? GetVirtualDecimalValueId(Guid calorimeterId)
        {
            foreach (DataConnection dataConnection in Program.SettingsManager.Settings.DataConnections)
            {
                // Null and invalid connections are skipped, and Validate runs before Input.Owner
                // is read.
                if (dataConnection != null &&
                    dataConnection.Validate() &&
                    dataConnection.Input.Owner == calorimeterId)
                {
                    // Only a DecimalValueNodePoint output counts; a matching connection with
                    // another output type is passed over and the scan goes on.
                    DecimalValueNodePoint nodePoint = dataConnection.Output as DecimalValueNodePoint;
                    if (nodePoint != null)
                        return nodePoint.Owner;
                }
            }

            // Returns null when no valid connection from this meter leads to a DecimalValue, as
            // for a meter that was never virtual.
            return null;
        }
    }
}
