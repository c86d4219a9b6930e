namespace MelroLix
{
    partial class PowerPriceForm
    {
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너 생성 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerPriceForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.PageTitle = new System.Windows.Forms.Label();
            this.ItemTable = new System.Windows.Forms.DataGridView();
            this.ItemsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.SearchToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.Search = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.CreateNew = new System.Windows.Forms.ToolStripButton();
            this.Delete = new System.Windows.Forms.ToolStripButton();
            this.Duplicate = new System.Windows.Forms.ToolStripButton();
            this.SearchResults = new System.Windows.Forms.ToolStripLabel();
            this.DeleteColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BillingYearColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BaseRateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SummerRateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OtherRateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WinterRateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WrittenColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Years = new System.Windows.Forms.ToolStripComboBox();
            this.Buildings = new System.Windows.Forms.ToolStripComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ItemTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsBindingSource)).BeginInit();
            this.SearchToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.PageTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ItemTable, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.SearchToolStrip, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // PageTitle
            // 
            resources.ApplyResources(this.PageTitle, "PageTitle");
            this.PageTitle.Image = global::MelroLix.Properties.Resources.Stack_of_Money;
            this.PageTitle.Name = "PageTitle";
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
            resources.ApplyResources(this.ItemTable, "ItemTable");
            this.ItemTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DeleteColumn,
            this.Column1,
            this.BillingYearColumn,
            this.BaseRateColumn,
            this.SummerRateColumn,
            this.OtherRateColumn,
            this.WinterRateColumn,
            this.WrittenColumn});
            this.ItemTable.DataSource = this.ItemsBindingSource;
            this.ItemTable.Name = "ItemTable";
            this.ItemTable.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("맑은 고딕", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ItemTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.ItemTable.RowHeadersVisible = false;
            this.ItemTable.RowTemplate.Height = 34;
            this.ItemTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ItemTable.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ItemTable_CellContentClick);
            this.ItemTable.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ItemTable_CellDoubleClick);
            this.ItemTable.SelectionChanged += new System.EventHandler(this.ItemTable_SelectionChanged);
            // 
            // ItemsBindingSource
            // 
            this.ItemsBindingSource.AllowNew = false;
            // 
            // SearchToolStrip
            // 
            this.SearchToolStrip.AllowMerge = false;
            this.SearchToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.SearchToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.Buildings,
            this.Years,
            this.Search,
            this.toolStripSeparator3,
            this.CreateNew,
            this.Delete,
            this.Duplicate,
            this.SearchResults});
            resources.ApplyResources(this.SearchToolStrip, "SearchToolStrip");
            this.SearchToolStrip.Name = "SearchToolStrip";
            // 
            // toolStripLabel2
            // 
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            this.toolStripLabel2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel2.Name = "toolStripLabel2";
            // 
            // Search
            // 
            this.Search.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.Search, "Search");
            this.Search.Image = global::MelroLix.Properties.Resources.Search_glyph71GrayNoHalo_16x;
            this.Search.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Search.Name = "Search";
            this.Search.Click += new System.EventHandler(this.Search_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // CreateNew
            // 
            resources.ApplyResources(this.CreateNew, "CreateNew");
            this.CreateNew.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.CreateNew.Name = "CreateNew";
            this.CreateNew.Click += new System.EventHandler(this.CreateNew_Click);
            // 
            // Delete
            // 
            resources.ApplyResources(this.Delete, "Delete");
            this.Delete.Image = global::MelroLix.Properties.Resources.StatusOffline_stop_16x;
            this.Delete.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Delete.Name = "Delete";
            this.Delete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // Duplicate
            // 
            resources.ApplyResources(this.Duplicate, "Duplicate");
            this.Duplicate.Image = global::MelroLix.Properties.Resources.CopyItem_16x;
            this.Duplicate.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Duplicate.Name = "Duplicate";
            this.Duplicate.Click += new System.EventHandler(this.Duplicate_Click);
            // 
            // SearchResults
            // 
            this.SearchResults.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.SearchResults.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.SearchResults.Name = "SearchResults";
            resources.ApplyResources(this.SearchResults, "SearchResults");
            // 
            // DeleteColumn
            // 
            dataGridViewCellStyle3.NullValue = false;
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.DeleteColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.DeleteColumn.FillWeight = 30F;
            resources.ApplyResources(this.DeleteColumn, "DeleteColumn");
            this.DeleteColumn.Name = "DeleteColumn";
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "BuildingName";
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // BillingYearColumn
            // 
            this.BillingYearColumn.DataPropertyName = "BillingYearText";
            resources.ApplyResources(this.BillingYearColumn, "BillingYearColumn");
            this.BillingYearColumn.Name = "BillingYearColumn";
            this.BillingYearColumn.ReadOnly = true;
            // 
            // BaseRateColumn
            // 
            this.BaseRateColumn.DataPropertyName = "BaseRateText";
            dataGridViewCellStyle4.Format = "N4";
            this.BaseRateColumn.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.BaseRateColumn, "BaseRateColumn");
            this.BaseRateColumn.Name = "BaseRateColumn";
            this.BaseRateColumn.ReadOnly = true;
            // 
            // SummerRateColumn
            // 
            this.SummerRateColumn.DataPropertyName = "SummerRateText";
            resources.ApplyResources(this.SummerRateColumn, "SummerRateColumn");
            this.SummerRateColumn.Name = "SummerRateColumn";
            this.SummerRateColumn.ReadOnly = true;
            // 
            // OtherRateColumn
            // 
            this.OtherRateColumn.DataPropertyName = "OtherRateText";
            resources.ApplyResources(this.OtherRateColumn, "OtherRateColumn");
            this.OtherRateColumn.Name = "OtherRateColumn";
            this.OtherRateColumn.ReadOnly = true;
            // 
            // WinterRateColumn
            // 
            this.WinterRateColumn.DataPropertyName = "WinterRateText";
            resources.ApplyResources(this.WinterRateColumn, "WinterRateColumn");
            this.WinterRateColumn.Name = "WinterRateColumn";
            this.WinterRateColumn.ReadOnly = true;
            // 
            // WrittenColumn
            // 
            this.WrittenColumn.DataPropertyName = "CreateTime";
            dataGridViewCellStyle5.Format = "g";
            dataGridViewCellStyle5.NullValue = null;
            this.WrittenColumn.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.WrittenColumn, "WrittenColumn");
            this.WrittenColumn.Name = "WrittenColumn";
            this.WrittenColumn.ReadOnly = true;
            // 
            // Years
            // 
            this.Years.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Years.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Years.Name = "Years";
            resources.ApplyResources(this.Years, "Years");
            // 
            // Buildings
            // 
            this.Buildings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Buildings.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Buildings.Name = "Buildings";
            resources.ApplyResources(this.Buildings, "Buildings");
            // 
            // PowerPriceForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PowerPriceForm";
            this.Shown += new System.EventHandler(this.PowerPriceForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ItemTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsBindingSource)).EndInit();
            this.SearchToolStrip.ResumeLayout(false);
            this.SearchToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolStrip SearchToolStrip;
        private System.Windows.Forms.ToolStripButton CreateNew;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton Delete;
        private System.Windows.Forms.ToolStripButton Duplicate;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton Search;
        private System.Windows.Forms.ToolStripLabel SearchResults;
        private System.Windows.Forms.DataGridView ItemTable;
        private System.Windows.Forms.BindingSource ItemsBindingSource;
        private System.Windows.Forms.Label PageTitle;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DeleteColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn BillingYearColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BaseRateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SummerRateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn OtherRateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn WinterRateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn WrittenColumn;
        private System.Windows.Forms.ToolStripComboBox Buildings;
        private System.Windows.Forms.ToolStripComboBox Years;
    }
}
