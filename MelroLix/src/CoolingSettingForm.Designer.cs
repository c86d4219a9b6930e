namespace MelroLix
{
    partial class CoolingSettingForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoolingSettingForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.PageTitle = new System.Windows.Forms.Label();
            this.SearchToolStrip = new System.Windows.Forms.ToolStrip();
            this.CreateNew = new System.Windows.Forms.ToolStripButton();
            this.Delete = new System.Windows.Forms.ToolStripButton();
            this.SearchResults = new System.Windows.Forms.ToolStripLabel();
            this.ItemTable = new System.Windows.Forms.DataGridView();
            this.DeleteColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.BuildingColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JanuaryColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.FebruaryColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.MarchColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.AprilColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.MayColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.JuneColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.JulyColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.AugustColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.SeptemberColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.OctoberColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.NovemberColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.DecemberColumn = new System.Windows.Forms.DataGridViewImageColumn();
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
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.PageTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.SearchToolStrip, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ItemTable, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // PageTitle
            // 
            resources.ApplyResources(this.PageTitle, "PageTitle");
            this.PageTitle.Image = global::MelroLix.Properties.Resources.icons8_air_conditioner_24;
            this.PageTitle.Name = "PageTitle";
            // 
            // SearchToolStrip
            // 
            this.SearchToolStrip.AllowMerge = false;
            this.SearchToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.SearchToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CreateNew,
            this.Delete,
            this.SearchResults});
            resources.ApplyResources(this.SearchToolStrip, "SearchToolStrip");
            this.SearchToolStrip.Name = "SearchToolStrip";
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
            this.BuildingColumn,
            this.JanuaryColumn,
            this.FebruaryColumn,
            this.MarchColumn,
            this.AprilColumn,
            this.MayColumn,
            this.JuneColumn,
            this.JulyColumn,
            this.AugustColumn,
            this.SeptemberColumn,
            this.OctoberColumn,
            this.NovemberColumn,
            this.DecemberColumn,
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
            // DeleteColumn
            // 
            dataGridViewCellStyle4.NullValue = false;
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.DeleteColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.DeleteColumn.FillWeight = 30F;
            resources.ApplyResources(this.DeleteColumn, "DeleteColumn");
            this.DeleteColumn.Name = "DeleteColumn";
            // 
            // BuildingColumn
            // 
            this.BuildingColumn.DataPropertyName = "BuildingName";
            this.BuildingColumn.FillWeight = 200F;
            resources.ApplyResources(this.BuildingColumn, "BuildingColumn");
            this.BuildingColumn.Name = "BuildingColumn";
            this.BuildingColumn.ReadOnly = true;
            // 
            // JanuaryColumn
            // 
            this.JanuaryColumn.DataPropertyName = "JanuaryIcon";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle3.NullValue")));
            this.JanuaryColumn.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.JanuaryColumn, "JanuaryColumn");
            this.JanuaryColumn.Name = "JanuaryColumn";
            this.JanuaryColumn.ReadOnly = true;
            this.JanuaryColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.JanuaryColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // FebruaryColumn
            // 
            this.FebruaryColumn.DataPropertyName = "FebruaryIcon";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle4.NullValue")));
            this.FebruaryColumn.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.FebruaryColumn, "FebruaryColumn");
            this.FebruaryColumn.Name = "FebruaryColumn";
            this.FebruaryColumn.ReadOnly = true;
            this.FebruaryColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.FebruaryColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // MarchColumn
            // 
            this.MarchColumn.DataPropertyName = "MarchIcon";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle5.NullValue")));
            this.MarchColumn.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.MarchColumn, "MarchColumn");
            this.MarchColumn.Name = "MarchColumn";
            this.MarchColumn.ReadOnly = true;
            this.MarchColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.MarchColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // AprilColumn
            // 
            this.AprilColumn.DataPropertyName = "AprilIcon";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle6.NullValue")));
            this.AprilColumn.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.AprilColumn, "AprilColumn");
            this.AprilColumn.Name = "AprilColumn";
            this.AprilColumn.ReadOnly = true;
            this.AprilColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.AprilColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // MayColumn
            // 
            this.MayColumn.DataPropertyName = "MayIcon";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle7.NullValue")));
            this.MayColumn.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.MayColumn, "MayColumn");
            this.MayColumn.Name = "MayColumn";
            this.MayColumn.ReadOnly = true;
            this.MayColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.MayColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // JuneColumn
            // 
            this.JuneColumn.DataPropertyName = "JuneIcon";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle8.NullValue")));
            this.JuneColumn.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.JuneColumn, "JuneColumn");
            this.JuneColumn.Name = "JuneColumn";
            this.JuneColumn.ReadOnly = true;
            this.JuneColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.JuneColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // JulyColumn
            // 
            this.JulyColumn.DataPropertyName = "JulyIcon";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle9.NullValue")));
            this.JulyColumn.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.JulyColumn, "JulyColumn");
            this.JulyColumn.Name = "JulyColumn";
            this.JulyColumn.ReadOnly = true;
            this.JulyColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.JulyColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // AugustColumn
            // 
            this.AugustColumn.DataPropertyName = "AugustIcon";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle10.NullValue")));
            this.AugustColumn.DefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(this.AugustColumn, "AugustColumn");
            this.AugustColumn.Name = "AugustColumn";
            this.AugustColumn.ReadOnly = true;
            this.AugustColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.AugustColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // SeptemberColumn
            // 
            this.SeptemberColumn.DataPropertyName = "SeptemberIcon";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle11.NullValue")));
            this.SeptemberColumn.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this.SeptemberColumn, "SeptemberColumn");
            this.SeptemberColumn.Name = "SeptemberColumn";
            this.SeptemberColumn.ReadOnly = true;
            this.SeptemberColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SeptemberColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // OctoberColumn
            // 
            this.OctoberColumn.DataPropertyName = "OctoberIcon";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle12.NullValue")));
            this.OctoberColumn.DefaultCellStyle = dataGridViewCellStyle14;
            resources.ApplyResources(this.OctoberColumn, "OctoberColumn");
            this.OctoberColumn.Name = "OctoberColumn";
            this.OctoberColumn.ReadOnly = true;
            this.OctoberColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.OctoberColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // NovemberColumn
            // 
            this.NovemberColumn.DataPropertyName = "NovemberIcon";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle13.NullValue")));
            this.NovemberColumn.DefaultCellStyle = dataGridViewCellStyle15;
            resources.ApplyResources(this.NovemberColumn, "NovemberColumn");
            this.NovemberColumn.Name = "NovemberColumn";
            this.NovemberColumn.ReadOnly = true;
            this.NovemberColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.NovemberColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // DecemberColumn
            // 
            this.DecemberColumn.DataPropertyName = "DecemberIcon";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle14.NullValue")));
            this.DecemberColumn.DefaultCellStyle = dataGridViewCellStyle16;
            resources.ApplyResources(this.DecemberColumn, "DecemberColumn");
            this.DecemberColumn.Name = "DecemberColumn";
            this.DecemberColumn.ReadOnly = true;
            this.DecemberColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DecemberColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // WrittenColumn
            // 
            this.WrittenColumn.DataPropertyName = "CreateTime";
            dataGridViewCellStyle19.Format = "g";
            dataGridViewCellStyle19.NullValue = null;
            this.WrittenColumn.DefaultCellStyle = dataGridViewCellStyle19;
            this.WrittenColumn.FillWeight = 200F;
            resources.ApplyResources(this.WrittenColumn, "WrittenColumn");
            this.WrittenColumn.Name = "WrittenColumn";
            this.WrittenColumn.ReadOnly = true;
            // 
            // ItemsBindingSource
            // 
            this.ItemsBindingSource.AllowNew = false;
            // 
            // CoolingSettingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CoolingSettingForm";
            this.Shown += new System.EventHandler(this.CoolingSettingForm_Shown);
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
        private System.Windows.Forms.ToolStripLabel SearchResults;
        private System.Windows.Forms.DataGridView ItemTable;
        private System.Windows.Forms.BindingSource ItemsBindingSource;
        private System.Windows.Forms.Label PageTitle;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DeleteColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BuildingColumn;
        private System.Windows.Forms.DataGridViewImageColumn JanuaryColumn;
        private System.Windows.Forms.DataGridViewImageColumn FebruaryColumn;
        private System.Windows.Forms.DataGridViewImageColumn MarchColumn;
        private System.Windows.Forms.DataGridViewImageColumn AprilColumn;
        private System.Windows.Forms.DataGridViewImageColumn MayColumn;
        private System.Windows.Forms.DataGridViewImageColumn JuneColumn;
        private System.Windows.Forms.DataGridViewImageColumn JulyColumn;
        private System.Windows.Forms.DataGridViewImageColumn AugustColumn;
        private System.Windows.Forms.DataGridViewImageColumn SeptemberColumn;
        private System.Windows.Forms.DataGridViewImageColumn OctoberColumn;
        private System.Windows.Forms.DataGridViewImageColumn NovemberColumn;
        private System.Windows.Forms.DataGridViewImageColumn DecemberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn WrittenColumn;
    }
}
