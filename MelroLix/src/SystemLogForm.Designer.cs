namespace MelroLix
{
    partial class SystemLogForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label PageTitle;
        private System.Windows.Forms.ToolStrip SearchToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripLabel SearchResults;
        private System.Windows.Forms.ToolStripComboBox Ranges;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripComboBox Sources;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripTextBox Keyword;
        private System.Windows.Forms.ToolStripButton Search;
        private System.Windows.Forms.ToolStripLabel Wave;
        private BrightIdeasSoftware.ObjectListView LogList;
        private BrightIdeasSoftware.OLVColumn olvColumn2;
        private BrightIdeasSoftware.OLVColumn olvColumn3;
        private BrightIdeasSoftware.OLVColumn olvColumn4;
        private BrightIdeasSoftware.OLVColumn olvColumn5;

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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemLogForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.PageTitle = new System.Windows.Forms.Label();
            this.SearchToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.SearchResults = new System.Windows.Forms.ToolStripLabel();
            this.Ranges = new System.Windows.Forms.ToolStripComboBox();
            this.Wave = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.Sources = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.Keyword = new System.Windows.Forms.ToolStripTextBox();
            this.Search = new System.Windows.Forms.ToolStripButton();
            this.LogList = new BrightIdeasSoftware.ObjectListView();
            this.olvColumn2 = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColumn3 = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColumn4 = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColumn5 = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.tableLayoutPanel1.SuspendLayout();
            this.SearchToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogList)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.PageTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.SearchToolStrip, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.LogList, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            resources.ApplyResources(this.PageTitle, "PageTitle");
            this.PageTitle.Image = global::MelroLix.Properties.Resources.icons8_log_24;
            this.PageTitle.Name = "PageTitle";
            this.SearchToolStrip.AllowMerge = false;
            this.SearchToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.SearchToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.SearchResults,
            this.Ranges,
            this.Wave,
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.toolStripSeparator2,
            this.toolStripLabel3,
            this.Sources,
            this.toolStripSeparator3,
            this.toolStripLabel4,
            this.Keyword,
            this.Search});
            resources.ApplyResources(this.SearchToolStrip, "SearchToolStrip");
            this.SearchToolStrip.Name = "SearchToolStrip";
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            this.toolStripLabel2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.SearchResults.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.SearchResults.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.SearchResults.Name = "SearchResults";
            resources.ApplyResources(this.SearchResults, "SearchResults");
            this.Ranges.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ranges.Items.AddRange(new object[] {
            resources.GetString("Ranges.Items"),
            resources.GetString("Ranges.Items1"),
            resources.GetString("Ranges.Items2"),
            resources.GetString("Ranges.Items3"),
            resources.GetString("Ranges.Items4"),
            resources.GetString("Ranges.Items5"),
            resources.GetString("Ranges.Items6")});
            this.Ranges.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Ranges.Name = "Ranges";
            resources.ApplyResources(this.Ranges, "Ranges");
            this.Ranges.SelectedIndexChanged += new System.EventHandler(this.Ranges_SelectedIndexChanged);
            this.Wave.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Wave.Name = "Wave";
            resources.ApplyResources(this.Wave, "Wave");
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            resources.ApplyResources(this.toolStripLabel3, "toolStripLabel3");
            this.toolStripLabel3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.Sources.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Sources.Items.AddRange(new object[] {
            resources.GetString("Sources.Items"),
            resources.GetString("Sources.Items1"),
            resources.GetString("Sources.Items2"),
            resources.GetString("Sources.Items3"),
            resources.GetString("Sources.Items4"),
            resources.GetString("Sources.Items5"),
            resources.GetString("Sources.Items6"),
            resources.GetString("Sources.Items7"),
            resources.GetString("Sources.Items8"),
            resources.GetString("Sources.Items9"),
            resources.GetString("Sources.Items10"),
            resources.GetString("Sources.Items11"),
            resources.GetString("Sources.Items12"),
            resources.GetString("Sources.Items13"),
            resources.GetString("Sources.Items14"),
            resources.GetString("Sources.Items15"),
            resources.GetString("Sources.Items16"),
            resources.GetString("Sources.Items17"),
            resources.GetString("Sources.Items18"),
            resources.GetString("Sources.Items19"),
            resources.GetString("Sources.Items20"),
            resources.GetString("Sources.Items21"),
            resources.GetString("Sources.Items22"),
            resources.GetString("Sources.Items23"),
            resources.GetString("Sources.Items24"),
            resources.GetString("Sources.Items25"),
            resources.GetString("Sources.Items26"),
            resources.GetString("Sources.Items27")});
            this.Sources.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Sources.Name = "Sources";
            resources.ApplyResources(this.Sources, "Sources");
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            resources.ApplyResources(this.toolStripLabel4, "toolStripLabel4");
            this.toolStripLabel4.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel4.Name = "toolStripLabel4";
            resources.ApplyResources(this.Keyword, "Keyword");
            this.Keyword.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Keyword.Name = "Keyword";
            resources.ApplyResources(this.Search, "Search");
            this.Search.Image = global::MelroLix.Properties.Resources.Search_glyph71GrayNoHalo_16x;
            this.Search.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Search.Name = "Search";
            this.Search.Click += new System.EventHandler(this.Search_Click);
            this.LogList.AllColumns.Add(this.olvColumn2);
            this.LogList.AllColumns.Add(this.olvColumn3);
            this.LogList.AllColumns.Add(this.olvColumn4);
            this.LogList.AllColumns.Add(this.olvColumn5);
            this.LogList.CellEditUseWholeCell = false;
            this.LogList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn2,
            this.olvColumn3,
            this.olvColumn4,
            this.olvColumn5});
            this.LogList.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.LogList, "LogList");
            this.LogList.FullRowSelect = true;
            this.LogList.HideSelection = false;
            this.LogList.Name = "LogList";
            this.LogList.RowHeight = 32;
            this.LogList.UseCompatibleStateImageBehavior = false;
            this.LogList.View = System.Windows.Forms.View.Details;
            this.olvColumn2.AspectName = "EventLevelText";
            this.olvColumn2.IsEditable = false;
            this.olvColumn2.Sortable = false;
            resources.ApplyResources(this.olvColumn2, "olvColumn2");
            this.olvColumn3.AspectName = "EventTime";
            this.olvColumn3.AspectToStringFormat = "";
            this.olvColumn3.IsEditable = false;
            this.olvColumn3.Sortable = false;
            resources.ApplyResources(this.olvColumn3, "olvColumn3");
            this.olvColumn4.AspectName = "SourceText";
            this.olvColumn4.IsEditable = false;
            this.olvColumn4.Sortable = false;
            resources.ApplyResources(this.olvColumn4, "olvColumn4");
            this.olvColumn5.AspectName = "Message";
            this.olvColumn5.IsEditable = false;
            this.olvColumn5.Sortable = false;
            resources.ApplyResources(this.olvColumn5, "olvColumn5");
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SystemLogForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SystemLogForm_FormClosing);
            this.Shown += new System.EventHandler(this.SystemLogForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.SearchToolStrip.ResumeLayout(false);
            this.SearchToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
