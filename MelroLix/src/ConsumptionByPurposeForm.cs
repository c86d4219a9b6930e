/*
 * Shows one building's electricity use for each of eight purposes over a day, month, year or
 * custom date span, as value labels, a share pie, a stacked trend chart and a CSV export. A search
 * runs on first show, on the Search button and on every refresh event from the main form. Each
 * search computes a half-open time window from the toolbar, builds a fresh view model for the
 * chosen building and window, and binds it to the labels and both charts. The export and the title
 * helpers read that same window and view model afterwards, so they describe the last search, not
 * the current toolbar state.
 */
using MelroLix.ViewModels;
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MelroLix
{
    public class ConsumptionByPurposeForm : Form
    {
        /// <summary>
        /// Created in code rather than in InitializeComponent, then hosted on the toolbar. The two
        /// pickers bound each other through their ValueChanged handlers so that start never passes
        /// end.
        /// </summary>
        private DateTimePicker StartDatePicker;

        private DateTimePicker EndDatePicker;

        /// <summary>
        /// One entry per year from BaseYear to BaseYear + 100, so a year's list index is always its
        /// offset from BaseYear.
        /// </summary>
        private List<CustomValue> _yearsDataSource;

        /// <summary>
        /// Entries for months 1 to 12, so a month's list index is its number minus one.
        /// </summary>
        private List<CustomValue> _monthesDataSource;

        /// <summary>
        /// Inclusive start of the last searched window, always at midnight.
        /// </summary>
        private DateTime _fromTime;

        /// <summary>
        /// Exclusive end of the last searched window. Data is taken from the interval [_fromTime,
        /// _toTime).
        /// </summary>
        private DateTime _toTime;
        // Ranges index used by the last search, read by Exporting and GetPageTitle.
        private int _searchedRangeIndex;

        /// <summary>
        /// Replaced on every successful search and read by the binders and the export. It stays
        /// null until the first search finds a building.
        /// </summary>
        private MelroLix.ViewModels.ConsumptionByPurposeViewModel _viewModel;

        /// <summary>
        /// Must be the MainForm instance, because the constructor and FormClosing cast it to
        /// subscribe and unsubscribe the refresh handler.
        /// </summary>
        private Form _parent;

        private IContainer components;

        private TableLayoutPanel tableLayoutPanel1;

        private Panel panel2;

        private TableLayoutPanel tableLayoutPanel2;

        private ToolStrip SearchToolStrip;

        private ToolStripLabel toolStripLabel2;

        private ToolStripComboBox Ranges;

        private ToolStripSeparator toolStripSeparator2;

        private ToolStripLabel toolStripLabel6;

        private ToolStripLabel Wave;

        private ToolStripComboBox Years;

        private ToolStripComboBox Monthes;

        private ToolStripSeparator toolStripSeparator1;

        private ToolStripButton Search;

        private ToolStripButton Export;

        private Panel OtherPanel;

        private Panel TransitPanel;

        private Panel OutletPanel;

        private Panel LightingPanel;

        private Panel VentilationPanel;

        private Panel HotWaterPanel;

        private Panel HeatingPanel;

        private Panel CoolingPanel;

        private Label label74;

        private ValueLabel Cooling;

        private ValueLabel Other;

        private Label label7;

        private ValueLabel Transit;

        private Label label6;

        private ValueLabel ElectricHeat;

        private Label label5;

        private ValueLabel Lighting;

        private Label label4;

        private ValueLabel Ventilation;

        private Label label3;

        private ValueLabel HotWaterSupply;

        private Label label2;

        private ValueLabel Heating;

        private Label label1;

        private System.Windows.Forms.DataVisualization.Charting.Chart RatioChart;

        private System.Windows.Forms.DataVisualization.Charting.Chart TrendChart;

        private SaveFileDialog ExportFileDialog;

        private Label PageTitle;

        private ToolStripLabel toolStripLabel1;

        private ToolStripComboBox Buildings;

        private ToolStripSeparator toolStripSeparator4;

        /// <summary>
        /// The controls must exist before any Initialize step touches them, so InitializeComponent
        /// runs first. InitializeCharts runs after it and replaces the designer's series names and
        /// axis titles with translated text. Passing a parent that is not a MainForm throws
        /// InvalidCastException at the subscription.
        /// </summary>
        public ConsumptionByPurposeForm(Form parent)
        {
            this.InitializeComponent();
            ChartHelper.PrepareAll(this);
            this.InitializeDatePicker();
            this.InitializeYearAndMonth();
            this.InitializeBuildings();
            this.InitializePanels();
            this.InitializeCharts();
            this._parent = parent;
            ((MainForm)parent).RaiseRefreshEvent += new MainForm.RefreshEventHandler(this.MainForm_RaiseRefreshEvent);
        }

        /// <summary>
        /// Moves the selection to the new current period when a refresh arrives within the first
        /// ten minutes after midnight. It acts only if AutoRefresh is on, and it changes only the
        /// controls for the active range mode.
        /// </summary>
        private void AutoDateSet()
        {
            DateTime now = DateTime.Now;
            if (now.Hour == 0 && now.Minute < 10)
            {
                if (this.Ranges.SelectedIndex == 0)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        // End is set before start. Raising the end fires
                        // EndDatePicker_ValueChanged, which lifts StartDatePicker.MaxDate to
                        // today. Only then can start be set to today without going past its
                        // MaxDate.
                        this.EndDatePicker.MaxDate = DateTime.Today;
                        this.EndDatePicker.Value = DateTime.Today;
                        this.StartDatePicker.Value = DateTime.Today;
                        this.EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;
                        return;
                    }
                }
                else if (this.Ranges.SelectedIndex == 1)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        int baseYear = Program.SettingsManager.Settings.BaseYear;
                        // This relies on the year list starting at BaseYear. For example, with
                        // BaseYear B and the current year B + 14, index 14 is selected. For month
                        // 3, Monthes gets index 2.
                        this.Years.SelectedIndex = DateTime.Today.Year - baseYear;
                        this.Monthes.SelectedIndex = DateTime.Today.Month - 1;
                        return;
                    }
                }
                else if (this.Ranges.SelectedIndex == 2)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        this.Years.SelectedIndex = DateTime.Today.Year - Program.SettingsManager.Settings.BaseYear;
                        return;
                    }
                }
                else if (this.Ranges.SelectedIndex == 3 && Program.SettingsManager.Settings.AutoRefresh)
                {
                    // Custom-span mode rolls to yesterday through today. Pinning
                    // EndDatePicker.MinDate to today stops the end from being moved back before
                    // the day it rolled to.
                    this.EndDatePicker.MaxDate = DateTime.Today;
                    this.EndDatePicker.Value = DateTime.Today;
                    this.StartDatePicker.Value = DateTime.Today.AddDays(-1);
                    this.EndDatePicker.MinDate = DateTime.Today;
                }
            }
        }

        /// <summary>
        /// Rebuilds the pie from the purpose totals and rebinds the eight trend series from the
        /// per-period points. Call it only after _viewModel has been replaced.
        /// </summary>
        private void BindDataToChart()
        {
            Series ratioSeries = this.RatioChart.Series[0];
            ratioSeries.Points.Clear();
            // A purpose whose total is null gets no slice, so the pie can hold anywhere from zero
            // to eight points. #VALY and #PERCENT are chart label keywords that the chart fills in
            // for each point. The eight blocks differ only in the purpose they read.
            if (this._viewModel.EnergyConsumptionByPurpose.Cooling.HasValue)
            {
                string energyPurposeName = Core.GetEnergyPurposeName(EnergyUse.Cooling);
                // AddXY returns the index of the new point, and the point is then fetched at that
                // index. The placeholder Y of 0 is overwritten on the last line of the block.
                DataPoint point = ratioSeries.Points[ratioSeries.Points.AddXY(0, 0)];
                point.Color = ThemeStyle.GetEneryUseColor(EnergyUse.Cooling);
                point.Label = energyPurposeName + "\n#VALY{N1}kWh\n(#PERCENT{P1})";
                point.LegendText = energyPurposeName;
                point.YValues[0] = this._viewModel.EnergyConsumptionByPurpose.Cooling.Value;
            }
            if (this._viewModel.EnergyConsumptionByPurpose.Heating.HasValue)
            {
                string energyPurposeName = Core.GetEnergyPurposeName(EnergyUse.Heating);
                DataPoint point = ratioSeries.Points[ratioSeries.Points.AddXY(0, 0)];
                point.Color = ThemeStyle.GetEneryUseColor(EnergyUse.Heating);
                point.Label = energyPurposeName + "\n#VALY{N1}kWh\n(#PERCENT{P1})";
                point.LegendText = energyPurposeName;
                point.YValues[0] = this._viewModel.EnergyConsumptionByPurpose.Heating.Value;
            }
            if (this._viewModel.EnergyConsumptionByPurpose.HotWaterSupply.HasValue)
            {
                string energyPurposeName = Core.GetEnergyPurposeName(EnergyUse.HotWaterSupply);
                DataPoint point = ratioSeries.Points[ratioSeries.Points.AddXY(0, 0)];
                point.Color = ThemeStyle.GetEneryUseColor(EnergyUse.HotWaterSupply);
                point.Label = energyPurposeName + "\n#VALY{N1}kWh\n(#PERCENT{P1})";
                point.LegendText = energyPurposeName;
                point.YValues[0] = this._viewModel.EnergyConsumptionByPurpose.HotWaterSupply.Value;
            }
            if (this._viewModel.EnergyConsumptionByPurpose.Ventilation.HasValue)
            {
                string energyPurposeName = Core.GetEnergyPurposeName(EnergyUse.Ventilation);
                DataPoint point = ratioSeries.Points[ratioSeries.Points.AddXY(0, 0)];
                point.Color = ThemeStyle.GetEneryUseColor(EnergyUse.Ventilation);
                point.Label = energyPurposeName + "\n#VALY{N1}kWh\n(#PERCENT{P1})";
                point.LegendText = energyPurposeName;
                point.YValues[0] = this._viewModel.EnergyConsumptionByPurpose.Ventilation.Value;
            }
            if (this._viewModel.EnergyConsumptionByPurpose.Lighting.HasValue)
            {
                string energyPurposeName = Core.GetEnergyPurposeName(EnergyUse.Lighting);
                DataPoint point = ratioSeries.Points[ratioSeries.Points.AddXY(0, 0)];
                point.Color = ThemeStyle.GetEneryUseColor(EnergyUse.Lighting);
                point.Label = energyPurposeName + "\n#VALY{N1}kWh\n(#PERCENT{P1})";
                point.LegendText = energyPurposeName;
                point.YValues[0] = this._viewModel.EnergyConsumptionByPurpose.Lighting.Value;
            }
            if (this._viewModel.EnergyConsumptionByPurpose.ElectricHeat.HasValue)
            {
                string energyPurposeName = Core.GetEnergyPurposeName(EnergyUse.ElectricHeat);
                DataPoint point = ratioSeries.Points[ratioSeries.Points.AddXY(0, 0)];
                point.Color = ThemeStyle.GetEneryUseColor(EnergyUse.ElectricHeat);
                point.Label = energyPurposeName + "\n#VALY{N1}kWh\n(#PERCENT{P1})";
                point.LegendText = energyPurposeName;
                point.YValues[0] = this._viewModel.EnergyConsumptionByPurpose.ElectricHeat.Value;
            }
            if (this._viewModel.EnergyConsumptionByPurpose.Transit.HasValue)
            {
                string energyPurposeName = Core.GetEnergyPurposeName(EnergyUse.Transit);
                DataPoint point = ratioSeries.Points[ratioSeries.Points.AddXY(0, 0)];
                point.Color = ThemeStyle.GetEneryUseColor(EnergyUse.Transit);
                point.Label = energyPurposeName + "\n#VALY{N1}kWh\n(#PERCENT{P1})";
                point.LegendText = energyPurposeName;
                point.YValues[0] = this._viewModel.EnergyConsumptionByPurpose.Transit.Value;
            }
            if (this._viewModel.EnergyConsumptionByPurpose.Other.HasValue)
            {
                string energyPurposeName = Core.GetEnergyPurposeName(EnergyUse.Other);
                DataPoint point = ratioSeries.Points[ratioSeries.Points.AddXY(0, 0)];
                point.Color = ThemeStyle.GetEneryUseColor(EnergyUse.Other);
                point.Label = energyPurposeName + "\n#VALY{N1}kWh\n(#PERCENT{P1})";
                point.LegendText = energyPurposeName;
                point.YValues[0] = this._viewModel.EnergyConsumptionByPurpose.Other.Value;
            }
            ChartHelper.SafeUpdate(this.RatioChart);
            string trendChartTitleSuffix = this.GetTrendChartTitleSuffix();
            // The title suffix comes from the last computed window, so it matches the data being
            // bound.
            this.TrendChart.Titles[0].Text = string.Concat(Translation.ConsumptionByPurpose, " (", trendChartTitleSuffix, ")");
            // Series indexes 0 to 7 must follow the purpose order named in InitializeCharts. Each
            // point takes the period's Name as its string X value and that purpose's nullable
            // value as Y.
            this.TrendChart.Series[0].Points.DataBind(this._viewModel.PurposePoints.Select(s => new { s.Name, Value = s.Cooling }), "Name", "Value", null);
            this.TrendChart.Series[1].Points.DataBind(this._viewModel.PurposePoints.Select(s => new { s.Name, Value = s.Heating }), "Name", "Value", null);
            this.TrendChart.Series[2].Points.DataBind(this._viewModel.PurposePoints.Select(s => new { s.Name, Value = s.HotWaterSupply }), "Name", "Value", null);
            this.TrendChart.Series[3].Points.DataBind(this._viewModel.PurposePoints.Select(s => new { s.Name, Value = s.Ventilation }), "Name", "Value", null);
            this.TrendChart.Series[4].Points.DataBind(this._viewModel.PurposePoints.Select(s => new { s.Name, Value = s.Lighting }), "Name", "Value", null);
            this.TrendChart.Series[5].Points.DataBind(this._viewModel.PurposePoints.Select(s => new { s.Name, Value = s.ElectricHeat }), "Name", "Value", null);
            this.TrendChart.Series[6].Points.DataBind(this._viewModel.PurposePoints.Select(s => new { s.Name, Value = s.Transit }), "Name", "Value", null);
            this.TrendChart.Series[7].Points.DataBind(this._viewModel.PurposePoints.Select(s => new { s.Name, Value = s.Other }), "Name", "Value", null);
            ChartHelper.SafeUpdate(this.TrendChart);
        }

        /// <summary>
        /// Copies the eight purpose totals, null included, into the value labels. Their N3 format
        /// is set in InitializeComponent.
        /// </summary>
        private void BindDataToControl()
        {
            this.Cooling.ActualValue = this._viewModel.EnergyConsumptionByPurpose.Cooling;
            this.Heating.ActualValue = this._viewModel.EnergyConsumptionByPurpose.Heating;
            this.HotWaterSupply.ActualValue = this._viewModel.EnergyConsumptionByPurpose.HotWaterSupply;
            this.Ventilation.ActualValue = this._viewModel.EnergyConsumptionByPurpose.Ventilation;
            this.Lighting.ActualValue = this._viewModel.EnergyConsumptionByPurpose.Lighting;
            this.ElectricHeat.ActualValue = this._viewModel.EnergyConsumptionByPurpose.ElectricHeat;
            this.Transit.ActualValue = this._viewModel.EnergyConsumptionByPurpose.Transit;
            this.Other.ActualValue = this._viewModel.EnergyConsumptionByPurpose.Other;
        }

        /// <summary>
        /// Clears only the trend chart, because BindDataToChart clears the pie itself. If a search
        /// stops for lack of a building, the trend is left empty while the pie and labels keep
        /// their earlier values.
        /// </summary>
        private void ClearChartData()
        {
            foreach (Series series in this.TrendChart.Series)
                series.Points.Clear();
        }

        /// <summary>
        /// Removing a new delegate built from the same method and target detaches the one added at
        /// construction. Without this, the main form would keep calling into the closed form on
        /// every refresh.
        /// </summary>
        private void ConsumptionByPurposeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.StartDatePicker.ValueChanged -= new System.EventHandler(StartDatePicker_ValueChanged);
            this.EndDatePicker.ValueChanged -= new System.EventHandler(EndDatePicker_ValueChanged);
            ((MainForm)this._parent).RaiseRefreshEvent -= new MainForm.RefreshEventHandler(this.MainForm_RaiseRefreshEvent);
        }

        private void ConsumptionByPurposeForm_Shown(object sender, EventArgs e)
        {
            // Setting index 0 fires Ranges_SelectedIndexChanged, which shows the single-date
            // picker and hides the others. The year and month are selected by value through
            // ValueMember, not by index.
            this.Ranges.SelectedIndex = 0;
            this.Years.ComboBox.SelectedValue = DateTime.Today.Year;
            this.Monthes.ComboBox.SelectedValue = DateTime.Today.Month;
            this.Searching();
        }

        /// <summary>
        /// Writes the last search result as a CSV file with nine columns. It has a title row, a
        /// block of purpose totals with their share of the total, and then one row per trend point.
        /// The file is UTF-8 and an existing file is overwritten.
        /// </summary>
        private void Exporting()
        {
            if (this._viewModel == null)
            {
                return;
            }

            this.ExportFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            this.ExportFileDialog.FileName = string.Format("{0} {1:yyyyMMddHHmmss}", Translation.OverviewOfConsumptionByPurpose, DateTime.Now);
            if (this.ExportFileDialog.ShowDialog() == DialogResult.OK)
            {
                using (StreamWriter power = new StreamWriter(this.ExportFileDialog.FileName, false, System.Text.Encoding.UTF8))
                {
                    double? total = this._viewModel.EnergyConsumptionByPurpose.Total;
                    // Each share is value × 100 / total in nullable arithmetic. If either value is
                    // null the share is null and prints as an empty field. For example, 250 kWh
                    // out of a 1000 kWh total gives 25. A zero total gives a floating-point NaN or
                    // infinity instead of an exception.
                    double? coolingRatio = this._viewModel.EnergyConsumptionByPurpose.Cooling * 100 / total;
                    double? heatingRatio = this._viewModel.EnergyConsumptionByPurpose.Heating * 100 / total;
                    double? hotWaterSupplyRatio = this._viewModel.EnergyConsumptionByPurpose.HotWaterSupply * 100 / total;
                    double? ventilationRatio = this._viewModel.EnergyConsumptionByPurpose.Ventilation * 100 / total;
                    double? lightingRatio = this._viewModel.EnergyConsumptionByPurpose.Lighting * 100 / total;
                    double? electricHeatRatio = this._viewModel.EnergyConsumptionByPurpose.ElectricHeat * 100 / total;
                    double? transitRatio = this._viewModel.EnergyConsumptionByPurpose.Transit * 100 / total;
                    double? otherRatio = this._viewModel.EnergyConsumptionByPurpose.Other * 100 / total;
                    // The trailing commas on each line pad the row to the nine columns of the
                    // per-point table.
                    power.WriteLine(this.GetPageTitle());
                    power.WriteLine(",,,,,,,,");
                    power.WriteLine(Translation.ConsumptionByPurpose + ",,,,,,,,");
                    power.WriteLine(string.Format("{0}(kWh),{1},{2}(%),{3},,,,,", new object[] { Translation.Cooling, this._viewModel.EnergyConsumptionByPurpose.Cooling, Translation.Ratio, coolingRatio }));
                    power.WriteLine(string.Format("{0}(kWh),{1},{2}(%),{3},,,,,", new object[] { Translation.Heating, this._viewModel.EnergyConsumptionByPurpose.Heating, Translation.Ratio, heatingRatio }));
                    power.WriteLine(string.Format("{0}(kWh),{1},{2}(%),{3},,,,,", new object[] { Translation.HotWater, this._viewModel.EnergyConsumptionByPurpose.HotWaterSupply, Translation.Ratio, hotWaterSupplyRatio }));
                    power.WriteLine(string.Format("{0}(kWh),{1}, {2}(%),{3},,,,,", new object[] { Translation.Ventilation, this._viewModel.EnergyConsumptionByPurpose.Ventilation, Translation.Ratio, ventilationRatio }));
                    power.WriteLine(string.Format("{0}(kWh),{1},{2}(%),{3},,,,,", new object[] { Translation.Light, this._viewModel.EnergyConsumptionByPurpose.Lighting, Translation.Ratio, lightingRatio }));
                    power.WriteLine(string.Format("{0}(kWh),{1}, {2}(%),{3},,,,,", new object[] { Translation.Outlet, this._viewModel.EnergyConsumptionByPurpose.ElectricHeat, Translation.Ratio, electricHeatRatio }));
                    power.WriteLine(string.Format("{0}(kWh),{1}, {2}(%),{3},,,,,", new object[] { Translation.Transit, this._viewModel.EnergyConsumptionByPurpose.Transit, Translation.Ratio, transitRatio }));
                    power.WriteLine(string.Format("{0}(kWh),{1}, {2}(%),{3},,,,,", new object[] { Translation.Other, this._viewModel.EnergyConsumptionByPurpose.Other, Translation.Ratio, otherRatio }));
                    power.WriteLine(",,,,,,,,");
                    power.WriteLine(Translation.ConsumptionByPurpose + ",,,,,,,,");
                    string timefrom = null;
                    // The first column header is chosen by range mode. The day view is labelled
                    // Time, the month view Day, the year view Month, and the custom span Time.
                    if (this._searchedRangeIndex == 0)
                    {
                        timefrom = Translation.Time + ",";
                    }
                    else if (this._searchedRangeIndex == 1)
                    {
                        timefrom = Translation.Day + ",";
                    }
                    else if (this._searchedRangeIndex == 2)
                    {
                        timefrom = Translation.Month + ",";
                    }
                    else
                    {
                        timefrom = Translation.Time + ",";
                    }
                    System.Text.StringBuilder title = new System.Text.StringBuilder();
                    title.Append(timefrom);
                    title.Append(Translation.Cooling + ",");
                    title.Append(Translation.Heating + ",");
                    title.Append(Translation.HotWater + ",");
                    title.Append(Translation.Ventilation + ",");
                    title.Append(Translation.Light + ",");
                    title.Append(Translation.Outlet + ",");
                    title.Append(Translation.Transit + ",");
                    title.Append(Translation.Other);
                    power.WriteLine(title.ToString());
                    // Column order must match the header built above and the series order of the
                    // trend chart.
                    for (int i = 0; i < this._viewModel.PurposePoints.Count; i++)
                    {
                        System.Text.StringBuilder rowstring = new System.Text.StringBuilder();
                        rowstring.Append(this._viewModel.PurposePoints[i].Name + ",");
                        rowstring.Append(string.Format("{0},", this._viewModel.PurposePoints[i].Cooling));
                        rowstring.Append(string.Format("{0},", this._viewModel.PurposePoints[i].Heating));
                        rowstring.Append(string.Format("{0},", this._viewModel.PurposePoints[i].HotWaterSupply));
                        rowstring.Append(string.Format("{0},", this._viewModel.PurposePoints[i].Ventilation));
                        rowstring.Append(string.Format("{0},", this._viewModel.PurposePoints[i].Lighting));
                        rowstring.Append(string.Format("{0},", this._viewModel.PurposePoints[i].ElectricHeat));
                        rowstring.Append(string.Format("{0},", this._viewModel.PurposePoints[i].Transit));
                        rowstring.Append(string.Format("{0}", this._viewModel.PurposePoints[i].Other));
                        power.WriteLine(rowstring.ToString());
                    }
                }
                // Logging and the confirmation box run only after the writer is disposed, which
                // means the file has been flushed and closed.
                Program.AlarmManager.Report(this, AlarmSource.DataExport, AlarmLevel.Information, string.Concat(Translation.FileSave, " : '", this.ExportFileDialog.FileName, "'"));
                AppMessageBox.Show(Translation.FileSave, Translation.LogSource11, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Builds the CSV title row from the page title and a text form of the last window, padded
        /// with commas to nine columns.
        /// </summary>
        private string GetPageTitle()
        {
            string text;
            if (this._searchedRangeIndex == 0)
            {
                text = Helper.DateToString(this._fromTime);
            }
            else if (this._searchedRangeIndex == 1)
            {
                text = Helper.YearAndMonthToString(this._fromTime);
            }
            else if (this._searchedRangeIndex == 2)
            {
                text = Helper.YearToString(this._fromTime);
            }
            else
            {
                // _toTime is exclusive, so one second is taken off to name the last day covered.
                // For example, a span ending on day E has _toTime at midnight of E + 1, which
                // becomes E 23:59:59.
                text = Helper.DateToString(this._fromTime, this._toTime.AddSeconds(-1));
            }
            return string.Concat(this.PageTitle.Text, " (", text, "),,,,,,,,");
        }

        /// <summary>
        /// Returns the same period text as GetPageTitle, without the padding, for the trend chart
        /// title.
        /// </summary>
        private string GetTrendChartTitleSuffix()
        {
            if (this.Ranges.SelectedIndex == 0)
            {
                return Helper.DateToString(this._fromTime);
            }
            if (this.Ranges.SelectedIndex == 1)
            {
                return Helper.YearAndMonthToString(this._fromTime);
            }
            if (this.Ranges.SelectedIndex == 2)
            {
                return Helper.YearToString(this._fromTime);
            }
            return Helper.DateToString(this._fromTime, this._toTime.AddSeconds(-1));
        }

        /// <summary>
        /// Binds the static building list. When a building id is saved in settings, that building
        /// is preselected. Otherwise the binding leaves the first item selected.
        /// </summary>
        private void InitializeBuildings()
        {
            this.Buildings.ComboBox.DataSource = ConsumptionByPurposeViewModel.Buildings;
            this.Buildings.ComboBox.DisplayMember = "BuildingName";
            this.Buildings.ComboBox.ValueMember = "BuildingId";
            if (Program.SettingsManager.Settings.BuildingId != Guid.Empty)
            {
                this.Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
            }
        }

        /// <summary>
        /// Series indexes 0 to 7 set here fix the purpose order that BindDataToChart and the export
        /// depend on.
        /// </summary>
        private void InitializeCharts()
        {
            this.RatioChart.Titles[0].Text = Translation.RatioOfConsumptionByPurpose;
            this.TrendChart.ChartAreas[0].AxisX.Title = Translation.Time;
            this.TrendChart.ChartAreas[0].AxisY.Title = string.Concat(Translation.Consumption, " (kWh)");
            this.TrendChart.Series[0].Name = Translation.Cooling;
            this.TrendChart.Series[1].Name = Translation.Heating;
            this.TrendChart.Series[2].Name = Translation.HotWater;
            this.TrendChart.Series[3].Name = Translation.Ventilation;
            this.TrendChart.Series[4].Name = Translation.Light;
            this.TrendChart.Series[5].Name = Translation.Outlet;
            this.TrendChart.Series[6].Name = Translation.Transit;
            this.TrendChart.Series[7].Name = Translation.Other;
            this.TrendChart.Series[0].Color = ThemeStyle.Cooling;
            this.TrendChart.Series[1].Color = ThemeStyle.Heating;
            this.TrendChart.Series[2].Color = ThemeStyle.HotWater;
            this.TrendChart.Series[3].Color = ThemeStyle.Ventilation;
            this.TrendChart.Series[4].Color = ThemeStyle.Lighting;
            this.TrendChart.Series[5].Color = ThemeStyle.Outlet;
            this.TrendChart.Series[6].Color = ThemeStyle.Transit;
            this.TrendChart.Series[7].Color = ThemeStyle.Other;
        }

        /// <summary>
        /// Both pickers start on today, and MaxDate keeps future dates out of reach.
        /// </summary>
        private void InitializeDatePicker()
        {
            DateTime today = DateTime.Today;
            this.StartDatePicker = new DateTimePicker()
            {
                Name = "StartDatePicker",
                Value = today,
                Width = 170
            };
            this.StartDatePicker.ValueChanged += new System.EventHandler(StartDatePicker_ValueChanged);
            this.EndDatePicker = new DateTimePicker()
            {
                Name = "EndDatePicker",
                Value = today,
                Width = 170
            };
            this.EndDatePicker.ValueChanged += new System.EventHandler(EndDatePicker_ValueChanged);
            this.StartDatePicker.MaxDate = DateTime.Today;
            this.EndDatePicker.MaxDate = DateTime.Today;
            // The insert positions follow the toolbar's item order. The start picker goes at 7,
            // which pushes the separator label Wave to 8. The end picker then goes at 9. The
            // result is label, start picker, Wave, end picker, then Years and Monthes.
            this.SearchToolStrip.Items.Insert(7, new ToolStripControlHost(this.StartDatePicker));
            this.SearchToolStrip.Items.Insert(9, new ToolStripControlHost(this.EndDatePicker));
        }

        private void InitializePanels()
        {
            this.CoolingPanel.BackColor = ThemeStyle.Cooling;
            this.HeatingPanel.BackColor = ThemeStyle.Heating;
            this.HotWaterPanel.BackColor = ThemeStyle.HotWater;
            this.VentilationPanel.BackColor = ThemeStyle.Ventilation;
            this.LightingPanel.BackColor = ThemeStyle.Lighting;
            this.OutletPanel.BackColor = ThemeStyle.Outlet;
            this.TransitPanel.BackColor = ThemeStyle.Transit;
            this.OtherPanel.BackColor = ThemeStyle.Other;
        }

        /// <summary>
        /// The lists are kept in fields and bound by Name for display and Value for selection. This
        /// lets CalculateDateRange read the year and month numbers straight from the selected
        /// items.
        /// </summary>
        private void InitializeYearAndMonth()
        {
            int baseYear = Program.SettingsManager.Settings.BaseYear;
            // The range is inclusive, so the list holds 101 years.
            int lastYear = baseYear + 100;
            this._yearsDataSource = new List<CustomValue>();
            for (int i = baseYear; i <= lastYear; i++)
            {
                this._yearsDataSource.Add(new CustomValue()
                {
                    Name = Helper.YearToString(i),
                    Value = i
                });
            }
            this._monthesDataSource = new List<CustomValue>();
            for (int j = 1; j <= 12; j++)
            {
                this._monthesDataSource.Add(new CustomValue()
                {
                    Name = Helper.MonthToShortString(j),
                    Value = j
                });
            }
            this.Years.ComboBox.DataSource = this._yearsDataSource;
            this.Years.ComboBox.DisplayMember = "Name";
            this.Years.ComboBox.ValueMember = "Value";
            this.Monthes.ComboBox.DataSource = this._monthesDataSource;
            this.Monthes.ComboBox.DisplayMember = "Name";
            this.Monthes.ComboBox.ValueMember = "Value";
        }

        /// <summary>
        /// The main form can raise the refresh event off the UI thread. BeginInvoke queues the work
        /// onto the form's thread without waiting for it. AutoDateSet runs before Searching so that
        /// a midnight rollover takes effect in the same refresh.
        /// </summary>
        private void MainForm_RaiseRefreshEvent(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                base.BeginInvoke(new Action(() =>
                {
                    this.AutoDateSet();
                    this.Searching();
                }));
                return;
            }
            this.AutoDateSet();
            this.Searching();
        }

        /// <summary>
        /// Turns the toolbar selection into a half-open window. Day mode covers one midnight to the
        /// next. Month mode covers the first of the month to the first of the next month. Year mode
        /// covers the first of January to the next year. Custom mode covers the start date to the
        /// day after the end date. Any other index leaves the previous window unchanged.
        /// </summary>
        private void CalculateDateRange()
        {
            if (this.Ranges.SelectedIndex == 0)
            {
                this._fromTime = this.StartDatePicker.Value.Date;
                this._toTime = this._fromTime.AddDays(1);
                return;
            }
            else if (this.Ranges.SelectedIndex == 1)
            {
                this._fromTime = new DateTime(((CustomValue)this.Years.SelectedItem).Value, ((CustomValue)this.Monthes.SelectedItem).Value, 1);
                this._toTime = this._fromTime.AddMonths(1);
                return;
            }
            else if (this.Ranges.SelectedIndex == 2)
            {
                this._fromTime = new DateTime(((CustomValue)this.Years.SelectedItem).Value, 1, 1);
                this._toTime = this._fromTime.AddYears(1);
                return;
            }
            else if (this.Ranges.SelectedIndex == 3)
            {
                this._fromTime = this.StartDatePicker.Value.Date;
                this._toTime = this.EndDatePicker.Value.Date;
                // One day is added so the whole end date is included. For example, start D and end
                // D give a 24-hour window, the same as day mode.
                this._toTime = this._toTime.AddDays(1);
                return;
            }
        }

        /// <summary>
        /// The order matters. Charts are cleared and the window is computed before the building
        /// check, and the view model is built before either binder runs. With no building selected,
        /// the method stops after clearing the trend chart.
        /// </summary>
        private void Searching()
        {
            this.ClearChartData();
            this.CalculateDateRange();
            this._searchedRangeIndex = this.Ranges.SelectedIndex;

            Building building = (Building)this.Buildings.SelectedItem;
            if (building is null)
                return;

            // The combo index is cast directly to SearchPeriod, so the order of the Ranges items
            // and the enum's numbering must agree.
            SearchPeriod searchPeriod = (SearchPeriod)this.Ranges.SelectedIndex;
            this._viewModel = new ConsumptionByPurposeViewModel(building.BuildingId, searchPeriod, this._fromTime, this._toTime);
            this.BindDataToControl();
            this.BindDataToChart();
        }

        private void Search_Click(object sender, EventArgs e)
        {
            this.Searching();
        }

        /// <summary>
        /// Keeps start at or before end by capping the start picker at the chosen end date.
        /// </summary>
        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker dateTimePicker = sender as DateTimePicker;
            this.StartDatePicker.MaxDate = dateTimePicker.Value;
        }

        /// <summary>
        /// Keeps end at or after start by putting a floor under the end picker at the chosen start
        /// date.
        /// </summary>
        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker dateTimePicker = sender as DateTimePicker;
            this.EndDatePicker.MinDate = dateTimePicker.Value;
        }

        /// <summary>
        /// Shows only the inputs the chosen mode reads in CalculateDateRange. Day mode uses the
        /// start picker, month mode uses Years and Monthes, year mode uses Years, and custom mode
        /// uses both pickers.
        /// </summary>
        private void Ranges_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((ToolStripComboBox)sender).SelectedIndex == 0)
            {
                this.StartDatePicker.Visible = true;
                // Day mode lifts the limits left by custom mode, so the single date can range up
                // to today.
                this.EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;
                this.StartDatePicker.MaxDate = DateTime.Today;
                this.Wave.Visible = false;
                this.EndDatePicker.Visible = false;
                this.Years.Visible = false;
                this.Monthes.Visible = false;
                return;
            }
            else if (((ToolStripComboBox)sender).SelectedIndex == 1)
            {
                this.StartDatePicker.Visible = false;
                this.Wave.Visible = false;
                this.EndDatePicker.Visible = false;
                this.Years.Visible = true;
                this.Monthes.Visible = true;
                return;
            }
            else if (((ToolStripComboBox)sender).SelectedIndex == 2)
            {
                this.StartDatePicker.Visible = false;
                this.Wave.Visible = false;
                this.EndDatePicker.Visible = false;
                this.Years.Visible = true;
                this.Monthes.Visible = false;
                return;
            }
            else if (((ToolStripComboBox)sender).SelectedIndex == 3)
            {
                this.StartDatePicker.Visible = true;
                this.Wave.Visible = true;
                this.EndDatePicker.Visible = true;
                this.Years.Visible = false;
                this.Monthes.Visible = false;
            }
        }

        /// <summary>
        /// Widens the drop-down list to fit the longest building name. The scroll-bar width is
        /// added only when there are more items than MaxDropDownItems. The width never drops below
        /// its current value. For example, names measuring 140 and 210 pixels, with a 17-pixel
        /// scroll bar, give 227.
        /// </summary>
        private void Buildings_DropDown(object sender, EventArgs e)
        {
            ToolStripComboBox toolStripComboBox = sender as ToolStripComboBox;
            int dropDownWidth = toolStripComboBox.DropDownWidth;
            Graphics graphic = toolStripComboBox.ComboBox.CreateGraphics();
            Font font = toolStripComboBox.Font;
            int vertScrollBarWidth = (toolStripComboBox.Items.Count <= toolStripComboBox.MaxDropDownItems ? 0 : SystemInformation.VerticalScrollBarWidth);
            int width = 0;
            foreach (Building item in toolStripComboBox.Items)
            {
                width = (int)graphic.MeasureString(item.BuildingName, font).Width + vertScrollBarWidth;
                if (dropDownWidth >= width)
                    continue;
                dropDownWidth = width;
            }
            toolStripComboBox.DropDownWidth = dropDownWidth;
            graphic.Dispose();
        }

        /// <summary>
        /// Sizes the closed combo box to the selected building's name, plus the scroll-bar width
        /// and 20 pixels.
        /// </summary>
        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox toolStripComboBox = sender as ToolStripComboBox;
            Graphics graphic = toolStripComboBox.ComboBox.CreateGraphics();
            Font font = toolStripComboBox.Font;
            Building selectedItem = (Building)toolStripComboBox.SelectedItem;
            if (selectedItem != null)
            {
                toolStripComboBox.Width = (int)graphic.MeasureString(selectedItem.BuildingName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
            }
            graphic.Dispose();
        }

        private void Export_Click(object sender, EventArgs e)
        {
            this.Exporting();
        }

        /// <summary>
        /// Moves the chart area's vertical cursor line to the mouse's X pixel. Passing true rounds
        /// the position to the axis interval.
        /// </summary>
        private void TrendChart_MouseMove(object sender, MouseEventArgs e)
        {
            this.TrendChart.HitTest(e.X, e.Y);
            Point point = new Point(e.X, e.Y);
            this.TrendChart.ChartAreas[0].CursorX.SetCursorPixelPosition(point, true);
        }

        /// <summary>
        /// Disposes the designer's component container before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout in code. It creates a two-row outer table and, inside it, a grid with
        /// eight coloured purpose panels above the trend chart and the pie. It adds eight
        /// StackedColumn series to the trend chart, a single Pie series to the ratio chart, and the
        /// search toolbar whose item order InitializeDatePicker depends on. The trend legend lists
        /// series in reverse, matching the top-to-bottom order of each stack.
        /// </summary>
        private void InitializeComponent()
        {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ConsumptionByPurposeForm));
			ChartArea chartArea1 = new ChartArea();
			Legend legend1 = new Legend();
			Series series1 = new Series();
			Series series2 = new Series();
			Series series3 = new Series();
			Series series4 = new Series();
			Series series5 = new Series();
			Series series6 = new Series();
			Series series7 = new Series();
			Series series8 = new Series();
			Title title1 = new Title();
			ChartArea chartArea2 = new ChartArea();
			Legend legend2 = new Legend();
			Series series9 = new Series();
			Title title2 = new Title();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.PageTitle = new Label();
			this.panel2 = new Panel();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this.TrendChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.OtherPanel = new Panel();
			this.Other = new ValueLabel();
			this.label7 = new Label();
			this.TransitPanel = new Panel();
			this.Transit = new ValueLabel();
			this.label6 = new Label();
			this.OutletPanel = new Panel();
			this.ElectricHeat = new ValueLabel();
			this.label5 = new Label();
			this.LightingPanel = new Panel();
			this.Lighting = new ValueLabel();
			this.label4 = new Label();
			this.VentilationPanel = new Panel();
			this.Ventilation = new ValueLabel();
			this.label3 = new Label();
			this.HotWaterPanel = new Panel();
			this.HotWaterSupply = new ValueLabel();
			this.label2 = new Label();
			this.HeatingPanel = new Panel();
			this.Heating = new ValueLabel();
			this.label1 = new Label();
			this.CoolingPanel = new Panel();
			this.Cooling = new ValueLabel();
			this.label74 = new Label();
			this.RatioChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.SearchToolStrip = new ToolStrip();
			this.toolStripLabel2 = new ToolStripLabel();
			this.Ranges = new ToolStripComboBox();
			this.toolStripSeparator4 = new ToolStripSeparator();
			this.toolStripLabel1 = new ToolStripLabel();
			this.Buildings = new ToolStripComboBox();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.toolStripLabel6 = new ToolStripLabel();
			this.Wave = new ToolStripLabel();
			this.Years = new ToolStripComboBox();
			this.Monthes = new ToolStripComboBox();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.Search = new ToolStripButton();
			this.Export = new ToolStripButton();
			this.ExportFileDialog = new SaveFileDialog();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((ISupportInitialize)(this.TrendChart)).BeginInit();
			this.OtherPanel.SuspendLayout();
			this.TransitPanel.SuspendLayout();
			this.OutletPanel.SuspendLayout();
			this.LightingPanel.SuspendLayout();
			this.VentilationPanel.SuspendLayout();
			this.HotWaterPanel.SuspendLayout();
			this.HeatingPanel.SuspendLayout();
			this.CoolingPanel.SuspendLayout();
			((ISupportInitialize)(this.RatioChart)).BeginInit();
			this.SearchToolStrip.SuspendLayout();
			base.SuspendLayout();
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.PageTitle, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			resources.ApplyResources(this.PageTitle, "PageTitle");
			this.PageTitle.Image = Properties.Resources.icons8_combo_chart_24;
			this.PageTitle.Name = "PageTitle";
			this.panel2.Controls.Add(this.tableLayoutPanel2);
			this.panel2.Controls.Add(this.SearchToolStrip);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.TrendChart, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.OtherPanel, 7, 0);
			this.tableLayoutPanel2.Controls.Add(this.TransitPanel, 6, 0);
			this.tableLayoutPanel2.Controls.Add(this.OutletPanel, 5, 0);
			this.tableLayoutPanel2.Controls.Add(this.LightingPanel, 4, 0);
			this.tableLayoutPanel2.Controls.Add(this.VentilationPanel, 3, 0);
			this.tableLayoutPanel2.Controls.Add(this.HotWaterPanel, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.HeatingPanel, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.CoolingPanel, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.RatioChart, 5, 1);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.TrendChart.BorderlineColor = SystemColors.ControlLight;
			this.TrendChart.BorderlineDashStyle = ChartDashStyle.Solid;
			chartArea1.AxisX.IsStartedFromZero = false;
			chartArea1.AxisX.LabelStyle.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 129);
			chartArea1.AxisX.MajorGrid.LineColor = Color.LightGray;
			chartArea1.AxisX.Title = "시간";
			chartArea1.AxisX.TitleFont = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 129);
			chartArea1.AxisY.LabelStyle.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 129);
			chartArea1.AxisY.LabelStyle.Format = "{N1}";
			chartArea1.AxisY.MajorGrid.LineColor = Color.LightGray;
			chartArea1.AxisY.Title = "소비량 (kWh)";
			chartArea1.AxisY.TitleFont = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 129);
			chartArea1.Name = "ChartArea1";
			this.TrendChart.ChartAreas.Add(chartArea1);
			this.tableLayoutPanel2.SetColumnSpan(this.TrendChart, 5);
			resources.ApplyResources(this.TrendChart, "TrendChart");
			legend1.Alignment = StringAlignment.Center;
			legend1.DockedToChartArea = "ChartArea1";
			legend1.Docking = Docking.Bottom;
			legend1.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			legend1.IsDockedInsideChartArea = false;
			legend1.IsTextAutoFit = false;
			legend1.LegendItemOrder = LegendItemOrder.ReversedSeriesOrder;
			legend1.Name = "Legend1";
			this.TrendChart.Legends.Add(legend1);
			this.TrendChart.Name = "TrendChart";
			series1.ChartArea = "ChartArea1";
			series1.ChartType = SeriesChartType.StackedColumn;
			series1.Color = Color.FromArgb(54, 162, 235);
			series1.Font = new Font("Consolas", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
			series1.LabelForeColor = Color.White;
			series1.LabelFormat = "{N1}";
			series1.Legend = "Legend1";
			series1.Name = "냉방";
			series1.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
			series1.XValueType = ChartValueType.String;
			series2.ChartArea = "ChartArea1";
			series2.ChartType = SeriesChartType.StackedColumn;
			series2.Color = Color.FromArgb(255, 99, 132);
			series2.EmptyPointStyle.Color = Color.Transparent;
			series2.Font = new Font("Consolas", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
			series2.LabelForeColor = Color.White;
			series2.LabelFormat = "{N1}";
			series2.Legend = "Legend1";
			series2.MarkerSize = 9;
			series2.MarkerStyle = MarkerStyle.Circle;
			series2.Name = "난방";
			series2.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
			series2.XValueType = ChartValueType.String;
			series3.ChartArea = "ChartArea1";
			series3.ChartType = SeriesChartType.StackedColumn;
			series3.Color = Color.FromArgb(255, 159, 64);
			series3.EmptyPointStyle.Color = Color.Transparent;
			series3.Font = new Font("Consolas", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
			series3.LabelForeColor = Color.White;
			series3.LabelFormat = "{N1}";
			series3.Legend = "Legend1";
			series3.MarkerSize = 9;
			series3.MarkerStyle = MarkerStyle.Circle;
			series3.Name = "급탕";
			series3.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
			series3.XValueType = ChartValueType.String;
			series4.ChartArea = "ChartArea1";
			series4.ChartType = SeriesChartType.StackedColumn;
			series4.Color = Color.FromArgb(75, 192, 192);
			series4.Font = new Font("Consolas", 9.75F, FontStyle.Bold);
			series4.LabelForeColor = Color.White;
			series4.LabelFormat = "{N1}";
			series4.Legend = "Legend1";
			series4.Name = "환기";
			series4.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
			series4.XValueType = ChartValueType.String;
			series5.ChartArea = "ChartArea1";
			series5.ChartType = SeriesChartType.StackedColumn;
			series5.Color = Color.FromArgb(255, 205, 86);
			series5.Font = new Font("Consolas", 9.75F, FontStyle.Bold);
			series5.LabelFormat = "{N1}";
			series5.Legend = "Legend1";
			series5.Name = "전등";
			series5.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
			series5.XValueType = ChartValueType.String;
			series6.ChartArea = "ChartArea1";
			series6.ChartType = SeriesChartType.StackedColumn;
			series6.Color = Color.FromArgb(149, 153, 161);
			series6.Font = new Font("Consolas", 9.75F, FontStyle.Bold);
			series6.LabelForeColor = Color.White;
			series6.LabelFormat = "{N1}";
			series6.Legend = "Legend1";
			series6.Name = "전열";
			series6.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
			series6.XValueType = ChartValueType.String;
			series7.ChartArea = "ChartArea1";
			series7.ChartType = SeriesChartType.StackedColumn;
			series7.Color = Color.FromArgb(153, 102, 255);
			series7.Font = new Font("Consolas", 9.75F, FontStyle.Bold);
			series7.LabelForeColor = Color.White;
			series7.LabelFormat = "{N1}";
			series7.Legend = "Legend1";
			series7.Name = "운송";
			series7.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
			series7.XValueType = ChartValueType.String;
			series8.ChartArea = "ChartArea1";
			series8.ChartType = SeriesChartType.StackedColumn;
			series8.Color = Color.FromArgb(201, 203, 207);
			series8.Font = new Font("Consolas", 9.75F, FontStyle.Bold);
			series8.LabelFormat = "{N1}";
			series8.Legend = "Legend1";
			series8.Name = "기타";
			series8.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
			series8.XValueType = ChartValueType.String;
			this.TrendChart.Series.Add(series1);
			this.TrendChart.Series.Add(series2);
			this.TrendChart.Series.Add(series3);
			this.TrendChart.Series.Add(series4);
			this.TrendChart.Series.Add(series5);
			this.TrendChart.Series.Add(series6);
			this.TrendChart.Series.Add(series7);
			this.TrendChart.Series.Add(series8);
			title1.DockedToChartArea = "ChartArea1";
			title1.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold);
			title1.IsDockedInsideChartArea = false;
			title1.Name = "Title1";
			title1.Text = "용도별 소비량 추이";
			this.TrendChart.Titles.Add(title1);
			this.TrendChart.MouseMove += new MouseEventHandler(this.TrendChart_MouseMove);
			this.OtherPanel.BackColor = Color.FromArgb(201, 203, 207);
			this.OtherPanel.Controls.Add(this.Other);
			this.OtherPanel.Controls.Add(this.label7);
			resources.ApplyResources(this.OtherPanel, "OtherPanel");
			this.OtherPanel.Name = "OtherPanel";
			this.Other.ActualValue = null;
			resources.ApplyResources(this.Other, "Other");
			this.Other.Name = "Other";
			this.Other.StringFormat = "N3";
			this.Other.TextAlign = ContentAlignment.TopCenter;
			this.label7.BackColor = Color.Transparent;
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			this.TransitPanel.BackColor = Color.FromArgb(153, 102, 255);
			this.TransitPanel.Controls.Add(this.Transit);
			this.TransitPanel.Controls.Add(this.label6);
			resources.ApplyResources(this.TransitPanel, "TransitPanel");
			this.TransitPanel.Name = "TransitPanel";
			this.Transit.ActualValue = null;
			resources.ApplyResources(this.Transit, "Transit");
			this.Transit.Name = "Transit";
			this.Transit.StringFormat = "N3";
			this.Transit.TextAlign = ContentAlignment.TopCenter;
			this.label6.BackColor = Color.Transparent;
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			this.OutletPanel.BackColor = Color.FromArgb(149, 153, 161);
			this.OutletPanel.Controls.Add(this.ElectricHeat);
			this.OutletPanel.Controls.Add(this.label5);
			resources.ApplyResources(this.OutletPanel, "OutletPanel");
			this.OutletPanel.Name = "OutletPanel";
			this.ElectricHeat.ActualValue = null;
			resources.ApplyResources(this.ElectricHeat, "ElectricHeat");
			this.ElectricHeat.Name = "ElectricHeat";
			this.ElectricHeat.StringFormat = "N3";
			this.ElectricHeat.TextAlign = ContentAlignment.TopCenter;
			this.label5.BackColor = Color.Transparent;
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.LightingPanel.BackColor = Color.FromArgb(255, 205, 86);
			this.LightingPanel.Controls.Add(this.Lighting);
			this.LightingPanel.Controls.Add(this.label4);
			resources.ApplyResources(this.LightingPanel, "LightingPanel");
			this.LightingPanel.Name = "LightingPanel";
			this.Lighting.ActualValue = null;
			resources.ApplyResources(this.Lighting, "Lighting");
			this.Lighting.Name = "Lighting";
			this.Lighting.StringFormat = "N3";
			this.Lighting.TextAlign = ContentAlignment.TopCenter;
			this.label4.BackColor = Color.Transparent;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.VentilationPanel.BackColor = Color.FromArgb(75, 192, 192);
			this.VentilationPanel.Controls.Add(this.Ventilation);
			this.VentilationPanel.Controls.Add(this.label3);
			resources.ApplyResources(this.VentilationPanel, "VentilationPanel");
			this.VentilationPanel.Name = "VentilationPanel";
			this.Ventilation.ActualValue = null;
			resources.ApplyResources(this.Ventilation, "Ventilation");
			this.Ventilation.Name = "Ventilation";
			this.Ventilation.StringFormat = "N3";
			this.Ventilation.TextAlign = ContentAlignment.TopCenter;
			this.label3.BackColor = Color.Transparent;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.HotWaterPanel.BackColor = Color.FromArgb(255, 159, 64);
			this.HotWaterPanel.Controls.Add(this.HotWaterSupply);
			this.HotWaterPanel.Controls.Add(this.label2);
			resources.ApplyResources(this.HotWaterPanel, "HotWaterPanel");
			this.HotWaterPanel.Name = "HotWaterPanel";
			this.HotWaterSupply.ActualValue = null;
			resources.ApplyResources(this.HotWaterSupply, "HotWaterSupply");
			this.HotWaterSupply.Name = "HotWaterSupply";
			this.HotWaterSupply.StringFormat = "N3";
			this.HotWaterSupply.TextAlign = ContentAlignment.TopCenter;
			this.label2.BackColor = Color.Transparent;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.HeatingPanel.BackColor = Color.FromArgb(255, 99, 132);
			this.HeatingPanel.Controls.Add(this.Heating);
			this.HeatingPanel.Controls.Add(this.label1);
			resources.ApplyResources(this.HeatingPanel, "HeatingPanel");
			this.HeatingPanel.Name = "HeatingPanel";
			this.Heating.ActualValue = null;
			resources.ApplyResources(this.Heating, "Heating");
			this.Heating.Name = "Heating";
			this.Heating.StringFormat = "N3";
			this.Heating.TextAlign = ContentAlignment.TopCenter;
			this.label1.BackColor = Color.Transparent;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.CoolingPanel.BackColor = Color.FromArgb(54, 162, 235);
			this.CoolingPanel.Controls.Add(this.Cooling);
			this.CoolingPanel.Controls.Add(this.label74);
			resources.ApplyResources(this.CoolingPanel, "CoolingPanel");
			this.CoolingPanel.Name = "CoolingPanel";
			this.Cooling.ActualValue = null;
			resources.ApplyResources(this.Cooling, "Cooling");
			this.Cooling.Name = "Cooling";
			this.Cooling.StringFormat = "N3";
			this.Cooling.TextAlign = ContentAlignment.TopCenter;
			this.label74.BackColor = Color.Transparent;
			resources.ApplyResources(this.label74, "label74");
			this.label74.Name = "label74";
			this.RatioChart.BorderlineColor = SystemColors.ControlLight;
			this.RatioChart.BorderlineDashStyle = ChartDashStyle.Solid;
			chartArea2.Name = "ChartArea1";
			this.RatioChart.ChartAreas.Add(chartArea2);
			this.tableLayoutPanel2.SetColumnSpan(this.RatioChart, 3);
			resources.ApplyResources(this.RatioChart, "RatioChart");
			legend2.Alignment = StringAlignment.Center;
			legend2.DockedToChartArea = "ChartArea1";
			legend2.Docking = Docking.Bottom;
			legend2.Font = new Font("맑은 고딕", 9.75F);
			legend2.IsDockedInsideChartArea = false;
			legend2.IsTextAutoFit = false;
			legend2.Name = "Legend1";
			this.RatioChart.Legends.Add(legend2);
			this.RatioChart.Name = "RatioChart";
			series9.ChartArea = "ChartArea1";
			series9.ChartType = SeriesChartType.Pie;
			series9.CustomProperties = "PieLabelStyle=Outside, PieLineColor=ControlText";
			series9.Legend = "Legend1";
			series9.Name = "Series1";
			this.RatioChart.Series.Add(series9);
			title2.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold);
			title2.Name = "Title1";
			title2.Text = "용도별 소비량 비율";
			this.RatioChart.Titles.Add(title2);
			this.SearchToolStrip.AllowMerge = false;
			this.SearchToolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this.SearchToolStrip.Items.AddRange(new ToolStripItem[] { this.toolStripLabel2, this.Ranges, this.toolStripSeparator4, this.toolStripLabel1, this.Buildings, this.toolStripSeparator2, this.toolStripLabel6, this.Wave, this.Years, this.Monthes, this.toolStripSeparator1, this.Search, this.Export });
			resources.ApplyResources(this.SearchToolStrip, "SearchToolStrip");
			this.SearchToolStrip.Name = "SearchToolStrip";
			resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
			this.toolStripLabel2.Margin = new Padding(3, 1, 3, 2);
			this.toolStripLabel2.Name = "toolStripLabel2";
			resources.ApplyResources(this.Ranges, "Ranges");
			this.Ranges.DropDownStyle = ComboBoxStyle.DropDownList;
			this.Ranges.Items.AddRange(new object[] { resources.GetString("Ranges.Items"), resources.GetString("Ranges.Items1"), resources.GetString("Ranges.Items2"), resources.GetString("Ranges.Items3") });
			this.Ranges.Name = "Ranges";
			this.Ranges.SelectedIndexChanged += new EventHandler(this.Ranges_SelectedIndexChanged);
			this.toolStripSeparator4.Margin = new Padding(3, 0, 3, 0);
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
			this.toolStripLabel1.Margin = new Padding(3, 1, 3, 2);
			this.toolStripLabel1.Name = "toolStripLabel1";
			resources.ApplyResources(this.Buildings, "Buildings");
			this.Buildings.DropDownStyle = ComboBoxStyle.DropDownList;
			this.Buildings.Margin = new Padding(3, 0, 3, 0);
			this.Buildings.Name = "Buildings";
			this.Buildings.DropDown += new EventHandler(this.Buildings_DropDown);
			this.Buildings.SelectedIndexChanged += new EventHandler(this.Buildings_SelectedIndexChanged);
			this.toolStripSeparator2.Margin = new Padding(3, 0, 3, 0);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			resources.ApplyResources(this.toolStripLabel6, "toolStripLabel6");
			this.toolStripLabel6.Margin = new Padding(3, 1, 3, 2);
			this.toolStripLabel6.Name = "toolStripLabel6";
			this.Wave.Margin = new Padding(3, 1, 3, 2);
			this.Wave.Name = "Wave";
			resources.ApplyResources(this.Wave, "Wave");
			resources.ApplyResources(this.Years, "Years");
			this.Years.DropDownStyle = ComboBoxStyle.DropDownList;
			this.Years.Margin = new Padding(3, 0, 3, 0);
			this.Years.Name = "Years";
			resources.ApplyResources(this.Monthes, "Monthes");
			this.Monthes.DropDownStyle = ComboBoxStyle.DropDownList;
			this.Monthes.Margin = new Padding(3, 0, 3, 0);
			this.Monthes.Name = "Monthes";
			this.toolStripSeparator1.Margin = new Padding(3, 0, 3, 0);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			resources.ApplyResources(this.Search, "Search");
			this.Search.Image = Properties.Resources.Search_glyph71GrayNoHalo_16x;
			this.Search.Margin = new Padding(3, 1, 3, 2);
			this.Search.Name = "Search";
			this.Search.Click += new EventHandler(this.Search_Click);
			this.Export.Alignment = ToolStripItemAlignment.Right;
			resources.ApplyResources(this.Export, "Export");
			this.Export.Image = Properties.Resources.ASX_TransferDownload_blue_16x;
			this.Export.Margin = new Padding(3, 1, 3, 2);
			this.Export.Name = "Export";
			this.Export.Click += new EventHandler(this.Export_Click);
			this.ExportFileDialog.DefaultExt = "csv";
			resources.ApplyResources(this.ExportFileDialog, "ExportFileDialog");
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.tableLayoutPanel1);
			base.Name = "ConsumptionByPurposeForm";
			base.FormClosing += new FormClosingEventHandler(this.ConsumptionByPurposeForm_FormClosing);
			base.Shown += new EventHandler(this.ConsumptionByPurposeForm_Shown);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			((ISupportInitialize)(this.TrendChart)).EndInit();
			this.OtherPanel.ResumeLayout(false);
			this.TransitPanel.ResumeLayout(false);
			this.OutletPanel.ResumeLayout(false);
			this.LightingPanel.ResumeLayout(false);
			this.VentilationPanel.ResumeLayout(false);
			this.HotWaterPanel.ResumeLayout(false);
			this.HeatingPanel.ResumeLayout(false);
			this.CoolingPanel.ResumeLayout(false);
			((ISupportInitialize)(this.RatioChart)).EndInit();
			this.SearchToolStrip.ResumeLayout(false);
			this.SearchToolStrip.PerformLayout();
			base.ResumeLayout(false);
		}
    }
}
