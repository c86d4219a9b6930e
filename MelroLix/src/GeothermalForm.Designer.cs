/*
 * Builds the list page: a title, a tool strip with the search box, the action buttons and a
 * result-count label, and a grid bound to ItemsBindingSource. The grid uses full-row selection and
 * the user cannot add or delete rows. Every column except the first is read-only and bound by
 * property name.
 */
namespace MelroLix
{
    public partial class GeothermalForm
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
            // components holds the binding source, while the grid and the other controls are
            // released by base.Dispose.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeothermalForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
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
            this.ItemTable = new System.Windows.Forms.DataGridView();
            this.ItemsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.DeleteColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BuildingColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HeatPumpCountColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WrittenColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.PageTitle.Image = global::MelroLix.Properties.Resources.icons8_geothermal_24;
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
            this.Duplicate});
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
            this.NameColumn,
            this.BuildingColumn,
            this.HeatPumpCountColumn,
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
            // DeleteColumn
            // 
            dataGridViewCellStyle3.NullValue = false;
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.DeleteColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.DeleteColumn.FillWeight = 30F;
            resources.ApplyResources(this.DeleteColumn, "DeleteColumn");
            this.DeleteColumn.Name = "DeleteColumn";
            // 
            // NameColumn
            // 
            this.NameColumn.DataPropertyName = "GeothermalName";
            this.NameColumn.FillWeight = 120F;
            resources.ApplyResources(this.NameColumn, "NameColumn");
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            // 
            // BuildingColumn
            // 
            this.BuildingColumn.DataPropertyName = "BuildingName";
            resources.ApplyResources(this.BuildingColumn, "BuildingColumn");
            this.BuildingColumn.Name = "BuildingColumn";
            this.BuildingColumn.ReadOnly = true;
            // 
            // HeatPumpCountColumn
            // 
            this.HeatPumpCountColumn.DataPropertyName = "HeatPumpCountText";
            resources.ApplyResources(this.HeatPumpCountColumn, "HeatPumpCountColumn");
            this.HeatPumpCountColumn.Name = "HeatPumpCountColumn";
            this.HeatPumpCountColumn.ReadOnly = true;
            // 
            // WrittenColumn
            // 
            this.WrittenColumn.DataPropertyName = "CreateTime";
            dataGridViewCellStyle4.Format = "g";
            dataGridViewCellStyle4.NullValue = null;
            this.WrittenColumn.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.WrittenColumn, "WrittenColumn");
            this.WrittenColumn.Name = "WrittenColumn";
            this.WrittenColumn.ReadOnly = true;
            // 
            // GeothermalForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "GeothermalForm";
            this.Shown += new System.EventHandler(this.GeothermalForm_Shown);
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
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripTextBox SearchWord;
        private System.Windows.Forms.ToolStripButton Search;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton CreateNew;
        private System.Windows.Forms.ToolStripButton Delete;
        private System.Windows.Forms.ToolStripLabel SearchResults;
        private System.Windows.Forms.ToolStripButton Duplicate;
        /// <summary>
        /// Columns are fixed because AutoGenerateColumns is off. Their order matters, since code
        /// addresses the check column as index 0.
        /// </summary>
        private System.Windows.Forms.DataGridView ItemTable;
        private System.Windows.Forms.BindingSource ItemsBindingSource;
        private System.Windows.Forms.Label PageTitle;
        /// <summary>
        /// Unbound check column, index 0 in code. Its NullValue of false shows it unchecked until a
        /// value is set.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn DeleteColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BuildingColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn HeatPumpCountColumn;
        /// <summary>
        /// Shows CreateTime in the "g" format, which is the culture's short date and short time.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn WrittenColumn;
    }
}
