/*
 * Lists yearly district heating and cooling unit prices for one building and year in a grid, and
 * runs add, edit, delete and copy actions on them. Each action goes through the view model that
 * the latest search created, logs a success or failure alarm, and then calls Searching so that a
 * fresh view model rebinds the grid. The checkbox column mirrors row selection, and it is the only
 * input that Deleting and Duplicating read. The header checkbox sets every row's checkbox at once.
 * Controls must exist before the year, building and grid setup runs, and the view model only
 * exists after the first search, which runs when the form is first shown.
 */
namespace MelroLix
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using MelroLix.ViewModels;
    /// <summary>
    /// Screen that holds the search toolbar and the price grid, and opens the edit dialog for
    /// changes.
    /// </summary>
    public class  DistrictHeatingPriceForm : Form
    {
        // 체크박스 출력 변수
        private CheckBox HeaderCheckBox = null;
        
        // 데이터 소스
        private List<CustomValue> _yearsDataSource = null;

        // ViewModel
        private DistrictHeatingPriceViewModel _viewModel = null;

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private Label PageTitle;
        private ToolStrip SearchToolStrip;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox Buildings;
        private ToolStripComboBox Years;
        private ToolStripButton Search;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton CreateNew;
        private ToolStripButton Delete;
        private ToolStripButton Duplicate;
        private ToolStripLabel SearchResults;
        private DataGridView ItemTable;
        private BindingSource ItemsBindingSource;
        private DataGridViewCheckBoxColumn DeleteColumn;
        private DataGridViewTextBoxColumn BillingYearColumn;
        private DataGridViewTextBoxColumn MeterNameColumn;
        private DataGridViewTextBoxColumn SummerRateColumn;
        private DataGridViewTextBoxColumn OtherRateColumn;
        private DataGridViewTextBoxColumn WrittenColumn;

        public DistrictHeatingPriceForm()
        {
            // InitializeComponent must run first because the other initializers use the controls
            // it creates.
            InitializeComponent();
            InitializeYears();
            InitializeBuildings();
            InitializeDataGridView();
        }

        #region Event Handler
        /// <summary>
        /// 폼이 처음으로 화면에 나타날 때 발생한다.
        /// </summary>
        private void DistrictHeatingPriceForm_Shown(object sender, EventArgs e)
        {
            // Preselects the current year before the first search, so the first list shown is for
            // this year.
            this.Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Searching();
        }
        /// <summary>
        /// ItemTable의 선택된 셀의 값이 변할 때 발생한다.
        /// </summary>
        private void ItemTable_SelectionChanged(object sender, EventArgs e)
        {
            // Copies each row's selection state into its checkbox, so selecting rows with the
            // mouse or keyboard also checks them.
            foreach (DataGridViewRow row in this.ItemTable.Rows)
            {
                row.Cells[0].Value = row.Selected;
            }
            // The header box is checked only when every row is selected, and the Delete and
            // Duplicate buttons are enabled when at least one row is.
            this.HeaderCheckBox.Checked = this.ItemTable.IsAllSelected();
            this.Delete.Enabled = this.Duplicate.Enabled = this.ItemTable.IsAnySelected();
        }
        /// <summary>
        /// ItemTable의 셀이 클릭되면 발생한다.
        /// </summary>
        private void ItemTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            this.HeaderCheckBox.Checked = this.ItemTable.IsAllSelected();
            this.Delete.Enabled = this.Duplicate.Enabled = this.ItemTable.IsAnySelected();
        }
        /// <summary>
        /// ItemTable의 셀이 더블 클릭되면 발생한다.
        /// </summary>
        private void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header reports RowIndex -1 and is ignored.
            if(e.RowIndex >= 0)
            {
                var price = this.ItemTable.Rows[e.RowIndex].DataBoundItem
                    as DistrictHeatingPrice;
                Editing(price);
            }
        }
        /// <summary>
        /// Header의 체크박스가 클릭되면 발생한다.
        /// </summary>
        private void HeaderCheckBox_Click(object sender, EventArgs e)
        {
            // Commits any pending checkbox edit first, so that the values written below are not
            // overwritten when that edit ends.
            this.ItemTable.EndEdit();
            foreach (DataGridViewRow row in this.ItemTable.Rows)
            {
                // 이벤트 핸들러가 ItemTable.CellValueChanged, ItemTable.EndEdit()를 순환적으로
                // 호출하는 문제를 해결하기 위하여 아래와 같이 수정함.
                (row.Cells[0] as DataGridViewCheckBoxCell).Value = this.HeaderCheckBox.Checked;
            }
            // The buttons follow the header state here rather than the rows, because this loop
            // changes checkbox values but not row selection.
            this.Delete.Enabled = this.Duplicate.Enabled = this.HeaderCheckBox.Checked;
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
        /// <summary>
        /// 등록 폼에서 '계속' 버튼이 클릭되면 발생한다.
        /// </summary>
        private void DistrictHeatingPriceEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
        {
            // Handles the edit dialog's continue action: the entry is saved while the dialog stays
            // open, so several prices can be entered in one session.
            if (e.Item != null)
            {
                var price = (DistrictHeatingPrice)e.Item;
                ActionResult result = _viewModel.Add(price);

                if (result.State == ActionState.Success)
                {
                    // 성공적으로 DB에 추가되었다.
                    AlarmSource source = AlarmSource.InputDataModify;
                    AlarmLevel level = AlarmLevel.Information;
                    string message = $"'{price.CalorimeterName}'의 {price.BillingYear}년 지역냉난방 단가가 등록되었습니다.";
                    Program.AlarmManager.Report(this, source, level, message);
                }
                else
                {
                    // 추가에 실패하였다.
                    AlarmSource source = AlarmSource.InputDataWarning;
                    AlarmLevel level = AlarmLevel.Warning;
                    string message = result.Message;
                    AppMessageBox.Show(result.Message, Translation.Registration,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Program.AlarmManager.Report(this, source, level, message);
                }
                // Refreshes after both success and failure. This also replaces _viewModel, so the
                // Add in Creating runs against the refreshed view model.
                Searching();
            }
        }

        private void InitializeYears()
        {
            // Builds a list from BaseYear to BaseYear + 100 inclusive; for example, a base year of
            // 2000 gives 2000 to 2100, which is 101 entries.
            int baseYear = Program.SettingsManager.Settings.BaseYear;
            int endYear = baseYear + 100;
            _yearsDataSource = new List<CustomValue>();

            for (int year = baseYear; year <= endYear; year++)
            {
                _yearsDataSource.Add(new CustomValue()
                {
                    Name = Helper.YearToString(year),
                    Value = year
                });
            }
            
            // Name is shown in the box, and Value is read back as the year for the search.
            this.Years.ComboBox.DataSource = _yearsDataSource;
            this.Years.ComboBox.DisplayMember = "Name";
            this.Years.ComboBox.ValueMember = "Value";
        }

        private void InitializeBuildings()
        {
            // Binds to the shared building list; Searching casts the selected item to Building and
            // uses its BuildingId.
            this.Buildings.ComboBox.DataSource = EnergyStatusViewModel.Buildings;
            this.Buildings.ComboBox.DisplayMember = "BuildingName";
            this.Buildings.ComboBox.ValueMember = "BuildingId";
        }


        #endregion
        private void InitializeDataGridView()
        {
            // Takes the on-screen rectangle of column 0's header cell (row -1), and the checkbox
            // is then placed 12 pixels right and 12 pixels down from its corner.
            var location = this.ItemTable.GetCellDisplayRectangle(0, -1, true).Location;
            this.HeaderCheckBox = new CheckBox();
            this.HeaderCheckBox.Location = new Point(location.X + 12, location.Y + 12);
            this.HeaderCheckBox.BackColor = Color.White;
            this.HeaderCheckBox.Size = new Size(16, 16);
            this.HeaderCheckBox.Click += HeaderCheckBox_Click;
            this.ItemTable.Controls.Add(HeaderCheckBox);

            this.ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
            this.ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font, FontStyle.Bold);
            // Columns are defined in InitializeComponent and bound by DataPropertyName, so the
            // grid must not add a column for every property of the bound type.
            this.ItemTable.AutoGenerateColumns = false;

            this.ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
            this.ItemTable.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
        }

        /// <summary>
        /// Counts a row when its checkbox is ticked; EditedFormattedValue also counts a click whose
        /// edit has not been committed yet.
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
        /// Opens an empty edit dialog; saves and logs the entry only when the dialog closes with
        /// OK.
        /// </summary>
        private void Creating()
        {
            DistrictHeatingPriceEditForm form = new DistrictHeatingPriceEditForm(null);
            // Subscribed only while the dialog is open and removed afterwards, so the handler does
            // not pile up over repeated calls.
            form.RaiseContinueEvent += DistrictHeatingPriceEditForm_RaiseContinueEvent;

            if (form.ShowDialog() == DialogResult.OK)
            {
                ActionResult result = _viewModel.Add(form.DistrictHeatingPrice);

                if (result.State == ActionState.Success)
                {
                    // 성공적으로 DB에 추가되었다.
                    AlarmSource source = AlarmSource.InputDataModify;
                    AlarmLevel level = AlarmLevel.Information;
                    string message = $"'{form.DistrictHeatingPrice.CalorimeterName}'의 "
                        + $"{form.DistrictHeatingPrice.BillingYear}년 지역냉난방 단가가 등록되었습니다.";
                    Program.AlarmManager.Report(this, source, level, message);
                }
                else
                {
                    // 추가에 실패하였다.
                    AlarmSource source = AlarmSource.InputDataWarning;
                    AlarmLevel level = AlarmLevel.Warning;
                    string message = result.Message;
                    AppMessageBox.Show(result.Message, Translation.Registration,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // On failure, opens a new empty dialog. The failure alarm and the refresh
                    // below run only after that nested dialog, and any further retries, have
                    // closed.
                    Creating();
                    Program.AlarmManager.Report(this, source, level, message);
                }
                Searching();
            }

            form.RaiseContinueEvent -= DistrictHeatingPriceEditForm_RaiseContinueEvent;
            form.Dispose();
        }
        /// <summary>
        /// Opens the dialog on an existing price and saves the changes through Edit when the dialog
        /// closes with OK.
        /// </summary>
        private void Editing(DistrictHeatingPrice price)
        {
            DistrictHeatingPriceEditForm form = new DistrictHeatingPriceEditForm(price);

            if (form.ShowDialog() == DialogResult.OK)
            {
                ActionResult result = _viewModel.Edit(form.DistrictHeatingPrice);

                if (result.State == ActionState.Success)
                {
                    AlarmSource source = AlarmSource.InputDataModify;
                    AlarmLevel level = AlarmLevel.Information;
                    string message = $"'{form.DistrictHeatingPrice.CalorimeterName}'의 "
                        + $"{form.DistrictHeatingPrice.BillingYear}년 "
                        + "지역냉난방 단가 정보가 수정되었습니다.";
                    Program.AlarmManager.Report(this, source, level, message);
                }
                else
                {
                    AlarmSource source = AlarmSource.InputDataWarning;
                    AlarmLevel level = AlarmLevel.Warning;
                    string message = result.Message;
                    AppMessageBox.Show(result.Message, Translation.Edit, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Reopens the dialog with the values the user entered so they can correct
                    // them. As in Creating, the alarm is logged after the nested dialog returns.
                    Editing(form.DistrictHeatingPrice);
                    Program.AlarmManager.Report(this, source, level, message);
                }
                Searching();
            }
            form.Dispose();
        }
        /// <summary>
        /// After one confirmation, removes each checked row by billing year and meter id. Every
        /// failure shows its own message and the loop goes on with the next row.
        /// </summary>
        private void Deleting()
        {
            int count = GetCheckedCount();
            if (count == 0)
            {
                return;
            }
            if (AppMessageBox.Show(Translation.ItemDeleteSelectedMessage, Translation.Delete, 
                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                foreach (DataGridViewRow row in ItemTable.Rows)
                {
                    // The grid keeps its rows until Searching rebinds it, so removing entries
                    // inside the loop does not change the row collection being walked.
                    if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                    {
                        var price = (DistrictHeatingPrice)row.DataBoundItem;
                        if (price != null)
                        {
                            ActionResult result = _viewModel.Remove(price.BillingYear, price.CalorimeterId);

                            if (result.State == ActionState.Success)
                            {
                                AlarmSource source = AlarmSource.InputDataModify;
                                AlarmLevel level = AlarmLevel.Information;
                                string message = $"'{price.CalorimeterName}'의 "
                                        + $"{price.BillingYear}년 "
                                        + $"지역냉난방 단가 정보가 삭제되었습니다.";
                                Program.AlarmManager.Report(this, source, level, message);
                            }
                            else
                            {
                                AlarmSource source = AlarmSource.InputDataWarning;
                                AlarmLevel level = AlarmLevel.Warning;
                                string message = result.Message;
                                AppMessageBox.Show(result.Message, Translation.Delete,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Program.AlarmManager.Report(this, source, level, message);
                            }
                        }

                    }
                }
                // Runs only after a Yes answer, and reloads once after all removals.
                Searching();
            }

        }

        /// <summary>
        /// Requires a selected building and year, and reads both straight from the combo boxes.
        /// </summary>
        private void Searching()
        {
            var building = (Building)this.Buildings.SelectedItem;
            if (building is null)
                return;
            var comboBox = (CustomValue)this.Years.SelectedItem;

            // A new view model loads the prices for this building and year, and the grid is
            // rebound to its list.
            _viewModel = new DistrictHeatingPriceViewModel(building.BuildingId, comboBox.Value);
            this.ItemsBindingSource.DataSource = _viewModel.DistrictHeatingPrices;
            // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
            this.ItemTable.DataSource = null;
            this.ItemTable.DataSource = this.ItemsBindingSource;
            // Shows the number of bound entries followed by the translated unit label.
            this.SearchResults.Text = string.Format("{0} {1}", this.ItemsBindingSource.Count, Translation.Entries);
        }

        /// <summary>
        /// Copies each checked price with Duplicate and adds the copy as a new entry. Failures are
        /// reported one by one and do not stop the loop.
        /// </summary>
        private void Duplicating()
        {
            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                {
                    var price = (DistrictHeatingPrice)row.DataBoundItem;
                    if (price != null)
                    {
                        var copy = price.Duplicate();
                        ActionResult result = _viewModel.Add(copy);

                        if (result.State == ActionState.Success)
                        {
                            AlarmSource source = AlarmSource.InputDataModify;
                            AlarmLevel level = AlarmLevel.Information;
                            // The message names the original year and the copy's year, since
                            // Duplicate can give the copy a different billing year.
                            string message = $"'{price.CalorimeterName}'의 {price.BillingYear}년 "
                                + $"지역냉난방 단가 정보가 {copy.BillingYear}년으로 복제되었습니다.";
                            Program.AlarmManager.Report(this, source, level, message);
                        }
                        else
                        {
                            AlarmSource source = AlarmSource.InputDataWarning;
                            AlarmLevel level = AlarmLevel.Warning;
                            string message = result.Message;
                            AppMessageBox.Show(result.Message, Translation.Duplicate,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Program.AlarmManager.Report(this, source, level, message);
                        }
                    }

                }
            }
            Searching();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns ItemsBindingSource, which is created with the container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the layout in three rows: the title, the search toolbar and the grid filling the
        /// remaining space. It also sets the grid columns, which bind to the price properties,
        /// except for the unbound checkbox column at index 0, and it wires the event handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DistrictHeatingPriceForm));
            DataGridViewCellStyle alternatingRowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle deleteColumnStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle writtenColumnStyle = new DataGridViewCellStyle();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.PageTitle = new Label();
            this.SearchToolStrip = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.Buildings = new ToolStripComboBox();
            this.Years = new ToolStripComboBox();
            this.Search = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.CreateNew = new ToolStripButton();
            this.Delete = new ToolStripButton();
            this.Duplicate = new ToolStripButton();
            this.SearchResults = new ToolStripLabel();
            this.ItemTable = new DataGridView();
            this.DeleteColumn = new DataGridViewCheckBoxColumn();
            this.BillingYearColumn = new DataGridViewTextBoxColumn();
            this.MeterNameColumn = new DataGridViewTextBoxColumn();
            this.SummerRateColumn = new DataGridViewTextBoxColumn();
            this.OtherRateColumn = new DataGridViewTextBoxColumn();
            this.WrittenColumn = new DataGridViewTextBoxColumn();
            this.ItemsBindingSource = new BindingSource(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SearchToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ItemTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom
                | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.PageTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.SearchToolStrip, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ItemTable, 0, 2);
            this.tableLayoutPanel1.Location = new Point(12, 14);
            this.tableLayoutPanel1.Margin = new Padding(3, 4, 3, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(1072, 621);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // PageTitle
            // 
            this.PageTitle.Anchor = AnchorStyles.Left;
            this.PageTitle.Font = new Font("맑은 고딕", 15.75F, FontStyle.Bold);
            this.PageTitle.Image = MelroLix.Properties.Resources.icons8_coins_24;
            this.PageTitle.ImageAlign = ContentAlignment.BottomLeft;
            this.PageTitle.ImeMode = ImeMode.NoControl;
            this.PageTitle.Location = new Point(3, 0);
            this.PageTitle.Name = "PageTitle";
            this.PageTitle.Size = new Size(239, 33);
            this.PageTitle.TabIndex = 0;
            this.PageTitle.Text = "지역냉난방 단가 관리";
            this.PageTitle.TextAlign = ContentAlignment.MiddleRight;
            // 
            // SearchToolStrip
            // 
            this.SearchToolStrip.AllowMerge = false;
            this.SearchToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.SearchToolStrip.Items.AddRange(new ToolStripItem[] {
                this.toolStripLabel1,
                this.Buildings,
                this.Years,
                this.Search,
                this.toolStripSeparator3,
                this.CreateNew,
                this.Delete,
                this.Duplicate,
                this.SearchResults});
            this.SearchToolStrip.Location = new Point(3, 43);
            this.SearchToolStrip.Margin = new Padding(3, 10, 3, 0);
            this.SearchToolStrip.Name = "SearchToolStrip";
            this.SearchToolStrip.Padding = new Padding(15, 12, 15, 12);
            this.SearchToolStrip.Size = new Size(1066, 50);
            this.SearchToolStrip.TabIndex = 1;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.toolStripLabel1.Margin = new Padding(3, 1, 3, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(31, 23);
            this.toolStripLabel1.Text = "검색";
            // 
            // Buildings
            // 
            this.Buildings.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Buildings.Margin = new Padding(3, 1, 3, 2);
            this.Buildings.Name = "Buildings";
            this.Buildings.Size = new Size(180, 23);
            // 
            // Years
            // 
            this.Years.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Years.Margin = new Padding(3, 1, 3, 2);
            this.Years.Name = "Years";
            this.Years.Size = new Size(121, 23);
            // 
            // Search
            // 
            this.Search.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.Search.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.Search.Image = MelroLix.Properties.Resources.Search_glyph71GrayNoHalo_16x;
            this.Search.ImageTransparentColor = Color.Magenta;
            this.Search.Margin = new Padding(3, 1, 3, 2);
            this.Search.Name = "Search";
            this.Search.Size = new Size(23, 23);
            this.Search.Click += new EventHandler(this.Search_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new Padding(3, 0, 3, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 26);
            // 
            // CreateNew
            // 
            this.CreateNew.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.CreateNew.Image = (Image)resources.GetObject("CreateNew.Image");
            this.CreateNew.ImageTransparentColor = Color.Magenta;
            this.CreateNew.Margin = new Padding(3, 1, 3, 2);
            this.CreateNew.Name = "CreateNew";
            this.CreateNew.Size = new Size(91, 23);
            this.CreateNew.Text = "새로 만들기";
            this.CreateNew.Click += new EventHandler(this.CreateNew_Click);
            // 
            // Delete
            // 
            this.Delete.Enabled = false;
            this.Delete.Image = MelroLix.Properties.Resources.StatusOffline_stop_16x;
            this.Delete.ImageTransparentColor = Color.Magenta;
            this.Delete.Margin = new Padding(3, 1, 3, 2);
            this.Delete.Name = "Delete";
            this.Delete.Size = new Size(75, 23);
            this.Delete.Text = "삭제하기";
            this.Delete.Click += new EventHandler(this.Delete_Click);
            // 
            // Duplicate
            // 
            this.Duplicate.Enabled = false;
            this.Duplicate.Image = MelroLix.Properties.Resources.CopyItem_16x;
            this.Duplicate.ImageTransparentColor = Color.Magenta;
            this.Duplicate.Margin = new Padding(3, 1, 3, 2);
            this.Duplicate.Name = "Duplicate";
            this.Duplicate.Size = new Size(75, 23);
            this.Duplicate.Text = "복제하기";
            this.Duplicate.Click += new EventHandler(this.Duplicate_Click);
            // 
            // SearchResults
            // 
            this.SearchResults.Alignment = ToolStripItemAlignment.Right;
            this.SearchResults.Margin = new Padding(3, 1, 3, 2);
            this.SearchResults.Name = "SearchResults";
            this.SearchResults.Size = new Size(49, 23);
            this.SearchResults.Text = "총 ##건";
            // 
            // ItemTable
            // 
            this.ItemTable.AllowUserToAddRows = false;
            this.ItemTable.AllowUserToDeleteRows = false;
            this.ItemTable.AllowUserToResizeRows = false;
            alternatingRowsStyle.BackColor = Color.FromArgb(222, 226, 230);
            this.ItemTable.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            this.ItemTable.AutoGenerateColumns = false;
            this.ItemTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.ItemTable.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.ItemTable.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.ItemTable.ColumnHeadersHeight = 34;
            this.ItemTable.Columns.AddRange(new DataGridViewColumn[] {
                this.DeleteColumn,
                this.BillingYearColumn,
                this.MeterNameColumn,
                this.SummerRateColumn,
                this.OtherRateColumn,
                this.WrittenColumn});
            this.ItemTable.DataSource = this.ItemsBindingSource;
            this.ItemTable.Dock = DockStyle.Fill;
            this.ItemTable.Location = new Point(3, 109);
            this.ItemTable.Margin = new Padding(3, 16, 3, 0);
            this.ItemTable.Name = "ItemTable";
            this.ItemTable.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = SystemColors.Window;
            rowHeadersStyle.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            rowHeadersStyle.ForeColor = SystemColors.WindowText;
            rowHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.ItemTable.RowHeadersDefaultCellStyle = rowHeadersStyle;
            this.ItemTable.RowHeadersVisible = false;
            this.ItemTable.RowTemplate.Height = 34;
            this.ItemTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.ItemTable.Size = new Size(1066, 512);
            this.ItemTable.TabIndex = 17;
            this.ItemTable.CellContentClick += new DataGridViewCellEventHandler(this.ItemTable_CellContentClick);
            this.ItemTable.CellDoubleClick += new DataGridViewCellEventHandler(this.ItemTable_CellDoubleClick);
            this.ItemTable.SelectionChanged += new EventHandler(this.ItemTable_SelectionChanged);
            // 
            // DeleteColumn
            // 
            deleteColumnStyle.NullValue = false;
            deleteColumnStyle.Padding = new Padding(9, 0, 0, 0);
            this.DeleteColumn.DefaultCellStyle = deleteColumnStyle;
            this.DeleteColumn.FillWeight = 30F;
            this.DeleteColumn.HeaderText = "";
            this.DeleteColumn.Name = "DeleteColumn";
            // 
            // BillingYearColumn
            // 
            this.BillingYearColumn.DataPropertyName = "BillingYearText";
            this.BillingYearColumn.HeaderText = "해당년도";
            this.BillingYearColumn.Name = "BillingYearColumn";
            this.BillingYearColumn.ReadOnly = true;
            // 
            // MeterNameColumn
            // 
            this.MeterNameColumn.DataPropertyName = "CalorimeterName";
            this.MeterNameColumn.HeaderText = "계측기 이름";
            this.MeterNameColumn.Name = "MeterNameColumn";
            this.MeterNameColumn.ReadOnly = true;
            // 
            // SummerRateColumn
            // 
            this.SummerRateColumn.DataPropertyName = "SummerRateText";
            this.SummerRateColumn.HeaderText = "여름철 요금";
            this.SummerRateColumn.Name = "SummerRateColumn";
            this.SummerRateColumn.ReadOnly = true;
            // 
            // OtherRateColumn
            // 
            this.OtherRateColumn.DataPropertyName = "OtherRateText";
            this.OtherRateColumn.HeaderText = "봄·가을·겨울철 요금";
            this.OtherRateColumn.Name = "OtherRateColumn";
            this.OtherRateColumn.ReadOnly = true;
            // 
            // WrittenColumn
            // 
            this.WrittenColumn.DataPropertyName = "CreateTime";
            writtenColumnStyle.Format = "g";
            writtenColumnStyle.NullValue = null;
            this.WrittenColumn.DefaultCellStyle = writtenColumnStyle;
            this.WrittenColumn.HeaderText = "등록일";
            this.WrittenColumn.Name = "WrittenColumn";
            this.WrittenColumn.ReadOnly = true;
            // 
            // ItemsBindingSource
            // 
            this.ItemsBindingSource.AllowNew = false;
            // 
            // DistrictHeatingPriceForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1096, 649);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "DistrictHeatingPriceForm";
            this.Text = "지역냉난방 단가 관리";
            this.Shown += new EventHandler(this.DistrictHeatingPriceForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.SearchToolStrip.ResumeLayout(false);
            this.SearchToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ItemTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
