namespace MelroLix
{
    partial class EfficiencyAnalyzerForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EfficiencyAnalyzerForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.PageTitle = new System.Windows.Forms.Label();
            this.SearchToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.SearchWord = new System.Windows.Forms.ToolStripTextBox();
            this.Search = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.CreateNew = new System.Windows.Forms.ToolStripButton();
            this.Delete = new System.Windows.Forms.ToolStripButton();
            this.SearchResults = new System.Windows.Forms.ToolStripLabel();
            this.ItemTable = new System.Windows.Forms.DataGridView();
            this.ItemsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.DeleteColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BuildingColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LowerLimitColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PowerMetersColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GasMetersColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CalorimetersColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WrittenColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // PageTitle
            // 
            this.PageTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.PageTitle.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.PageTitle.Image = global::MelroLix.Properties.Resources.google_tag_manager_24px;
            this.PageTitle.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.PageTitle.Location = new System.Drawing.Point(3, 0);
            this.PageTitle.Name = "PageTitle";
            this.PageTitle.Size = new System.Drawing.Size(175, 33);
            this.PageTitle.TabIndex = 0;
            this.PageTitle.Text = "효율 분석 관리";
            this.PageTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SearchToolStrip
            // 
            this.SearchToolStrip.AllowMerge = false;
            this.SearchToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.SearchToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.SearchWord,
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
            this.SearchToolStrip.TabIndex = 1;
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.toolStripLabel2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(83, 20);
            this.toolStripLabel2.Text = "이름으로 검색";
            // 
            // SearchWord
            // 
            this.SearchWord.Font = new System.Drawing.Font("맑은 고딕", 9F);
            this.SearchWord.Name = "SearchWord";
            this.SearchWord.Size = new System.Drawing.Size(300, 23);
            this.SearchWord.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SearchWord_KeyUp);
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
            this.ItemTable.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.ItemTable.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.ItemTable.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.ItemTable.ColumnHeadersHeight = 34;
            this.ItemTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DeleteColumn,
            this.NameColumn,
            this.BuildingColumn,
            this.LowerLimitColumn,
            this.PowerMetersColumn,
            this.GasMetersColumn,
            this.CalorimetersColumn,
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
            this.ItemTable.TabIndex = 2;
            this.ItemTable.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ItemTable_CellContentClick);
            this.ItemTable.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ItemTable_CellDoubleClick);
            this.ItemTable.SelectionChanged += new System.EventHandler(this.ItemTable_SelectionChanged);
            // 
            // ItemsBindingSource
            // 
            this.ItemsBindingSource.AllowNew = false;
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
            // NameColumn
            // 
            this.NameColumn.DataPropertyName = "EfficiencyAnalyzerName";
            this.NameColumn.FillWeight = 120F;
            this.NameColumn.HeaderText = "이름";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            // 
            // BuildingColumn
            // 
            this.BuildingColumn.DataPropertyName = "BuildingName";
            this.BuildingColumn.HeaderText = "건물";
            this.BuildingColumn.Name = "BuildingColumn";
            this.BuildingColumn.ReadOnly = true;
            // 
            // LowerLimitColumn
            // 
            this.LowerLimitColumn.DataPropertyName = "LowerLimitText";
            this.LowerLimitColumn.HeaderText = "이상 감지 하한치";
            this.LowerLimitColumn.Name = "LowerLimitColumn";
            this.LowerLimitColumn.ReadOnly = true;
            // 
            // PowerMetersColumn
            // 
            this.PowerMetersColumn.DataPropertyName = "PowerMetersText";
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PowerMetersColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.PowerMetersColumn.HeaderText = "전력량계";
            this.PowerMetersColumn.Name = "PowerMetersColumn";
            this.PowerMetersColumn.ReadOnly = true;
            // 
            // GasMetersColumn
            // 
            this.GasMetersColumn.DataPropertyName = "GasMetersText";
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GasMetersColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.GasMetersColumn.HeaderText = "가스량계";
            this.GasMetersColumn.Name = "GasMetersColumn";
            this.GasMetersColumn.ReadOnly = true;
            // 
            // CalorimetersColumn
            // 
            this.CalorimetersColumn.DataPropertyName = "CalorimetersText";
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.CalorimetersColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.CalorimetersColumn.HeaderText = "열량계";
            this.CalorimetersColumn.Name = "CalorimetersColumn";
            this.CalorimetersColumn.ReadOnly = true;
            // 
            // WrittenColumn
            // 
            this.WrittenColumn.DataPropertyName = "CreateTime";
            dataGridViewCellStyle7.Format = "g";
            dataGridViewCellStyle7.NullValue = null;
            this.WrittenColumn.DefaultCellStyle = dataGridViewCellStyle7;
            this.WrittenColumn.HeaderText = "등록일";
            this.WrittenColumn.Name = "WrittenColumn";
            this.WrittenColumn.ReadOnly = true;
            // 
            // EfficiencyAnalyzerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1096, 649);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "EfficiencyAnalyzerForm";
            this.Text = "효율 분석 관리";
            this.Shown += new System.EventHandler(this.EfficiencyAnalyzerForm_Shown);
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
        private System.Windows.Forms.ToolStripTextBox SearchWord;
        private System.Windows.Forms.ToolStripButton Search;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton CreateNew;
        private System.Windows.Forms.ToolStripButton Delete;
        private System.Windows.Forms.ToolStripLabel SearchResults;
        private System.Windows.Forms.DataGridView ItemTable;
        private System.Windows.Forms.BindingSource ItemsBindingSource;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DeleteColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BuildingColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LowerLimitColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PowerMetersColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn GasMetersColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CalorimetersColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn WrittenColumn;
    }
}
