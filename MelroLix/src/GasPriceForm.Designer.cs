namespace MelroLix
{
    partial class GasPriceForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GasPriceForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.PageTitle = new System.Windows.Forms.Label();
            this.SearchToolStrip = new System.Windows.Forms.ToolStrip();
            this.Search = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.CreateNew = new System.Windows.Forms.ToolStripButton();
            this.Delete = new System.Windows.Forms.ToolStripButton();
            this.Duplicate = new System.Windows.Forms.ToolStripButton();
            this.SearchResults = new System.Windows.Forms.ToolStripLabel();
            this.ItemTable = new System.Windows.Forms.DataGridView();
            this.DeleteColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.BillingYearColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeterNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VolumeCorrectionFactorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SummerRateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OtherRateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WinterRateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BatchRateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WrittenColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.Buildings = new System.Windows.Forms.ToolStripComboBox();
            this.Years = new System.Windows.Forms.ToolStripComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SearchToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ItemTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.PageTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.SearchToolStrip, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ItemTable, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // PageTitle
            // 
            resources.ApplyResources(this.PageTitle, "PageTitle");
            this.PageTitle.Image = global::MelroLix.Properties.Resources.Expensive;
            this.PageTitle.Name = "PageTitle";
            // 
            // SearchToolStrip
            // 
            this.SearchToolStrip.AllowMerge = false;
            this.SearchToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.SearchToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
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
            this.BillingYearColumn,
            this.MeterNameColumn,
            this.VolumeCorrectionFactorColumn,
            this.SummerRateColumn,
            this.OtherRateColumn,
            this.WinterRateColumn,
            this.BatchRateColumn,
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
            // DeleteColumn
            // 
            dataGridViewCellStyle3.NullValue = false;
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.DeleteColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.DeleteColumn.FillWeight = 30F;
            resources.ApplyResources(this.DeleteColumn, "DeleteColumn");
            this.DeleteColumn.Name = "DeleteColumn";
            // 
            // BillingYearColumn
            // 
            this.BillingYearColumn.DataPropertyName = "BillingYearText";
            resources.ApplyResources(this.BillingYearColumn, "BillingYearColumn");
            this.BillingYearColumn.Name = "BillingYearColumn";
            this.BillingYearColumn.ReadOnly = true;
            // 
            // MeterNameColumn
            // 
            this.MeterNameColumn.DataPropertyName = "GasMeterName";
            resources.ApplyResources(this.MeterNameColumn, "MeterNameColumn");
            this.MeterNameColumn.Name = "MeterNameColumn";
            this.MeterNameColumn.ReadOnly = true;
            // 
            // VolumeCorrectionFactorColumn
            // 
            this.VolumeCorrectionFactorColumn.DataPropertyName = "VolumeCorrectionFactor";
            dataGridViewCellStyle4.Format = "N4";
            this.VolumeCorrectionFactorColumn.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.VolumeCorrectionFactorColumn, "VolumeCorrectionFactorColumn");
            this.VolumeCorrectionFactorColumn.Name = "VolumeCorrectionFactorColumn";
            this.VolumeCorrectionFactorColumn.ReadOnly = true;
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
            // BatchRateColumn
            // 
            this.BatchRateColumn.DataPropertyName = "BatchRateText";
            resources.ApplyResources(this.BatchRateColumn, "BatchRateColumn");
            this.BatchRateColumn.Name = "BatchRateColumn";
            this.BatchRateColumn.ReadOnly = true;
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
            // ItemsBindingSource
            // 
            this.ItemsBindingSource.AllowNew = false;
            // 
            // toolStripLabel1
            // 
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // Buildings
            // 
            this.Buildings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Buildings.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Buildings.Name = "Buildings";
            resources.ApplyResources(this.Buildings, "Buildings");
            // 
            // Years
            // 
            this.Years.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Years.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Years.Name = "Years";
            resources.ApplyResources(this.Years, "Years");
            // 
            // GasPriceForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "GasPriceForm";
            this.Shown += new System.EventHandler(this.GasPriceForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.SearchToolStrip.ResumeLayout(false);
            this.SearchToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ItemTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolStrip SearchToolStrip;
        private System.Windows.Forms.ToolStripButton CreateNew;
        private System.Windows.Forms.ToolStripButton Delete;
        private System.Windows.Forms.ToolStripButton Search;
        private System.Windows.Forms.ToolStripLabel SearchResults;
        private System.Windows.Forms.DataGridView ItemTable;
        private System.Windows.Forms.BindingSource ItemsBindingSource;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton Duplicate;
        private System.Windows.Forms.Label PageTitle;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DeleteColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BillingYearColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeterNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn VolumeCorrectionFactorColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SummerRateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn OtherRateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn WinterRateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BatchRateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn WrittenColumn;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox Buildings;
        private System.Windows.Forms.ToolStripComboBox Years;
    }
}
