namespace MelroLix
{
    partial class DriverMonitorForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DriverMonitorForm));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("드라이버");
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.PageTitle = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.Values = new System.Windows.Forms.DataGridView();
            this.NoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Trace = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.TraceTool = new System.Windows.Forms.ToolStrip();
            this.ToggleAutoScroll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ClearTrace = new System.Windows.Forms.ToolStripButton();
            this.DriverImageList = new System.Windows.Forms.ImageList(this.components);
            this.Drivers = new MelroLix.DriverTreeView();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Values)).BeginInit();
            this.TraceTool.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.PageTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1123, 694);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // PageTitle
            // 
            this.PageTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.PageTitle.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold);
            this.PageTitle.Image = global::MelroLix.Properties.Resources.icons8_monitoring_24;
            this.PageTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PageTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PageTitle.Location = new System.Drawing.Point(3, 0);
            this.PageTitle.Name = "PageTitle";
            this.PageTitle.Size = new System.Drawing.Size(212, 30);
            this.PageTitle.TabIndex = 6;
            this.PageTitle.Text = "드라이버 모니터링";
            this.PageTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 40);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.Trace);
            this.splitContainer1.Panel2.Controls.Add(this.TraceTool);
            this.splitContainer1.Size = new System.Drawing.Size(1117, 651);
            this.splitContainer1.SplitterDistance = 444;
            this.splitContainer1.TabIndex = 7;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.Drivers);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.Values);
            this.splitContainer2.Size = new System.Drawing.Size(1117, 444);
            this.splitContainer2.SplitterDistance = 206;
            this.splitContainer2.TabIndex = 8;
            // 
            // Values
            // 
            this.Values.AllowUserToAddRows = false;
            this.Values.AllowUserToDeleteRows = false;
            this.Values.AllowUserToResizeRows = false;
            this.Values.BackgroundColor = System.Drawing.SystemColors.Window;
            this.Values.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.Values.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.Values.ColumnHeadersHeight = 34;
            this.Values.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NoColumn,
            this.NameColumn,
            this.ValueColumn});
            this.Values.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Values.GridColor = System.Drawing.SystemColors.Window;
            this.Values.Location = new System.Drawing.Point(0, 0);
            this.Values.MultiSelect = false;
            this.Values.Name = "Values";
            this.Values.ReadOnly = true;
            this.Values.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Values.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.Values.RowHeadersVisible = false;
            this.Values.RowTemplate.Height = 34;
            this.Values.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.Values.Size = new System.Drawing.Size(907, 444);
            this.Values.TabIndex = 0;
            // 
            // NoColumn
            // 
            this.NoColumn.DataPropertyName = "No";
            this.NoColumn.HeaderText = "#";
            this.NoColumn.Name = "NoColumn";
            this.NoColumn.ReadOnly = true;
            this.NoColumn.Width = 70;
            // 
            // NameColumn
            // 
            this.NameColumn.DataPropertyName = "Name";
            this.NameColumn.HeaderText = "관제점 명";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            this.NameColumn.Width = 300;
            // 
            // ValueColumn
            // 
            this.ValueColumn.DataPropertyName = "Value";
            this.ValueColumn.HeaderText = "계측 값";
            this.ValueColumn.Name = "ValueColumn";
            this.ValueColumn.ReadOnly = true;
            this.ValueColumn.Width = 300;
            // 
            // Trace
            // 
            this.Trace.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.Trace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Trace.FullRowSelect = true;
            this.Trace.HideSelection = false;
            this.Trace.Location = new System.Drawing.Point(0, 25);
            this.Trace.Name = "Trace";
            this.Trace.Size = new System.Drawing.Size(1117, 178);
            this.Trace.TabIndex = 2;
            this.Trace.UseCompatibleStateImageBehavior = false;
            this.Trace.View = System.Windows.Forms.View.Details;
            this.Trace.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Trace_KeyDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "날짜";
            this.columnHeader1.Width = 90;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "시간";
            this.columnHeader2.Width = 110;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "드라이버";
            this.columnHeader3.Width = 200;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "메세지";
            this.columnHeader4.Width = 1300;
            // 
            // TraceTool
            // 
            this.TraceTool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.TraceTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToggleAutoScroll,
            this.toolStripSeparator1,
            this.ClearTrace});
            this.TraceTool.Location = new System.Drawing.Point(0, 0);
            this.TraceTool.Name = "TraceTool";
            this.TraceTool.Size = new System.Drawing.Size(1117, 25);
            this.TraceTool.TabIndex = 1;
            this.TraceTool.Text = "toolStrip1";
            // 
            // ToggleAutoScroll
            // 
            this.ToggleAutoScroll.Checked = true;
            this.ToggleAutoScroll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ToggleAutoScroll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToggleAutoScroll.Image = global::MelroLix.Properties.Resources.ScrollBox_16x;
            this.ToggleAutoScroll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToggleAutoScroll.Name = "ToggleAutoScroll";
            this.ToggleAutoScroll.Size = new System.Drawing.Size(23, 22);
            this.ToggleAutoScroll.Text = "자동 스크롤";
            this.ToggleAutoScroll.ToolTipText = "자동 스크롤";
            this.ToggleAutoScroll.Click += new System.EventHandler(this.ToggleAutoScroll_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // ClearTrace
            // 
            this.ClearTrace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ClearTrace.Image = global::MelroLix.Properties.Resources.Trash_16x;
            this.ClearTrace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ClearTrace.Name = "ClearTrace";
            this.ClearTrace.Size = new System.Drawing.Size(23, 22);
            this.ClearTrace.Text = "로그 지우기";
            this.ClearTrace.Click += new System.EventHandler(this.ClearTrace_Click);
            // 
            // DriverImageList
            // 
            this.DriverImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DriverImageList.ImageStream")));
            this.DriverImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.DriverImageList.Images.SetKeyName(0, "LocalIISSite_16x.png");
            this.DriverImageList.Images.SetKeyName(1, "ApplicationConnectionDiagram_16x.png");
            this.DriverImageList.Images.SetKeyName(2, "ApplicationConnectionDiagramDisabled_16x.png");
            // 
            // Drivers
            // 
            this.Drivers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Drivers.ImageIndex = 0;
            this.Drivers.Location = new System.Drawing.Point(0, 0);
            this.Drivers.Monitoring = true;
            this.Drivers.Name = "Drivers";
            treeNode1.Name = "노드0";
            treeNode1.Text = "드라이버";
            this.Drivers.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.Drivers.ReadOnly = true;
            this.Drivers.SelectedImageIndex = 0;
            this.Drivers.ShowAllItems = false;
            this.Drivers.Size = new System.Drawing.Size(206, 444);
            this.Drivers.TabIndex = 0;
            this.Drivers.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Drivers_AfterSelect);
            // 
            // DriverMonitorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1147, 718);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DriverMonitorForm";
            this.Text = "드라이버 모니터링";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DriverMonitorForm_FormClosing);
            this.Load += new System.EventHandler(this.DriverMonitorForm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Values)).EndInit();
            this.TraceTool.ResumeLayout(false);
            this.TraceTool.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label PageTitle;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.DataGridView Values;
        private System.Windows.Forms.ImageList DriverImageList;
        private System.Windows.Forms.DataGridViewTextBoxColumn NoColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValueColumn;
        private System.Windows.Forms.ListView Trace;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ToolStrip TraceTool;
        private System.Windows.Forms.ToolStripButton ToggleAutoScroll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton ClearTrace;
        private DriverTreeView Drivers;
    }
}
