/*
 * Lists geothermal plants that match a search word and lets the user create, edit, duplicate and
 * delete them. Searching rebuilds the view model and rebinds the grid, and every change path calls
 * it afterwards. Column 0 of the grid is an unbound check column kept in step with row selection
 * and with a header check box drawn over the grid. Delete and Duplicate act on the checked rows.
 * Each Add, Edit or Remove result is shown in a message box on failure and reported to
 * Program.AlarmManager as an information or warning alarm.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ViewModels;

namespace MelroLix
{
    public partial class GeothermalForm : Form
    {
        /// <summary>
        /// Replaced on every search. The add, edit and remove calls use whichever instance the last
        /// search created.
        /// </summary>
        MelroLix.ViewModels.GeothermalViewModel _viewModel;
        /// <summary>
        /// Created in code and placed over the header of the check column, so one click checks or
        /// unchecks every row.
        /// </summary>
        private CheckBox HeaderCheckBox;

        public GeothermalForm()
        {
            InitializeComponent();
            InitializeDataGridView();
        }

        #region Page Event
        private void GeothermalForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }
        #endregion

        #region DataGridView Event
        /// <summary>
        /// Copies row selection into the check column, so selecting rows checks them and clearing
        /// the selection unchecks them. The header box and the Delete and Duplicate buttons are
        /// then updated to match.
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
        /// Refreshes the header box and the Delete and Duplicate buttons after a click in any cell,
        /// including the check column.
        /// </summary>
        private void ItemTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            HeaderCheckBox.Checked = ItemTable.IsAllSelected();
            Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
        }

        /// <summary>
        /// RowIndex is -1 for the column header, which is ignored. The row's bound Geothermal opens
        /// in the edit dialog.
        /// </summary>
        private void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                Geothermal geothermal = ItemTable.Rows[e.RowIndex].DataBoundItem as Geothermal;
                Editing(geothermal);
            }
        }

        /// <summary>
        /// EndEdit first commits any pending check-cell edit so it cannot overwrite the values set
        /// below. The buttons then follow the header state alone, without reading the rows.
        /// </summary>
        private void HeaderCheckBox_Click(object sender, EventArgs e)
        {
            ItemTable.EndEdit();

            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                (row.Cells[0] as DataGridViewCheckBoxCell).Value = HeaderCheckBox.Checked;
            }

            Delete.Enabled = Duplicate.Enabled = HeaderCheckBox.Checked;
        }
        #endregion

        #region Button Events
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
        #endregion

        /// <summary>
        /// Runs each time Continue in the create dialog registers a plant, while that dialog stays
        /// open. It adds and reports the item the same way Creating does after OK, then refreshes
        /// the grid behind the dialog.
        /// </summary>
        private void GeothermalEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
        {
            if (e.Item != null)
            {
                Geothermal geothermal = (Geothermal)e.Item;
                AlarmSource alarmSource;
                AlarmLevel alarmLevel;
                string alarmMessage;
                var result = _viewModel.Add(geothermal);
                if (result.State == ActionState.Success)
                {
                    alarmSource = AlarmSource.InputDataModify;
                    alarmLevel = AlarmLevel.Information;
                    alarmMessage = string.Concat(Translation.ItemRegisteredMessage, " '", geothermal.GeothermalName, "'");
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

        #region User-Defined Methods
        /// <summary>
        /// Must run after InitializeComponent, because it measures the header cell of column 0 and
        /// attaches to the grid.
        /// </summary>
        private void InitializeDataGridView()
        {
            // Row index -1 addresses the header row. The 16 by 16 box sits 12 pixels right and
            // down from that cell's top-left corner, measured once at construction.
            Point headerCellLocation = this.ItemTable.GetCellDisplayRectangle(0, -1, true).Location;
            HeaderCheckBox = new CheckBox();
            HeaderCheckBox.Location = new Point(headerCellLocation.X + 12, headerCellLocation.Y + 12);
            HeaderCheckBox.BackColor = Color.White;
            HeaderCheckBox.Size = new Size(16, 16);
            HeaderCheckBox.Click += new EventHandler(HeaderCheckBox_Click);
            ItemTable.Controls.Add(HeaderCheckBox);

            ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
            ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font, FontStyle.Bold);
            ItemTable.AutoGenerateColumns = false;
            ItemTable.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.SkyBlue;
            ItemTable.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
        }

        /// <summary>
        /// Counts rows whose check cell is true. It reads EditedFormattedValue, so a check that is
        /// still being edited also counts.
        /// </summary>
        private int GetCheckedCount()
        {
            int count = 0;
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Opens an empty create dialog. Continue presses are handled by the subscribed handler
        /// while the dialog is open, only the final OK is added here, and Cancel adds nothing more.
        /// </summary>
        private void Creating()
        {
            GeothermalEditForm CreatingForm = new GeothermalEditForm();
            CreatingForm.RaiseContinueEvent += new GeothermalEditForm.ContinueEventHandler(GeothermalEditForm_RaiseContinueEvent);

            if (CreatingForm.ShowDialog() == DialogResult.OK)
            {
                AlarmSource alarmSource;
                AlarmLevel alarmLevel;
                string alarmMessage;
                var result = _viewModel.Add(CreatingForm.Geothermal);
                if (result.State == ActionState.Success)
                {
                    alarmSource = AlarmSource.InputDataModify;
                    alarmLevel = AlarmLevel.Information;
                    alarmMessage = string.Concat(Translation.ItemRegisteredMessage, " '", CreatingForm.Geothermal.GeothermalName, "'");
                }
                else
                {
                    alarmSource = AlarmSource.InputDataWarning;
                    alarmLevel = AlarmLevel.Warning;
                    alarmMessage = result.Message;
                    AppMessageBox.Show(result.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // On failure a fresh, empty create dialog opens recursively before this
                    // warning is reported, so alarms from the nested dialog are logged first.
                    Creating();
                }
                Program.AlarmManager.Report(this, alarmSource, alarmLevel, alarmMessage);
                Searching();
            }
            // Removing a new delegate built from the same method and target detaches the handler
            // added above, because delegates compare by method and target.
            CreatingForm.RaiseContinueEvent -= new GeothermalEditForm.ContinueEventHandler(GeothermalEditForm_RaiseContinueEvent);
            CreatingForm.Dispose();
        }

        /// <summary>
        /// Opens the edit dialog on the row's own Geothermal object. Cancel leaves that object
        /// untouched, because only Registration writes into it.
        /// </summary>
        private void Editing(Geothermal geothermal)
        {
            GeothermalEditForm EditingForm = new GeothermalEditForm(geothermal);

            if (EditingForm.ShowDialog() == DialogResult.OK)
            {
                AlarmSource alarmSource;
                AlarmLevel alarmLevel;
                string alarmMessage;
                var result = _viewModel.Edit(EditingForm.Geothermal);
                if (result.State == ActionState.Success)
                {
                    alarmSource = AlarmSource.InputDataModify;
                    alarmLevel = AlarmLevel.Information;
                    alarmMessage = string.Concat(Translation.ItemEditedMessage, " '", EditingForm.Geothermal.GeothermalName, "'");
                }
                else
                {
                    alarmSource = AlarmSource.InputDataWarning;
                    alarmLevel = AlarmLevel.Warning;
                    alarmMessage = result.Message;
                    AppMessageBox.Show(result.Message, Translation.Edit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Registration already wrote the entered values into this object, so the
                    // reopened dialog shows them. As in Creating, the nested dialog finishes
                    // before this warning is reported.
                    Editing(EditingForm.Geothermal);
                }
                Program.AlarmManager.Report(this, alarmSource, alarmLevel, alarmMessage);
                Searching();
            }
            EditingForm.Dispose();
        }

        /// <summary>
        /// Asks once for confirmation, then removes each checked row in turn. Every row gets its
        /// own result, failure message box and alarm, and the grid is rebound once at the end.
        /// </summary>
        private void Deleting()
        {
            if (GetCheckedCount() == 0)
            {
                return;
            }
            if (AppMessageBox.Show(Translation.ItemDeleteSelectedMessage, Translation.Delete, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                AlarmSource alarmSource;
                AlarmLevel alarmLevel;
                string alarmMessage;
                foreach (DataGridViewRow row in ItemTable.Rows)
                {
                    if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                    {
                        Geothermal geothermal = (Geothermal)row.DataBoundItem;
                        if (geothermal != null)
                        {
                            var result = _viewModel.Remove(geothermal.GeothermalId);
                            if (result.State == ActionState.Success)
                            {
                                // Only after the database removal succeeds is the plant's id also
                                // removed from the data connections held in settings.
                                Program.SettingsManager.Settings.DataConnections.RemoveMeter(geothermal.GeothermalId);

                                alarmSource = AlarmSource.InputDataModify;
                                alarmLevel = AlarmLevel.Information;
                                alarmMessage = string.Concat(Translation.ItemDeletedMessage, " '", geothermal.GeothermalName, "'");
                            }
                            else
                            {
                                alarmSource = AlarmSource.InputDataWarning;
                                alarmLevel = AlarmLevel.Warning;
                                alarmMessage = result.Message;
                                AppMessageBox.Show(result.Message, Translation.Delete, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            Program.AlarmManager.Report(this, alarmSource, alarmLevel, alarmMessage);
                        }
                    }
                }
                Searching();
            }
        }

        /// <summary>
        /// Builds a new view model filtered by the search word and binds its Geothermals. The label
        /// shows the count followed by Translation.Entries; three matches give "3 " and then that
        /// text.
        /// </summary>
        private void Searching()
        {
            _viewModel = new MelroLix.ViewModels.GeothermalViewModel(SearchWord.Text);
            ItemsBindingSource.DataSource = _viewModel.Geothermals;
            // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
            ItemTable.DataSource = null;
            ItemTable.DataSource = ItemsBindingSource;
            SearchResults.Text = string.Format("{0} {1}", ItemsBindingSource.Count, Translation.Entries);
        }

        /// <summary>
        /// Copies every checked plant under a newly generated name, without asking for
        /// confirmation. Each copy is reported separately, and the grid is rebound once at the end.
        /// </summary>
        private void Duplicating()
        {
            AlarmSource alarmSource;
            AlarmLevel alarmLevel;
            string alarmMessage;
            // One Random instance serves the whole loop, so copies take successive values from one
            // sequence. Several instances created within the same tick could share a seed in .NET
            // Framework.
            Random r = new Random();
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                {
                    Geothermal geothermal = (Geothermal)row.DataBoundItem;
                    if (geothermal != null)
                    {
                        // Next's upper bound is exclusive, so the suffix runs from 1000 to 9998. A
                        // draw of 4821 names the copy Translation.Geothermal followed by " 4821".
                        Geothermal duplicateGeothermal = geothermal.Duplicate(string.Format("{0} {1}", Translation.Geothermal, r.Next(1000, 9999)));
                        var result = _viewModel.Add(duplicateGeothermal);
                        if (result.State == ActionState.Success)
                        {
                            alarmSource = AlarmSource.InputDataModify;
                            alarmLevel = AlarmLevel.Information;
                            alarmMessage = string.Concat(Translation.ItemDuplicateMessage, " '", duplicateGeothermal.GeothermalName, "'");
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
        #endregion
    }
}
