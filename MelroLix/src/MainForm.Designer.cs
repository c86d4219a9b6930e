/*
 * Builds the main window's controls: the top menu with its page submenus, the bottom status strip,
 * the alarm log panel and the license warning strip. It also wires each menu item's Click to its
 * handler in the other half of MainForm. Text, sizes and layout come from the form's resources
 * through ComponentResourceManager, so they follow the UI culture set before InitializeComponent
 * runs. The form is made an MDI container, and the one-second refresh timer, image list and
 * tooltip are held in the components container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelroLix
{
	partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components holds the non-visual parts created with it: RefreshTimer, LevelImageList
			// and FormToolTip. Disposing it stops the timer and releases the image handles.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			// Menus, strips, panels and their children are disposed by the base Form through its
			// control tree.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.TopMenuStrip = new MenuStrip();
            this.HomeMenu = new ToolStripMenuItem();
            this.EnergyIndependenceRateMenu = new ToolStripMenuItem();
            this.EnergyStatusMenu = new ToolStripMenuItem();
            this.YieldAnalysisMenu = new ToolStripMenuItem();
            this.ConsumptionAnalysisMenu = new ToolStripMenuItem();
            this.ConsumptionAnalysisSummaryMenu = new ToolStripMenuItem();
            this.ConsumptionAnalysisByEnergyMenu = new ToolStripMenuItem();
            this.ConsumptionAnalysisByGroupMenu = new ToolStripMenuItem();
            this.ConsumptionAnalysisByFieldMenu = new ToolStripMenuItem();
            this.AirQualityAnalysisMenu = new ToolStripMenuItem();
            this.ConsumptionByPurposeMenu = new ToolStripMenuItem();
            this.ByPurposeSummaryMenu = new ToolStripMenuItem();
            this.ByPurposeAnalysisMenu = new ToolStripMenuItem();
            this.CostAnalysisMenu = new ToolStripMenuItem();
            this.CostOverviewMenu = new ToolStripMenuItem();
            this.PowerCostAnalysisMenu = new ToolStripMenuItem();
            this.GasCostAnalysisMenu = new ToolStripMenuItem();
            this.DistrictHeatingCostAnalysisMenu = new ToolStripMenuItem();
            this.PerformanceAndEfficiencyAnalysisMenu = new ToolStripMenuItem();
            this.EfficiencyAnalysisMenu = new ToolStripMenuItem();
            this.IndoorUnitAnalysisMenu = new ToolStripMenuItem();
            this.EquipmentAnalysisMenu = new ToolStripMenuItem();
            this.TrendByPointMenu = new ToolStripMenuItem();
            this.PowerTrendMenu = new ToolStripMenuItem();
            this.GasTrendMenu = new ToolStripMenuItem();
            this.CalorieTrendMenu = new ToolStripMenuItem();
            this.AirQualityTrendMenu = new ToolStripMenuItem();
            this.WaterTrendMenu = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.SolarTrendMenu = new ToolStripMenuItem();
            this.GeothermalTrendMenu = new ToolStripMenuItem();
            this.FuelCellTrendMenu = new ToolStripMenuItem();
            this.FuelCellCalorieTrendMenu = new ToolStripMenuItem();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.IndoorUnitTrendMenu = new ToolStripMenuItem();
            this.EquipmentTrendMenu = new ToolStripMenuItem();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.MultiTrendMenu = new ToolStripMenuItem();
            this.MonitoringMenu = new ToolStripMenuItem();
            this.RealTimeMeasurementMenu = new ToolStripMenuItem();
            this.RealTimeMetersMenu = new ToolStripMenuItem();
            this.IndoorUnitMonitorMenu = new ToolStripMenuItem();
            this.EquipmentMonitorMenu = new ToolStripMenuItem();
            this.ThresholdAnalysisMenu = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.WaterMonitoringMenu = new ToolStripMenuItem();
            this.WaterMonitoringDidMenu = new ToolStripMenuItem();
            this.ControlSystemLinkMenu = new ToolStripMenuItem();
            this.ManagementMenu = new ToolStripMenuItem();
            this.BuildingMenu = new ToolStripMenuItem();
            this.MeterMenu = new ToolStripMenuItem();
            this.PowerMeterMenu = new ToolStripMenuItem();
            this.GasMeterMenu = new ToolStripMenuItem();
            this.CalorimeterMenu = new ToolStripMenuItem();
            this.AirQualityMeterMenu = new ToolStripMenuItem();
            this.WaterMeterMenu = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.CalibrationHistoryMenu = new ToolStripMenuItem();
            this.ReplacementHistoryMenu = new ToolStripMenuItem();
            this.RenewableEnergyMenu = new ToolStripMenuItem();
            this.SolarMenu = new ToolStripMenuItem();
            this.GeothermalMenu = new ToolStripMenuItem();
            this.FuelCellMenu = new ToolStripMenuItem();
            this.AirConMenu = new ToolStripMenuItem();
            this.IndoorUnitMenu = new ToolStripMenuItem();
            this.IndoorUnitControllerMenu = new ToolStripMenuItem();
            this.PriceMenu = new ToolStripMenuItem();
            this.PowerPriceMenu = new ToolStripMenuItem();
            this.GasPriceMenu = new ToolStripMenuItem();
            this.DistrictHeatingPriceMenu = new ToolStripMenuItem();
            this.ReductionMenu = new ToolStripMenuItem();
            this.DailyReductionPlan = new ToolStripMenuItem();
            this.MonthlyReductionPlan = new ToolStripMenuItem();
            this.YearlyReductionPlan = new ToolStripMenuItem();
            this.ThresholdsMenu = new ToolStripMenuItem();
            this.EnergyThresholdMenu = new ToolStripMenuItem();
            this.AirQualityThresholdMenu = new ToolStripMenuItem();
            this.EfficiencyAnalyzerMenu = new ToolStripMenuItem();
            this.EquipmentMenu = new ToolStripMenuItem();
            this.MeterGroupMenu = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.MonthlyAirConditionMenu = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.SystemLogMenu = new ToolStripMenuItem();
            this.SettingsMenu = new ToolStripMenuItem();
            this.HelpMenu = new ToolStripMenuItem();
            this.ManualMenu = new ToolStripMenuItem();
            this.FaqMenu = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.AboutMenu = new ToolStripMenuItem();
            this.BottomStatusStrip = new StatusStrip();
            this.StatusText = new ToolStripStatusLabel();
            this.DemonstrationSign = new ToolStripStatusLabel();
            this.RefreshCounter = new ToolStripStatusLabel();
            this.LogToggle = new ToolStripStatusLabel();
            this.RefreshTimer = new Timer(this.components);
            this.LogPanel = new Panel();
            this.LogList = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.LevelImageList = new ImageList(this.components);
            this.panel1 = new Panel();
            this.ClearLog = new Button();
            this.CloseLog = new Button();
            this.LogTitle = new Label();
            this.FormToolTip = new ToolTip(this.components);
            this.LicenseWarning = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.ExpirationText = new ToolStripLabel();
            this.ConsumptionAnalysisByMetersMenu = new ToolStripMenuItem();
            this.TopMenuStrip.SuspendLayout();
            this.BottomStatusStrip.SuspendLayout();
            this.LogPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.LicenseWarning.SuspendLayout();
            this.SuspendLayout();
            //
            // TopMenuStrip
            //
            this.TopMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.HomeMenu,
            this.EnergyIndependenceRateMenu,
            this.EnergyStatusMenu,
            this.YieldAnalysisMenu,
            this.ConsumptionAnalysisMenu,
            this.ConsumptionByPurposeMenu,
            this.CostAnalysisMenu,
            this.PerformanceAndEfficiencyAnalysisMenu,
            this.TrendByPointMenu,
            this.MonitoringMenu,
            this.ControlSystemLinkMenu,
            this.ManagementMenu,
            this.SettingsMenu,
            this.HelpMenu});
            resources.ApplyResources(this.TopMenuStrip, "TopMenuStrip");
            this.TopMenuStrip.Name = "TopMenuStrip";
            //
            // HomeMenu
            //
            this.HomeMenu.Name = "HomeMenu";
            resources.ApplyResources(this.HomeMenu, "HomeMenu");
            this.HomeMenu.Click += new System.EventHandler(this.HomeMenu_Click);
            //
            // EnergyIndependenceRateMenu
            //
            this.EnergyIndependenceRateMenu.Name = "EnergyIndependenceRateMenu";
            resources.ApplyResources(this.EnergyIndependenceRateMenu, "EnergyIndependenceRateMenu");
            this.EnergyIndependenceRateMenu.Click += new System.EventHandler(this.EnergyIndependenceRateMenu_Click);
            //
            // EnergyStatusMenu
            //
            this.EnergyStatusMenu.Name = "EnergyStatusMenu";
            resources.ApplyResources(this.EnergyStatusMenu, "EnergyStatusMenu");
            this.EnergyStatusMenu.Click += new System.EventHandler(this.EnergyStatusMenu_Click);
            //
            // YieldAnalysisMenu
            //
            this.YieldAnalysisMenu.Name = "YieldAnalysisMenu";
            resources.ApplyResources(this.YieldAnalysisMenu, "YieldAnalysisMenu");
            this.YieldAnalysisMenu.Click += new System.EventHandler(this.YieldAnalysisMenu_Click);
            //
            // ConsumptionAnalysisMenu
            //
            this.ConsumptionAnalysisMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.ConsumptionAnalysisSummaryMenu,
            this.ConsumptionAnalysisByEnergyMenu,
            this.ConsumptionAnalysisByGroupMenu,
            this.ConsumptionAnalysisByFieldMenu,
            this.ConsumptionAnalysisByMetersMenu,
            this.AirQualityAnalysisMenu});
            this.ConsumptionAnalysisMenu.Name = "ConsumptionAnalysisMenu";
            resources.ApplyResources(this.ConsumptionAnalysisMenu, "ConsumptionAnalysisMenu");
            //
            // ConsumptionAnalysisSummaryMenu
            //
            this.ConsumptionAnalysisSummaryMenu.Name = "ConsumptionAnalysisSummaryMenu";
            resources.ApplyResources(this.ConsumptionAnalysisSummaryMenu, "ConsumptionAnalysisSummaryMenu");
            this.ConsumptionAnalysisSummaryMenu.Click += new System.EventHandler(this.ConsumptionAnalysisMenu_Click);
            //
            // ConsumptionAnalysisByEnergyMenu
            //
            this.ConsumptionAnalysisByEnergyMenu.Name = "ConsumptionAnalysisByEnergyMenu";
            resources.ApplyResources(this.ConsumptionAnalysisByEnergyMenu, "ConsumptionAnalysisByEnergyMenu");
            this.ConsumptionAnalysisByEnergyMenu.Click += new System.EventHandler(this.ConsumptionAnalysisByEnergyMenu_Click);
            //
            // ConsumptionAnalysisByGroupMenu
            //
            this.ConsumptionAnalysisByGroupMenu.Name = "ConsumptionAnalysisByGroupMenu";
            resources.ApplyResources(this.ConsumptionAnalysisByGroupMenu, "ConsumptionAnalysisByGroupMenu");
            this.ConsumptionAnalysisByGroupMenu.Click += new System.EventHandler(this.ConsumptionAnalysisByGroupMenu_Click);
            //
            // ConsumptionAnalysisByFieldMenu
            //
            this.ConsumptionAnalysisByFieldMenu.Name = "ConsumptionAnalysisByFieldMenu";
            resources.ApplyResources(this.ConsumptionAnalysisByFieldMenu, "ConsumptionAnalysisByFieldMenu");
            this.ConsumptionAnalysisByFieldMenu.Click += new System.EventHandler(this.ConsumptionAnalysisByFieldMenu_Click);
            //
            // AirQualityAnalysisMenu
            //
            this.AirQualityAnalysisMenu.Name = "AirQualityAnalysisMenu";
            resources.ApplyResources(this.AirQualityAnalysisMenu, "AirQualityAnalysisMenu");
            this.AirQualityAnalysisMenu.Click += new System.EventHandler(this.AirQualityAnalysisMenu_Click);
            //
            // ConsumptionByPurposeMenu
            //
            this.ConsumptionByPurposeMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.ByPurposeSummaryMenu,
            this.ByPurposeAnalysisMenu});
            this.ConsumptionByPurposeMenu.Name = "ConsumptionByPurposeMenu";
            resources.ApplyResources(this.ConsumptionByPurposeMenu, "ConsumptionByPurposeMenu");
            //
            // ByPurposeSummaryMenu
            //
            this.ByPurposeSummaryMenu.Name = "ByPurposeSummaryMenu";
            resources.ApplyResources(this.ByPurposeSummaryMenu, "ByPurposeSummaryMenu");
            this.ByPurposeSummaryMenu.Click += new System.EventHandler(this.ByPurposeSummaryMenu_Click);
            //
            // ByPurposeAnalysisMenu
            //
            this.ByPurposeAnalysisMenu.Name = "ByPurposeAnalysisMenu";
            resources.ApplyResources(this.ByPurposeAnalysisMenu, "ByPurposeAnalysisMenu");
            this.ByPurposeAnalysisMenu.Click += new System.EventHandler(this.ByPurposeAnalysisMenu_Click);
            //
            // CostAnalysisMenu
            //
            this.CostAnalysisMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.CostOverviewMenu,
            this.PowerCostAnalysisMenu,
            this.GasCostAnalysisMenu,
            this.DistrictHeatingCostAnalysisMenu});
            this.CostAnalysisMenu.Name = "CostAnalysisMenu";
            resources.ApplyResources(this.CostAnalysisMenu, "CostAnalysisMenu");
            //
            // CostOverviewMenu
            //
            this.CostOverviewMenu.Name = "CostOverviewMenu";
            resources.ApplyResources(this.CostOverviewMenu, "CostOverviewMenu");
            this.CostOverviewMenu.Click += new System.EventHandler(this.CostOverviewMenu_Click);
            //
            // PowerCostAnalysisMenu
            //
            this.PowerCostAnalysisMenu.Name = "PowerCostAnalysisMenu";
            resources.ApplyResources(this.PowerCostAnalysisMenu, "PowerCostAnalysisMenu");
            this.PowerCostAnalysisMenu.Click += new System.EventHandler(this.PowerCostAnalysisMenu_Click);
            //
            // GasCostAnalysisMenu
            //
            this.GasCostAnalysisMenu.Name = "GasCostAnalysisMenu";
            resources.ApplyResources(this.GasCostAnalysisMenu, "GasCostAnalysisMenu");
            this.GasCostAnalysisMenu.Click += new System.EventHandler(this.GasCostAnalysisMenu_Click);
            //
            // DistrictHeatingCostAnalysisMenu
            //
            this.DistrictHeatingCostAnalysisMenu.Name = "DistrictHeatingCostAnalysisMenu";
            resources.ApplyResources(this.DistrictHeatingCostAnalysisMenu, "DistrictHeatingCostAnalysisMenu");
            this.DistrictHeatingCostAnalysisMenu.Click += new System.EventHandler(this.DistrictHeatingCostAnalysisMenu_Click);
            //
            // PerformanceAndEfficiencyAnalysisMenu
            //
            this.PerformanceAndEfficiencyAnalysisMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.EfficiencyAnalysisMenu,
            this.IndoorUnitAnalysisMenu,
            this.EquipmentAnalysisMenu});
            this.PerformanceAndEfficiencyAnalysisMenu.Name = "PerformanceAndEfficiencyAnalysisMenu";
            resources.ApplyResources(this.PerformanceAndEfficiencyAnalysisMenu, "PerformanceAndEfficiencyAnalysisMenu");
            //
            // EfficiencyAnalysisMenu
            //
            this.EfficiencyAnalysisMenu.Name = "EfficiencyAnalysisMenu";
            resources.ApplyResources(this.EfficiencyAnalysisMenu, "EfficiencyAnalysisMenu");
            this.EfficiencyAnalysisMenu.Click += new System.EventHandler(this.EfficiencyAnalysisMenu_Click);
            //
            // IndoorUnitAnalysisMenu
            //
            this.IndoorUnitAnalysisMenu.Name = "IndoorUnitAnalysisMenu";
            resources.ApplyResources(this.IndoorUnitAnalysisMenu, "IndoorUnitAnalysisMenu");
            this.IndoorUnitAnalysisMenu.Click += new System.EventHandler(this.IndoorUnitAnalysisMenu_Click);
            //
            // EquipmentAnalysisMenu
            //
            this.EquipmentAnalysisMenu.Name = "EquipmentAnalysisMenu";
            resources.ApplyResources(this.EquipmentAnalysisMenu, "EquipmentAnalysisMenu");
            this.EquipmentAnalysisMenu.Click += new System.EventHandler(this.EquipmentAnalysisMenu_Click);
            //
            // TrendByPointMenu
            //
            this.TrendByPointMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.PowerTrendMenu,
            this.GasTrendMenu,
            this.CalorieTrendMenu,
            this.AirQualityTrendMenu,
            this.WaterTrendMenu,
            this.toolStripSeparator3,
            this.SolarTrendMenu,
            this.GeothermalTrendMenu,
            this.FuelCellTrendMenu,
            this.FuelCellCalorieTrendMenu,
            this.toolStripSeparator7,
            this.IndoorUnitTrendMenu,
            this.EquipmentTrendMenu,
            this.toolStripSeparator8,
            this.MultiTrendMenu});
            this.TrendByPointMenu.Name = "TrendByPointMenu";
            resources.ApplyResources(this.TrendByPointMenu, "TrendByPointMenu");
            //
            // PowerTrendMenu
            //
            this.PowerTrendMenu.Name = "PowerTrendMenu";
            resources.ApplyResources(this.PowerTrendMenu, "PowerTrendMenu");
            this.PowerTrendMenu.Click += new System.EventHandler(this.PowerTrendMenu_Click);
            //
            // GasTrendMenu
            //
            this.GasTrendMenu.Name = "GasTrendMenu";
            resources.ApplyResources(this.GasTrendMenu, "GasTrendMenu");
            this.GasTrendMenu.Click += new System.EventHandler(this.GasTrendMenu_Click);
            //
            // CalorieTrendMenu
            //
            this.CalorieTrendMenu.Name = "CalorieTrendMenu";
            resources.ApplyResources(this.CalorieTrendMenu, "CalorieTrendMenu");
            this.CalorieTrendMenu.Click += new System.EventHandler(this.CalorieTrendMenu_Click);
            //
            // AirQualityTrendMenu
            //
            this.AirQualityTrendMenu.Name = "AirQualityTrendMenu";
            resources.ApplyResources(this.AirQualityTrendMenu, "AirQualityTrendMenu");
            this.AirQualityTrendMenu.Click += new System.EventHandler(this.AirQualityTrendMenu_Click);
            //
            // WaterTrendMenu
            //
            this.WaterTrendMenu.Name = "WaterTrendMenu";
            resources.ApplyResources(this.WaterTrendMenu, "WaterTrendMenu");
            this.WaterTrendMenu.Click += new System.EventHandler(this.WaterTrendMenu_Click);
            //
            // toolStripSeparator3
            //
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            //
            // SolarTrendMenu
            //
            this.SolarTrendMenu.Name = "SolarTrendMenu";
            resources.ApplyResources(this.SolarTrendMenu, "SolarTrendMenu");
            this.SolarTrendMenu.Click += new System.EventHandler(this.SolarTrendMenu_Click);
            //
            // GeothermalTrendMenu
            //
            this.GeothermalTrendMenu.Name = "GeothermalTrendMenu";
            resources.ApplyResources(this.GeothermalTrendMenu, "GeothermalTrendMenu");
            this.GeothermalTrendMenu.Click += new System.EventHandler(this.GeothermalTrendMenu_Click);
            //
            // FuelCellTrendMenu
            //
            this.FuelCellTrendMenu.Name = "FuelCellTrendMenu";
            resources.ApplyResources(this.FuelCellTrendMenu, "FuelCellTrendMenu");
            this.FuelCellTrendMenu.Click += new System.EventHandler(this.FuelCellTrendMenu_Click);
            //
            // FuelCellCalorieTrendMenu
            //
            this.FuelCellCalorieTrendMenu.Name = "FuelCellCalorieTrendMenu";
            resources.ApplyResources(this.FuelCellCalorieTrendMenu, "FuelCellCalorieTrendMenu");
            this.FuelCellCalorieTrendMenu.Click += new System.EventHandler(this.FuelCellCalorieTrendMenu_Click);
            //
            // toolStripSeparator7
            //
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            //
            // IndoorUnitTrendMenu
            //
            this.IndoorUnitTrendMenu.Name = "IndoorUnitTrendMenu";
            resources.ApplyResources(this.IndoorUnitTrendMenu, "IndoorUnitTrendMenu");
            this.IndoorUnitTrendMenu.Click += new System.EventHandler(this.IndoorUnitTrendMenu_Click);
            //
            // EquipmentTrendMenu
            //
            this.EquipmentTrendMenu.Name = "EquipmentTrendMenu";
            resources.ApplyResources(this.EquipmentTrendMenu, "EquipmentTrendMenu");
            this.EquipmentTrendMenu.Click += new System.EventHandler(this.EquipmentTrendMenu_Click);
            //
            // toolStripSeparator8
            //
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            //
            // MultiTrendMenu
            //
            this.MultiTrendMenu.Name = "MultiTrendMenu";
            resources.ApplyResources(this.MultiTrendMenu, "MultiTrendMenu");
            this.MultiTrendMenu.Click += new System.EventHandler(this.MultiTrendMenu_Click);
            //
            // MonitoringMenu
            //
            this.MonitoringMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.RealTimeMeasurementMenu,
            this.RealTimeMetersMenu,
            this.IndoorUnitMonitorMenu,
            this.EquipmentMonitorMenu,
            this.ThresholdAnalysisMenu,
            this.toolStripSeparator6,
            this.WaterMonitoringMenu,
            this.WaterMonitoringDidMenu});
            this.MonitoringMenu.Name = "MonitoringMenu";
            resources.ApplyResources(this.MonitoringMenu, "MonitoringMenu");
            //
            // RealTimeMeasurementMenu
            //
            this.RealTimeMeasurementMenu.Name = "RealTimeMeasurementMenu";
            resources.ApplyResources(this.RealTimeMeasurementMenu, "RealTimeMeasurementMenu");
            this.RealTimeMeasurementMenu.Click += new System.EventHandler(this.RealTimeMeasurementMenu_Click);
            //
            // RealTimeMetersMenu
            //
            this.RealTimeMetersMenu.Name = "RealTimeMetersMenu";
            resources.ApplyResources(this.RealTimeMetersMenu, "RealTimeMetersMenu");
            this.RealTimeMetersMenu.Click += new System.EventHandler(this.RealTimeMetersMenu_Click);
            //
            // IndoorUnitMonitorMenu
            //
            this.IndoorUnitMonitorMenu.Name = "IndoorUnitMonitorMenu";
            resources.ApplyResources(this.IndoorUnitMonitorMenu, "IndoorUnitMonitorMenu");
            this.IndoorUnitMonitorMenu.Click += new System.EventHandler(this.IndoorUnitMonitorMenu_Click);
            //
            // EquipmentMonitorMenu
            //
            this.EquipmentMonitorMenu.Name = "EquipmentMonitorMenu";
            resources.ApplyResources(this.EquipmentMonitorMenu, "EquipmentMonitorMenu");
            this.EquipmentMonitorMenu.Click += new System.EventHandler(this.EquipmentMonitorMenu_Click);
            //
            // ThresholdAnalysisMenu
            //
            this.ThresholdAnalysisMenu.Name = "ThresholdAnalysisMenu";
            resources.ApplyResources(this.ThresholdAnalysisMenu, "ThresholdAnalysisMenu");
            this.ThresholdAnalysisMenu.Click += new System.EventHandler(this.ThresholdAnalysisMenu_Click);
            //
            // toolStripSeparator6
            //
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            //
            // WaterMonitoringMenu
            //
            this.WaterMonitoringMenu.Name = "WaterMonitoringMenu";
            resources.ApplyResources(this.WaterMonitoringMenu, "WaterMonitoringMenu");
            this.WaterMonitoringMenu.Click += new System.EventHandler(this.WaterMonitoringMenu_Click);
            //
            // WaterMonitoringDidMenu
            //
            this.WaterMonitoringDidMenu.Name = "WaterMonitoringDidMenu";
            resources.ApplyResources(this.WaterMonitoringDidMenu, "WaterMonitoringDidMenu");
            this.WaterMonitoringDidMenu.Click += new System.EventHandler(this.WaterMonitoringDidMenu_Click);
            //
            // ControlSystemLinkMenu
            //
            this.ControlSystemLinkMenu.Name = "ControlSystemLinkMenu";
            resources.ApplyResources(this.ControlSystemLinkMenu, "ControlSystemLinkMenu");
            this.ControlSystemLinkMenu.Click += new System.EventHandler(this.ControlSystemLinkMenu_Click);
            //
            // ManagementMenu
            //
            this.ManagementMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.BuildingMenu,
            this.MeterMenu,
            this.RenewableEnergyMenu,
            this.AirConMenu,
            this.PriceMenu,
            this.ReductionMenu,
            this.ThresholdsMenu,
            this.EfficiencyAnalyzerMenu,
            this.EquipmentMenu,
            this.MeterGroupMenu,
            this.toolStripSeparator2,
            this.MonthlyAirConditionMenu,
            this.toolStripSeparator5,
            this.SystemLogMenu});
            this.ManagementMenu.Name = "ManagementMenu";
            resources.ApplyResources(this.ManagementMenu, "ManagementMenu");
            //
            // BuildingMenu
            //
            this.BuildingMenu.Name = "BuildingMenu";
            resources.ApplyResources(this.BuildingMenu, "BuildingMenu");
            this.BuildingMenu.Click += new System.EventHandler(this.BuildingMenu_Click);
            //
            // MeterMenu
            //
            this.MeterMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.PowerMeterMenu,
            this.GasMeterMenu,
            this.CalorimeterMenu,
            this.AirQualityMeterMenu,
            this.WaterMeterMenu,
            this.toolStripSeparator1,
            this.CalibrationHistoryMenu,
            this.ReplacementHistoryMenu});
            this.MeterMenu.Name = "MeterMenu";
            resources.ApplyResources(this.MeterMenu, "MeterMenu");
            //
            // PowerMeterMenu
            //
            this.PowerMeterMenu.Name = "PowerMeterMenu";
            resources.ApplyResources(this.PowerMeterMenu, "PowerMeterMenu");
            this.PowerMeterMenu.Click += new System.EventHandler(this.PowerMeterMenu_Click);
            //
            // GasMeterMenu
            //
            this.GasMeterMenu.Name = "GasMeterMenu";
            resources.ApplyResources(this.GasMeterMenu, "GasMeterMenu");
            this.GasMeterMenu.Click += new System.EventHandler(this.GasMeterMenu_Click);
            //
            // CalorimeterMenu
            //
            this.CalorimeterMenu.Name = "CalorimeterMenu";
            resources.ApplyResources(this.CalorimeterMenu, "CalorimeterMenu");
            this.CalorimeterMenu.Click += new System.EventHandler(this.CalorimeterMenu_Click);
            //
            // AirQualityMeterMenu
            //
            this.AirQualityMeterMenu.Name = "AirQualityMeterMenu";
            resources.ApplyResources(this.AirQualityMeterMenu, "AirQualityMeterMenu");
            this.AirQualityMeterMenu.Click += new System.EventHandler(this.AirQualityMeterMenu_Click);
            //
            // WaterMeterMenu
            //
            this.WaterMeterMenu.Name = "WaterMeterMenu";
            resources.ApplyResources(this.WaterMeterMenu, "WaterMeterMenu");
            this.WaterMeterMenu.Click += new System.EventHandler(this.WaterMeterMenu_Click);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            //
            // CalibrationHistoryMenu
            //
            this.CalibrationHistoryMenu.Name = "CalibrationHistoryMenu";
            resources.ApplyResources(this.CalibrationHistoryMenu, "CalibrationHistoryMenu");
            this.CalibrationHistoryMenu.Click += new System.EventHandler(this.CalibrationHistoryMenu_Click);
            //
            // ReplacementHistoryMenu
            //
            this.ReplacementHistoryMenu.Name = "ReplacementHistoryMenu";
            resources.ApplyResources(this.ReplacementHistoryMenu, "ReplacementHistoryMenu");
            this.ReplacementHistoryMenu.Click += new System.EventHandler(this.ReplacementHistoryMenu_Click);
            //
            // RenewableEnergyMenu
            //
            this.RenewableEnergyMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.SolarMenu,
            this.GeothermalMenu,
            this.FuelCellMenu});
            this.RenewableEnergyMenu.Name = "RenewableEnergyMenu";
            resources.ApplyResources(this.RenewableEnergyMenu, "RenewableEnergyMenu");
            //
            // SolarMenu
            //
            this.SolarMenu.Name = "SolarMenu";
            resources.ApplyResources(this.SolarMenu, "SolarMenu");
            this.SolarMenu.Click += new System.EventHandler(this.SolarMenu_Click);
            //
            // GeothermalMenu
            //
            this.GeothermalMenu.Name = "GeothermalMenu";
            resources.ApplyResources(this.GeothermalMenu, "GeothermalMenu");
            this.GeothermalMenu.Click += new System.EventHandler(this.GeothermalMenu_Click);
            //
            // FuelCellMenu
            //
            this.FuelCellMenu.Name = "FuelCellMenu";
            resources.ApplyResources(this.FuelCellMenu, "FuelCellMenu");
            this.FuelCellMenu.Click += new System.EventHandler(this.FuelCellMenu_Click);
            //
            // AirConMenu
            //
            this.AirConMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.IndoorUnitMenu,
            this.IndoorUnitControllerMenu});
            this.AirConMenu.Name = "AirConMenu";
            resources.ApplyResources(this.AirConMenu, "AirConMenu");
            //
            // IndoorUnitMenu
            //
            this.IndoorUnitMenu.Name = "IndoorUnitMenu";
            resources.ApplyResources(this.IndoorUnitMenu, "IndoorUnitMenu");
            this.IndoorUnitMenu.Click += new System.EventHandler(this.IndoorUnitMenu_Click);
            //
            // IndoorUnitControllerMenu
            //
            this.IndoorUnitControllerMenu.Name = "IndoorUnitControllerMenu";
            resources.ApplyResources(this.IndoorUnitControllerMenu, "IndoorUnitControllerMenu");
            this.IndoorUnitControllerMenu.Click += new System.EventHandler(this.IndoorUnitControllerMenu_Click);
            //
            // PriceMenu
            //
            this.PriceMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.PowerPriceMenu,
            this.GasPriceMenu,
            this.DistrictHeatingPriceMenu});
            this.PriceMenu.Name = "PriceMenu";
            resources.ApplyResources(this.PriceMenu, "PriceMenu");
            //
            // PowerPriceMenu
            //
            this.PowerPriceMenu.Name = "PowerPriceMenu";
            resources.ApplyResources(this.PowerPriceMenu, "PowerPriceMenu");
            this.PowerPriceMenu.Click += new System.EventHandler(this.PowerPriceMenu_Click);
            //
            // GasPriceMenu
            //
            this.GasPriceMenu.Name = "GasPriceMenu";
            resources.ApplyResources(this.GasPriceMenu, "GasPriceMenu");
            this.GasPriceMenu.Click += new System.EventHandler(this.GasPriceMenu_Click);
            //
            // DistrictHeatingPriceMenu
            //
            this.DistrictHeatingPriceMenu.Name = "DistrictHeatingPriceMenu";
            resources.ApplyResources(this.DistrictHeatingPriceMenu, "DistrictHeatingPriceMenu");
            this.DistrictHeatingPriceMenu.Click += new System.EventHandler(this.DistrictHeatingPriceMenu_Click);
            //
            // ReductionMenu
            //
            this.ReductionMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.DailyReductionPlan,
            this.MonthlyReductionPlan,
            this.YearlyReductionPlan});
            this.ReductionMenu.Name = "ReductionMenu";
            resources.ApplyResources(this.ReductionMenu, "ReductionMenu");
            //
            // DailyReductionPlan
            //
            this.DailyReductionPlan.Name = "DailyReductionPlan";
            resources.ApplyResources(this.DailyReductionPlan, "DailyReductionPlan");
            this.DailyReductionPlan.Click += new System.EventHandler(this.DailyReductionPlan_Click);
            //
            // MonthlyReductionPlan
            //
            this.MonthlyReductionPlan.Name = "MonthlyReductionPlan";
            resources.ApplyResources(this.MonthlyReductionPlan, "MonthlyReductionPlan");
            this.MonthlyReductionPlan.Click += new System.EventHandler(this.MonthlyReductionPlan_Click);
            //
            // YearlyReductionPlan
            //
            this.YearlyReductionPlan.Name = "YearlyReductionPlan";
            resources.ApplyResources(this.YearlyReductionPlan, "YearlyReductionPlan");
            this.YearlyReductionPlan.Click += new System.EventHandler(this.YearlyReductionPlan_Click);
            //
            // ThresholdsMenu
            //
            this.ThresholdsMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.EnergyThresholdMenu,
            this.AirQualityThresholdMenu});
            this.ThresholdsMenu.Name = "ThresholdsMenu";
            resources.ApplyResources(this.ThresholdsMenu, "ThresholdsMenu");
            //
            // EnergyThresholdMenu
            //
            this.EnergyThresholdMenu.Name = "EnergyThresholdMenu";
            resources.ApplyResources(this.EnergyThresholdMenu, "EnergyThresholdMenu");
            this.EnergyThresholdMenu.Click += new System.EventHandler(this.EnergyThresholdMenu_Click);
            //
            // AirQualityThresholdMenu
            //
            this.AirQualityThresholdMenu.Name = "AirQualityThresholdMenu";
            resources.ApplyResources(this.AirQualityThresholdMenu, "AirQualityThresholdMenu");
            this.AirQualityThresholdMenu.Click += new System.EventHandler(this.AirQualityThresholdMenu_Click);
            //
            // EfficiencyAnalyzerMenu
            //
            this.EfficiencyAnalyzerMenu.Name = "EfficiencyAnalyzerMenu";
            resources.ApplyResources(this.EfficiencyAnalyzerMenu, "EfficiencyAnalyzerMenu");
            this.EfficiencyAnalyzerMenu.Click += new System.EventHandler(this.EfficiencyAnalyzerMenu_Click);
            //
            // EquipmentMenu
            //
            this.EquipmentMenu.Name = "EquipmentMenu";
            resources.ApplyResources(this.EquipmentMenu, "EquipmentMenu");
            this.EquipmentMenu.Click += new System.EventHandler(this.EquipmentMenu_Click);
            //
            // MeterGroupMenu
            //
            this.MeterGroupMenu.Name = "MeterGroupMenu";
            resources.ApplyResources(this.MeterGroupMenu, "MeterGroupMenu");
            this.MeterGroupMenu.Click += new System.EventHandler(this.MeterGroupMenu_Click);
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            //
            // MonthlyAirConditionMenu
            //
            this.MonthlyAirConditionMenu.Name = "MonthlyAirConditionMenu";
            resources.ApplyResources(this.MonthlyAirConditionMenu, "MonthlyAirConditionMenu");
            this.MonthlyAirConditionMenu.Click += new System.EventHandler(this.MonthlyAirConditionMenu_Click);
            //
            // toolStripSeparator5
            //
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            //
            // SystemLogMenu
            //
            this.SystemLogMenu.Name = "SystemLogMenu";
            resources.ApplyResources(this.SystemLogMenu, "SystemLogMenu");
            this.SystemLogMenu.Click += new System.EventHandler(this.SystemLogMenu_Click);
            //
            // SettingsMenu
            //
            this.SettingsMenu.Alignment = ToolStripItemAlignment.Right;
            this.SettingsMenu.Name = "SettingsMenu";
            resources.ApplyResources(this.SettingsMenu, "SettingsMenu");
            this.SettingsMenu.Click += new System.EventHandler(this.SettingsMenu_Click);
            //
            // HelpMenu
            //
            this.HelpMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.ManualMenu,
            this.FaqMenu,
            this.toolStripSeparator4,
            this.AboutMenu});
            this.HelpMenu.Name = "HelpMenu";
            resources.ApplyResources(this.HelpMenu, "HelpMenu");
            //
            // ManualMenu
            //
            this.ManualMenu.Name = "ManualMenu";
            resources.ApplyResources(this.ManualMenu, "ManualMenu");
            this.ManualMenu.Click += new System.EventHandler(this.ManualMenu_Click);
            //
            // FaqMenu
            //
            this.FaqMenu.Name = "FaqMenu";
            resources.ApplyResources(this.FaqMenu, "FaqMenu");
            this.FaqMenu.Click += new System.EventHandler(this.FaqMenu_Click);
            //
            // toolStripSeparator4
            //
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            //
            // AboutMenu
            //
            this.AboutMenu.Name = "AboutMenu";
            resources.ApplyResources(this.AboutMenu, "AboutMenu");
            this.AboutMenu.Click += new System.EventHandler(this.AboutMenu_Click);
            //
            // BottomStatusStrip
            //
            this.BottomStatusStrip.Items.AddRange(new ToolStripItem[] {
            this.StatusText,
            this.DemonstrationSign,
            this.RefreshCounter,
            this.LogToggle});
            resources.ApplyResources(this.BottomStatusStrip, "BottomStatusStrip");
            this.BottomStatusStrip.Name = "BottomStatusStrip";
            this.BottomStatusStrip.RenderMode = ToolStripRenderMode.ManagerRenderMode;
            //
            // StatusText
            //
            this.StatusText.Name = "StatusText";
            resources.ApplyResources(this.StatusText, "StatusText");
            this.StatusText.Spring = true;
            //
            // DemonstrationSign
            //
            this.DemonstrationSign.Margin = new Padding(0, 3, 8, 2);
            this.DemonstrationSign.Name = "DemonstrationSign";
            resources.ApplyResources(this.DemonstrationSign, "DemonstrationSign");
            //
            // RefreshCounter
            //
            this.RefreshCounter.Image = global::MelroLix.Properties.Resources.Time_16x;
            this.RefreshCounter.Margin = new Padding(0, 3, 8, 2);
            this.RefreshCounter.Name = "RefreshCounter";
            resources.ApplyResources(this.RefreshCounter, "RefreshCounter");
            //
            // LogToggle
            //
            resources.ApplyResources(this.LogToggle, "LogToggle");
            this.LogToggle.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.LogToggle.Name = "LogToggle";
            this.LogToggle.Click += new System.EventHandler(this.LogToggle_Click);
            this.LogToggle.MouseEnter += new System.EventHandler(this.LogToggle_MouseEnter);
            this.LogToggle.MouseLeave += new System.EventHandler(this.LogToggle_MouseLeave);
            //
            // RefreshTimer
            //
            this.RefreshTimer.Interval = 1000;
            this.RefreshTimer.Tick += new System.EventHandler(this.RefreshTimer_Tick);
            //
            // LogPanel
            //
            this.LogPanel.Controls.Add(this.LogList);
            this.LogPanel.Controls.Add(this.panel1);
            resources.ApplyResources(this.LogPanel, "LogPanel");
            this.LogPanel.Name = "LogPanel";
            //
            // LogList
            //
            this.LogList.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            resources.ApplyResources(this.LogList, "LogList");
            this.LogList.FullRowSelect = true;
            this.LogList.HideSelection = false;
            this.LogList.Name = "LogList";
            this.LogList.SmallImageList = this.LevelImageList;
            this.LogList.UseCompatibleStateImageBehavior = false;
            this.LogList.View = View.Details;
            //
            // columnHeader1
            //
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            //
            // columnHeader2
            //
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            //
            // columnHeader3
            //
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            //
            // columnHeader4
            //
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            //
            // LevelImageList
            //
            this.LevelImageList.ColorDepth = ColorDepth.Depth8Bit;
            resources.ApplyResources(this.LevelImageList, "LevelImageList");
            this.LevelImageList.TransparentColor = Color.Transparent;
            //
            // panel1
            //
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Controls.Add(this.ClearLog);
            this.panel1.Controls.Add(this.CloseLog);
            this.panel1.Controls.Add(this.LogTitle);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            //
            // ClearLog
            //
            resources.ApplyResources(this.ClearLog, "ClearLog");
            this.ClearLog.FlatAppearance.BorderSize = 0;
            this.ClearLog.Image = global::MelroLix.Properties.Resources.Trash_16x;
            this.ClearLog.Name = "ClearLog";
            this.FormToolTip.SetToolTip(this.ClearLog, resources.GetString("ClearLog.ToolTip"));
            this.ClearLog.UseVisualStyleBackColor = true;
            this.ClearLog.Click += new System.EventHandler(this.ClearLog_Click);
            //
            // CloseLog
            //
            resources.ApplyResources(this.CloseLog, "CloseLog");
            this.CloseLog.FlatAppearance.BorderSize = 0;
            this.CloseLog.Image = global::MelroLix.Properties.Resources.Close_16x;
            this.CloseLog.Name = "CloseLog";
            this.FormToolTip.SetToolTip(this.CloseLog, resources.GetString("CloseLog.ToolTip"));
            this.CloseLog.UseVisualStyleBackColor = true;
            this.CloseLog.Click += new System.EventHandler(this.CloseLog_Click);
            //
            // LogTitle
            //
            resources.ApplyResources(this.LogTitle, "LogTitle");
            this.LogTitle.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.LogTitle.Name = "LogTitle";
            //
            // LicenseWarning
            //
            this.LicenseWarning.BackColor = System.Drawing.Color.Gold;
            this.LicenseWarning.GripStyle = ToolStripGripStyle.Hidden;
            this.LicenseWarning.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel1,
            this.ExpirationText});
            resources.ApplyResources(this.LicenseWarning, "LicenseWarning");
            this.LicenseWarning.Name = "LicenseWarning";
            //
            // toolStripLabel1
            //
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Image = global::MelroLix.Properties.Resources.StatusInformation_16x;
            this.toolStripLabel1.Margin = new Padding(7, 1, 0, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            //
            // ExpirationText
            //
            this.ExpirationText.Alignment = ToolStripItemAlignment.Right;
            resources.ApplyResources(this.ExpirationText, "ExpirationText");
            this.ExpirationText.Name = "ExpirationText";
            //
            // ConsumptionAnalysisByMetersMenu
            //
            this.ConsumptionAnalysisByMetersMenu.Name = "ConsumptionAnalysisByMetersMenu";
            resources.ApplyResources(this.ConsumptionAnalysisByMetersMenu, "ConsumptionAnalysisByMetersMenu");
            this.ConsumptionAnalysisByMetersMenu.Click += new System.EventHandler(this.ConsumptionAnalysisByMetersMenu_Click);
            //
            // MainForm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.LicenseWarning);
            this.Controls.Add(this.LogPanel);
            this.Controls.Add(this.BottomStatusStrip);
            this.Controls.Add(this.TopMenuStrip);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.TopMenuStrip;
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.TopMenuStrip.ResumeLayout(false);
            this.TopMenuStrip.PerformLayout();
            this.BottomStatusStrip.ResumeLayout(false);
            this.BottomStatusStrip.PerformLayout();
            this.LogPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.LicenseWarning.ResumeLayout(false);
            this.LicenseWarning.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		private MenuStrip TopMenuStrip;
		private ToolStripMenuItem EnergyIndependenceRateMenu;
		private ToolStripMenuItem ConsumptionByPurposeMenu;
		private ToolStripMenuItem CostAnalysisMenu;
		/// <summary>
		/// Its DropDownOpening handler is attached in the MainForm constructor rather than here.
		/// </summary>
		private ToolStripMenuItem TrendByPointMenu;
		private ToolStripMenuItem EnergyStatusMenu;
		private ToolStripMenuItem YieldAnalysisMenu;
		private ToolStripMenuItem ConsumptionAnalysisMenu;
		private ToolStripMenuItem ByPurposeSummaryMenu;
		private ToolStripMenuItem ByPurposeAnalysisMenu;
		private ToolStripMenuItem ManagementMenu;
		private ToolStripMenuItem BuildingMenu;
		private ToolStripMenuItem MeterMenu;
		private ToolStripMenuItem PriceMenu;
		private ToolStripMenuItem SettingsMenu;
		private ToolStripMenuItem CalibrationHistoryMenu;
		private ToolStripMenuItem ReplacementHistoryMenu;
		private StatusStrip BottomStatusStrip;
		private ToolStripStatusLabel StatusText;
		private ToolStripStatusLabel RefreshCounter;
		/// <summary>
		/// Ticks every 1000 ms, which lets MainForm count each tick as one elapsed second of the
		/// refresh countdown.
		/// </summary>
		private Timer RefreshTimer;
		private ToolStripMenuItem GasMeterMenu;
		private ToolStripMenuItem GasPriceMenu;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem PowerMeterMenu;
		private ToolStripMenuItem PowerPriceMenu;
		private ToolStripMenuItem PowerTrendMenu;
		private ToolStripMenuItem CalorimeterMenu;
		private ToolStripMenuItem RenewableEnergyMenu;
		private ToolStripMenuItem SolarMenu;
		private ToolStripMenuItem GeothermalMenu;
		private ToolStripMenuItem FuelCellMenu;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem MonthlyAirConditionMenu;
		private ToolStripMenuItem GasTrendMenu;
		private ToolStripMenuItem CalorieTrendMenu;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem SolarTrendMenu;
		private ToolStripMenuItem GeothermalTrendMenu;
		private ToolStripMenuItem FuelCellTrendMenu;
		private ToolStripMenuItem FuelCellCalorieTrendMenu;
		/// <summary>
		/// Gets one more item at runtime: the air-quality dashboard entry appended in the
		/// constructor.
		/// </summary>
		private ToolStripMenuItem MonitoringMenu;
		private ToolStripMenuItem RealTimeMeasurementMenu;
		private ToolStripMenuItem RealTimeMetersMenu;
		/// <summary>
		/// Holds LogList and the header panel; it is shown or hidden by LogToggle, CloseLog and the
		/// ShowLog setting.
		/// </summary>
		private Panel LogPanel;
		private Panel panel1;
		private Label LogTitle;
		private Button CloseLog;
		private ToolStripStatusLabel LogToggle;
		private ListView LogList;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		/// <summary>
		/// Created at 8-bit depth here; InitializeControls resets its size and depth, then adds the
		/// three level icons.
		/// </summary>
		private ImageList LevelImageList;
		private Button ClearLog;
		private ToolTip FormToolTip;
		private ToolStripMenuItem HelpMenu;
		private ToolStripMenuItem ManualMenu;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem AboutMenu;
		private ToolStripMenuItem FaqMenu;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripMenuItem SystemLogMenu;
		private ToolStripStatusLabel DemonstrationSign;

		#endregion

        private ToolStripMenuItem ConsumptionAnalysisSummaryMenu;
        private ToolStripMenuItem ConsumptionAnalysisByFieldMenu;
        private ToolStripMenuItem AirQualityMeterMenu;
        private ToolStripMenuItem AirQualityTrendMenu;
        private ToolStripMenuItem WaterMeterMenu;
        private ToolStripMenuItem WaterTrendMenu;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem WaterMonitoringMenu;
        private ToolStripMenuItem AirQualityAnalysisMenu;
        private ToolStripMenuItem ReductionMenu;
        private ToolStripMenuItem DailyReductionPlan;
        private ToolStripMenuItem MonthlyReductionPlan;
        private ToolStripMenuItem YearlyReductionPlan;
        private ToolStripMenuItem WaterMonitoringDidMenu;
        private ToolStripMenuItem ConsumptionAnalysisByEnergyMenu;
        private ToolStripMenuItem ThresholdsMenu;
        private ToolStripMenuItem EnergyThresholdMenu;
        private ToolStripMenuItem AirQualityThresholdMenu;
        private ToolStripMenuItem ThresholdAnalysisMenu;
        private ToolStripMenuItem EfficiencyAnalyzerMenu;
        private ToolStripMenuItem PerformanceAndEfficiencyAnalysisMenu;
        private ToolStripMenuItem EfficiencyAnalysisMenu;
        private ToolStripMenuItem AirConMenu;
        private ToolStripMenuItem IndoorUnitMenu;
        /// <summary>
        /// The Click handler wired here is removed in the MainForm constructor, and the child link
        /// items are built at runtime.
        /// </summary>
        private ToolStripMenuItem ControlSystemLinkMenu;
        private ToolStripMenuItem IndoorUnitControllerMenu;
        private ToolStripMenuItem IndoorUnitMonitorMenu;
        private ToolStripMenuItem IndoorUnitAnalysisMenu;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem IndoorUnitTrendMenu;
        private ToolStripMenuItem EquipmentMenu;
        private ToolStripMenuItem EquipmentTrendMenu;
        private ToolStripMenuItem EquipmentMonitorMenu;
        private ToolStripMenuItem EquipmentAnalysisMenu;
        private ToolStripMenuItem DistrictHeatingPriceMenu;
        private ToolStripMenuItem CostOverviewMenu;
        private ToolStripMenuItem PowerCostAnalysisMenu;
        private ToolStripMenuItem GasCostAnalysisMenu;
        private ToolStripMenuItem DistrictHeatingCostAnalysisMenu;
        private ToolStripMenuItem MeterGroupMenu;
        private ToolStripMenuItem ConsumptionAnalysisByGroupMenu;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem MultiTrendMenu;
        /// <summary>
        /// Gold strip that the constructor hides and LicenseValidation shows when the license check
        /// fails.
        /// </summary>
        private ToolStrip LicenseWarning;
        private ToolStripLabel toolStripLabel1;
        private ToolStripLabel ExpirationText;
        private ToolStripMenuItem ConsumptionAnalysisByMetersMenu;
		/// <summary>
		/// Opens the home page, which is also the page opened when StartPage is 0.
		/// </summary>
		private ToolStripMenuItem HomeMenu;
	}
}
