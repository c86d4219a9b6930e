namespace MelroLix
{
    partial class IndoorUnitMonitorForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer 생성 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndoorUnitMonitorForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.IndoorUnitGridView = new System.Windows.Forms.DataGridView();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ControllerColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitCodeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TemperatureColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DesiredTemperatureColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WindVolumeColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.OperationModeColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.OperationStatusColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.PageTitle = new System.Windows.Forms.Label();
            this.SearchToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.Buildings = new System.Windows.Forms.ToolStripComboBox();
            this.Search = new System.Windows.Forms.ToolStripButton();
            this.Alert = new System.Windows.Forms.ToolStripLabel();
            this.IndoorUnitCount = new System.Windows.Forms.ToolStripLabel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IndoorUnitGridView)).BeginInit();
            this.SearchToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.IndoorUnitGridView, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.PageTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.SearchToolStrip, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1123, 694);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // IndoorUnitGridView
            // 
            this.IndoorUnitGridView.AllowUserToAddRows = false;
            this.IndoorUnitGridView.AllowUserToDeleteRows = false;
            this.IndoorUnitGridView.AllowUserToResizeRows = false;
            this.IndoorUnitGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.IndoorUnitGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.IndoorUnitGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.IndoorUnitGridView.ColumnHeadersHeight = 34;
            this.IndoorUnitGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.IndoorUnitGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NameColumn,
            this.ControllerColumn,
            this.UnitCodeColumn,
            this.TemperatureColumn,
            this.DesiredTemperatureColumn,
            this.WindVolumeColumn,
            this.OperationModeColumn,
            this.OperationStatusColumn});
            this.IndoorUnitGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IndoorUnitGridView.GridColor = System.Drawing.SystemColors.Window;
            this.IndoorUnitGridView.Location = new System.Drawing.Point(3, 97);
            this.IndoorUnitGridView.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.IndoorUnitGridView.MultiSelect = false;
            this.IndoorUnitGridView.Name = "IndoorUnitGridView";
            this.IndoorUnitGridView.ReadOnly = true;
            this.IndoorUnitGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.IndoorUnitGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.IndoorUnitGridView.RowHeadersVisible = false;
            this.IndoorUnitGridView.RowTemplate.Height = 34;
            this.IndoorUnitGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.IndoorUnitGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.IndoorUnitGridView.Size = new System.Drawing.Size(1117, 594);
            this.IndoorUnitGridView.TabIndex = 9;
            // 
            // NameColumn
            // 
            this.NameColumn.DataPropertyName = "IndoorUnitName";
            this.NameColumn.HeaderText = "이름";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            this.NameColumn.Width = 400;
            // 
            // ControllerColumn
            // 
            this.ControllerColumn.DataPropertyName = "IndoorUnitControllerName";
            this.ControllerColumn.HeaderText = "중계기";
            this.ControllerColumn.Name = "ControllerColumn";
            this.ControllerColumn.ReadOnly = true;
            this.ControllerColumn.Width = 340;
            // 
            // UnitCodeColumn
            // 
            this.UnitCodeColumn.DataPropertyName = "UnitCode";
            this.UnitCodeColumn.HeaderText = "장비코드";
            this.UnitCodeColumn.Name = "UnitCodeColumn";
            this.UnitCodeColumn.ReadOnly = true;
            this.UnitCodeColumn.Width = 130;
            // 
            // TemperatureColumn
            // 
            this.TemperatureColumn.DataPropertyName = "TemperatureText";
            this.TemperatureColumn.HeaderText = "온도";
            this.TemperatureColumn.Name = "TemperatureColumn";
            this.TemperatureColumn.ReadOnly = true;
            this.TemperatureColumn.Width = 144;
            // 
            // DesiredTemperatureColumn
            // 
            this.DesiredTemperatureColumn.DataPropertyName = "DesiredTemperatureText";
            this.DesiredTemperatureColumn.HeaderText = "설정온도";
            this.DesiredTemperatureColumn.Name = "DesiredTemperatureColumn";
            this.DesiredTemperatureColumn.ReadOnly = true;
            this.DesiredTemperatureColumn.Width = 144;
            // 
            // WindVolumeColumn
            // 
            this.WindVolumeColumn.DataPropertyName = "WindControlIcon";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle1.NullValue")));
            this.WindVolumeColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.WindVolumeColumn.HeaderText = "풍량";
            this.WindVolumeColumn.Name = "WindVolumeColumn";
            this.WindVolumeColumn.ReadOnly = true;
            this.WindVolumeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.WindVolumeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.WindVolumeColumn.Width = 144;
            // 
            // OperationModeColumn
            // 
            this.OperationModeColumn.DataPropertyName = "OperationModeIcon";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle2.NullValue")));
            this.OperationModeColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.OperationModeColumn.HeaderText = "운전모드";
            this.OperationModeColumn.Name = "OperationModeColumn";
            this.OperationModeColumn.ReadOnly = true;
            this.OperationModeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.OperationModeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.OperationModeColumn.Width = 144;
            // 
            // OperationStatusColumn
            // 
            this.OperationStatusColumn.DataPropertyName = "RunningIcon";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle3.NullValue")));
            this.OperationStatusColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.OperationStatusColumn.HeaderText = "운전상태";
            this.OperationStatusColumn.Name = "OperationStatusColumn";
            this.OperationStatusColumn.ReadOnly = true;
            this.OperationStatusColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.OperationStatusColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.OperationStatusColumn.Width = 144;
            // 
            // PageTitle
            // 
            this.PageTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.PageTitle.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold);
            this.PageTitle.Image = global::MelroLix.Properties.Resources.icons8_air_conditioner_24;
            this.PageTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PageTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PageTitle.Location = new System.Drawing.Point(3, 0);
            this.PageTitle.Name = "PageTitle";
            this.PageTitle.Size = new System.Drawing.Size(260, 30);
            this.PageTitle.TabIndex = 6;
            this.PageTitle.Text = "에어컨 실내기 모니터링";
            this.PageTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SearchToolStrip
            // 
            this.SearchToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.SearchToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.Buildings,
            this.Search,
            this.Alert,
            this.IndoorUnitCount});
            this.SearchToolStrip.Location = new System.Drawing.Point(3, 40);
            this.SearchToolStrip.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.SearchToolStrip.Name = "SearchToolStrip";
            this.SearchToolStrip.Padding = new System.Windows.Forms.Padding(15, 12, 15, 12);
            this.SearchToolStrip.Size = new System.Drawing.Size(1117, 47);
            this.SearchToolStrip.TabIndex = 8;
            this.SearchToolStrip.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(31, 20);
            this.toolStripLabel1.Text = "건물";
            // 
            // Buildings
            // 
            this.Buildings.AutoSize = false;
            this.Buildings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Buildings.Name = "Buildings";
            this.Buildings.Size = new System.Drawing.Size(200, 23);
            this.Buildings.DropDown += new System.EventHandler(this.Buildings_DropDown);
            this.Buildings.SelectedIndexChanged += new System.EventHandler(this.Buildings_SelectedIndexChanged);
            // 
            // Search
            // 
            this.Search.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Search.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold);
            this.Search.Image = global::MelroLix.Properties.Resources.Search_glyph71GrayNoHalo_16x;
            this.Search.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Search.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Search.Name = "Search";
            this.Search.Size = new System.Drawing.Size(23, 20);
            this.Search.Click += new System.EventHandler(this.Search_Click);
            // 
            // Alert
            // 
            this.Alert.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold);
            this.Alert.ForeColor = System.Drawing.Color.Maroon;
            this.Alert.Image = global::MelroLix.Properties.Resources.StatusWarning_16x;
            this.Alert.LinkColor = System.Drawing.Color.Maroon;
            this.Alert.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Alert.Name = "Alert";
            this.Alert.Size = new System.Drawing.Size(182, 20);
            this.Alert.Text = "등록된 건물 정보가 없습니다.";
            this.Alert.Visible = false;
            this.Alert.VisitedLinkColor = System.Drawing.Color.Maroon;
            // 
            // IndoorUnitCount
            // 
            this.IndoorUnitCount.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.IndoorUnitCount.Name = "IndoorUnitCount";
            this.IndoorUnitCount.Size = new System.Drawing.Size(33, 20);
            this.IndoorUnitCount.Text = "##건";
            // 
            // IndoorUnitMonitorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1147, 718);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "IndoorUnitMonitorForm";
            this.Text = "에어컨 실내기 모니터링";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IndoorUnitMonitorForm_FormClosing);
            this.Load += new System.EventHandler(this.IndoorUnitMonitorForm_Load);
            this.Shown += new System.EventHandler(this.IndoorUnitMonitorForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IndoorUnitGridView)).EndInit();
            this.SearchToolStrip.ResumeLayout(false);
            this.SearchToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label PageTitle;
        private System.Windows.Forms.ToolStrip SearchToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox Buildings;
        private System.Windows.Forms.ToolStripButton Search;
        private System.Windows.Forms.DataGridView IndoorUnitGridView;
        private System.Windows.Forms.ToolStripLabel Alert;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ControllerColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn UnitCodeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TemperatureColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DesiredTemperatureColumn;
        private System.Windows.Forms.DataGridViewImageColumn WindVolumeColumn;
        private System.Windows.Forms.DataGridViewImageColumn OperationModeColumn;
        private System.Windows.Forms.DataGridViewImageColumn OperationStatusColumn;
        private System.Windows.Forms.ToolStripLabel IndoorUnitCount;
    }
}
