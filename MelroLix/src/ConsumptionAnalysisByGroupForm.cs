/*
 * Shows electricity consumption for one meter group of a building over a day, month or year. The
 * toolbar choices become a half-open time range. A new view model is built for that range, and its
 * results are bound to the total and comparison labels, a pie chart by energy use, a trend chart
 * with a per-consumer bar area, and a list table. A search runs when the form is shown, when
 * Search is clicked, and when the main form raises its refresh event; in that last case
 * AutoDateSet may first roll the selection forward. The two date pickers are created in code, and
 * each one bounds the other. Export writes the last search's view model to CSV.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using MelroLix.ViewModels;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    /// <summary>
    /// Layout comes from InitializeComponent. The constructor then adds the date pickers and the
    /// year, month and building lists, and event handlers drive the search/bind cycle.
    /// </summary>
    public class ConsumptionAnalysisByGroupForm : Form
    {
        /// <summary>
        /// Created in InitializeDatePicker rather than by the designer, and hosted in the toolbar
        /// through a ToolStripControlHost; its value is the single day in daily mode and the first
        /// day in a custom range.
        /// </summary>
        private DateTimePicker StartDatePicker;
        private DateTimePicker EndDatePicker;
        /// <summary>
        /// One entry per year from BaseYear to BaseYear + 100, so a year's list index is year -
        /// BaseYear, which AutoDateSet relies on.
        /// </summary>
        private List<CustomValue> _YearsDataSource;
        private List<CustomValue> _MonthesDataSource;
        /// <summary>
        /// Inclusive start and exclusive end of the range last computed by CalculateDateRange;
        /// chart titles and the export title read them after the search.
        /// </summary>
        private DateTime _FromTime;
        private DateTime _ToTime;
        // Ranges index used by the search that built _ViewModel, read by Exporting and GetPageTitle.
        private int _SearchedRangeIndex;
        /// <summary>
        /// Replaced by every successful search; binding and export read the most recent one.
        /// </summary>
        private ConsumptionAnalysisByGroupViewModel _ViewModel;
        /// <summary>
        /// Kept so FormClosing can detach from the same MainForm's refresh event that the
        /// constructor attached to.
        /// </summary>
        private Form _Parent;

        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private Label PageTitle;
        private Panel panel2;
        private ToolStrip SearchToolStrip;
        private ToolStripLabel toolStripLabel2;
        private ToolStripComboBox Ranges;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox Buildings;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripLabel toolStripLabel3;
        private ToolStripComboBox MeterGroups;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel toolStripLabel6;
        private ToolStripLabel Wave;
        private ToolStripComboBox Years;
        private ToolStripComboBox Monthes;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton Search;
        private ToolStripButton Export;
        private ToolStripLabel Alert;
        private TableLayoutPanel tableLayoutPanel2;
        private Chart TrendChart;
        private FlowLayoutPanel flowLayoutPanel2;
        private Panel panel10;
        private ComparisonTable ConsumptionComparisonTable;
        private ValueLabel TotalConsumption;
        private ListView ConsumptionTable;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Label label52;
        private Chart RatioChart;
        private SaveFileDialog ExportFileDialog;

        /// <summary>
        /// Order matters here. InitializeComponent must run first because the later steps use
        /// SearchToolStrip and the combo boxes. Selecting a building inside InitializeBuildings
        /// reaches Buildings_SelectedIndexChanged, which fills the meter groups, so by the time the
        /// form is shown both lists are populated. The parent must be a MainForm, or the cast
        /// throws.
        /// </summary>
        public ConsumptionAnalysisByGroupForm(Form parent)
        {
            InitializeComponent();
            ChartHelper.PrepareAll(this);
            InitializeDatePicker();
            InitializeYearAndMonth();
            InitializeBuildings();
            _Parent = parent;
            ((MainForm)parent).RaiseRefreshEvent += MainForm_RaiseRefreshEvent;
        }

        /// <summary>
        /// Defaults to the first range entry and the current year and month, then searches at once,
        /// so the form opens with the current period's data.
        /// </summary>
        private void ConsumptionAnalysisByGroupForm_Shown(object sender, EventArgs e)
        {
            Ranges.SelectedIndex = 0;
            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Monthes.ComboBox.SelectedValue = DateTime.Today.Month;

            Searching();
        }

        /// <summary>
        /// Detaching from the main form's refresh event stops a closed form from still being
        /// searched and redrawn on every refresh.
        /// </summary>
        private void ConsumptionAnalysisByGroupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.StartDatePicker.ValueChanged -= this.StartDatePicker_ValueChanged;
            this.EndDatePicker.ValueChanged -= this.EndDatePicker_ValueChanged;

            ((MainForm)_Parent).RaiseRefreshEvent -= MainForm_RaiseRefreshEvent;
        }

        /// <summary>
        /// Raising the end picker's minimum to the chosen start keeps the custom range from ending
        /// before it begins; EndDatePicker_ValueChanged is the mirror rule.
        /// </summary>
        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            var picker = sender as DateTimePicker;
            this.EndDatePicker.MinDate = picker.Value;
        }

        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            var picker = sender as DateTimePicker;
            this.StartDatePicker.MaxDate = picker.Value;
        }

        /// <summary>
        /// Shows only the inputs the chosen period needs: one picker for daily, year (and month)
        /// combos for yearly and monthly, both pickers with the "~" label for a custom range. Daily
        /// mode lifts the end picker's minimum and resets the start picker's maximum to today, so
        /// bounds left over from a custom range do not restrict the single day.
        /// </summary>
        private void Ranges_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;

            if (comboBox.SelectedIndex == (int)SearchPeriod.Daily)
            {
                this.StartDatePicker.Visible = true;
                this.EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;
                this.StartDatePicker.MaxDate = DateTime.Today;
                this.Wave.Visible = false;
                this.EndDatePicker.Visible = false;
                this.Years.Visible = false;
                this.Monthes.Visible = false;
            }
            else if (comboBox.SelectedIndex == (int)SearchPeriod.Monthly)
            {
                this.StartDatePicker.Visible = false;
                this.Wave.Visible = false;
                this.EndDatePicker.Visible = false;
                this.Years.Visible = true;
                this.Monthes.Visible = true;
            }
            else if (comboBox.SelectedIndex == (int)SearchPeriod.Yearly)
            {
                this.StartDatePicker.Visible = false;
                this.Wave.Visible = false;
                this.EndDatePicker.Visible = false;
                this.Years.Visible = true;
                this.Monthes.Visible = false;
            }
            else if (comboBox.SelectedIndex == (int)SearchPeriod.Period)
            {
                this.StartDatePicker.Visible = true;
                this.Wave.Visible = true;
                this.EndDatePicker.Visible = true;
                this.Years.Visible = false;
                this.Monthes.Visible = false;
            }
        }

        /// <summary>
        /// Grows the drop-down to the widest building name and never shrinks it, because the loop
        /// starts from the current DropDownWidth. The scroll bar width is added only when there are
        /// more items than MaxDropDownItems. For example, a 150-pixel name plus a 17-pixel scroll
        /// bar gives 167.
        /// </summary>
        private void Buildings_DropDown(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            int width = comboBox.DropDownWidth;
            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;
            int vertScrollBarWidth =
                (comboBox.Items.Count > comboBox.MaxDropDownItems)
                ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (Building b in comboBox.Items)
            {
                newWidth = (int)g.MeasureString(b.BuildingName, font).Width
                    + vertScrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            g.Dispose();
            comboBox.DropDownWidth = width;
        }

        /// <summary>
        /// Resizes the box to fit the selected name, plus scroll bar width and 20 pixels of
        /// padding. It then reloads the meter groups, because they belong to the building.
        /// </summary>
        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;
            var selectedItem = (Building)comboBox.SelectedItem;
            if (selectedItem != null)
            {
                comboBox.Width =
                    (int)g.MeasureString(selectedItem.BuildingName, font).Width
                    + SystemInformation.VerticalScrollBarWidth
                    + 20;
            }
            g.Dispose();
            this.InitializeMeterGroups();
        }

        /// <summary>
        /// Same widening rule as Buildings_DropDown, measured on MeterGroupName.
        /// </summary>
        private void MeterGroups_DropDown(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            int width = comboBox.DropDownWidth;
            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;
            int vertScrollBarWidth =
                (comboBox.Items.Count > comboBox.MaxDropDownItems)
                ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (MeterGroup b in comboBox.Items)
            {
                newWidth = (int)g.MeasureString(b.MeterGroupName, font).Width
                    + vertScrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            g.Dispose();
            comboBox.DropDownWidth = width;
        }

        /// <summary>
        /// Only resizes the box; changing the group does not search until Search is clicked or a
        /// refresh arrives.
        /// </summary>
        private void MeterGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;
            var selectedItem = (MeterGroup)comboBox.SelectedItem;
            if (selectedItem != null)
            {
                comboBox.Width =
                    (int)g.MeasureString(selectedItem.MeterGroupName, font).Width
                    + SystemInformation.VerticalScrollBarWidth
                    + 20;
            }
            g.Dispose();
        }

        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        private void Export_Click(object sender, EventArgs e)
        {
            Exporting();
        }

        /// <summary>
        /// Moves the first chart area's X cursor to the pointer. The true argument rounds it to the
        /// nearest data interval, so the line snaps to a bar.
        /// </summary>
        private void TrendChart_MouseMove(object sender, MouseEventArgs e)
        {
            this.TrendChart.HitTest(e.X, e.Y);
            var point = new Point(e.X, e.Y);
            this.TrendChart.ChartAreas[0].CursorX.SetCursorPixelPosition(point, true);
        }

        /// <summary>
        /// The refresh event may arrive off the UI thread, so BeginInvoke queues the work onto it
        /// without blocking the sender. AutoDateSet runs before Searching so that any
        /// rolled-forward date is already in place for the new range.
        /// </summary>
        private void MainForm_RaiseRefreshEvent(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                    AutoDateSet();
                    Searching();
                }));
            }
            else
            {
                AutoDateSet();
                Searching();
            }
        }

        #region Initialize

        /// <summary>
        /// Start inserts at toolbar index 10, just after the date label and before "~". End then
        /// inserts at 12, which after the first insert lies between "~" and the year box. The
        /// toolbar ends up reading: label, start, "~", end, years, months. Both pickers are capped
        /// at today, so the future cannot be picked.
        /// </summary>
        private void InitializeDatePicker()
        {
            StartDatePicker = new DateTimePicker()
            {
                Name="StartDatePicker",
                Value = DateTime.Today,
                Width = 170
            };
            StartDatePicker.ValueChanged += StartDatePicker_ValueChanged;

            EndDatePicker = new DateTimePicker()
            {
                Name = "EndDatePicker",
                Value = DateTime.Today,
                Width = 170
            };
            EndDatePicker.ValueChanged += EndDatePicker_ValueChanged;

            StartDatePicker.MaxDate = DateTime.Today;
            EndDatePicker.MaxDate = DateTime.Today;

            SearchToolStrip.Items.Insert(10, new ToolStripControlHost(StartDatePicker));
            SearchToolStrip.Items.Insert(12, new ToolStripControlHost(EndDatePicker));
        }

        /// <summary>
        /// Years hold 101 entries from BaseYear onward; months hold 1 to 12, so month index = month
        /// - 1. Value stays the int that CalculateDateRange later casts back.
        /// </summary>
        private void InitializeYearAndMonth()
        {
            var baseYear = Program.SettingsManager.Settings.BaseYear;
            var endYear = baseYear + 100;
            _YearsDataSource = new List<CustomValue>();
            for (int i = baseYear; i <= endYear; i++)
            {
                _YearsDataSource.Add(new CustomValue
                {
                    Name = Helper.YearToString(i),
                    Value = i
                });
            }

            _MonthesDataSource = new List<CustomValue>();
            for (int i = 1; i <= 12; i++)
            {
                _MonthesDataSource.Add(new CustomValue
                {
                    Name = Helper.MonthToShortString(i),
                    Value = i
                });
            }

            this.Years.ComboBox.DataSource = _YearsDataSource;
            this.Years.ComboBox.DisplayMember = "Name";
            this.Years.ComboBox.ValueMember = "Value";

            this.Monthes.ComboBox.DataSource = _MonthesDataSource;
            this.Monthes.ComboBox.DisplayMember = "Name";
            this.Monthes.ComboBox.ValueMember = "Value";
        }

        /// <summary>
        /// An empty Guid in the settings means no saved building, so the combo keeps its default
        /// first item.
        /// </summary>
        private void InitializeBuildings()
        {
            this.Buildings.ComboBox.DataSource = ConsumptionAnalysisByGroupViewModel.GetBuildings();
            this.Buildings.ComboBox.DisplayMember = "BuildingName";
            this.Buildings.ComboBox.ValueMember = "BuildingId";
            if (Program.SettingsManager.Settings.BuildingId != Guid.Empty)
            {
                this.Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
            }
        }

        /// <summary>
        /// Search is enabled only when the selected building has at least one meter group, and the
        /// Alert label appears when it has none. With no building selected, Search is disabled and
        /// Alert is left as it was.
        /// </summary>
        private void InitializeMeterGroups()
        {
            var selectedBuilding = (Building)Buildings.SelectedItem;
            if (selectedBuilding != null)
            {
                this.MeterGroups.ComboBox.DataSource = ConsumptionAnalysisByGroupViewModel.GetMeterGroups(selectedBuilding.BuildingId);
                this.MeterGroups.ComboBox.DisplayMember = "MeterGroupName";
                this.MeterGroups.ComboBox.ValueMember = "MeterGroupId";

                if (MeterGroups.Items.Count > 0)
                {
                    Alert.Visible = false;
                    Search.Enabled = true;
                }
                else
                {
                    Alert.Visible = true;
                    Search.Enabled = false;
                }
            }
            else
            {
                Search.Enabled = false;
            }
        }

        #endregion

        /// <summary>
        /// Called at the start of every search so that no stale points remain, even when the search
        /// then stops because there is no building or group.
        /// </summary>
        private void ClearChartData()
        {
            foreach (var item in this.RatioChart.Series)
            {
                item.Points.Clear();
            }

            foreach (var item in this.TrendChart.Series)
            {
                item.Points.Clear();
            }
        }

        /// <summary>
        /// Builds the half-open range [_FromTime, _ToTime). Daily 2024-03-05 gives 03-05 to 03-06.
        /// Monthly with February 2024 gives 02-01 to 03-01. Yearly 2024 gives 2024-01-01 to
        /// 2025-01-01. For a custom range, one day is added to the end date so that the end date
        /// itself is included. With no matching index, both fields keep their previous values.
        /// </summary>
        private void CalculateDateRange()
        {
            if (Ranges.SelectedIndex == (int)SearchPeriod.Daily)
            {
                _FromTime = StartDatePicker.Value.Date;
                _ToTime = _FromTime.AddDays(1);
            }
            else if (Ranges.SelectedIndex == (int)SearchPeriod.Monthly)
            {
                _FromTime = new DateTime(
                    (int)((CustomValue)Years.SelectedItem).Value,
                    (int)((CustomValue)Monthes.SelectedItem).Value,
                    1);
                _ToTime = _FromTime.AddMonths(1);
            }
            else if (Ranges.SelectedIndex == (int)SearchPeriod.Yearly)
            {
                _FromTime = new DateTime(
                    (int)((CustomValue)Years.SelectedItem).Value,
                    1,
                    1);
                _ToTime = _FromTime.AddYears(1);
            }
            else if (Ranges.SelectedIndex == (int)SearchPeriod.Period)
            {
                _FromTime = StartDatePicker.Value.Date;
                _ToTime = EndDatePicker.Value.Date;
                _ToTime = _ToTime.AddDays(1);
            }
        }

        /// <summary>
        /// The comparison table is given the period from the Ranges index, so that it can label its
        /// previous and past values to match.
        /// </summary>
        private void BindDataToControl()
        {
            this.TotalConsumption.ActualValue = _ViewModel.Consumption.Total;
            this.ConsumptionComparisonTable.Period = (SearchPeriod)Ranges.SelectedIndex;
            this.ConsumptionComparisonTable.PreviousValue = _ViewModel.FirstComparison;
            this.ConsumptionComparisonTable.PastValue = _ViewModel.SecondComparison;
        }

        private void BindDataToChart()
        {

            // 파이 차트
            RatioChart.Series[0].Points.Clear();
            // Each energy use becomes a slice only when it has a value, so uses with no data get
            // no slice or legend entry. A zero point is added first and its Y value set
            // afterwards. The label keywords print the value to one decimal and the slice's share
            // of the pie as a percentage.
            if (_ViewModel.Consumption.Cooling.HasValue)
            {
                var usage = Core.GetEnergyPurposeName(EnergyUse.Cooling);
                var index = RatioChart.Series[0].Points.AddXY(0, 0);
                RatioChart.Series[0].Points[index].Color = ThemeStyle.GetEneryUseColor(EnergyUse.Cooling);
                RatioChart.Series[0].Points[index].Label = usage + "\n#VALY{N1}kWh\n(#PERCENT{P1})";
                RatioChart.Series[0].Points[index].LegendText = usage;
                RatioChart.Series[0].Points[index].YValues[0] = _ViewModel.Consumption.Cooling.Value;
            }

            if (_ViewModel.Consumption.Heating.HasValue)
            {
                var usage = Core.GetEnergyPurposeName(EnergyUse.Heating);
                var index = RatioChart.Series[0].Points.AddXY(0, 0);
                RatioChart.Series[0].Points[index].Color = ThemeStyle.GetEneryUseColor(EnergyUse.Heating);
                RatioChart.Series[0].Points[index].Label = usage + "\n#VALY{N1}kWh\n(#PERCENT{P1})";
                RatioChart.Series[0].Points[index].LegendText = usage;
                RatioChart.Series[0].Points[index].YValues[0] = _ViewModel.Consumption.Heating.Value;
            }

            if (_ViewModel.Consumption.HotWaterSupply.HasValue)
            {
                var usage = Core.GetEnergyPurposeName(EnergyUse.HotWaterSupply);
                var index = RatioChart.Series[0].Points.AddXY(0, 0);
                RatioChart.Series[0].Points[index].Color = ThemeStyle.GetEneryUseColor(EnergyUse.HotWaterSupply);
                RatioChart.Series[0].Points[index].Label = usage + "\n#VALY{N1}kWh\n(#PERCENT{P1})";
                RatioChart.Series[0].Points[index].LegendText = usage;
                RatioChart.Series[0].Points[index].YValues[0] = _ViewModel.Consumption.HotWaterSupply.Value;
            }

            if (_ViewModel.Consumption.Ventilation.HasValue)
            {
                var usage = Core.GetEnergyPurposeName(EnergyUse.Ventilation);
                var index = RatioChart.Series[0].Points.AddXY(0, 0);
                RatioChart.Series[0].Points[index].Color = ThemeStyle.GetEneryUseColor(EnergyUse.Ventilation);
                RatioChart.Series[0].Points[index].Label = usage + "\n#VALY{N1}kWh\n(#PERCENT{P1})";
                RatioChart.Series[0].Points[index].LegendText = usage;
                RatioChart.Series[0].Points[index].YValues[0] = _ViewModel.Consumption.Ventilation.Value;
            }

            if (_ViewModel.Consumption.Lighting.HasValue)
            {
                var usage = Core.GetEnergyPurposeName(EnergyUse.Lighting);
                var index = RatioChart.Series[0].Points.AddXY(0, 0);
                RatioChart.Series[0].Points[index].Color = ThemeStyle.GetEneryUseColor(EnergyUse.Lighting);
                RatioChart.Series[0].Points[index].Label = usage + "\n#VALY{N1}kWh\n(#PERCENT{P1})";
                RatioChart.Series[0].Points[index].LegendText = usage;
                RatioChart.Series[0].Points[index].YValues[0] = _ViewModel.Consumption.Lighting.Value;
            }

            if (_ViewModel.Consumption.ElectricHeat.HasValue)
            {
                var usage = Core.GetEnergyPurposeName(EnergyUse.ElectricHeat);
                var index = RatioChart.Series[0].Points.AddXY(0, 0);
                RatioChart.Series[0].Points[index].Color = ThemeStyle.GetEneryUseColor(EnergyUse.ElectricHeat);
                RatioChart.Series[0].Points[index].Label = usage + "\n#VALY{N1}kWh\n(#PERCENT{P1})";
                RatioChart.Series[0].Points[index].LegendText = usage;
                RatioChart.Series[0].Points[index].YValues[0] = _ViewModel.Consumption.ElectricHeat.Value;
            }

            if (_ViewModel.Consumption.Transit.HasValue)
            {
                var usage = Core.GetEnergyPurposeName(EnergyUse.Transit);
                var index = RatioChart.Series[0].Points.AddXY(0, 0);
                RatioChart.Series[0].Points[index].Color = ThemeStyle.GetEneryUseColor(EnergyUse.Transit);
                RatioChart.Series[0].Points[index].Label = usage + "\n#VALY{N1}kWh\n(#PERCENT{P1})";
                RatioChart.Series[0].Points[index].LegendText = usage;
                RatioChart.Series[0].Points[index].YValues[0] = _ViewModel.Consumption.Transit.Value;
            }

            if (_ViewModel.Consumption.Other.HasValue)
            {
                var usage = Core.GetEnergyPurposeName(EnergyUse.Other);
                var index = RatioChart.Series[0].Points.AddXY(0, 0);
                RatioChart.Series[0].Points[index].Color = ThemeStyle.GetEneryUseColor(EnergyUse.Other);
                RatioChart.Series[0].Points[index].Label = usage + "\n#VALY{N1}kWh\n(#PERCENT{P1})";
                RatioChart.Series[0].Points[index].LegendText = usage;
                RatioChart.Series[0].Points[index].YValues[0] = _ViewModel.Consumption.Other.Value;
            }

            ChartHelper.SafeUpdate(RatioChart);

            // 추이 차트

            bool isValueShowAsLabel = false;
            // Consumer names and values feed the bar series in the second chart area; count sets
            // how many points receive colour and legend settings below.
            var list = _ViewModel.Consumption.Consumers;
            var count = list.Count;
            var x = list.Select(s => s.Name).ToArray();
            var y = list.Select(s => s.Consumption).ToArray();

            string title;
            // Series 0 to 2 are the current, previous and same-period-last-year lines, renamed for
            // the period. Any period other than daily or monthly takes the yearly names and
            // disables series 2, leaving only two comparisons.
            if (Ranges.SelectedIndex == (int)SearchPeriod.Daily)
            {
                title = Helper.DateToString(_FromTime);
                TrendChart.Series[0].Name = Translation.TheDay;
                TrendChart.Series[1].Name = Translation.TheDayBefore;
                TrendChart.Series[2].Name = Translation.SameDayLastYear;
                TrendChart.Series[1].Enabled = true;
                TrendChart.Series[2].Enabled = true;

            }
            else if (Ranges.SelectedIndex == (int)SearchPeriod.Monthly)
            {
                title = Helper.YearAndMonthToString(_FromTime);
                TrendChart.Series[0].Name = Translation.CurrentMonth;
                TrendChart.Series[1].Name = Translation.PreviousMonth;
                TrendChart.Series[2].Name = Translation.SameMonthLastYear;
                TrendChart.Series[1].Enabled = true;
                TrendChart.Series[2].Enabled = true;

            }
            else
            {
                title = Helper.YearToString(_FromTime);
                TrendChart.Series[0].Name = Translation.CurrentYear;
                TrendChart.Series[1].Name = Translation.PreviousYear;
                TrendChart.Series[1].Enabled = true;
                TrendChart.Series[2].Enabled = false;

            }
            TrendChart.Titles[0].Text = "소비량 추이 (" + title + ")"; 
            TrendChart.Titles[1].Text = "항목별 소비량 (" + title + ")";


            // isValueShowAsLabel is false, so this always turns on value labels for the
            // current-period series.
            TrendChart.Series[0].IsValueShownAsLabel = !isValueShowAsLabel;
            // Series are bound by index, so they depend on the designer's order: three in
            // ChartArea1 and then the consumer bars in ChartArea2.
            TrendChart.Series[0].Points.DataBind(_ViewModel.ConsumptionPoints, "Name", "Value", null);
            TrendChart.Series[1].Points.DataBind(_ViewModel.PreviousPoints, "Name", "Value", null);
            TrendChart.Series[2].Points.DataBind(_ViewModel.PastPoints, "Name", "Value", null);

            // DataBindXY creates one point per consumer in list order, so point i matches list[i].
            // That lets the loop give each consumer a palette colour by index and its name as
            // legend text.
            TrendChart.Series[3].Points.DataBindXY(x, y);
            for (int i = 0; i < count; i++)
            {
                TrendChart.Series[3].Points[i].Color = ThemeStyle.GetPaletteColor(i);
                TrendChart.Series[3].Points[i].IsValueShownAsLabel = true;
                TrendChart.Series[3].Points[i].Label = "#VALY{N1}kWh";
                TrendChart.Series[3].Points[i].LegendText = list[i].Name;
            }

            ChartHelper.SafeUpdate(TrendChart);

        }

        /// <summary>
        /// UseItemStyleForSubItems is turned off so that each comparison cell keeps the colour
        /// GetSubItem gave it. Values show three decimals, and the two header captions change with
        /// the period. Yearly leaves the fourth caption blank because it has one comparison only,
        /// and a custom range blanks both.
        /// </summary>
        private void BindDataToTable()
        {
            ConsumptionTable.Items.Clear();
            _ViewModel.CompareValues.ForEach(f =>
            {
                ListViewItem item = new ListViewItem(f.Name);
                item.UseItemStyleForSubItems = false;
                item.SubItems.Add($"{f.Value:N3}");
                item.SubItems.Add(GetSubItem(f.Previous));
                item.SubItems.Add(GetSubItem(f.Past));
                ConsumptionTable.Items.Add(item);
            });

            if (Ranges.SelectedIndex == (int)SearchPeriod.Daily)
            {
                ConsumptionTable.Columns[2].Text =  Translation.UserControl1 + " (%)";
                ConsumptionTable.Columns[3].Text = Translation.UserControl2 + " (%)";
            }
            else if (Ranges.SelectedIndex == (int)SearchPeriod.Monthly)
            {
                ConsumptionTable.Columns[2].Text = Translation.UserControl3 + " (%)";
                ConsumptionTable.Columns[3].Text = Translation.UserControl4 + " (%)";
            }
            else if (Ranges.SelectedIndex == (int)SearchPeriod.Yearly)
            {
                ConsumptionTable.Columns[2].Text = Translation.UserControl5 + " (%)";
                ConsumptionTable.Columns[3].Text = "";
            }
            else if (Ranges.SelectedIndex == (int)SearchPeriod.Period)
            {
                ConsumptionTable.Columns[2].Text = "";
                ConsumptionTable.Columns[3].Text = "";
            }
        }

        /// <summary>
        /// Clearing and computing the range come first, because everything else reads _FromTime and
        /// _ToTime. Without both a building and a meter group, no view model is built: the charts
        /// stay empty while the total, comparison table and list keep their earlier contents. The
        /// three bind steps all read the new _ViewModel.
        /// </summary>
        private void Searching()
        {
            ClearChartData();
            CalculateDateRange();

            var building = (Building)Buildings.SelectedItem;
            var meterGroup = (MeterGroup)MeterGroups.SelectedItem;

            if (building != null && meterGroup != null)
            {
                var period = (SearchPeriod)Ranges.SelectedIndex;

                _ViewModel = new ConsumptionAnalysisByGroupViewModel(
                    meterGroup.MeterGroupId,
                    period,
                    _FromTime,
                    _ToTime);
                _SearchedRangeIndex = Ranges.SelectedIndex;

                BindDataToControl();
                BindDataToChart();
                BindDataToTable();
            }
        }

        /// <summary>
        /// The default name joins the page title and the current time as yyyyMMddHHmmss, for
        /// example a suffix of 20240305143000. Nothing is written unless the dialog returns OK.
        /// </summary>
        private void Exporting()
        {
            if (_ViewModel == null)
            {
                return;
            }
            ExportFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            ExportFileDialog.FileName = string.Format("{0} {1:yyyyMMddHHmmss}", PageTitle.Text, DateTime.Now);

            if (ExportFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Encoding.UTF8 writes a byte-order mark before the text, and false overwrites any
                // existing file.
                using (var sw = new StreamWriter(ExportFileDialog.FileName, false, Encoding.UTF8))
                {
                    sw.WriteLine(GetPageTitle());
                    sw.WriteLine(",,,,");

                    // Every row is padded with commas to five columns, so all sections line up in
                    // one grid.
                    sw.WriteLine($"전체 소비량(kWh),{_ViewModel.Consumption.Total},,,");
                    
                    if (_SearchedRangeIndex == (int)SearchPeriod.Daily)
                    {
                        sw.WriteLine($"{Translation.UserControl1}(%),{_ViewModel.FirstComparison},,,");
                        sw.WriteLine($"{Translation.UserControl2}(%),{_ViewModel.SecondComparison},,,");
                    }
                    else if (_SearchedRangeIndex == (int)SearchPeriod.Monthly)
                    {
                        sw.WriteLine($"{Translation.UserControl3}(%),{_ViewModel.FirstComparison},,,");
                        sw.WriteLine($"{Translation.UserControl4}(%),{_ViewModel.SecondComparison},,,");
                    }
                    else
                    {
                        sw.WriteLine($"{Translation.UserControl5}(%),{_ViewModel.FirstComparison},,,");
                    }

                    // Missing uses count as zero in the sum. The ratios below use nullable
                    // arithmetic, though, so a missing use gives a null ratio and an empty cell.
                    // For example, cooling 30 and heating 70 with the rest missing gives sum 100,
                    // ratios of 30 and 70, and blanks elsewhere.
                    var sum =
                        _ViewModel.Consumption.Cooling.GetValueOrDefault()
                        + _ViewModel.Consumption.Heating.GetValueOrDefault()
                        + _ViewModel.Consumption.HotWaterSupply.GetValueOrDefault()
                        + _ViewModel.Consumption.Ventilation.GetValueOrDefault()
                        + _ViewModel.Consumption.Lighting.GetValueOrDefault()
                        + _ViewModel.Consumption.ElectricHeat.GetValueOrDefault()
                        + _ViewModel.Consumption.Transit.GetValueOrDefault()
                        + _ViewModel.Consumption.Other.GetValueOrDefault();
                    var cooling = 
                        (_ViewModel.Consumption.Cooling * 100) 
                        / sum;
                    var heating = 
                        (_ViewModel.Consumption.Heating * 100) 
                        / sum;
                    var hotwatersupply = 
                        (_ViewModel.Consumption.HotWaterSupply * 100) 
                        / sum;
                    var ventilation = 
                        (_ViewModel.Consumption.Ventilation * 100) 
                        / sum;
                    var lighting = 
                        (_ViewModel.Consumption.Lighting * 100) 
                        / sum;
                    var electricheat = 
                        (_ViewModel.Consumption.ElectricHeat * 100) 
                        / sum;
                    var transit = 
                        (_ViewModel.Consumption.Transit * 100) 
                        / sum;
                    var other = 
                        (_ViewModel.Consumption.Other * 100) 
                        / sum;
                    sw.WriteLine(",,,,");
                    sw.WriteLine("용도별 소비량,,,,");
                    sw.WriteLine($"{Translation.Cooling}(kWh),{_ViewModel.Consumption.Cooling},{Translation.Ratio}(%),{cooling},");
                    sw.WriteLine($"{Translation.Heating}(kWh),{_ViewModel.Consumption.Heating},{Translation.Ratio}(%),{heating},");
                    sw.WriteLine($"{Translation.HotWater}(kWh),{_ViewModel.Consumption.HotWaterSupply},{Translation.Ratio}(%),{hotwatersupply},");
                    sw.WriteLine($"{Translation.Ventilation}(kWh),{_ViewModel.Consumption.Ventilation},{Translation.Ratio}(%),{ventilation},");
                    sw.WriteLine($"{Translation.Light}(kWh),{_ViewModel.Consumption.Lighting},{Translation.Ratio}(%),{lighting},");
                    sw.WriteLine($"{Translation.Outlet}(kWh),{_ViewModel.Consumption.ElectricHeat},{Translation.Ratio}(%),{electricheat},");
                    sw.WriteLine($"{Translation.Transit}(kWh),{_ViewModel.Consumption.Transit},{Translation.Ratio}(%),{transit},");
                    sw.WriteLine($"{Translation.Other}(kWh),{_ViewModel.Consumption.Other},{Translation.Ratio}(%),{other},");

                    sw.WriteLine(",,,,");
                    sw.WriteLine("항목별 소비량,,,,");
                    StringBuilder sb = new StringBuilder();
                    // The header matches the data rows: consumer, value, ratio, then the period's
                    // two comparisons; the yearly header lists one comparison and ends in a
                    // trailing comma.
                    if (_SearchedRangeIndex == (int)SearchPeriod.Daily)
                    {
                        sb.Append($"{Translation.EnergyConsumer},");
                        sb.Append($"{Translation.Consumption} (kWh),");
                        sb.Append($"{Translation.Ratio} (%),");
                        sb.Append($"{Translation.UserControl1} (%),");
                        sb.Append($"{Translation.UserControl2} (%)");
                    }
                    else if (_SearchedRangeIndex == (int)SearchPeriod.Monthly)
                    {
                        sb.Append($"{Translation.EnergyConsumer},");
                        sb.Append($"{Translation.Consumption} (kWh),");
                        sb.Append($"{Translation.Ratio} (%),");
                        sb.Append($"{Translation.UserControl3} (%),");
                        sb.Append($"{Translation.UserControl4} (%)");

                    }
                    else
                    {
                        sb.Append($"{Translation.EnergyConsumer},");
                        sb.Append($"{Translation.Consumption} (kWh),");
                        sb.Append($"{Translation.Ratio} (%),");
                        sb.Append($"{Translation.UserControl5} (%),");
                    }
                    sw.WriteLine(sb.ToString());
                    for (int i = 0; i < _ViewModel.CompareValues.Count; i++)
                    {
                        var consumer = _ViewModel.CompareValues[i];
                        // Each consumer's share is taken against the overall total rather than the
                        // sum of energy uses. For example, 25 kWh of a 200 kWh total gives 12.5.
                        var ratio = (consumer.Value * 100) / _ViewModel.Consumption.Total;

                        sw.WriteLine($"{consumer.Name},{consumer.Value},{ratio},{consumer.Previous},{consumer.Past}");
                    }


                    sw.WriteLine(",,,,");
                    sw.WriteLine("소비량 추이,,,,");
                    sb.Clear();
                    // Header for the trend section: the time-axis caption followed by the period's
                    // series names, padded to the same width as the rows below.
                    if (_SearchedRangeIndex == (int)SearchPeriod.Daily)
                    {
                        sb.Append($"{Translation.Time},");
                        sb.Append($"{Translation.TheDay}(kWh),");
                        sb.Append($"{Translation.TheDayBefore}(kWh),");
                        sb.Append($"{Translation.SameDayLastYear}(kWh),");
                    }
                    else if (_SearchedRangeIndex == (int)SearchPeriod.Monthly)
                    {
                        sb.Append($"{Translation.Day},");
                        sb.Append($"{Translation.CurrentMonth}(kWh),");
                        sb.Append($"{Translation.PreviousMonth}(kWh),");
                        sb.Append($"{Translation.SameMonthLastYear}(kWh),");

                    }
                    else
                    {
                        sb.Append($"{Translation.Month},");
                        sb.Append($"{Translation.CurrentYear}(kWh),");
                        sb.Append($"{Translation.PreviousYear}(kWh),,");
                    }
                    sw.WriteLine(sb.ToString());
                    // Rows are indexed by position, so PreviousPoints and PastPoints must hold at
                    // least as many points as ConsumptionPoints. Yearly rows write one comparison
                    // and pad with ",,", and any other period writes only name and value.
                    for (int i = 0; i < _ViewModel.ConsumptionPoints.Count; i++)
                    {
                        StringBuilder value = new StringBuilder();
                        value.Append(_ViewModel.ConsumptionPoints[i].Name + ",");
                        value.Append($"{_ViewModel.ConsumptionPoints[i].Value},");
                        if (_SearchedRangeIndex == (int)SearchPeriod.Daily)
                        {
                            value.Append($"{_ViewModel.PreviousPoints[i].Value},");
                            value.Append($"{_ViewModel.PastPoints[i].Value},");
                        }
                        else if (_SearchedRangeIndex == (int)SearchPeriod.Monthly)
                        {
                            value.Append($"{_ViewModel.PreviousPoints[i].Value},");
                            value.Append($"{_ViewModel.PastPoints[i].Value},");
                        }
                        else if (_SearchedRangeIndex == (int)SearchPeriod.Yearly)
                        {
                            value.Append($"{_ViewModel.PreviousPoints[i].Value},,");
                        }
                        else
                        {
                            value.Append($",,");
                        }
                        sw.WriteLine(value.ToString());
                    }
                }

                // Logged as an information alarm with the saved path, then confirmed to the user;
                // both happen only after the writer has closed the file.
                Program.AlarmManager.Report(this, AlarmSource.DataExport, AlarmLevel.Information, Translation.FileSave + " : '" + ExportFileDialog.FileName + "'");
                AppMessageBox.Show(Translation.FileSave, Translation.LogSource11, MessageBoxButtons.OK, MessageBoxIcon.Information);
            
            }
        }

        /// <summary>
        /// In the custom range, one second is taken off the exclusive end so the title shows the
        /// last day included. For example, an end of 03-08 00:00 prints as 03-07 23:59:59. The
        /// trailing commas pad the title row to five columns.
        /// </summary>
        private string GetPageTitle()
        {
            string date;
            if (_SearchedRangeIndex == (int)SearchPeriod.Daily)
            {
                date = Helper.DateToString(_FromTime);
            }
            else if (_SearchedRangeIndex == (int)SearchPeriod.Monthly)
            {
                date = Helper.YearAndMonthToString(_FromTime);
            }
            else if (_SearchedRangeIndex == (int)SearchPeriod.Yearly)
            {
                date = Helper.YearToString(_FromTime);
            }
            else
            {
                date = Helper.DateToString(_FromTime, _ToTime.AddSeconds(-1));
            }

            return PageTitle.Text + " (" + date + "),,,,";
        }

        /// <summary>
        /// Positive changes get an up arrow in the same colour as the comparison table's
        /// IncreaseColor. Negative changes get a down arrow in its DecreaseColor, with the sign
        /// removed, so -4.2 shows as "▼ 4.2%". Zero shows a dash in the form's colour, and a
        /// missing comparison shows "-%".
        /// </summary>
        private ListViewItem.ListViewSubItem GetSubItem(double? value)
        {
            var item = new ListViewItem.ListViewSubItem();
            if (value.HasValue)
            {
                if (value.Value > 0.0)
                {
                    item.ForeColor = Color.FromArgb(217, 63, 114);
                    item.Text = String.Format("▲ {0:N1}%", value);
                }
                else if (value.Value < 0.0)
                {
                    item.ForeColor = Color.FromArgb(53, 192, 156);
                    item.Text = String.Format("▼ {0:N1}%", value * -1);
                }
                else
                {
                    item.ForeColor = this.ForeColor;
                    item.Text = String.Format("- {0:N1}%", value);
                }
            }
            else
            {
                item.ForeColor = this.ForeColor;
                item.Text = "-%";
            }

            return item;
        }

        /// <summary>
        /// Acts only in the first ten minutes after midnight and only when AutoRefresh is set, so
        /// that a refresh just after a day, month or year change searches the new period. In daily
        /// mode the end picker moves first. Its handler lifts the start picker's maximum to today,
        /// which lets the start move to today without going past its old maximum. The end minimum
        /// is then reset. Monthly and yearly pick list indexes as year - BaseYear and month - 1.
        /// Custom becomes yesterday to today.
        /// </summary>
        private void AutoDateSet()
        {
            DateTime now = DateTime.Now;

            //자정 0시 ~ 10분이면 Start~End 날짜 세팅
            if (now.Hour == 0 && now.Minute < 10)
            {
                if (Ranges.SelectedIndex == (int)SearchPeriod.Daily)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        EndDatePicker.MaxDate = DateTime.Today;
                        EndDatePicker.Value = DateTime.Today;
                        StartDatePicker.Value = DateTime.Today;
                        EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;

                    }
                }
                else if (Ranges.SelectedIndex == (int)SearchPeriod.Monthly)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        int baseYear = Program.SettingsManager.Settings.BaseYear;
                        Years.SelectedIndex = DateTime.Today.Year - baseYear;
                        Monthes.SelectedIndex = DateTime.Today.Month - 1;
                    }
                }
                else if (Ranges.SelectedIndex == (int)SearchPeriod.Yearly)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        Years.SelectedIndex = DateTime.Today.Year - Program.SettingsManager.Settings.BaseYear;
                    }
                }
                else if (Ranges.SelectedIndex == (int)SearchPeriod.Period)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        EndDatePicker.MaxDate = DateTime.Today;
                        StartDatePicker.MaxDate = DateTime.Today;
                        StartDatePicker.Value = DateTime.Today.AddDays(-1);
                        EndDatePicker.Value = DateTime.Today;
                        EndDatePicker.MinDate = DateTime.Today;

                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// form release its own resources.
        /// </summary>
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
        /// Several later reads depend on choices made here. The Ranges items' order is the index
        /// compared against SearchPeriod. The TrendChart series order 0 to 3 and the titles order 0
        /// to 1 are used by index in BindDataToChart. ConsumptionTable's four columns are
        /// relabelled by index in BindDataToTable. The toolbar item order fixes where
        /// InitializeDatePicker inserts the pickers.
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            ChartArea chartArea2 = new ChartArea();
            Legend legend1 = new Legend();
            Legend legend2 = new Legend();
            Series series1 = new Series();
            Series series2 = new Series();
            Series series3 = new Series();
            Series series4 = new Series();
            Title title1 = new Title();
            Title title2 = new Title();
            ChartArea chartArea3 = new ChartArea();
            Legend legend3 = new Legend();
            Series series5 = new Series();
            Title title3 = new Title();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConsumptionAnalysisByGroupForm));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.PageTitle = new Label();
            this.panel2 = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.TrendChart = new Chart();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.panel10 = new Panel();
            this.label52 = new Label();
            this.ConsumptionComparisonTable = new ComparisonTable();
            this.TotalConsumption = new ValueLabel();
            this.RatioChart = new Chart();
            this.ConsumptionTable = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.SearchToolStrip = new ToolStrip();
            this.toolStripLabel2 = new ToolStripLabel();
            this.Ranges = new ToolStripComboBox();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripLabel1 = new ToolStripLabel();
            this.Buildings = new ToolStripComboBox();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripLabel3 = new ToolStripLabel();
            this.MeterGroups = new ToolStripComboBox();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripLabel6 = new ToolStripLabel();
            this.Wave = new ToolStripLabel();
            this.Years = new ToolStripComboBox();
            this.Monthes = new ToolStripComboBox();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.Search = new ToolStripButton();
            this.Export = new ToolStripButton();
            this.Alert = new ToolStripLabel();
            this.ExportFileDialog = new SaveFileDialog();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(this.TrendChart)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            this.panel10.SuspendLayout();
            ((ISupportInitialize)(this.RatioChart)).BeginInit();
            this.SearchToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.PageTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Location = new Point(12, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(1394, 979);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // PageTitle
            // 
            this.PageTitle.Anchor = AnchorStyles.Left;
            this.PageTitle.Font = new Font("맑은 고딕", 15.75F, FontStyle.Bold);
            this.PageTitle.Image = Properties.Resources.icons8_combo_chart_24;
            this.PageTitle.ImageAlign = ContentAlignment.MiddleLeft;
            this.PageTitle.ImeMode = ImeMode.NoControl;
            this.PageTitle.Location = new Point(3, 0);
            this.PageTitle.Name = "PageTitle";
            this.PageTitle.Size = new Size(239, 30);
            this.PageTitle.TabIndex = 0;
            this.PageTitle.Text = "수요처별 소비량 분석";
            this.PageTitle.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tableLayoutPanel2);
            this.panel2.Controls.Add(this.SearchToolStrip);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(3, 40);
            this.panel2.Margin = new Padding(3, 10, 3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1388, 936);
            this.panel2.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.TrendChart, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel2, 0, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 43);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(1388, 893);
            this.tableLayoutPanel2.TabIndex = 16;
            // 
            // TrendChart
            // 
            this.TrendChart.BorderlineColor = SystemColors.ControlLight;
            this.TrendChart.BorderlineDashStyle = ChartDashStyle.Solid;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Font = new Font("맑은 고딕", 9.75F);
            chartArea1.AxisX.MajorGrid.LineColor = Color.LightGray;
            chartArea1.AxisX.Title = "시간";
            chartArea1.AxisX.TitleFont = new Font("맑은 고딕", 9.75F);
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.LabelStyle.Format = "{N1}";
            chartArea1.AxisY.MajorGrid.LineColor = Color.LightGray;
            chartArea1.AxisY.Title = "소비량 (kWh)";
            chartArea1.AxisY.TitleFont = new Font("맑은 고딕", 9.75F);
            chartArea1.Name = "ChartArea1";
            chartArea2.AxisX.IsStartedFromZero = false;
            chartArea2.AxisX.LabelStyle.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            chartArea2.AxisX.MajorGrid.LineColor = Color.LightGray;
            chartArea2.AxisX.TitleFont = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            chartArea2.AxisY.LabelStyle.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            chartArea2.AxisY.LabelStyle.Format = "{N1}";
            chartArea2.AxisY.MajorGrid.LineColor = Color.LightGray;
            chartArea2.AxisY.Title = "소비량 (kWh)";
            chartArea2.AxisY.TitleFont = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            chartArea2.Name = "ChartArea2";
            this.TrendChart.ChartAreas.Add(chartArea1);
            this.TrendChart.ChartAreas.Add(chartArea2);
            this.TrendChart.Dock = DockStyle.Fill;
            legend1.Alignment = StringAlignment.Center;
            legend1.DockedToChartArea = "ChartArea1";
            legend1.Docking = Docking.Bottom;
            legend1.Font = new Font("맑은 고딕", 9.75F);
            legend1.IsDockedInsideChartArea = false;
            legend1.IsTextAutoFit = false;
            legend1.Name = "Legend1";
            legend2.Alignment = StringAlignment.Center;
            legend2.DockedToChartArea = "ChartArea2";
            legend2.Docking = Docking.Bottom;
            legend2.Enabled = false;
            legend2.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            legend2.IsDockedInsideChartArea = false;
            legend2.IsTextAutoFit = false;
            legend2.LegendItemOrder = LegendItemOrder.ReversedSeriesOrder;
            legend2.Name = "Legend2";
            this.TrendChart.Legends.Add(legend1);
            this.TrendChart.Legends.Add(legend2);
            this.TrendChart.Location = new Point(589, 0);
            this.TrendChart.Margin = new Padding(0);
            this.TrendChart.Name = "TrendChart";
            series1.ChartArea = "ChartArea1";
            series1.Color = Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(192)))), ((int)(((byte)(156)))));
            series1.Font = new Font("Consolas", 9.75F, FontStyle.Bold);
            series1.IsValueShownAsLabel = true;
            series1.LabelFormat = "{N1}";
            series1.Legend = "Legend1";
            series1.Name = "당일";
            series1.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
            series1.XValueType = ChartValueType.String;
            series2.BorderWidth = 2;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = SeriesChartType.Line;
            series2.Color = Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(87)))), ((int)(((byte)(123)))));
            series2.Legend = "Legend1";
            series2.MarkerSize = 9;
            series2.MarkerStyle = MarkerStyle.Circle;
            series2.Name = "전일";
            series2.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
            series2.XValueType = ChartValueType.String;
            series3.BorderDashStyle = ChartDashStyle.Dash;
            series3.BorderWidth = 2;
            series3.ChartArea = "ChartArea1";
            series3.ChartType = SeriesChartType.Line;
            series3.Color = Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(206)))), ((int)(((byte)(73)))));
            series3.Legend = "Legend1";
            series3.MarkerSize = 9;
            series3.MarkerStyle = MarkerStyle.Circle;
            series3.Name = "전년동일";
            series3.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
            series3.XValueType = ChartValueType.String;
            series4.ChartArea = "ChartArea2";
            series4.Font = new Font("Consolas", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            series4.IsValueShownAsLabel = true;
            series4.LabelFormat = "{N1}";
            series4.Legend = "Legend2";
            series4.Name = "소비량";
            series4.Palette = ChartColorPalette.BrightPastel;
            series4.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
            series4.XValueType = ChartValueType.String;
            this.TrendChart.Series.Add(series1);
            this.TrendChart.Series.Add(series2);
            this.TrendChart.Series.Add(series3);
            this.TrendChart.Series.Add(series4);
            this.TrendChart.Size = new Size(799, 893);
            this.TrendChart.TabIndex = 3;
            this.TrendChart.Text = "chart1";
            title1.DockedToChartArea = "ChartArea1";
            title1.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            title1.IsDockedInsideChartArea = false;
            title1.Name = "Title1";
            title1.Text = "소비량 추이";
            title2.DockedToChartArea = "ChartArea2";
            title2.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold);
            title2.IsDockedInsideChartArea = false;
            title2.Name = "Title2";
            title2.Text = "항목별 소비량";
            this.TrendChart.Titles.Add(title1);
            this.TrendChart.Titles.Add(title2);
            this.TrendChart.MouseMove += new MouseEventHandler(this.TrendChart_MouseMove);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoScroll = true;
            this.flowLayoutPanel2.Controls.Add(this.panel10);
            this.flowLayoutPanel2.Controls.Add(this.RatioChart);
            this.flowLayoutPanel2.Controls.Add(this.ConsumptionTable);
            this.flowLayoutPanel2.Dock = DockStyle.Fill;
            this.flowLayoutPanel2.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new Point(0, 0);
            this.flowLayoutPanel2.Margin = new Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new Size(589, 893);
            this.flowLayoutPanel2.TabIndex = 0;
            this.flowLayoutPanel2.WrapContents = false;
            // 
            // panel10
            // 
            this.panel10.BackColor = Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.panel10.Controls.Add(this.label52);
            this.panel10.Controls.Add(this.ConsumptionComparisonTable);
            this.panel10.Controls.Add(this.TotalConsumption);
            this.panel10.Location = new Point(0, 0);
            this.panel10.Margin = new Padding(0, 0, 3, 3);
            this.panel10.Name = "panel10";
            this.panel10.Size = new Size(583, 222);
            this.panel10.TabIndex = 5;
            // 
            // label52
            // 
            this.label52.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.label52.BackColor = Color.Transparent;
            this.label52.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold);
            this.label52.ForeColor = Color.White;
            this.label52.ImeMode = ImeMode.NoControl;
            this.label52.Location = new Point(5, 5);
            this.label52.Margin = new Padding(5, 5, 5, 0);
            this.label52.Name = "label52";
            this.label52.Size = new Size(573, 28);
            this.label52.TabIndex = 7;
            this.label52.Text = "전체 소비량";
            this.label52.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ConsumptionComparisonTable
            // 
            this.ConsumptionComparisonTable.DecreaseColor = Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(192)))), ((int)(((byte)(156)))));
            this.ConsumptionComparisonTable.ForeColor = SystemColors.ControlLight;
            this.ConsumptionComparisonTable.IncreaseColor = Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(63)))), ((int)(((byte)(114)))));
            this.ConsumptionComparisonTable.Location = new Point(179, 60);
            this.ConsumptionComparisonTable.Margin = new Padding(3, 10, 3, 10);
            this.ConsumptionComparisonTable.Name = "ConsumptionComparisonTable";
            this.ConsumptionComparisonTable.PastValue = null;
            this.ConsumptionComparisonTable.Period = SearchPeriod.Daily;
            this.ConsumptionComparisonTable.PreviousValue = null;
            this.ConsumptionComparisonTable.Size = new Size(224, 60);
            this.ConsumptionComparisonTable.TabIndex = 6;
            // 
            // TotalConsumption
            // 
            this.TotalConsumption.ActualValue = null;
            this.TotalConsumption.Font = new Font("Consolas", 27.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.TotalConsumption.ForeColor = Color.White;
            this.TotalConsumption.Location = new Point(5, 133);
            this.TotalConsumption.Margin = new Padding(8);
            this.TotalConsumption.Name = "TotalConsumption";
            this.TotalConsumption.Size = new Size(573, 52);
            this.TotalConsumption.StringFormat = "N3";
            this.TotalConsumption.TabIndex = 5;
            this.TotalConsumption.TextAlign = ContentAlignment.MiddleCenter;
            this.TotalConsumption.Unit = "kWh";
            // 
            // RatioChart
            // 
            this.RatioChart.BackColor = Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            chartArea3.BackColor = Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            chartArea3.Name = "ChartArea1";
            this.RatioChart.ChartAreas.Add(chartArea3);
            legend3.Alignment = StringAlignment.Center;
            legend3.BackColor = Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            legend3.Font = new Font("맑은 고딕", 9.75F);
            legend3.ForeColor = Color.White;
            legend3.IsTextAutoFit = false;
            legend3.Name = "Legend1";
            this.RatioChart.Legends.Add(legend3);
            this.RatioChart.Location = new Point(0, 228);
            this.RatioChart.Margin = new Padding(0, 3, 3, 3);
            this.RatioChart.Name = "RatioChart";
            series5.ChartArea = "ChartArea1";
            series5.ChartType = SeriesChartType.Pie;
            series5.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            series5.LabelForeColor = Color.White;
            series5.Legend = "Legend1";
            series5.Name = "항목 별";
            this.RatioChart.Series.Add(series5);
            this.RatioChart.Size = new Size(583, 326);
            this.RatioChart.TabIndex = 7;
            this.RatioChart.Text = "RatioChart";
            title3.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            title3.ForeColor = Color.White;
            title3.Name = "Title1";
            title3.Text = "용도별 소비량";
            this.RatioChart.Titles.Add(title3);
            // 
            // ConsumptionTable
            // 
            this.ConsumptionTable.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.ConsumptionTable.FullRowSelect = true;
            this.ConsumptionTable.HideSelection = false;
            this.ConsumptionTable.Location = new Point(0, 560);
            this.ConsumptionTable.Margin = new Padding(0, 3, 3, 0);
            this.ConsumptionTable.MultiSelect = false;
            this.ConsumptionTable.Name = "ConsumptionTable";
            this.ConsumptionTable.Size = new Size(583, 283);
            this.ConsumptionTable.TabIndex = 6;
            this.ConsumptionTable.UseCompatibleStateImageBehavior = false;
            this.ConsumptionTable.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "항목";
            this.columnHeader1.Width = 193;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "소비량 (kWh)";
            this.columnHeader2.Width = 130;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "전일 대비 (%)";
            this.columnHeader3.Width = 120;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "전년동일 대비 (%)";
            this.columnHeader4.Width = 120;
            // 
            // SearchToolStrip
            // 
            this.SearchToolStrip.AllowMerge = false;
            this.SearchToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.SearchToolStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel2,
            this.Ranges,
            this.toolStripSeparator4,
            this.toolStripLabel1,
            this.Buildings,
            this.toolStripSeparator3,
            this.toolStripLabel3,
            this.MeterGroups,
            this.toolStripSeparator2,
            this.toolStripLabel6,
            this.Wave,
            this.Years,
            this.Monthes,
            this.toolStripSeparator1,
            this.Search,
            this.Export,
            this.Alert});
            this.SearchToolStrip.Location = new Point(0, 0);
            this.SearchToolStrip.Name = "SearchToolStrip";
            this.SearchToolStrip.Padding = new Padding(15, 10, 15, 10);
            this.SearchToolStrip.Size = new Size(1388, 43);
            this.SearchToolStrip.TabIndex = 0;
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.toolStripLabel2.Margin = new Padding(3, 1, 3, 2);
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(31, 20);
            this.toolStripLabel2.Text = "구분";
            // 
            // Ranges
            // 
            this.Ranges.AutoSize = false;
            this.Ranges.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Ranges.Items.AddRange(new object[] {
            "일별",
            "월별",
            "년별"});
            this.Ranges.Name = "Ranges";
            this.Ranges.Size = new Size(63, 23);
            this.Ranges.SelectedIndexChanged += new EventHandler(this.Ranges_SelectedIndexChanged);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Margin = new Padding(3, 0, 3, 0);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 23);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.toolStripLabel1.Margin = new Padding(3, 1, 3, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(31, 20);
            this.toolStripLabel1.Text = "건물";
            // 
            // Buildings
            // 
            this.Buildings.AutoSize = false;
            this.Buildings.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Buildings.Margin = new Padding(3, 0, 3, 0);
            this.Buildings.Name = "Buildings";
            this.Buildings.Size = new Size(180, 23);
            this.Buildings.DropDown += new EventHandler(this.Buildings_DropDown);
            this.Buildings.SelectedIndexChanged += new EventHandler(this.Buildings_SelectedIndexChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new Padding(3, 0, 3, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 23);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.toolStripLabel3.Margin = new Padding(3, 1, 3, 2);
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new Size(43, 20);
            this.toolStripLabel3.Text = "수요처";
            // 
            // MeterGroups
            // 
            this.MeterGroups.AutoSize = false;
            this.MeterGroups.DropDownStyle = ComboBoxStyle.DropDownList;
            this.MeterGroups.DropDownWidth = 140;
            this.MeterGroups.Margin = new Padding(3, 0, 3, 0);
            this.MeterGroups.Name = "MeterGroups";
            this.MeterGroups.Size = new Size(140, 23);
            this.MeterGroups.DropDown += new EventHandler(this.MeterGroups_DropDown);
            this.MeterGroups.SelectedIndexChanged += new EventHandler(this.MeterGroups_SelectedIndexChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new Padding(3, 0, 3, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 23);
            // 
            // toolStripLabel6
            // 
            this.toolStripLabel6.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.toolStripLabel6.Margin = new Padding(3, 1, 3, 2);
            this.toolStripLabel6.Name = "toolStripLabel6";
            this.toolStripLabel6.Size = new Size(31, 20);
            this.toolStripLabel6.Text = "날짜";
            // 
            // Wave
            // 
            this.Wave.Margin = new Padding(3, 1, 3, 2);
            this.Wave.Name = "Wave";
            this.Wave.Size = new Size(15, 20);
            this.Wave.Text = "~";
            // 
            // Years
            // 
            this.Years.AutoSize = false;
            this.Years.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Years.Margin = new Padding(3, 0, 3, 0);
            this.Years.Name = "Years";
            this.Years.Size = new Size(63, 23);
            // 
            // Monthes
            // 
            this.Monthes.AutoSize = false;
            this.Monthes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Monthes.Margin = new Padding(3, 0, 3, 0);
            this.Monthes.Name = "Monthes";
            this.Monthes.Size = new Size(56, 23);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new Padding(3, 0, 3, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 23);
            // 
            // Search
            // 
            this.Search.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.Search.Image = Properties.Resources.Search_glyph71GrayNoHalo_16x;
            this.Search.ImageTransparentColor = Color.Magenta;
            this.Search.Margin = new Padding(3, 1, 3, 2);
            this.Search.Name = "Search";
            this.Search.Size = new Size(51, 20);
            this.Search.Text = "조회";
            this.Search.Click += new EventHandler(this.Search_Click);
            // 
            // Export
            // 
            this.Export.Alignment = ToolStripItemAlignment.Right;
            this.Export.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.Export.Image = Properties.Resources.ASX_TransferDownload_blue_16x;
            this.Export.ImageTransparentColor = Color.Magenta;
            this.Export.Margin = new Padding(3, 1, 3, 2);
            this.Export.Name = "Export";
            this.Export.Size = new Size(75, 20);
            this.Export.Text = "내보내기";
            this.Export.Click += new EventHandler(this.Export_Click);
            // 
            // Alert
            // 
            this.Alert.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.Alert.ForeColor = Color.Maroon;
            this.Alert.Image = Properties.Resources.StatusWarning_16x;
            this.Alert.LinkColor = Color.Maroon;
            this.Alert.Margin = new Padding(3, 1, 3, 2);
            this.Alert.Name = "Alert";
            this.Alert.Size = new Size(166, 20);
            this.Alert.Text = "등록된 수요처가 없습니다.";
            this.Alert.Visible = false;
            this.Alert.VisitedLinkColor = Color.Maroon;
            // 
            // ExportFileDialog
            // 
            this.ExportFileDialog.DefaultExt = "csv";
            this.ExportFileDialog.Filter = "CSV (쉼표로 분리) (*.csv)|*.csv";
            // 
            // ConsumptionAnalysisByGroupForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1418, 1003);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "ConsumptionAnalysisByGroupForm";
            this.Text = "수요처별 소비량 분석";
            this.FormClosing += new FormClosingEventHandler(this.ConsumptionAnalysisByGroupForm_FormClosing);
            this.Shown += new EventHandler(this.ConsumptionAnalysisByGroupForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.TrendChart)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            ((ISupportInitialize)(this.RatioChart)).EndInit();
            this.SearchToolStrip.ResumeLayout(false);
            this.SearchToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
