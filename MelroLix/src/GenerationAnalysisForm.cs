/*
 * Loads and shows electricity and heat production for one building over a chosen day, month, year
 * or date range, and can write the same figures to a CSV file. Searching is the single path for a
 * query: it computes a half-open time window from the toolbar controls, builds a new view model
 * for the selected building, then fills the summary labels, the pie chart and the two-area trend
 * chart from it. The results of the last search are kept in fields, and Exporting reads them
 * later. The form runs a search when it is first shown, when the user clicks Search, and when the
 * parent MainForm raises its refresh event. Near midnight, AutoDateSet can move the selection to
 * the current period before that refresh search runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MelroLix.Properties;
using MelroLix.ViewModels;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class GenerationAnalysisForm : Form
    {
        /// <summary>
        /// The two date pickers are created in code rather than in the designer and are placed in
        /// SearchToolStrip by InitializeDatePicker, so they exist only after the constructor runs.
        /// </summary>
        private DateTimePicker StartDatePicker;
        private DateTimePicker EndDatePicker;

        /// <summary>
        /// Year and month lists are bound to the Years and Monthes combos; each item's Value is the
        /// year number or the month number (1–12).
        /// </summary>
        private List<CustomValue> _yearsDataSource;
        private List<CustomValue> _monthesDataSource;
        /// <summary>
        /// Start of the query window, inclusive; _toTime is its exclusive end. CalculateDateRange
        /// sets both, and the chart titles and the export both read them.
        /// </summary>
        private DateTime _fromTime;
        private DateTime _toTime;
        /// <summary>
        /// Range mode of the search that built _viewModel. The export's rows follow it, since the
        /// comparison lists of the view model differ by mode.
        /// </summary>
        private int _searchedRangeIndex;
        /// <summary>
        /// Holds the view model of the most recent search; it stays null until Searching finds a
        /// selected building, and Exporting reads it as it is.
        /// </summary>
        private GenerationAnalysisViewModel _viewModel;
        /// <summary>
        /// Tells which sources the selected building has; it gates the geothermal and fuel-cell
        /// rows, pie slices and trend series.
        /// </summary>
        private RenewableEnergyAvailability _renewableEnergyAvailability;
        /// <summary>
        /// The parent is kept so FormClosing can detach from the same MainForm event that the
        /// constructor attached to.
        /// </summary>
        private Form _parent;

        /// <summary>
        /// The designer controls must exist before the date pickers are inserted into the tool
        /// strip and before the combos are bound, so InitializeComponent has to come first.
        /// </summary>
        public GenerationAnalysisForm(Form parent)
        {
            InitializeComponent();
            ChartHelper.PrepareAll(this);
            InitializeDatePicker();
            InitializeYearAndMonth();
            InitializeBuildings();
            InitializeCharts();
            // The parent must be a MainForm; otherwise the cast on the next line throws and the
            // refresh event is never attached.
            _parent = parent;
            ((MainForm)parent).RaiseRefreshEvent += MainForm_RaiseRefreshEvent;
        }

        /// <summary>
        /// Setting Ranges to index 0 raises Ranges_SelectedIndexChanged, so the toolbar starts in
        /// the single-day layout before the first search runs.
        /// </summary>
        private void GenerationAnalysisForm_Shown(object sender, EventArgs e)
        {
            Ranges.SelectedIndex = 0;
            // Selecting by value works because ValueMember is "Value"; the current year must fall
            // within BaseYear..BaseYear+100 for the selection to take effect.
            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Monthes.ComboBox.SelectedValue = DateTime.Today.Month;
            Searching();
        }

        /// <summary>
        /// Detaching from the parent's refresh event stops MainForm from calling Searching on a
        /// form that is closing.
        /// </summary>
        private void GenerationAnalysisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            StartDatePicker.ValueChanged -= StartDatePicker_ValueChanged;
            EndDatePicker.ValueChanged -= EndDatePicker_ValueChanged;
            ((MainForm)_parent).RaiseRefreshEvent -= MainForm_RaiseRefreshEvent;
        }

        /// <summary>
        /// Keeps the range valid (start ≤ end): whenever the start changes, the end picker cannot
        /// go earlier than it. EndDatePicker_ValueChanged keeps the mirror rule by capping the
        /// start at the end.
        /// </summary>
        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            var control = sender as DateTimePicker;
            EndDatePicker.MinDate = control.Value;
        }

        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            var control = sender as DateTimePicker;
            StartDatePicker.MaxDate = control.Value;
        }

        /// <summary>
        /// The combo index is cast straight to SearchPeriod elsewhere, so the order of the Ranges
        /// items must match that enum. This handler only shows or hides toolbar items: one picker
        /// for a day, year and month for a month, year alone for a year, two pickers with the Wave
        /// label between them for a range.
        /// </summary>
        private void Ranges_SelectedIndexChanged(object sender, EventArgs e)
        {
            var control = sender as ToolStripComboBox;
            if (control.SelectedIndex == 0)
            {
                StartDatePicker.Visible = true;
                // In single-day mode there is no end date, so the lower bound left on the end
                // picker by range mode is removed, and the start is capped at today again.
                EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;
                StartDatePicker.MaxDate = DateTime.Today;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = false;
                Monthes.Visible = false;
            }
            else if (control.SelectedIndex == 1)
            {
                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = true;
            }
            else if (control.SelectedIndex == 2)
            {
                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = false;
            }
            else if (control.SelectedIndex == 3)
            {
                StartDatePicker.Visible = true;
                Wave.Visible = true;
                EndDatePicker.Visible = true;
                Years.Visible = false;
                Monthes.Visible = false;
            }
        }

        /// <summary>
        /// Widens the drop-down list to fit the longest building name. It only ever grows, because
        /// it starts from the current DropDownWidth.
        /// </summary>
        private void Buildings_DropDown(object sender, EventArgs e)
        {
            var control = sender as ToolStripComboBox;
            var dropDownWidth = control.DropDownWidth;
            var gfx = control.ComboBox.CreateGraphics();
            var font = control.Font;
            int vertScrollBarWidth;
            // The scroll bar appears only when there are more items than MaxDropDownItems, so its
            // width is added only in that case.
            if (control.Items.Count > control.MaxDropDownItems)
                vertScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            else
                vertScrollBarWidth = 0;

            int newWidth;
            foreach (Building item in control.Items)
            {
                // Example: a name that measures 180 px, with 20 items and MaxDropDownItems 8,
                // gives 180 + 17 = 197 px on a system with 17 px scroll bars.
                newWidth = (int)gfx.MeasureString(item.BuildingName, font).Width + vertScrollBarWidth;
                if (dropDownWidth < newWidth)
                    dropDownWidth = newWidth;
            }

            gfx.Dispose();
            control.DropDownWidth = dropDownWidth;
        }

        /// <summary>
        /// Resizes the combo itself to the selected name's width plus a scroll bar width and a
        /// fixed 20 px, so the chosen building is not cut off.
        /// </summary>
        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            var control = sender as ToolStripComboBox;
            var gfx = control.ComboBox.CreateGraphics();
            var font = control.Font;
            var dataItem = (Building)control.SelectedItem;
            if (dataItem != null)
            {
                control.Width = (int)gfx.MeasureString(dataItem.BuildingName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
            }
            gfx.Dispose();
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
        /// Moves the vertical cursor line of both chart areas to the mouse x position, so the
        /// comparison chart and the per-source chart mark the same category together.
        /// </summary>
        private void TrendChart_MouseMove(object sender, MouseEventArgs e)
        {
            TrendChart.HitTest(e.X, e.Y);
            var pt = new Point(e.X, e.Y);
            TrendChart.ChartAreas[0].CursorX.SetCursorPixelPosition(pt, true);
            TrendChart.ChartAreas[1].CursorX.SetCursorPixelPosition(pt, true);
        }

        /// <summary>
        /// The refresh event may be raised off the UI thread. BeginInvoke queues the work on the
        /// form's thread without blocking the raiser, and AutoDateSet runs before Searching so a
        /// refresh just after midnight already queries the new period.
        /// </summary>
        private void MainForm_RaiseRefreshEvent(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((Action)(() =>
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
        private void InitializeDatePicker()
        {
            // Both pickers start at today and are capped at today, so no future date can be
            // chosen.
            StartDatePicker = new DateTimePicker() { Name = "StartDatePicker", Value = DateTime.Today, Width = 170 };
            StartDatePicker.ValueChanged += StartDatePicker_ValueChanged;

            EndDatePicker = new DateTimePicker() { Name = "EndDatePicker", Value = DateTime.Today, Width = 170 };
            EndDatePicker.ValueChanged += EndDatePicker_ValueChanged;
            StartDatePicker.MaxDate = DateTime.Today;
            EndDatePicker.MaxDate = DateTime.Today;

            // Insert positions are counted on the designer's item list: StartDatePicker at 7
            // pushes Wave to 8, then EndDatePicker at 9 lands after Wave. The result reads label,
            // start, Wave, end, Years, Monthes. Reordering the designer items shifts both
            // positions.
            SearchToolStrip.Items.Insert(7, new ToolStripControlHost(StartDatePicker));
            SearchToolStrip.Items.Insert(9, new ToolStripControlHost(EndDatePicker));
        }

        private void InitializeYearAndMonth()
        {
            int baseYear = Program.SettingsManager.Settings.BaseYear;
            // The year list covers 101 years inclusive; for example, BaseYear 2015 gives 2015
            // through 2115.
            int endYear = baseYear + 100;

            _yearsDataSource = new List<CustomValue>();
            for (int i = baseYear; i <= endYear; i++)
            {
                _yearsDataSource.Add(new CustomValue { Name = Helper.YearToString(i), Value = i });
            }

            _monthesDataSource = new List<CustomValue>();
            for (int i = 1; i <= 12; i++)
            {
                _monthesDataSource.Add(new CustomValue { Name = Helper.MonthToShortString(i), Value = i });
            }

            // DisplayMember shows the formatted name, while ValueMember lets code select by the
            // plain number through SelectedValue.
            Years.ComboBox.DataSource = _yearsDataSource;
            Years.ComboBox.DisplayMember = "Name";
            Years.ComboBox.ValueMember = "Value";

            Monthes.ComboBox.DataSource = _monthesDataSource;
            Monthes.ComboBox.DisplayMember = "Name";
            Monthes.ComboBox.ValueMember = "Value";
        }

        private void InitializeBuildings()
        {
            // Buildings are bound with BuildingId as the value, so the building stored in settings
            // can be preselected by its id.
            Buildings.ComboBox.DataSource = GenerationAnalysisViewModel.Buildings;
            Buildings.ComboBox.DisplayMember = "BuildingName";
            Buildings.ComboBox.ValueMember = "BuildingId";

            if (Program.SettingsManager.Settings.BuildingId != Guid.Empty)
            {
                Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
            }
        }

        /// <summary>
        /// Series 0–2 are the period-comparison series in the first chart area. Series 3–6 are the
        /// per-source stacked columns in the second area, in the order solar, geothermal, fuel
        /// cell, fuel-cell heat; BindDataToChart uses the same indices.
        /// </summary>
        private void InitializeCharts()
        {
            RatioChart.Titles[0].Text = Translation.RatioByProduction;

            TrendChart.ChartAreas[1].AxisX.Title = Translation.Time;
            TrendChart.ChartAreas[0].AxisY.Title = Translation.Production + " (kWh)";
            TrendChart.ChartAreas[1].AxisY.Title = Translation.Production + " (kWh)";

            TrendChart.Series[3].Name = Translation.Solar;
            TrendChart.Series[4].Name = Translation.Geothermal;
            TrendChart.Series[5].Name = Translation.FuelCell;
            TrendChart.Series[6].Name = Translation.FuelCellCal;

            TrendChart.Series[3].Color = ThemeStyle.Solar;
            TrendChart.Series[4].Color = ThemeStyle.Geothermal;
            TrendChart.Series[5].Color = ThemeStyle.FuelCell;
            TrendChart.Series[6].Color = ThemeStyle.FuelCellHeat;
        }
        #endregion
        #region Date Method
        /// <summary>
        /// Only the trend chart is cleared here; the pie series is cleared at the start of
        /// BindDataToChart.
        /// </summary>
        private void ClearChartData()
        {
            foreach (var series in TrendChart.Series)
            {
                series.Points.Clear();
            }
        }

        /// <summary>
        /// Every window is half-open, [_fromTime, _toTime). If no branch matches, both fields keep
        /// their previous values.
        /// </summary>
        private void CalculateDateRange()
        {
            //일간
            if (Ranges.SelectedIndex == (int)SearchPeriod.Daily)
            {
                _fromTime = StartDatePicker.Value.Date;
                // Example: 2024-03-05 gives 03-05 00:00 to 03-06 00:00.
                _toTime = _fromTime.AddDays(1);
            }
            //월간
            else if (Ranges.SelectedIndex == (int)SearchPeriod.Monthly)
            {
                // Example: year 2024 and month 2 give 2024-02-01 to 2024-03-01, so month length
                // and leap years come from AddMonths.
                _fromTime = new DateTime(((CustomValue)Years.SelectedItem).Value, ((CustomValue)Monthes.SelectedItem).Value, 1);
                _toTime = _fromTime.AddMonths(1);
            }
            //연간
            else if (Ranges.SelectedIndex == (int)SearchPeriod.Yearly)
            {
                _fromTime = new DateTime(((CustomValue)Years.SelectedItem).Value, 1, 1);
                _toTime = _fromTime.AddYears(1);
            }
            //기간검색
            else if (Ranges.SelectedIndex == (int)SearchPeriod.Period)
            {
                _fromTime = StartDatePicker.Value.Date;
                _toTime = EndDatePicker.Value.Date;
                // One day is added so the end day is included: 03-01 to 03-03 becomes [03-01,
                // 03-04).
                _toTime = _toTime.AddDays(1);
            }
        }
        #endregion
        #region Bind Method
        /// <summary>
        /// Fills the summary panel from the view model; it must run after Searching has set
        /// _viewModel and _renewableEnergyAvailability.
        /// </summary>
        private void BindDataToControl()
        {
            // There is one flag per row of tableLayoutPanel7, in row order solar, geothermal, fuel
            // cell, fuel-cell heat. Solar is always shown, and both fuel-cell rows follow the
            // single FuelCell flag.
            var rows = new[]
            {
                true,
                _renewableEnergyAvailability.Geothermal,
                _renewableEnergyAvailability.FuelCell,
                _renewableEnergyAvailability.FuelCell
            };
            RenewableEnergyDisplay.ConfigureRows(tableLayoutPanel7, rows);

            YieldComparisonTable.Period = (SearchPeriod)Ranges.SelectedIndex;
            YieldComparisonTable.PreviousValue = _viewModel.FirstComparison;
            YieldComparisonTable.PastValue = _viewModel.SecondComparison;

            TotalYield.ActualValue = _viewModel.EnergyYield.Total;
            Solar.ActualValue = _viewModel.EnergyYield.Solar;
            SolarRate.Value = _viewModel.SolarRate;
            // Geothermal and fuel-cell heat are shown in their kWh forms, so every figure on the
            // panel shares one unit.
            Geothermal.ActualValue = _viewModel.EnergyYield.GeothermalToKwh;
            GeothermalRate.Value = _viewModel.GeothermalRate;
            FuelCell.ActualValue = _viewModel.EnergyYield.FuelCell;
            FuelCellRate.Value = _viewModel.FuelCellRate;
            FuelCellHeat.ActualValue = _viewModel.EnergyYield.FuelCellHeatToKwh;
            FuelCellHeatRate.Value = _viewModel.FuelCellHeatRate;
        }

        /// <summary>
        /// Rebuilds the pie from scratch on every search, then sets trend series names, visibility
        /// and labels for the period before binding the point lists.
        /// </summary>
        private void BindDataToChart()
        {
            RatioChart.Series[0].Points.Clear();
            AddRatioPoint(Translation.Solar, _viewModel.EnergyYield.Solar, ThemeStyle.Solar);

            if (_renewableEnergyAvailability.Geothermal)
            {
                AddRatioPoint(Translation.Geothermal, _viewModel.EnergyYield.GeothermalToKwh, ThemeStyle.Geothermal);
            }

            if (_renewableEnergyAvailability.FuelCell)
            {
                AddRatioPoint(Translation.FuelCell, _viewModel.EnergyYield.FuelCell, ThemeStyle.FuelCell);
                AddRatioPoint(Translation.FuelCellCal, _viewModel.EnergyYield.FuelCellHeatToKwh, ThemeStyle.FuelCellHeat);
            }

            for (int i = 0; i < RatioChart.Series[0].Points.Count; i++)
            {
                var point = RatioChart.Series[0].Points[i];
                // Only slices with a positive value get a name, value and percent label. Example:
                // solar 30 and geothermal 90 show 25.0% and 75.0%, while a zero slice shows "-".
                if (point.YValues[0] > 0)
                    point.Label = point.LegendText + "\n#VALY{N1}kWh\n(#PERCENT{P1})";
                else
                    point.Label = "-";
            }
            ChartHelper.SafeUpdate(RatioChart);

            // Turns off the per-point value labels on the trend series, and is set only in
            // date-range mode.
            var is_UnitDay = false;
            string periodStr;
            //일간
            if (Ranges.SelectedIndex == (int)SearchPeriod.Daily)
            {
                periodStr = Helper.DateToString(_fromTime);
                TrendChart.Series[0].Name = Translation.TheDay;
                TrendChart.Series[1].Name = Translation.TheDayBefore;
                TrendChart.Series[2].Name = Translation.SameDayLastYear;
                TrendChart.Series[1].Enabled = true; //전일
                TrendChart.Series[2].Enabled = true; //전년 동일
            }
            //월간
            else if (Ranges.SelectedIndex == (int)SearchPeriod.Monthly)
            {
                periodStr = Helper.YearAndMonthToString(_fromTime);
                TrendChart.Series[0].Name = Translation.CurrentMonth;
                TrendChart.Series[1].Name = Translation.PreviousMonth;
                TrendChart.Series[2].Name = Translation.SameMonthLastYear;
                TrendChart.Series[1].Enabled = true; //전월
                TrendChart.Series[2].Enabled = true; //전년 동월

            }
            //연간
            else if (Ranges.SelectedIndex == (int)SearchPeriod.Yearly)
            {
                periodStr = Helper.YearToString(_fromTime);
                TrendChart.Series[0].Name = Translation.CurrentYear;
                TrendChart.Series[1].Name = Translation.PreviousYear;
                TrendChart.Series[1].Enabled = true; //전년
                // A yearly query has one comparison series (the previous year), so the third
                // comparison series is hidden.
                TrendChart.Series[2].Enabled = false; //전년 동일
            }
            else
            {
                // One second is taken off the exclusive end so the title shows the last included
                // day. Example: 03-04 00:00 shows as 03-03 23:59:59.
                periodStr = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));
                TrendChart.Series[0].Name = Translation.Production;
                TrendChart.Series[1].Enabled = false; //전일
                TrendChart.Series[2].Enabled = false; //전년 동일
                // Range mode also hides both comparison series and keeps only the production
                // series.
                is_UnitDay = true;
            }

            TrendChart.Titles[0].Text = Translation.EnergyProduction + " (" + periodStr + ")";
            TrendChart.Titles[1].Text = Translation.ProductionByRenewableEnergy + " (" + periodStr + ")";
            TrendChart.Series[0].IsValueShownAsLabel = !is_UnitDay;
            TrendChart.Series[3].IsValueShownAsLabel = !is_UnitDay;
            TrendChart.Series[4].IsValueShownAsLabel = !is_UnitDay;
            TrendChart.Series[5].IsValueShownAsLabel = !is_UnitDay;
            TrendChart.Series[6].IsValueShownAsLabel = !is_UnitDay;

            TrendChart.Series[3].Enabled = true;
            TrendChart.Series[4].Enabled = _renewableEnergyAvailability.Geothermal;
            TrendChart.Series[5].Enabled = _renewableEnergyAvailability.FuelCell;
            TrendChart.Series[6].Enabled = _renewableEnergyAvailability.FuelCell;
            // X values come from each point's Name and Y values from its Value; disabled series
            // are still bound.
            TrendChart.Series[0].Points.DataBind(_viewModel.EnergyYieldPoints, "Name", "Value", null);
            TrendChart.Series[1].Points.DataBind(_viewModel.PreviousPoints, "Name", "Value", null);
            TrendChart.Series[2].Points.DataBind(_viewModel.PastPoints, "Name", "Value", null);
            TrendChart.Series[3].Points.DataBind(_viewModel.SolarPoints, "Name", "Value", null);
            TrendChart.Series[4].Points.DataBind(_viewModel.GeothermalPoints, "Name", "Value", null);
            TrendChart.Series[5].Points.DataBind(_viewModel.FuelCellPoints, "Name", "Value", null);
            TrendChart.Series[6].Points.DataBind(_viewModel.FuelCellHeatPoints, "Name", "Value", null);

            ChartHelper.SafeUpdate(TrendChart);
        }

        /// <summary>
        /// Adds one pie slice and returns nothing. A null value becomes 0, so that slice gets the
        /// "-" label later; X is fixed at 0 because a pie uses only Y.
        /// </summary>
        private void AddRatioPoint(string name, double? value, Color color)
        {
            int index = RatioChart.Series[0].Points.AddXY(0, value ?? 0);
            var point = RatioChart.Series[0].Points[index];
            point.IsValueShownAsLabel = true;
            point.LegendText = name;
            point.Color = color;
        }
        #endregion
        #region Common Method
        /// <summary>
        /// Central query path used by Shown, Search, and the refresh event. The chart is cleared
        /// and the window recomputed before anything else; when no building is selected the trend
        /// chart stays empty, and the summary panel and pie keep their earlier content.
        /// </summary>
        private void Searching()
        {
            ClearChartData();
            CalculateDateRange();
            var data = (Building)Buildings.SelectedItem;
            if (data != null)
            {
                var period = (SearchPeriod)Ranges.SelectedIndex;
                _renewableEnergyAvailability = Core.GetRenewableEnergyAvailability(data.BuildingId);
                // A new view model is built per search from the building, period and half-open
                // window; both bind steps read only this instance.
                _viewModel = new GenerationAnalysisViewModel(data.BuildingId, period, _fromTime, _toTime);
                _searchedRangeIndex = Ranges.SelectedIndex;
                BindDataToControl();
                BindDataToChart();
            }
        }

        /// <summary>
        /// Writes the last search's figures as five-column CSV sections: title, source shares,
        /// total and comparisons, period trend, then the per-source trend. Rows are padded with
        /// trailing commas so every row has the same width.
        /// </summary>
        private void Exporting()
        {
            if (_viewModel == null)
                return;
            ExportFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // Example default name: the translated title followed by a timestamp such as
            // 20240305143000. The dialog's DefaultExt supplies .csv.
            ExportFileDialog.FileName = $"{Translation.ProductionAnalysis} {DateTime.Now:yyyyMMddHHmmss}";
            if (ExportFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The file is overwritten, not appended, and Encoding.UTF8 makes it start with a
                // UTF-8 byte order mark.
                using (var sw = new StreamWriter(ExportFileDialog.FileName, false, Encoding.UTF8))
                {
                    // Each share is the source's kWh × 100 / total. Example: solar 30 of a 120
                    // total gives 25.
                    var solarRate = _viewModel.EnergyYield.Solar * 100 / _viewModel.EnergyYield.Total;
                    var geothermalRate = _viewModel.EnergyYield.GeothermalToKwh * 100 / _viewModel.EnergyYield.Total;
                    var fuelcellRate = _viewModel.EnergyYield.FuelCell * 100 / _viewModel.EnergyYield.Total;
                    var fuelcellHeatRate = _viewModel.EnergyYield.FuelCellHeatToKwh * 100 / _viewModel.EnergyYield.Total;

                    sw.WriteLine(GetPageTitle());
                    sw.WriteLine(",,,,");
                    sw.WriteLine(Translation.RatioByProduction + ",,,,");
                    sw.WriteLine($"{Translation.Solar}(kWh),{_viewModel.EnergyYield.Solar},{Translation.Ratio}(%),{solarRate},");
                    sw.WriteLine($"{Translation.Geothermal}(kWh),{_viewModel.EnergyYield.GeothermalToKwh},{Translation.Ratio}(%),{geothermalRate},");
                    sw.WriteLine($"{Translation.FuelCell}(kWh),{_viewModel.EnergyYield.FuelCell},{Translation.Ratio}(%),{fuelcellRate},");
                    sw.WriteLine($"{Translation.FuelCellCal}(kWh),{_viewModel.EnergyYield.FuelCellHeatToKwh},{Translation.Ratio}(%),{fuelcellHeatRate},");
                    sw.WriteLine(",,,,");
                    sw.WriteLine($"{Translation.EnergyProduction}(kWh),{_viewModel.EnergyYield.Total},,,");
                    if (_searchedRangeIndex == (int)SearchPeriod.Daily)
                    {
                        // The comparison rows depend on the period: two rows for day, month and
                        // range, one for a year, matching the one or two comparison values.
                        sw.WriteLine($"{Translation.UserControl1}(%),{_viewModel.FirstComparison},,,");
                        sw.WriteLine($"{Translation.UserControl2}(%),{_viewModel.SecondComparison},,,");
                    }
                    else if (_searchedRangeIndex == (int)SearchPeriod.Monthly)
                    {
                        sw.WriteLine($"{Translation.UserControl3}(%),{_viewModel.FirstComparison},,,");
                        sw.WriteLine($"{Translation.UserControl4}(%),{_viewModel.SecondComparison},,,");
                    }
                    else if (_searchedRangeIndex == (int)SearchPeriod.Yearly)
                    {
                        sw.WriteLine($"{Translation.UserControl5}(%),{_viewModel.FirstComparison},,,");
                    }
                    else if (_searchedRangeIndex == (int)SearchPeriod.Period)
                    {
                        sw.WriteLine($"{Translation.UserControl6}(%),{_viewModel.FirstComparison},,,");
                        sw.WriteLine($"{Translation.UserControl7}(%),{_viewModel.SecondComparison},,,");
                    }
                    sw.WriteLine(",,,,");
                    sw.WriteLine(Translation.EnergyProduction + ",,,,");
                    if (_searchedRangeIndex == (int)SearchPeriod.Daily)
                    {
                        sw.WriteLine(Translation.Time + "," + Translation.TheDay + "(kWh)," + Translation.TheDayBefore + "(kWh)," + Translation.SameDayLastYear + "(kWh),");
                    }
                    else if (_searchedRangeIndex == (int)SearchPeriod.Monthly)
                    {
                        sw.WriteLine(Translation.Day + "," + Translation.CurrentMonth + "(kWh)," + Translation.PreviousMonth + "(kWh)," + Translation.SameMonthLastYear + "(kWh),");
                    }
                    else if (_searchedRangeIndex == (int)SearchPeriod.Yearly)
                    {
                        sw.WriteLine(Translation.Month + "," + Translation.CurrentYear + "(kWh)," + Translation.PreviousYear + "(kWh),,");
                    }
                    else if (_searchedRangeIndex == (int)SearchPeriod.Period)
                    {
                        sw.WriteLine(Translation.Time + "," + Translation.Production + "(kWh),,,");
                    }
                    // Every row takes its time label and value from EnergyYieldPoints. The day and
                    // month branches index PreviousPoints and PastPoints with the same i, so those
                    // lists need at least as many entries.
                    for (int i = 0; i < _viewModel.EnergyYieldPoints.Count; i++)
                    {
                        var temp = new StringBuilder();
                        temp.Append(_viewModel.EnergyYieldPoints[i].Name + ",");
                        temp.Append(_viewModel.EnergyYieldPoints[i].Value + ",");
                        if (_searchedRangeIndex == (int)SearchPeriod.Daily)
                        {
                            temp.Append(_viewModel.PreviousPoints[i].Value + ",");
                            temp.Append(_viewModel.PastPoints[i].Value + ",");
                        }
                        else if (_searchedRangeIndex == (int)SearchPeriod.Monthly)
                        {
                            temp.Append(_viewModel.PreviousPoints[i].Value + ",");
                            temp.Append(_viewModel.PastPoints[i].Value + ",");
                        }
                        else if (_searchedRangeIndex == (int)SearchPeriod.Yearly)
                        {
                            // The yearly row has one comparison value; the extra comma keeps the
                            // five-column width.
                            temp.Append(_viewModel.PreviousPoints[i].Value + ",,");
                        }
                        else
                        {
                            temp.Append(",,");
                        }

                        sw.WriteLine(temp.ToString());
                    }
                    sw.WriteLine(",,,,");
                    sw.WriteLine(Translation.ProductionByRenewableEnergy + ",,,,");
                    sw.WriteLine(Translation.Time + "," + Translation.Solar + "(kWh)," + Translation.Geothermal + "(kWh)," + Translation.FuelCell + "(kWh)," + Translation.FuelCellCal + "(kWh)");
                    // The loop is bounded by EnergyYieldPoints.Count while reading the four
                    // per-source lists, so each must be at least that long. The time label comes
                    // from SolarPoints.
                    for (int i = 0; i < _viewModel.EnergyYieldPoints.Count; i++)
                    {
                        var temp = new StringBuilder();
                        temp.Append(_viewModel.SolarPoints[i].Name + ",");
                        temp.Append(_viewModel.SolarPoints[i].Value + ",");
                        temp.Append(_viewModel.GeothermalPoints[i].Value + ",");
                        temp.Append(_viewModel.FuelCellPoints[i].Value + ",");
                        temp.Append(_viewModel.FuelCellHeatPoints[i].Value);

                        sw.WriteLine(temp.ToString());
                    }
                }

                // Reporting and the message box come after the using block, so they happen only
                // once the file has been written and closed.
                Program.AlarmManager.Report(this, AlarmSource.DataExport, AlarmLevel.Information, Translation.FileSave + " : '" + ExportFileDialog.FileName + "'");
                AppMessageBox.Show(Translation.FileSave, Translation.LogSource11, MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }

        /// <summary>
        /// Builds the CSV title row from the page caption and the same period text the chart titles
        /// use, padded to five columns.
        /// </summary>
        private string GetPageTitle()
        {
            string periodStr;
            if (_searchedRangeIndex == (int)SearchPeriod.Daily)
            {
                periodStr = Helper.DateToString(_fromTime);
            }
            else if (_searchedRangeIndex == (int)SearchPeriod.Monthly)
            {
                periodStr = Helper.YearAndMonthToString(_fromTime);
            }
            else if (_searchedRangeIndex == (int)SearchPeriod.Yearly)
            {
                periodStr = Helper.YearToString(_fromTime);
            }
            else
            {
                // As in the chart title, one second is taken off the exclusive end so the last
                // included day is shown.
                periodStr = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));
            }

            return PageTitle.Text + " (" + periodStr + "),,,,";
        }

        /// <summary>
        /// Acts only during the first ten minutes after midnight (00:00–00:09) and only when
        /// AutoRefresh is on. It moves the current selection to the new day, month or year so the
        /// search that follows shows the current period.
        /// </summary>
        private void AutoDateSet()
        {
            DateTime cDate = DateTime.Now;

            if (cDate.Hour == 0 && cDate.Minute < 10) //날짜 자동교체
            {
                if (Ranges.SelectedIndex == 0) 
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        // The end is set before the start: its handler first raises the start's
                        // MaxDate to today, so the start can then take today. Resetting MinDate
                        // afterwards removes the lower bound that the start's handler puts on the
                        // end picker.
                        EndDatePicker.MaxDate = DateTime.Today;
                        EndDatePicker.Value = DateTime.Today;
                        StartDatePicker.Value = DateTime.Today;
                        EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;
                    }
                }

                else if (Ranges.SelectedIndex == 1)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        int baseYear = Program.SettingsManager.Settings.BaseYear;

                        // Index arithmetic works because the year list starts at BaseYear.
                        // Example: BaseYear 2015 in 2024 gives index 9; months map 1–12 to indices
                        // 0–11.
                        Years.SelectedIndex = DateTime.Today.Year - baseYear;
                        Monthes.SelectedIndex = DateTime.Today.Month - 1;
                    }
                }

                else if (Ranges.SelectedIndex == 2)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        Years.ComboBox.SelectedValue = DateTime.Today.Year;
                    }
                }
                else if (Ranges.SelectedIndex == 3)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        // Range mode is reset to yesterday through today, and the end picker's
                        // lower bound is set to today. As in day mode the end is set first, so
                        // the start's MaxDate is raised to today before the start moves.
                        EndDatePicker.MaxDate = DateTime.Today;
                        EndDatePicker.Value = DateTime.Today;
                        StartDatePicker.Value = DateTime.Today.AddDays(-1);
                        EndDatePicker.MinDate = DateTime.Today;
                    }
                }
            }
        }
        #endregion
    }
}
