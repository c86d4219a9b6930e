namespace MelroLix
{
    partial class DataLinkEditForm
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

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("드라이버");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataLinkEditForm));
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("전력량계", 3, 3);
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("가스량계", 3, 3);
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("열량계", 3, 3);
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("공기질 측정기", 3, 3);
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("수도량계", 3, 3);
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("계측기", 1, 1, new System.Windows.Forms.TreeNode[] {
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6});
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("태양광", 4, 4);
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("지열", 5, 5);
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("연료전지", 6, 6);
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("신재생에너지", 2, 2, new System.Windows.Forms.TreeNode[] {
            treeNode8,
            treeNode9,
            treeNode10});
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("열원설비", 7, 7);
            this.TopToolStrip = new System.Windows.Forms.ToolStrip();
            this.Buildings = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.SaveNodes = new System.Windows.Forms.ToolStripButton();
            this.ClearNodes = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AddCalculator = new System.Windows.Forms.ToolStripButton();
            this.AddDecimalValue = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ZoomIn = new System.Windows.Forms.ToolStripButton();
            this.ZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.AlignLeft = new System.Windows.Forms.ToolStripButton();
            this.AlignRight = new System.Windows.Forms.ToolStripButton();
            this.AlignTop = new System.Windows.Forms.ToolStripButton();
            this.AlignBottom = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.DeleteNodes = new System.Windows.Forms.ToolStripButton();
            this.NodeEditor = new PntNodeEditor.PntNodeEditor();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.DriverTree = new System.Windows.Forms.TreeView();
            this.DriverImageList = new System.Windows.Forms.ImageList(this.components);
            this.MeterTree = new System.Windows.Forms.TreeView();
            this.MeterImageList = new System.Windows.Forms.ImageList(this.components);
            this.TopToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopToolStrip
            // 
            this.TopToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.TopToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Buildings,
            this.toolStripSeparator3,
            this.SaveNodes,
            this.ClearNodes,
            this.toolStripSeparator1,
            this.AddCalculator,
            this.AddDecimalValue,
            this.toolStripSeparator5,
            this.ZoomIn,
            this.ZoomOut,
            this.toolStripSeparator2,
            this.AlignLeft,
            this.AlignRight,
            this.AlignTop,
            this.AlignBottom,
            this.toolStripSeparator4,
            this.DeleteNodes});
            this.TopToolStrip.Location = new System.Drawing.Point(0, 0);
            this.TopToolStrip.Name = "TopToolStrip";
            this.TopToolStrip.Size = new System.Drawing.Size(817, 25);
            this.TopToolStrip.TabIndex = 0;
            this.TopToolStrip.Text = "TopToolStrip";
            // 
            // Buildings
            // 
            this.Buildings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Buildings.Name = "Buildings";
            this.Buildings.Size = new System.Drawing.Size(200, 25);
            this.Buildings.SelectedIndexChanged += new System.EventHandler(this.Buildings_SelectedIndexChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // SaveNodes
            // 
            this.SaveNodes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveNodes.Image = global::MelroLix.Properties.Resources.Save_16x;
            this.SaveNodes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveNodes.Name = "SaveNodes";
            this.SaveNodes.Size = new System.Drawing.Size(23, 22);
            this.SaveNodes.Text = "저장하기";
            this.SaveNodes.Click += new System.EventHandler(this.SaveNodes_Click);
            // 
            // ClearNodes
            // 
            this.ClearNodes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ClearNodes.Image = global::MelroLix.Properties.Resources.Trash_16x;
            this.ClearNodes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ClearNodes.Name = "ClearNodes";
            this.ClearNodes.Size = new System.Drawing.Size(23, 22);
            this.ClearNodes.Text = "모두 지우기";
            this.ClearNodes.Click += new System.EventHandler(this.ClearNodes_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // AddCalculator
            // 
            this.AddCalculator.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddCalculator.Image = global::MelroLix.Properties.Resources.icons8_math_16;
            this.AddCalculator.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddCalculator.Name = "AddCalculator";
            this.AddCalculator.Size = new System.Drawing.Size(23, 22);
            this.AddCalculator.Text = "계산기 추가";
            this.AddCalculator.Click += new System.EventHandler(this.AddCalculator_Click);
            // 
            // AddDecimalValue
            // 
            this.AddDecimalValue.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddDecimalValue.Image = global::MelroLix.Properties.Resources.DecreaseDecimals_16x;
            this.AddDecimalValue.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddDecimalValue.Name = "AddDecimalValue";
            this.AddDecimalValue.Size = new System.Drawing.Size(23, 22);
            this.AddDecimalValue.Text = "상수 추가";
            this.AddDecimalValue.Click += new System.EventHandler(this.AddDecimalValue_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // ZoomIn
            // 
            this.ZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ZoomIn.Image = global::MelroLix.Properties.Resources.ZoomIn_16x;
            this.ZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ZoomIn.Name = "ZoomIn";
            this.ZoomIn.Size = new System.Drawing.Size(23, 22);
            this.ZoomIn.Text = "toolStripButton1";
            this.ZoomIn.ToolTipText = "확대";
            this.ZoomIn.Click += new System.EventHandler(this.ZoomIn_Click);
            // 
            // ZoomOut
            // 
            this.ZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ZoomOut.Image = global::MelroLix.Properties.Resources.ZoomOut_16x;
            this.ZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ZoomOut.Name = "ZoomOut";
            this.ZoomOut.Size = new System.Drawing.Size(23, 22);
            this.ZoomOut.Text = "toolStripButton2";
            this.ZoomOut.ToolTipText = "축소";
            this.ZoomOut.Click += new System.EventHandler(this.ZoomOut_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // AlignLeft
            // 
            this.AlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AlignLeft.Enabled = false;
            this.AlignLeft.Image = global::MelroLix.Properties.Resources.AlignLeft_16x;
            this.AlignLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AlignLeft.Name = "AlignLeft";
            this.AlignLeft.Size = new System.Drawing.Size(23, 22);
            this.AlignLeft.Text = "toolStripButton1";
            this.AlignLeft.Click += new System.EventHandler(this.AlignLeft_Click);
            // 
            // AlignRight
            // 
            this.AlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AlignRight.Enabled = false;
            this.AlignRight.Image = global::MelroLix.Properties.Resources.AlignRight_16x;
            this.AlignRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AlignRight.Name = "AlignRight";
            this.AlignRight.Size = new System.Drawing.Size(23, 22);
            this.AlignRight.Text = "toolStripButton2";
            this.AlignRight.Click += new System.EventHandler(this.AlignRight_Click);
            // 
            // AlignTop
            // 
            this.AlignTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AlignTop.Enabled = false;
            this.AlignTop.Image = global::MelroLix.Properties.Resources.AlignTop_16x;
            this.AlignTop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AlignTop.Name = "AlignTop";
            this.AlignTop.Size = new System.Drawing.Size(23, 22);
            this.AlignTop.Text = "toolStripButton3";
            this.AlignTop.Click += new System.EventHandler(this.AlignTop_Click);
            // 
            // AlignBottom
            // 
            this.AlignBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AlignBottom.Enabled = false;
            this.AlignBottom.Image = global::MelroLix.Properties.Resources.AlignBottom_16x;
            this.AlignBottom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AlignBottom.Name = "AlignBottom";
            this.AlignBottom.Size = new System.Drawing.Size(23, 22);
            this.AlignBottom.Text = "toolStripButton4";
            this.AlignBottom.Click += new System.EventHandler(this.AlignBottom_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // DeleteNodes
            // 
            this.DeleteNodes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DeleteNodes.Enabled = false;
            this.DeleteNodes.Image = global::MelroLix.Properties.Resources.Cancel_16x;
            this.DeleteNodes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DeleteNodes.Name = "DeleteNodes";
            this.DeleteNodes.Size = new System.Drawing.Size(23, 22);
            this.DeleteNodes.Text = "toolStripButton1";
            this.DeleteNodes.ToolTipText = "선택한 노드 삭제";
            this.DeleteNodes.Click += new System.EventHandler(this.DeleteNodes_Click);
            // 
            // NodeEditor
            // 
            this.NodeEditor.AllowDrop = true;
            this.NodeEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.NodeEditor.BorderActiveColor = System.Drawing.Color.White;
            this.NodeEditor.BorderSelectedColor = System.Drawing.Color.White;
            this.NodeEditor.Curvature = 0.3F;
            this.NodeEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NodeEditor.Location = new System.Drawing.Point(0, 25);
            this.NodeEditor.LocationBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.NodeEditor.MarkBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.NodeEditor.MarkForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.NodeEditor.MinimumSize = new System.Drawing.Size(100, 100);
            this.NodeEditor.Name = "NodeEditor";
            this.NodeEditor.Size = new System.Drawing.Size(817, 666);
            this.NodeEditor.TabIndex = 2;
            this.NodeEditor.Text = "NodeEditor";
            this.NodeEditor.SelectedChanged += new System.EventHandler(this.NodeEditor_SelectedChanged);
            this.NodeEditor.CanvasLoaded += new System.EventHandler(this.NodeEditor_CanvasLoaded);
            this.NodeEditor.DragDrop += new System.Windows.Forms.DragEventHandler(this.NodeEditor_DragDrop);
            this.NodeEditor.DoubleClick += new System.EventHandler(this.NodeEditor_DoubleClick);
            this.NodeEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NodeEditor_KeyDown);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.NodeEditor);
            this.splitContainer1.Panel2.Controls.Add(this.TopToolStrip);
            this.splitContainer1.Size = new System.Drawing.Size(1100, 691);
            this.splitContainer1.SplitterDistance = 279;
            this.splitContainer1.TabIndex = 2;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.DriverTree);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.MeterTree);
            this.splitContainer2.Size = new System.Drawing.Size(279, 691);
            this.splitContainer2.SplitterDistance = 161;
            this.splitContainer2.TabIndex = 0;
            // 
            // DriverTree
            // 
            this.DriverTree.AllowDrop = true;
            this.DriverTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DriverTree.ImageIndex = 0;
            this.DriverTree.ImageList = this.DriverImageList;
            this.DriverTree.Location = new System.Drawing.Point(0, 0);
            this.DriverTree.Name = "DriverTree";
            treeNode1.Name = "Root";
            treeNode1.Text = "드라이버";
            this.DriverTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.DriverTree.SelectedImageIndex = 0;
            this.DriverTree.Size = new System.Drawing.Size(279, 161);
            this.DriverTree.TabIndex = 0;
            this.DriverTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.DriverTree_ItemDrag);
            // 
            // DriverImageList
            // 
            this.DriverImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DriverImageList.ImageStream")));
            this.DriverImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.DriverImageList.Images.SetKeyName(0, "SettingsGroup_16x.png");
            this.DriverImageList.Images.SetKeyName(1, "RemoteServiceBinding_16x.png");
            // 
            // MeterTree
            // 
            this.MeterTree.AllowDrop = true;
            this.MeterTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MeterTree.ImageIndex = 0;
            this.MeterTree.ImageList = this.MeterImageList;
            this.MeterTree.Location = new System.Drawing.Point(0, 0);
            this.MeterTree.Name = "MeterTree";
            treeNode2.ImageIndex = 3;
            treeNode2.Name = "PowerMeter";
            treeNode2.SelectedImageIndex = 3;
            treeNode2.Text = "전력량계";
            treeNode3.ImageIndex = 3;
            treeNode3.Name = "GasMeter";
            treeNode3.SelectedImageIndex = 3;
            treeNode3.Text = "가스량계";
            treeNode4.ImageIndex = 3;
            treeNode4.Name = "Calorimeter";
            treeNode4.SelectedImageIndex = 3;
            treeNode4.Text = "열량계";
            treeNode5.ImageIndex = 3;
            treeNode5.Name = "AirQualityMeter";
            treeNode5.SelectedImageIndex = 3;
            treeNode5.Text = "공기질 측정기";
            treeNode6.ImageIndex = 3;
            treeNode6.Name = "WaterMeter";
            treeNode6.SelectedImageIndex = 3;
            treeNode6.Text = "수도량계";
            treeNode7.ImageIndex = 1;
            treeNode7.Name = "Meter";
            treeNode7.SelectedImageIndex = 1;
            treeNode7.Text = "계측기";
            treeNode8.ImageIndex = 4;
            treeNode8.Name = "Solar";
            treeNode8.SelectedImageIndex = 4;
            treeNode8.Text = "태양광";
            treeNode9.ImageIndex = 5;
            treeNode9.Name = "Geothermal";
            treeNode9.SelectedImageIndex = 5;
            treeNode9.Text = "지열";
            treeNode10.ImageIndex = 6;
            treeNode10.Name = "FuelCell";
            treeNode10.SelectedImageIndex = 6;
            treeNode10.Text = "연료전지";
            treeNode11.ImageIndex = 2;
            treeNode11.Name = "RenewableEnergy";
            treeNode11.SelectedImageIndex = 2;
            treeNode11.Text = "신재생에너지";
            treeNode12.ImageIndex = 7;
            treeNode12.Name = "Equipment";
            treeNode12.SelectedImageIndex = 7;
            treeNode12.Text = "열원설비";
            this.MeterTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode7,
            treeNode11,
            treeNode12});
            this.MeterTree.SelectedImageIndex = 0;
            this.MeterTree.Size = new System.Drawing.Size(279, 526);
            this.MeterTree.TabIndex = 0;
            this.MeterTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.MeterTree_ItemDrag);
            // 
            // MeterImageList
            // 
            this.MeterImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MeterImageList.ImageStream")));
            this.MeterImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.MeterImageList.Images.SetKeyName(0, "icons8-cube-16.png");
            this.MeterImageList.Images.SetKeyName(1, "Energy Meter.ico");
            this.MeterImageList.Images.SetKeyName(2, "icons8-monitoring-16.ico");
            this.MeterImageList.Images.SetKeyName(3, "icons8_pressure.ico");
            this.MeterImageList.Images.SetKeyName(4, "icons8-solar-energy-16.ico");
            this.MeterImageList.Images.SetKeyName(5, "icons8-geothermal-16.ico");
            this.MeterImageList.Images.SetKeyName(6, "icons8-useless-battery-16.ico");
            this.MeterImageList.Images.SetKeyName(7, "icons8-machine-16.ico");
            // 
            // DataLinkEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 691);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DataLinkEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "데이터 연결 편집기";
            this.Load += new System.EventHandler(this.DataLinkEditForm_Load);
            this.TopToolStrip.ResumeLayout(false);
            this.TopToolStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ToolStrip TopToolStrip;
        private System.Windows.Forms.ToolStripButton SaveNodes;
        private System.Windows.Forms.ToolStripButton ClearNodes;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TreeView MeterTree;
        private PntNodeEditor.PntNodeEditor NodeEditor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton ZoomIn;
        private System.Windows.Forms.ToolStripButton ZoomOut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton DeleteNodes;
        private System.Windows.Forms.ToolStripComboBox Buildings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton AddDecimalValue;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton AddCalculator;
        private System.Windows.Forms.TreeView DriverTree;
        private System.Windows.Forms.ImageList DriverImageList;
        private System.Windows.Forms.ImageList MeterImageList;
        private System.Windows.Forms.ToolStripButton AlignLeft;
        private System.Windows.Forms.ToolStripButton AlignRight;
        private System.Windows.Forms.ToolStripButton AlignTop;
        private System.Windows.Forms.ToolStripButton AlignBottom;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    }
}
