namespace MelroLix
{
    partial class EnergyThresholdForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnergyThresholdForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.PageTitle = new System.Windows.Forms.Label();
            this.SearchToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.Buildings = new System.Windows.Forms.ToolStripComboBox();
            this.Years = new System.Windows.Forms.ToolStripComboBox();
            this.Monthes = new System.Windows.Forms.ToolStripComboBox();
            this.Search = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.CreateNew = new System.Windows.Forms.ToolStripButton();
            this.Delete = new System.Windows.Forms.ToolStripButton();
            this.SearchResults = new System.Windows.Forms.ToolStripLabel();
            this.ItemTable = new System.Windows.Forms.DataGridView();
            this.DeleteColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.BuildingColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TargetYearColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TargetMonthColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ModelNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CalibrationCycleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WrittenColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SearchToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ItemTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.PageTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.SearchToolStrip, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ItemTable, 0, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 14);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1072, 621);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // PageTitle
            // 
            this.PageTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.PageTitle.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.PageTitle.Image = global::MelroLix.Properties.Resources.icons8_threshold_24;
            this.PageTitle.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.PageTitle.Location = new System.Drawing.Point(3, 0);
            this.PageTitle.Name = "PageTitle";
            this.PageTitle.Size = new System.Drawing.Size(240, 33);
            this.PageTitle.TabIndex = 20;
            this.PageTitle.Text = "에너지 소비량 상한치";
            this.PageTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SearchToolStrip
            // 
            this.SearchToolStrip.AllowMerge = false;
            this.SearchToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.SearchToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.Buildings,
            this.Years,
            this.Monthes,
            this.Search,
            this.toolStripSeparator1,
            this.CreateNew,
            this.Delete,
            this.SearchResults});
            this.SearchToolStrip.Location = new System.Drawing.Point(3, 43);
            this.SearchToolStrip.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.SearchToolStrip.Name = "SearchToolStrip";
            this.SearchToolStrip.Padding = new System.Windows.Forms.Padding(15, 12, 15, 12);
            this.SearchToolStrip.Size = new System.Drawing.Size(1066, 47);
            this.SearchToolStrip.TabIndex = 15;
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.toolStripLabel2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(31, 20);
            this.toolStripLabel2.Text = "검색";
            // 
            // Buildings
            // 
            this.Buildings.AutoSize = false;
            this.Buildings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Buildings.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Buildings.Name = "Buildings";
            this.Buildings.Size = new System.Drawing.Size(180, 23);
            this.Buildings.DropDown += new System.EventHandler(this.Buildings_DropDown);
            this.Buildings.SelectedIndexChanged += new System.EventHandler(this.Buildings_SelectedIndexChanged);
            // 
            // Years
            // 
            this.Years.AutoSize = false;
            this.Years.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Years.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Years.Name = "Years";
            this.Years.Size = new System.Drawing.Size(63, 23);
            // 
            // Monthes
            // 
            this.Monthes.AutoSize = false;
            this.Monthes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Monthes.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Monthes.Name = "Monthes";
            this.Monthes.Size = new System.Drawing.Size(56, 23);
            // 
            // Search
            // 
            this.Search.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Search.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Search.Image = global::MelroLix.Properties.Resources.Search_glyph71GrayNoHalo_16x;
            this.Search.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Search.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Search.Name = "Search";
            this.Search.Size = new System.Drawing.Size(23, 20);
            this.Search.Click += new System.EventHandler(this.Search_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // CreateNew
            // 
            this.CreateNew.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.CreateNew.Image = ((System.Drawing.Image)(resources.GetObject("CreateNew.Image")));
            this.CreateNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CreateNew.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.CreateNew.Name = "CreateNew";
            this.CreateNew.Size = new System.Drawing.Size(91, 20);
            this.CreateNew.Text = "새로 만들기";
            this.CreateNew.Click += new System.EventHandler(this.CreateNew_Click);
            // 
            // Delete
            // 
            this.Delete.Enabled = false;
            this.Delete.Image = global::MelroLix.Properties.Resources.StatusOffline_stop_16x;
            this.Delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Delete.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Delete.Name = "Delete";
            this.Delete.Size = new System.Drawing.Size(75, 20);
            this.Delete.Text = "삭제하기";
            this.Delete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // SearchResults
            // 
            this.SearchResults.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.SearchResults.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.SearchResults.Name = "SearchResults";
            this.SearchResults.Size = new System.Drawing.Size(49, 20);
            this.SearchResults.Text = "총 ##건";
            // 
            // ItemTable
            // 
            this.ItemTable.AllowUserToAddRows = false;
            this.ItemTable.AllowUserToDeleteRows = false;
            this.ItemTable.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(226)))), ((int)(((byte)(230)))));
            this.ItemTable.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.ItemTable.AutoGenerateColumns = false;
            this.ItemTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ItemTable.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.ItemTable.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.ItemTable.ColumnHeadersHeight = 34;
            this.ItemTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DeleteColumn,
            this.BuildingColumn,
            this.TargetYearColumn,
            this.TargetMonthColumn,
            this.ModelNameColumn,
            this.CalibrationCycleColumn,
            this.WrittenColumn});
            this.ItemTable.DataSource = this.ItemsBindingSource;
            this.ItemTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ItemTable.Location = new System.Drawing.Point(3, 106);
            this.ItemTable.Margin = new System.Windows.Forms.Padding(3, 16, 3, 0);
            this.ItemTable.Name = "ItemTable";
            this.ItemTable.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ItemTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.ItemTable.RowHeadersVisible = false;
            this.ItemTable.RowTemplate.Height = 34;
            this.ItemTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ItemTable.Size = new System.Drawing.Size(1066, 515);
            this.ItemTable.TabIndex = 17;
            this.ItemTable.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ItemTable_CellContentClick);
            this.ItemTable.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ItemTable_CellDoubleClick);
            this.ItemTable.SelectionChanged += new System.EventHandler(this.ItemTable_SelectionChanged);
            // 
            // DeleteColumn
            // 
            dataGridViewCellStyle3.NullValue = false;
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.DeleteColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.DeleteColumn.FillWeight = 30F;
            this.DeleteColumn.HeaderText = "";
            this.DeleteColumn.Name = "DeleteColumn";
            // 
            // BuildingColumn
            // 
            this.BuildingColumn.DataPropertyName = "BuildingName";
            this.BuildingColumn.HeaderText = "건물";
            this.BuildingColumn.Name = "BuildingColumn";
            this.BuildingColumn.ReadOnly = true;
            // 
            // TargetYearColumn
            // 
            this.TargetYearColumn.DataPropertyName = "TargetYearText";
            this.TargetYearColumn.HeaderText = "해당 년도";
            this.TargetYearColumn.Name = "TargetYearColumn";
            this.TargetYearColumn.ReadOnly = true;
            // 
            // TargetMonthColumn
            // 
            this.TargetMonthColumn.DataPropertyName = "TargetMonthText";
            this.TargetMonthColumn.HeaderText = "해당 월";
            this.TargetMonthColumn.Name = "TargetMonthColumn";
            // 
            // ModelNameColumn
            // 
            this.ModelNameColumn.DataPropertyName = "EnergySourceName";
            this.ModelNameColumn.HeaderText = "에너지";
            this.ModelNameColumn.Name = "ModelNameColumn";
            this.ModelNameColumn.ReadOnly = true;
            // 
            // CalibrationCycleColumn
            // 
            this.CalibrationCycleColumn.DataPropertyName = "UpperLimitText";
            this.CalibrationCycleColumn.HeaderText = "상한치";
            this.CalibrationCycleColumn.Name = "CalibrationCycleColumn";
            this.CalibrationCycleColumn.ReadOnly = true;
            // 
            // WrittenColumn
            // 
            this.WrittenColumn.DataPropertyName = "CreateTime";
            dataGridViewCellStyle4.Format = "g";
            dataGridViewCellStyle4.NullValue = null;
            this.WrittenColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.WrittenColumn.HeaderText = "등록일";
            this.WrittenColumn.Name = "WrittenColumn";
            this.WrittenColumn.ReadOnly = true;
            // 
            // ItemsBindingSource
            // 
            this.ItemsBindingSource.AllowNew = false;
            // 
            // EnergyThresholdForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1096, 649);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "EnergyThresholdForm";
            this.Text = "에너지 소비량 상한치";
            this.Shown += new System.EventHandler(this.EnergyThresholdForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.SearchToolStrip.ResumeLayout(false);
            this.SearchToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ItemTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label PageTitle;
        private System.Windows.Forms.ToolStrip SearchToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox Buildings;
        private System.Windows.Forms.ToolStripComboBox Years;
        private System.Windows.Forms.ToolStripComboBox Monthes;
        private System.Windows.Forms.ToolStripButton Search;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton CreateNew;
        private System.Windows.Forms.ToolStripButton Delete;
        private System.Windows.Forms.ToolStripLabel SearchResults;
        private System.Windows.Forms.DataGridView ItemTable;
        private System.Windows.Forms.BindingSource ItemsBindingSource;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DeleteColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BuildingColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TargetYearColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TargetMonthColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ModelNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CalibrationCycleColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn WrittenColumn;
    }
}
