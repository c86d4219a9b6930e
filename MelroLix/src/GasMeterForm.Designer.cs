namespace MelroLix
{
	using System.Windows.Forms;

	partial class GasMeterForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.ToolStrip SearchToolStrip;
		private System.Windows.Forms.ToolStripButton Delete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripTextBox SearchWord;
		private System.Windows.Forms.ToolStripButton Search;
		private System.Windows.Forms.DataGridView ItemTable;
		private System.Windows.Forms.ToolStripButton CreateNew;
		private System.Windows.Forms.ToolStripButton Duplicate;
		private System.Windows.Forms.Label PageTitle;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripSplitButton Import;
		private ToolStripMenuItem DownloadForm;
		private DataGridViewCheckBoxColumn DeleteColumn;
		private DataGridViewTextBoxColumn IdColumn;
		private DataGridViewTextBoxColumn MeterNameColumn;
		private DataGridViewTextBoxColumn BuildingColumn;
		private DataGridViewImageColumn EnergyPurposeColumn;
		private DataGridViewTextBoxColumn ParentColumn;
		private DataGridViewTextBoxColumn ManufacturerColumn;
		private DataGridViewTextBoxColumn ModelNameColumn;
		private DataGridViewTextBoxColumn PricingPlanColumn;
		private DataGridViewTextBoxColumn RepeaterColumn;
		private DataGridViewTextBoxColumn CalibrationCycleColumn;
		private DataGridViewImageColumn ManagementLevelColumn;
		private DataGridViewTextBoxColumn WrittenColumn;
		private ToolStripLabel SearchResults;
		private BindingSource ItemsBindingSource;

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

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GasMeterForm));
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
			this.Duplicate = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.Import = new System.Windows.Forms.ToolStripSplitButton();
			this.DownloadForm = new System.Windows.Forms.ToolStripMenuItem();
			this.ItemTable = new System.Windows.Forms.DataGridView();
			this.ItemsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.DeleteColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.MeterNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.BuildingColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.EnergyPurposeColumn = new System.Windows.Forms.DataGridViewImageColumn();
			this.ParentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ManufacturerColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ModelNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PricingPlanColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.RepeaterColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CalibrationCycleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ManagementLevelColumn = new System.Windows.Forms.DataGridViewImageColumn();
			this.WrittenColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tableLayoutPanel1.SuspendLayout();
			this.SearchToolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ItemTable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ItemsBindingSource)).BeginInit();
			this.SuspendLayout();
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.PageTitle, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.SearchToolStrip, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.ItemTable, 0, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// PageTitle
			// 
			resources.ApplyResources(this.PageTitle, "PageTitle");
			this.PageTitle.Image = global::MelroLix.Properties.Resources.pressure_24px;
			this.PageTitle.Name = "PageTitle";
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
            this.SearchResults,
            this.Duplicate,
            this.toolStripSeparator2,
            this.Import});
			resources.ApplyResources(this.SearchToolStrip, "SearchToolStrip");
			this.SearchToolStrip.Name = "SearchToolStrip";
			// 
			// toolStripLabel2
			// 
			resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
			this.toolStripLabel2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
			this.toolStripLabel2.Name = "toolStripLabel2";
			// 
			// SearchWord
			// 
			resources.ApplyResources(this.SearchWord, "SearchWord");
			this.SearchWord.Name = "SearchWord";
			this.SearchWord.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SearchWord_KeyUp);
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
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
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
			// SearchResults
			// 
			this.SearchResults.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.SearchResults.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
			this.SearchResults.Name = "SearchResults";
			resources.ApplyResources(this.SearchResults, "SearchResults");
			// 
			// Duplicate
			// 
			resources.ApplyResources(this.Duplicate, "Duplicate");
			this.Duplicate.Image = global::MelroLix.Properties.Resources.CopyItem_16x;
			this.Duplicate.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
			this.Duplicate.Name = "Duplicate";
			this.Duplicate.Click += new System.EventHandler(this.Duplicate_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// Import
			// 
			this.Import.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DownloadForm});
			this.Import.Image = global::MelroLix.Properties.Resources.ImportFile_16x;
			resources.ApplyResources(this.Import, "Import");
			this.Import.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
			this.Import.Name = "Import";
			this.Import.ButtonClick += new System.EventHandler(this.Import_ButtonClick);
			// 
			// DownloadForm
			// 
			this.DownloadForm.Name = "DownloadForm";
			resources.ApplyResources(this.DownloadForm, "DownloadForm");
			this.DownloadForm.Click += new System.EventHandler(this.DownloadForm_Click);
			// 
			// ItemTable
			// 
			this.ItemTable.AllowUserToAddRows = false;
			this.ItemTable.AllowUserToDeleteRows = false;
			this.ItemTable.AllowUserToResizeRows = false;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(226)))), ((int)(((byte)(230)))));
			this.ItemTable.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
			this.ItemTable.AutoGenerateColumns = false;
			this.ItemTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.ItemTable.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.ItemTable.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			resources.ApplyResources(this.ItemTable, "ItemTable");
			this.ItemTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DeleteColumn,
            this.IdColumn,
            this.MeterNameColumn,
            this.BuildingColumn,
            this.EnergyPurposeColumn,
            this.ParentColumn,
            this.ManufacturerColumn,
            this.ModelNameColumn,
            this.PricingPlanColumn,
            this.RepeaterColumn,
            this.CalibrationCycleColumn,
            this.ManagementLevelColumn,
            this.WrittenColumn});
			this.ItemTable.DataSource = this.ItemsBindingSource;
			this.ItemTable.Name = "ItemTable";
			this.ItemTable.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("맑은 고딕", 9F);
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.ItemTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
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
			// DeleteColumn
			// 
			dataGridViewCellStyle4.NullValue = false;
			dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.DeleteColumn.DefaultCellStyle = dataGridViewCellStyle4;
			this.DeleteColumn.FillWeight = 30F;
			resources.ApplyResources(this.DeleteColumn, "DeleteColumn");
			this.DeleteColumn.Name = "DeleteColumn";
			// 
			// IdColumn
			// 
			this.IdColumn.DataPropertyName = "GasMeterId";
			resources.ApplyResources(this.IdColumn, "IdColumn");
			this.IdColumn.Name = "IdColumn";
			this.IdColumn.ReadOnly = true;
			// 
			// MeterNameColumn
			// 
			this.MeterNameColumn.DataPropertyName = "GasMeterName";
			this.MeterNameColumn.FillWeight = 200F;
			resources.ApplyResources(this.MeterNameColumn, "MeterNameColumn");
			this.MeterNameColumn.Name = "MeterNameColumn";
			this.MeterNameColumn.ReadOnly = true;
			// 
			// BuildingColumn
			// 
			this.BuildingColumn.DataPropertyName = "BuildingName";
			this.BuildingColumn.FillWeight = 180F;
			resources.ApplyResources(this.BuildingColumn, "BuildingColumn");
			this.BuildingColumn.Name = "BuildingColumn";
			this.BuildingColumn.ReadOnly = true;
			// 
			// EnergyPurposeColumn
			// 
			this.EnergyPurposeColumn.DataPropertyName = "EnergyPurposeIcon";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.NullValue = resources.GetObject("dataGridViewCellStyle3.NullValue");
			this.EnergyPurposeColumn.DefaultCellStyle = dataGridViewCellStyle5;
			this.EnergyPurposeColumn.FillWeight = 70F;
			resources.ApplyResources(this.EnergyPurposeColumn, "EnergyPurposeColumn");
			this.EnergyPurposeColumn.Name = "EnergyPurposeColumn";
			this.EnergyPurposeColumn.ReadOnly = true;
			this.EnergyPurposeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.EnergyPurposeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// ParentColumn
			// 
			this.ParentColumn.DataPropertyName = "ParentName";
			this.ParentColumn.FillWeight = 190F;
			resources.ApplyResources(this.ParentColumn, "ParentColumn");
			this.ParentColumn.Name = "ParentColumn";
			this.ParentColumn.ReadOnly = true;
			// 
			// ManufacturerColumn
			// 
			this.ManufacturerColumn.DataPropertyName = "Manufacturer";
			resources.ApplyResources(this.ManufacturerColumn, "ManufacturerColumn");
			this.ManufacturerColumn.Name = "ManufacturerColumn";
			this.ManufacturerColumn.ReadOnly = true;
			// 
			// ModelNameColumn
			// 
			this.ModelNameColumn.DataPropertyName = "ModelName";
			resources.ApplyResources(this.ModelNameColumn, "ModelNameColumn");
			this.ModelNameColumn.Name = "ModelNameColumn";
			this.ModelNameColumn.ReadOnly = true;
			// 
			// PricingPlanColumn
			// 
			this.PricingPlanColumn.DataPropertyName = "GasRatePlanTypeName";
			resources.ApplyResources(this.PricingPlanColumn, "PricingPlanColumn");
			this.PricingPlanColumn.Name = "PricingPlanColumn";
			this.PricingPlanColumn.ReadOnly = true;
			// 
			// RepeaterColumn
			// 
			this.RepeaterColumn.DataPropertyName = "GasRepeaterName";
			resources.ApplyResources(this.RepeaterColumn, "RepeaterColumn");
			this.RepeaterColumn.Name = "RepeaterColumn";
			this.RepeaterColumn.ReadOnly = true;
			// 
			// CalibrationCycleColumn
			// 
			this.CalibrationCycleColumn.DataPropertyName = "CalibrationCycle";
			this.CalibrationCycleColumn.FillWeight = 70F;
			resources.ApplyResources(this.CalibrationCycleColumn, "CalibrationCycleColumn");
			this.CalibrationCycleColumn.Name = "CalibrationCycleColumn";
			this.CalibrationCycleColumn.ReadOnly = true;
			// 
			// ManagementLevelColumn
			// 
			this.ManagementLevelColumn.DataPropertyName = "ManagementLevelIcon";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.NullValue = resources.GetObject("dataGridViewCellStyle4.NullValue");
			this.ManagementLevelColumn.DefaultCellStyle = dataGridViewCellStyle6;
			this.ManagementLevelColumn.FillWeight = 70F;
			resources.ApplyResources(this.ManagementLevelColumn, "ManagementLevelColumn");
			this.ManagementLevelColumn.Name = "ManagementLevelColumn";
			this.ManagementLevelColumn.ReadOnly = true;
			this.ManagementLevelColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.ManagementLevelColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// WrittenColumn
			// 
			this.WrittenColumn.DataPropertyName = "CreateTime";
			dataGridViewCellStyle7.Format = "g";
			dataGridViewCellStyle7.NullValue = null;
			this.WrittenColumn.DefaultCellStyle = dataGridViewCellStyle7;
			resources.ApplyResources(this.WrittenColumn, "WrittenColumn");
			this.WrittenColumn.Name = "WrittenColumn";
			this.WrittenColumn.ReadOnly = true;
			// 
			// GasMeterForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "GasMeterForm";
			this.Shown += new System.EventHandler(this.GasMeterForm_Shown);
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
