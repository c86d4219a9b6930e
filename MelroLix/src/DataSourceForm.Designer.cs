/*
 * A two-pane browser over the monitoring database, with a table tree on the left, a read-only grid
 * on the right and a status strip below. InitializeComponent creates the controls, the fixed root
 * and tables-folder nodes, and the event wiring. InitializeNodes then labels the root with the
 * connected database name and adds one leaf per entity under the folder. Finally it selects the
 * first leaf. Tree selection goes to DataSourceTree_AfterSelect and form load to
 * DataSourceForm_Load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.Entity;

namespace MelroLix
{
    public partial class DataSourceForm: Form
    {

        /// <summary>
        /// Owns components created with it, such as NodeImageList, so that Dispose releases them
        /// through this field.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Images are used by index: 0 for the database root, 1 for the tables folder and 2 for a
        /// table leaf, matching the key names set in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.ImageList NodeImageList;
        private System.Windows.Forms.StatusStrip BottomStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel StatusText;
        private System.Windows.Forms.ToolStripStatusLabel ResultText;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// The node layout is fixed: Nodes[0] is the root, Nodes[0].Nodes[0] is the tables folder,
        /// and every table leaf sits under that folder.
        /// </summary>
        private System.Windows.Forms.TreeView DataSourceTree;
        /// <summary>
        /// Read-only with single selection, and users cannot add or delete rows, as set in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.DataGridView DataSourceView;




        /// <summary>
        /// Must run after InitializeComponent because it indexes the root and folder nodes created
        /// there, and on an empty collection that indexing throws ArgumentOutOfRangeException. A
        /// second call appends a duplicate set of leaves, since Nodes.Add does not check existing
        /// keys.
        /// </summary>
        void InitializeNodes()
        {
            // The context is opened only to read the database name from its connection, and it is
            // disposed before any leaf is added.
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                DataSourceTree.Nodes[0].Text = db.Database.Connection.Database;

            }

            // Each leaf takes the entity name plus Node as its key, the entity name as its text,
            // and image 2 for both normal and selected states. The order of these calls is the
            // display order.
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("AirQualityMeterNode", "AirQualityMeter", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("AirQualityRecordNode", "AirQualityRecord", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("AirQualityThresholdNode", "AirQualityThreshold", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("BuildingNode", "Building", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("BuildingTypeNode", "BuildingType", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("CalibrationHistoryNode", "CalibrationHistory", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("CalorieRecordNode", "CalorieRecord", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("CalorimeterNode", "Calorimeter", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("CoolingSettingNode", "CoolingSetting", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("DailyPlanNode", "DailyPlan", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("DistrictHeatingPriceNode", "DistrictHeatingPrice", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("DistrictHeatingRatePlanNode", "DistrictHeatingRatePlan", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("EfficiencyAnalyzerNode", "EfficiencyAnalyzer", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("EfficiencyByPowerNode", "EfficiencyByPower", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("EfficiencyByGasNode", "EfficiencyByGas", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("EfficiencyByCalorieNode", "EfficiencyByCalorie", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("EnergyPurposeNode", "EnergyPurpose", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("EnergySourceNode", "EnergySource", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("EnergyThresholdNode", "EnergyThreshold", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("EquipmentNode", "Equipment", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("EquipmentRecordNode", "EquipmentRecord", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("EventLogNode", "EventLog", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("FuelCellNode", "FuelCell", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("FuelCellRecordNode", "FuelCellRecord", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("GasMeterNode", "GasMeter", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("GasPriceNode", "GasPrice", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("GasRatePlanNode", "GasRatePlan", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("GasRatePlanTypeNode", "GasRatePlanType", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("GasRecordNode", "GasRecord", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("GasRepeaterNode", "GasRepeater", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("GeothermalNode", "Geothermal", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("GeothermalRecordNode", "GeothermalRecord", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("IndoorUnitNode", "IndoorUnit", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("IndoorUnitControllerNode", "IndoorUnitController", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("IndoorUnitRecordNode", "IndoorUnitRecord", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("MeterGroupNode", "MeterGroup", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("MeterGroupMapNode", "MeterGroupMap", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("MonthlyPlanNode", "MonthlyPlan", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("PowerMeterNode", "PowerMeter", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("PowerPriceNode", "PowerPrice", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("PowerRatePlanNode", "PowerRatePlan", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("PowerRecordNode", "PowerRecord", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("ReplacementHistoryNode", "ReplacementHistory", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("SolarNode", "Solar", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("SolarRecordNode", "SolarRecord", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("SolarTypeNode", "SolarType", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("VersionNode", "Version", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("WaterMeterNode", "WaterMeter", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("WaterRecordNode", "WaterRecord", 2, 2);
            DataSourceTree.Nodes[0].Nodes[0].Nodes.Add("YearlyPlanNode", "YearlyPlan", 2, 2);

            // Opens the root and folder so that all tables are visible without clicking.
            DataSourceTree.ExpandAll();

            // Assigning SelectedNode raises AfterSelect, so the handler wired in
            // InitializeComponent runs for AirQualityMeter with no user click.
            DataSourceTree.SelectedNode = DataSourceTree.Nodes[0].Nodes[0].Nodes[0];
        }
        /// <summary>
        /// Releases the container-owned components before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout stays suspended while properties are set and resumes at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSourceForm));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("테이블", 1, 1);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("데이터베이스", 0, 0, new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.NodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.BottomStatusStrip = new System.Windows.Forms.StatusStrip();
            this.StatusText = new System.Windows.Forms.ToolStripStatusLabel();
            this.ResultText = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.DataSourceTree = new System.Windows.Forms.TreeView();
            this.DataSourceView = new System.Windows.Forms.DataGridView();
            this.BottomStatusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceView)).BeginInit();
            this.SuspendLayout();
            // 
            // NodeImageList
            // 
            this.NodeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("NodeImageList.ImageStream")));
            this.NodeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.NodeImageList.Images.SetKeyName(0, "Database_16x.png");
            this.NodeImageList.Images.SetKeyName(1, "FolderClosed_16x.png");
            this.NodeImageList.Images.SetKeyName(2, "Table_16x.png");
            this.NodeImageList.Images.SetKeyName(3, "QueryView_16x.png");
            // 
            // BottomStatusStrip
            // 
            this.BottomStatusStrip.BackColor = System.Drawing.SystemColors.Control;
            this.BottomStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusText,
            this.ResultText});
            this.BottomStatusStrip.Location = new System.Drawing.Point(6, 642);
            this.BottomStatusStrip.Name = "BottomStatusStrip";
            this.BottomStatusStrip.Size = new System.Drawing.Size(1103, 22);
            this.BottomStatusStrip.TabIndex = 1;
            this.BottomStatusStrip.Text = "statusStrip1";
            // 
            // StatusText
            // 
            this.StatusText.Name = "StatusText";
            this.StatusText.Size = new System.Drawing.Size(1039, 17);
            this.StatusText.Spring = true;
            this.StatusText.Text = "준비";
            this.StatusText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ResultText
            // 
            this.ResultText.Name = "ResultText";
            this.ResultText.Size = new System.Drawing.Size(49, 17);
            this.ResultText.Text = "##개 행";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(9, 9);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.DataSourceTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.DataSourceView);
            this.splitContainer1.Size = new System.Drawing.Size(1097, 626);
            this.splitContainer1.SplitterDistance = 230;
            this.splitContainer1.TabIndex = 2;
            // 
            // DataSourceTree
            // 
            this.DataSourceTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataSourceTree.HideSelection = false;
            this.DataSourceTree.ImageIndex = 0;
            this.DataSourceTree.ImageList = this.NodeImageList;
            this.DataSourceTree.Location = new System.Drawing.Point(0, 0);
            this.DataSourceTree.Name = "DataSourceTree";
            treeNode1.ImageIndex = 1;
            treeNode1.Name = "TablesNode";
            treeNode1.SelectedImageIndex = 1;
            treeNode1.Text = "테이블";
            treeNode2.ImageIndex = 0;
            treeNode2.Name = "RootNode";
            treeNode2.SelectedImageIndex = 0;
            treeNode2.Text = "데이터베이스";
            this.DataSourceTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode2});
            this.DataSourceTree.SelectedImageIndex = 0;
            this.DataSourceTree.Size = new System.Drawing.Size(230, 626);
            this.DataSourceTree.TabIndex = 0;
            this.DataSourceTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.DataSourceTree_AfterSelect);
            // 
            // DataSourceView
            // 
            this.DataSourceView.AllowUserToAddRows = false;
            this.DataSourceView.AllowUserToDeleteRows = false;
            this.DataSourceView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.DataSourceView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataSourceView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataSourceView.Location = new System.Drawing.Point(0, 0);
            this.DataSourceView.MultiSelect = false;
            this.DataSourceView.Name = "DataSourceView";
            this.DataSourceView.ReadOnly = true;
            this.DataSourceView.RowTemplate.Height = 23;
            this.DataSourceView.Size = new System.Drawing.Size(863, 626);
            this.DataSourceView.TabIndex = 0;
            // 
            // DataSourceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1115, 670);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.BottomStatusStrip);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DataSourceForm";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "데이터 원본";
            this.Load += new System.EventHandler(this.DataSourceForm_Load);
            this.BottomStatusStrip.ResumeLayout(false);
            this.BottomStatusStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
