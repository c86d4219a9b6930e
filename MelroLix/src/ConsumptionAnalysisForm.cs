/*
 * Analyses one building's energy use over a chosen window and shows it in summary labels, a pie of
 * shares and a two-area trend chart. The Ranges index (0 day, 1 month, 2 year, 3 custom range)
 * drives every step: Ranges_SelectedIndexChanged picks the visible inputs, CalculateDateRange
 * turns them into a half-open [_fromTime, _toTime) window, and Searching builds a new
 * ConsumptionAnalysisViewModel that BindDataToControl and BindDataToChart read. The two date
 * pickers are created in code and keep start ≤ end by moving each other's bounds. A refresh event
 * from the parent MainForm reruns the search after AutoDateSet may roll the selection to the new
 * day. Exporting writes the same view-model data to CSV and needs a completed search first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MelroLix.ViewModels;

namespace MelroLix
{
    public class ConsumptionAnalysisForm : Form
    {
        /// <summary>
        /// Created in InitializeDatePicker, not in InitializeComponent, so they exist only after
        /// the constructor calls it; StartDatePicker serves day mode and the start of a custom
        /// range.
        /// </summary>
        private DateTimePicker StartDatePicker;
        private DateTimePicker EndDatePicker;

        /// <summary>
        /// Years run from Settings.BaseYear to BaseYear + 100 in steps of one, so a year's combo
        /// index is year minus BaseYear, which AutoDateSet relies on.
        /// </summary>
        private List<CustomValue> _yearsDataSource;
        /// <summary>
        /// Months 1 to 12 in order, so a month's combo index is month minus 1.
        /// </summary>
        private List<CustomValue> _monthesDataSource;

        /// <summary>
        /// _fromTime is inclusive and _toTime is the exclusive start of the next period;
        /// CalculateDateRange sets both, and BindDataToChart and GetPageTitle build captions from
        /// them.
        /// </summary>
        private DateTime _fromTime;
        private DateTime _toTime;
        // Ranges index used by the last search, read by Exporting and GetPageTitle.
        private int _searchedRangeIndex;

        /// <summary>
        /// Replaced on each Searching that finds a selected building; it stays null until then, and
        /// Exporting reads it.
        /// </summary>
        private ConsumptionAnalysisViewModel _viewModel;
        /// <summary>
        /// Kept so FormClosing detaches from the same MainForm it subscribed to.
        /// </summary>
        private Form _parent;

        /// <summary>
        /// Order matters: InitializeComponent must create the toolstrip and charts before
        /// InitializeDatePicker inserts picker hosts by position and InitializeCharts adds the pie
        /// points. The parent is cast to MainForm, so any other Form type throws
        /// InvalidCastException here.
        /// </summary>
        public ConsumptionAnalysisForm(Form parent)
        {
            // 차트 및 컨트롤 초기화
            InitializeComponent();
            ChartHelper.PrepareAll(this);
            InitializeDatePicker();
            InitializeYearAndMonth();
            InitializeBuildings();
            InitializeCharts();

            _parent = parent;
            ((MainForm)parent).RaiseRefreshEvent += MainForm_RaiseRefreshEvent;
        }

        /// <summary>
        /// Setting Ranges.SelectedIndex to 0 raises Ranges_SelectedIndexChanged, which shows the
        /// day inputs. Years and Monthes are set by value, matching the Value members bound in
        /// InitializeYearAndMonth, and Searching runs last so the first query uses these
        /// selections.
        /// </summary>
        private void ConsumptionAnalysisForm_Shown(object sender, EventArgs e)
        {
            Ranges.SelectedIndex = 0;
            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Monthes.ComboBox.SelectedValue = DateTime.Today.Month;

            Searching();
        }

        /// <summary>
        /// Removing these handlers stops MainForm's refresh from calling into a closed form, and
        /// the parent's event no longer holds a reference to it.
        /// </summary>
        private void ConsumptionAnalysisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            StartDatePicker.ValueChanged -= StartDatePicker_ValueChanged;
            EndDatePicker.ValueChanged -= EndDatePicker_ValueChanged;
            ((MainForm)_parent).RaiseRefreshEvent -= MainForm_RaiseRefreshEvent;
        }

        /// <summary>
        /// Raising the end picker's MinDate to the chosen start keeps the end from falling before
        /// it; EndDatePicker_ValueChanged does the mirror step, so the pair holds start ≤ end.
        /// </summary>
        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker p = sender as DateTimePicker;
            EndDatePicker.MinDate = p.Value;
        }

        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker p = sender as DateTimePicker;
            StartDatePicker.MaxDate = p.Value;
        }

        /// <summary>
        /// Only switches which inputs are visible; no search runs until Search is clicked. The
        /// index mapping 0 to 3 is the same one CalculateDateRange, BindDataToChart, GetPageTitle
        /// and Exporting use.
        /// </summary>
        private void Ranges_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;

            if (comboBox.SelectedIndex == 0)
            {
                // 일간 검색

                StartDatePicker.Visible = true;
                // Clears any lower bound an earlier range selection left on the end picker; day
                // mode reads only StartDatePicker, capped at today.
                EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;
                StartDatePicker.MaxDate = DateTime.Today;
                
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = false;
                Monthes.Visible = false;
            }
            else if (comboBox.SelectedIndex == 1)
            {
                // 월간 검색

                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = true;
            }
            else if (comboBox.SelectedIndex == 2)
            {
                // 연간 검색

                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = false;
            }
            else if (comboBox.SelectedIndex == 3)
            {
                // 기간 검색

                StartDatePicker.Visible = true;
                Wave.Visible = true;
                EndDatePicker.Visible = true;
                Years.Visible = false;
                Monthes.Visible = false;
            }
        }

        /// <summary>
        /// Widens the drop-down list to fit the widest building name; it starts from the current
        /// DropDownWidth, so it only ever grows. Example: names measuring 140 and 210 pixels, more
        /// items than MaxDropDownItems and a 17-pixel scrollbar give 227.
        /// </summary>
        private void Buildings_DropDown(object sender, EventArgs e)
        {
            var cb = sender as ToolStripComboBox;
            int width = cb.DropDownWidth;
            Graphics g = cb.ComboBox.CreateGraphics();
            Font font = cb.Font;
            int vertScrollBarWidth;
            // The scrollbar width is added only when the list holds more items than it shows at
            // once, since only then does a vertical scrollbar take space.
            if (cb.Items.Count > cb.MaxDropDownItems)
                vertScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            else
                vertScrollBarWidth = 0;

            int newWidth;
            // Each item is cast to Building, matching the binding that InitializeBuildings sets
            // up.
            foreach (Building s in cb.Items)
            {
                newWidth = (int)g.MeasureString(s.BuildingName, font).Width + vertScrollBarWidth;
                if (width < newWidth)
                    width = newWidth;
            }
            cb.DropDownWidth = width;
            g.Dispose();
        }

        /// <summary>
        /// Sizes the toolstrip combo itself to the selected name plus a scrollbar width and 20
        /// pixels, e.g. a 150-pixel name and a 17-pixel scrollbar give 187. It is recomputed on
        /// each selection, so it can shrink as well as grow.
        /// </summary>
        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cb = sender as ToolStripComboBox;
            Graphics g = cb.ComboBox.CreateGraphics();
            Font font = cb.Font;

            Building selected = (Building)cb.SelectedItem;
            // SelectedItem is null when the bound list is empty or nothing is selected; the width
            // then stays as it was.
            if (selected != null)
            {
                cb.Width = (int)g.MeasureString(selected.BuildingName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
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
        /// Moves the X cursor in both chart areas to the mouse position, so the upper total chart
        /// and the lower per-source chart mark the same time slot together.
        /// </summary>
        private void TrendChart_MouseMove(object sender, MouseEventArgs e)
        {
            TrendChart.HitTest(e.X, e.Y);

            Point curLoc = new Point(e.X, e.Y);
            TrendChart.ChartAreas[0].CursorX.SetCursorPixelPosition(curLoc, true);
            TrendChart.ChartAreas[1].CursorX.SetCursorPixelPosition(curLoc, true);
        }

        /// <summary>
        /// The parent may raise the refresh from another thread; BeginInvoke queues the work onto
        /// the UI thread without blocking the raiser, while a raise on the UI thread runs it at
        /// once. AutoDateSet runs before Searching so the search sees any date it moved.
        /// </summary>
        private void MainForm_RaiseRefreshEvent(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => { AutoDateSet(); Searching(); }));
            }
            else
            {
                AutoDateSet();
                Searching();
            }
        }

        #region 전체 초기화
        /// <summary>
        /// Both pickers start at today and are capped at today.
        /// </summary>
        private void InitializeDatePicker()
        {
            // 날짜 범위 설정 컨트롤 초기화
            StartDatePicker = new DateTimePicker() { Name = "StartDatePicker", Value = DateTime.Today, Width = 170 };
            StartDatePicker.ValueChanged += StartDatePicker_ValueChanged;
            EndDatePicker = new DateTimePicker() { Name = "EndDatePicker", Value = DateTime.Today, Width = 170 };
            EndDatePicker.ValueChanged += EndDatePicker_ValueChanged;
            StartDatePicker.MaxDate = DateTime.Today;
            EndDatePicker.MaxDate = DateTime.Today;

            // Inserting at 7 and then at 9 puts the pickers around the Wave label: after the first
            // insert Wave sits at 8, so the end picker lands right after it, giving start picker,
            // Wave, end picker, then the year and month combos. Reordering the toolstrip items
            // shifts these positions.
            SearchToolStrip.Items.Insert(7, new ToolStripControlHost(StartDatePicker));
            SearchToolStrip.Items.Insert(9, new ToolStripControlHost(EndDatePicker));
        }

        /// <summary>
        /// Fills the year combo with BaseYear through BaseYear + 100, 101 entries, and the month
        /// combo with 1 to 12, binding Name for display and Value for SelectedValue and the
        /// CustomValue casts in CalculateDateRange.
        /// </summary>
        private void InitializeYearAndMonth()
        {
            int curr = Program.SettingsManager.Settings.BaseYear; // 시작 연도
            int last = curr + 100; // 끝 연도

            _yearsDataSource = new List<CustomValue>();
            for (int i = curr; i <= last; i++)
            {
                _yearsDataSource.Add(new CustomValue() { Name = $"{Helper.YearToString(i)}", Value = i });
            }

            _monthesDataSource = new List<CustomValue>();
            for (int i = 1; i <= 12; i++)
            {
                _monthesDataSource.Add(new CustomValue() { Name = $"{Helper.MonthToShortString(i)}", Value = i });
            }
            
            Years.ComboBox.DataSource = _yearsDataSource;
            Years.ComboBox.DisplayMember = "Name";
            Years.ComboBox.ValueMember = "Value";
            Monthes.ComboBox.DataSource = _monthesDataSource;
            Monthes.ComboBox.DisplayMember = "Name";
            Monthes.ComboBox.ValueMember = "Value";
        }

        /// <summary>
        /// Binds the shared building list from the view model; a saved BuildingId preselects that
        /// building, while Guid.Empty leaves whatever selection the binding makes.
        /// </summary>
        private void InitializeBuildings()
        {
            Buildings.ComboBox.DataSource = ConsumptionAnalysisViewModel.Buildings;
            Buildings.ComboBox.DisplayMember = "BuildingName";
            Buildings.ComboBox.ValueMember = "BuildingId";

            if (Program.SettingsManager.Settings.BuildingId != Guid.Empty)
            {
                Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
            }
        }

        /// <summary>
        /// Adds four placeholder pie points in fixed order: power, gas, district heating and
        /// cooling, renewable. BindDataToChart later overwrites their Y values by index and never
        /// re-adds them, so this count and order must match there.
        /// </summary>
        private void InitializeCharts()
        {
            // 소비량 비율 차트
            RatioChart.Titles[0].Text = Translation.RatioByConsumption;
            string[] labels = { "전력", "가스", "지역냉난방", "신재생" };
            for (int i = 0; i < 4; i++)
            {
                RatioChart.Series[0].Points.AddXY(0, 0);
                RatioChart.Series[0].Points[i].IsValueShownAsLabel = true;
                RatioChart.Series[0].Points[i].LegendText = labels[i];
            }

            // 소비량 추이 차트
            TrendChart.ChartAreas[1].AxisX.Title = Translation.Time;
            TrendChart.ChartAreas[0].AxisY.Title = $"{Translation.Consumption} (kWh)";
            TrendChart.ChartAreas[1].AxisY.Title = $"{Translation.Consumption} (kWh)";

            // Series 3 to 6 are the per-source stacked columns in the second chart area; the
            // binding code reaches them by index, not by these names.
            TrendChart.Series[3].Name = "전력";
            TrendChart.Series[4].Name = "가스";
            TrendChart.Series[5].Name = "지역냉난방";
            TrendChart.Series[6].Name = "신재생";
        }
        #endregion

        #region 조회 및 출력
        /// <summary>
        /// Only TrendChart is cleared; the pie keeps its four points because BindDataToChart
        /// updates them in place.
        /// </summary>
        private void ClearChartData()
        {
            foreach (Series series in TrendChart.Series)
            {
                series.Points.Clear();
            }
        }

        /// <summary>
        /// Produces a half-open window whose end is the start of the following day, month or year.
        /// Example: month mode with month 2 gives the first of month 2 up to the first of month 3;
        /// year mode gives the first of January up to the first of January a year later.
        /// </summary>
        private void CalculateDateRange()
        {
            if (Ranges.SelectedIndex == 0)
            {
                // 일간 검색
                _fromTime = StartDatePicker.Value.Date;
                _toTime = _fromTime.AddDays(1);
            }
            else if (Ranges.SelectedIndex == 1)
            {
                // 월간 검색
                _fromTime = new DateTime(((CustomValue)Years.SelectedItem).Value, ((CustomValue)Monthes.SelectedItem).Value, 1);
                _toTime = _fromTime.AddMonths(1);
            }
            else if (Ranges.SelectedIndex == 2)
            {
                // 연간 검색
                _fromTime = new DateTime(((CustomValue)Years.SelectedItem).Value, 1, 1);
                _toTime = _fromTime.AddYears(1);
            }
            else if (Ranges.SelectedIndex == 3)
            {
                // 기간 검색
                _fromTime = StartDatePicker.Value.Date;
                _toTime = EndDatePicker.Value.Date;
                // Adding a day after taking the date includes the chosen end day: a range from day
                // 5 to day 7 becomes day 5 00:00 up to day 8 00:00.
                _toTime = _toTime.AddDays(1);
            }
        }
        
        /// <summary>
        /// Copies totals and change rates from the view model into the summary labels. The
        /// comparison table's Period is cast straight from the Ranges index, so SearchPeriod values
        /// follow the same 0 to 3 order. Renewable labels are refreshed only while generation
        /// display is enabled; otherwise they keep their earlier values.
        /// </summary>
        private void BindDataToControl()
        {
            bool isDisplayed = Program.SettingsManager.Settings.DisplayGenerationInConsumption;

            ConsumptionComparisonTable.Period = (SearchPeriod)Ranges.SelectedIndex;
            ConsumptionComparisonTable.PreviousValue = _viewModel.FirstComparison;
            ConsumptionComparisonTable.PastValue = _viewModel.SecondComparison;

            TotalConsumption.ActualValue = _viewModel.EnergyConsumption.Total;

            Power.ActualValue = _viewModel.EnergyConsumption.Power;
            PowerRate.Value = _viewModel.PowerRate;

            Gas.ActualValue = _viewModel.EnergyConsumption.GasToKwh;
            GasRate.Value = _viewModel.GasRate;

            DistrictHeatingAndCooling.ActualValue = _viewModel.EnergyConsumption.DistrictHeatingAndCoolingToKwh;
            DistrictHeatingAndCoolingRate.Value = _viewModel.DistrictHeatingAndCoolingRate;

            if (isDisplayed)
            {
                Renewable.ActualValue = _viewModel.EnergyConsumption.GenerationTotal;
                RenewableRate.Value = _viewModel.RenewableRate;
            }
        }

        /// <summary>
        /// Fills the pie from the period totals, with a null total written as 0, then sets up the
        /// trend chart's series names, captions and bindings for the current mode.
        /// </summary>
        private void BindDataToChart()
        {
            bool isDisplayed = Program.SettingsManager.Settings.DisplayGenerationInConsumption;

            // 소비량 비율 차트
            RatioChart.Series[0].Points[0].YValues[0] = _viewModel.EnergyConsumption.Power.GetValueOrDefault();
            RatioChart.Series[0].Points[1].YValues[0] = _viewModel.EnergyConsumption.GasToKwh.GetValueOrDefault();
            RatioChart.Series[0].Points[2].YValues[0] = _viewModel.EnergyConsumption.DistrictHeatingAndCoolingToKwh.GetValueOrDefault();
            RatioChart.Series[0].Points[3].YValues[0] = _viewModel.EnergyConsumption.GenerationTotal.GetValueOrDefault();

            // Slices with a positive value are labelled with the source name, the value to one
            // decimal and its percentage of the pie; zero or negative values show "-".
            for (int i = 0; i < RatioChart.Series[0].Points.Count; i++)
            {
                DataPoint dp = RatioChart.Series[0].Points[i];
                if (dp.YValues[0] > 0) dp.Label = dp.LegendText + "\n#VALY{N1}kWh\n(#PERCENT{P1})";
                else dp.Label = "-";
            }

            // With generation display off, the renewable point is marked empty so the pie leaves
            // it out, though its Y value was still written above.
            if (!isDisplayed)
                RatioChart.Series[0].Points[3].IsEmpty = true;

            ChartHelper.SafeUpdate(RatioChart);

            // 소비량 추이 차트
            bool isEmpty = false;
            string searchingRange;
            // Each mode renames series 0 to 2 for the legend and enables only the comparisons it
            // has: day and month show both, year shows only the previous year, range shows none.
            if (Ranges.SelectedIndex == 0)
            {
                // 일간 검색
                searchingRange = Helper.DateToString(_fromTime);
                TrendChart.Series[0].Name = Translation.TheDay;
                TrendChart.Series[1].Name = Translation.TheDayBefore;
                TrendChart.Series[2].Name = Translation.SameDayLastYear;
                TrendChart.Series[1].Enabled = true;
                TrendChart.Series[2].Enabled = true;
            }
            else if (Ranges.SelectedIndex == 1)
            {
                // 월간 검색
                searchingRange = Helper.YearAndMonthToString(_fromTime);
                TrendChart.Series[0].Name = Translation.CurrentMonth;
                TrendChart.Series[1].Name = Translation.PreviousMonth;
                TrendChart.Series[2].Name = Translation.SameMonthLastYear;
                TrendChart.Series[1].Enabled = true;
                TrendChart.Series[2].Enabled = true;
            }
            else if (Ranges.SelectedIndex == 2)
            {
                // 연간 검색
                searchingRange = Helper.YearToString(_fromTime);
                TrendChart.Series[0].Name = Translation.CurrentYear;
                TrendChart.Series[1].Name = Translation.PreviousYear;
                TrendChart.Series[1].Enabled = true;
                TrendChart.Series[2].Enabled = false;
            }
            else
            {
                // 기간 검색
                searchingRange = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));
                TrendChart.Series[0].Name = Translation.Consumption;
                TrendChart.Series[1].Enabled = false;
                TrendChart.Series[2].Enabled = false;
                isEmpty = true;
            }
            // In range mode searchingRange was built from _toTime minus one second because _toTime
            // is exclusive, so a window ending at day 8 00:00 is captioned as ending on day 7.
            TrendChart.Titles[0].Text = $"{Translation.EnergyConsumption} ({searchingRange})";
            TrendChart.Titles[1].Text = $"{Translation.ConsumptionByEnergy} ({searchingRange})";
            
            TrendChart.Series[0].IsValueShownAsLabel = !isEmpty;
            TrendChart.Series[3].IsValueShownAsLabel = !isEmpty;
            TrendChart.Series[4].IsValueShownAsLabel = !isEmpty;
            TrendChart.Series[5].IsValueShownAsLabel = !isEmpty;
            TrendChart.Series[6].IsValueShownAsLabel = !isEmpty;

            // Each point item's Name becomes the X label and its Value the Y value.
            TrendChart.Series[0].Points.DataBind(_viewModel.EnergyConsumptionPoints, "Name", "Value", null);
            TrendChart.Series[1].Points.DataBind(_viewModel.PreviousPoints, "Name", "Value", null);
            TrendChart.Series[2].Points.DataBind(_viewModel.PastPoints, "Name", "Value", null);

            TrendChart.Series[3].Points.DataBind(_viewModel.PowerPoints, "Name", "Value", null);
            TrendChart.Series[4].Points.DataBind(_viewModel.GasPoints, "Name", "Value", null);
            TrendChart.Series[5].Points.DataBind(_viewModel.DistrictHeatingAndCoolingPoints, "Name", "Value", null);
            
            // With generation display off, the renewable series is hidden rather than bound; its
            // points were already removed by ClearChartData at the start of Searching.
            TrendChart.Series[6].Enabled = isDisplayed;
            if (isDisplayed)
                TrendChart.Series[6].Points.DataBind(_viewModel.RenewablePoints, "Name", "Value", null);

            ChartHelper.SafeUpdate(TrendChart);
        }

        /// <summary>
        /// Clears the trend points and computes the window first, so captions and the view model
        /// use the same dates. With no building selected nothing is queried, the trend chart stays
        /// empty and the previous _viewModel is kept.
        /// </summary>
        private void Searching()
        {
            ClearChartData();
            CalculateDateRange();
            _searchedRangeIndex = Ranges.SelectedIndex;

            Building selectedBuilding = (Building)Buildings.SelectedItem;
            if (selectedBuilding != null)
            {
                // The Ranges index doubles as the SearchPeriod value.
                SearchPeriod period = (SearchPeriod)Ranges.SelectedIndex;

                _viewModel = new ConsumptionAnalysisViewModel(selectedBuilding.BuildingId, period, _fromTime, _toTime);
                
                BindDataToControl();
                BindDataToChart();
            }
        }

        /// <summary>
        /// Writes a CSV in blocks separated by ",,," rows: a title line, per-source totals with
        /// percentage shares, the total and comparison rates, a per-slot table of totals with
        /// comparison columns, and a per-slot table per source. Rows are padded to four columns,
        /// except the per-source table, which has five.
        /// Values go through default string formatting, so a null value becomes an empty cell.
        /// </summary>
        private void Exporting()
        {
            bool isDisplayed = Program.SettingsManager.Settings.DisplayGenerationInConsumption;
            if (_viewModel == null) return;

            // The default name carries a yyyyMMddHHmmss timestamp, and DefaultExt adds .csv when
            // the user types no extension.
            ExportFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            ExportFileDialog.FileName = $"{Translation.EnergyConsumption} {DateTime.Now:yyyyMMddHHmmss}";

            if (ExportFileDialog.ShowDialog() == DialogResult.OK)
            {
                // append false overwrites an existing file; Encoding.UTF8 makes the writer emit a
                // UTF-8 byte order mark first.
                using (StreamWriter sw = new StreamWriter(ExportFileDialog.FileName, false, Encoding.UTF8))
                {
                    // Shares are percentages of the total on nullable doubles: a null on either
                    // side yields null and an empty cell. Example: power 30 with total 120 gives
                    // 25.
                    double? powerRatio = _viewModel.EnergyConsumption.Power * 100 / _viewModel.EnergyConsumption.Total;
                    double? gasRatio = _viewModel.EnergyConsumption.GasToKwh * 100 / _viewModel.EnergyConsumption.Total;
                    double? districtHeatingAndCoolingRatio = _viewModel.EnergyConsumption.DistrictHeatingAndCoolingToKwh * 100 / _viewModel.EnergyConsumption.Total;
                    double? renewableRatio = _viewModel.EnergyConsumption.GenerationTotal * 100 / _viewModel.EnergyConsumption.Total;

                    sw.WriteLine(GetPageTitle());   //csv파일 제목과 조회기간

                    sw.WriteLine($",,,");
                    sw.WriteLine($"{Translation.RatioByConsumption},,,");      //소비량 비율 제목
                    sw.WriteLine($"{Translation.Power}(kWh),{_viewModel.EnergyConsumption.Power},{Translation.Ratio}(%),{powerRatio}");
                    sw.WriteLine($"{Translation.Gas}(kWh),{_viewModel.EnergyConsumption.GasToKwh},{Translation.Ratio}(%),{gasRatio}");
                    sw.WriteLine($"지역냉난방(kWh),{_viewModel.EnergyConsumption.DistrictHeatingAndCoolingToKwh},{Translation.Ratio}(%),{districtHeatingAndCoolingRatio}");
                    if(isDisplayed)
                        sw.WriteLine($"{Translation.Renewable}(kWh),{_viewModel.EnergyConsumption.GenerationTotal},{Translation.Ratio}(%),{renewableRatio}");

                    sw.WriteLine($",,,");
                    sw.WriteLine($"{Translation.EnergyConsumption}(kWh),{_viewModel.EnergyConsumption.Total},,");     //총 소비량
                    // The comparison row labels depend on the mode; year mode writes only
                    // FirstComparison, matching the single comparison series its chart shows.
                    if (_searchedRangeIndex == 0)  //일간 조회
                    {
                        sw.WriteLine($"{Translation.UserControl1}(%),{_viewModel.FirstComparison},,");
                        sw.WriteLine($"{Translation.UserControl2}(%),{_viewModel.SecondComparison},,");

                    }
                    else if (_searchedRangeIndex == 1)     //월간 조회
                    {
                        sw.WriteLine($"{Translation.UserControl3}(%),{_viewModel.FirstComparison},,");
                        sw.WriteLine($"{Translation.UserControl4}(%),{_viewModel.SecondComparison},,");

                    }
                    else if (_searchedRangeIndex == 2)  //연간 조회
                    {
                        sw.WriteLine($"{Translation.UserControl5}(%),{_viewModel.FirstComparison},,");

                    }
                    else if (_searchedRangeIndex == 3)    //기간 조회
                    {
                        sw.WriteLine($"{Translation.UserControl6}(%),{_viewModel.FirstComparison},,");
                        sw.WriteLine($"{Translation.UserControl7}(%),{_viewModel.SecondComparison},,");

                    }

                    sw.WriteLine($",,,");
                    sw.WriteLine($"{Translation.Consumption},,,");      //소비량 제목

                    // Header columns mirror the trend chart series for the mode, with trailing
                    // commas keeping four columns.
                    if (_searchedRangeIndex == 0)  //일간 조회
                    {
                        sw.WriteLine($"{Translation.Time}," + Translation.TheDay + "(kWh)," + Translation.TheDayBefore + "(kWh)," + Translation.SameDayLastYear + "(kWh)");
                    }
                    else if (_searchedRangeIndex == 1)     //월간 조회
                    {
                        sw.WriteLine($"{Translation.Day},{Translation.CurrentMonth}(kWh),{Translation.PreviousMonth}(kWh),{Translation.SameMonthLastYear}(kWh)");

                    }
                    else if (_searchedRangeIndex == 2)  //연간 조회
                    {
                        sw.WriteLine($"{Translation.Month},{Translation.CurrentYear}(kWh),{Translation.PreviousYear}(kWh),");

                    }
                    else if (_searchedRangeIndex == 3)    //기간 조회
                    {
                        sw.WriteLine($"{Translation.Time}," + Translation.Production + "(kWh),,");

                    }

                    // Rows follow EnergyConsumptionPoints and read PreviousPoints and PastPoints
                    // at the same index, so those lists must be at least as long. Year mode leaves
                    // the fourth cell empty and range mode adds an empty third cell.
                    for (int i = 0; i < _viewModel.EnergyConsumptionPoints.Count; i++)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append(_viewModel.EnergyConsumptionPoints[i].Name + ",");
                        sb.Append($"{_viewModel.EnergyConsumptionPoints[i].Value},");
                        if (_searchedRangeIndex == 0)
                        {
                            sb.Append($"{_viewModel.PreviousPoints[i].Value},");
                            sb.Append($"{_viewModel.PastPoints[i].Value}");
                        }
                        else if (_searchedRangeIndex == 1)
                        {
                            sb.Append($"{_viewModel.PreviousPoints[i].Value},");
                            sb.Append($"{_viewModel.PastPoints[i].Value}");
                        }
                        else if (_searchedRangeIndex == 2)
                        {
                            sb.Append($"{_viewModel.PreviousPoints[i].Value},");
                        }
                        else
                        {
                            sb.Append(",");
                        }
                        sw.WriteLine(sb.ToString());

                        
                    }

                    sw.WriteLine($",,,");
                    sw.WriteLine($"{Translation.ConsumptionByEnergy},,,");      //항목별 소비량 제목

                    if(isDisplayed)
                        sw.WriteLine($"{Translation.Time}," + Translation.Power + "(kWh)," + Translation.Gas + "(kWh),지역냉난방(kWh)," + Translation.Renewable + "(kWh)");
                    else
                        sw.WriteLine($"{Translation.Time}," + Translation.Power + "(kWh)," + Translation.Gas + "(kWh),지역냉난방(kWh),");

                    // Also bounded by EnergyConsumptionPoints.Count while reading PowerPoints,
                    // GasPoints, DistrictHeatingAndCoolingPoints and, when enabled, RenewablePoints
                    // at the same index, so it relies on these lists sharing one length and slot
                    // order.
                    for (int i = 0; i < _viewModel.EnergyConsumptionPoints.Count; i++)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append(_viewModel.PowerPoints[i].Name + ",");
                        sb.Append($"{_viewModel.PowerPoints[i].Value},");
                        sb.Append($"{_viewModel.GasPoints[i].Value},");
                        sb.Append($"{_viewModel.DistrictHeatingAndCoolingPoints[i].Value},");
                        if (isDisplayed)
                            sb.Append($"{_viewModel.RenewablePoints[i].Value}");
                        sw.WriteLine(sb.ToString());
                    }
                }

                // Runs only after the using block has closed the file; if writing throws, neither
                // the alarm nor the message appears.
                Program.AlarmManager.Report(this, AlarmSource.DataExport, AlarmLevel.Information, Translation.FileSave + " : '" + ExportFileDialog.FileName + "'");
                AppMessageBox.Show(Translation.FileSave, Translation.LogSource11, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
       
        /// <summary>
        /// Builds the CSV title line from the page title and the same mode-based caption
        /// BindDataToChart uses, range mode again ending one second before the exclusive _toTime,
        /// padded with three commas to four columns.
        /// </summary>
        private string GetPageTitle()
        {
            string searchingRange;
            if (_searchedRangeIndex == 0)
            {
                // 일간 검색
                searchingRange = Helper.DateToString(_fromTime);
            }
            else if (_searchedRangeIndex == 1)
            {
                // 월간 검색
                searchingRange = Helper.YearAndMonthToString(_fromTime);
            }
            else if (_searchedRangeIndex == 2)
            {
                // 연간 검색
                searchingRange = Helper.YearToString(_fromTime);
            }
            else
            {
                // 기간 검색
                searchingRange = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));
            }

            return $"{PageTitle.Text} ({searchingRange}),,,";
        }

        /// <summary>
        /// Acts only in the first ten minutes after midnight, 00:00 to 00:09, and only while
        /// AutoRefresh is on, moving the current mode's selection to the new day. Outside that
        /// window, or with AutoRefresh off, the user's choices are left alone.
        /// </summary>
        private void AutoDateSet()
        {
            DateTime now = DateTime.Now;

            if (now.Hour == 0 && now.Minute < 10)
            {
                if (Ranges.SelectedIndex == 0)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh == true)
                    {
                        // Setting the end first lets its ValueChanged raise
                        // StartDatePicker.MaxDate to today before the start is moved there.
                        EndDatePicker.MaxDate = DateTime.Today;
                        EndDatePicker.Value = DateTime.Today;
                        StartDatePicker.Value = DateTime.Today;
                        EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;
                    }
                }
                else
                if (Ranges.SelectedIndex == 1)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh == true)
                    {
                        int curr = Program.SettingsManager.Settings.BaseYear; // 시작 연도

                        // Works because the year list starts at BaseYear in steps of one: BaseYear
                        // B and a current year of B + 9 give index 9.
                        Years.SelectedIndex = DateTime.Today.Year - curr;
                        // The month list holds 1 to 12 in order, so month 1 is index 0.
                        Monthes.SelectedIndex = DateTime.Today.Month - 1;
                    }
                }
                else
                if (Ranges.SelectedIndex == 2)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh == true)
                    {
                        int curr = Program.SettingsManager.Settings.BaseYear; // 시작 연도

                        Years.SelectedIndex = DateTime.Today.Year - curr;
                    }
                }
                else
                if (Ranges.SelectedIndex == 3)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh == true)
                    {
                        // Range mode becomes yesterday through today, and the end's MinDate is
                        // then pinned to today.
                        EndDatePicker.MaxDate = DateTime.Today;
                        EndDatePicker.Value = DateTime.Today;
                        StartDatePicker.Value = DateTime.Today.AddDays(-1);
                        EndDatePicker.MinDate = DateTime.Today;
                    }
                }
            }
        }
        #endregion

        #region 디자이너 코드
        /// <summary>
        /// The control fields below are created and laid out by InitializeComponent; the code above
        /// reaches chart series, areas and titles by index, so their order there is part of its
        /// rules.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel2;
        private TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Two chart areas: ChartAreas[0] holds series 0 to 2 and ChartAreas[1] holds series 3 to
        /// 6, the indexes TrendChart_MouseMove and BindDataToChart use.
        /// </summary>
        private Chart TrendChart;
        private FlowLayoutPanel flowLayoutPanel2;
        private Chart RatioChart;
        private Panel panel10;
        private ComparisonTable ConsumptionComparisonTable;
        private ValueLabel TotalConsumption;
        private Label label74;
        private TableLayoutPanel tableLayoutPanel7;
        private Label label62;
        private Label label65;
        private FlowLayoutPanel flowLayoutPanel3;
        private ValueLabel Power;
        private ChangeRateLabel PowerRate;
        private FlowLayoutPanel flowLayoutPanel4;
        private ValueLabel Gas;
        private ChangeRateLabel GasRate;
        private ToolStrip SearchToolStrip;
        private ToolStripLabel toolStripLabel2;
        /// <summary>
        /// Its item index, 0 to 3, is the search mode read throughout and cast to SearchPeriod.
        /// </summary>
        private ToolStripComboBox Ranges;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel toolStripLabel6;
        /// <summary>
        /// Label shown only in range mode, placed between the two inserted pickers.
        /// </summary>
        private ToolStripLabel Wave;
        private ToolStripComboBox Years;
        private ToolStripComboBox Monthes;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton Search;
        private ToolStripButton Export;
        private SaveFileDialog ExportFileDialog;
        private Label PageTitle;
        private Label RenewableTitle;
        private FlowLayoutPanel flowLayoutPanel1;
        private ValueLabel Renewable;
        private ChangeRateLabel RenewableRate;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox Buildings;
        private ToolStripSeparator toolStripSeparator4;
        private Label label1;
        private FlowLayoutPanel flowLayoutPanel5;
        private ValueLabel DistrictHeatingAndCooling;
        private ChangeRateLabel DistrictHeatingAndCoolingRate;

        /// <summary>
        /// Disposes the components container only on an explicit Dispose, not from a finalizer,
        /// then lets the base Form dispose its child controls.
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
        /// Builds the layout from resources and code: TrendChart gets ChartArea1 for the total and
        /// comparison series and ChartArea2 for four stacked per-source columns, each area with its
        /// own legend and title, and RatioChart gets one pie series. The toolstrip item order set
        /// here fixes the positions InitializeDatePicker inserts at, and the handlers for the
        /// range, building, search, export, Shown and FormClosing events are wired in their
        /// sections.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConsumptionAnalysisForm));
            ChartArea chartArea1 = new ChartArea();
            ChartArea chartArea2 = new ChartArea();
            Legend legend1 = new Legend();
            Legend legend2 = new Legend();
            Series series1 = new Series();
            Series series2 = new Series();
            Series series3 = new Series();
            Series series4 = new Series();
            Series series5 = new Series();
            Series series6 = new Series();
            Series series7 = new Series();
            Title title1 = new Title();
            Title title2 = new Title();
            ChartArea chartArea3 = new ChartArea();
            Legend legend3 = new Legend();
            Series series8 = new Series();
            Title title3 = new Title();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.PageTitle = new Label();
            this.panel2 = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.TrendChart = new Chart();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.RatioChart = new Chart();
            this.panel10 = new Panel();
            this.ConsumptionComparisonTable = new ComparisonTable();
            this.TotalConsumption = new ValueLabel();
            this.label74 = new Label();
            this.tableLayoutPanel7 = new TableLayoutPanel();
            this.label62 = new Label();
            this.label65 = new Label();
            this.flowLayoutPanel3 = new FlowLayoutPanel();
            this.Power = new ValueLabel();
            this.PowerRate = new ChangeRateLabel();
            this.flowLayoutPanel4 = new FlowLayoutPanel();
            this.Gas = new ValueLabel();
            this.GasRate = new ChangeRateLabel();
            this.RenewableTitle = new Label();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.Renewable = new ValueLabel();
            this.RenewableRate = new ChangeRateLabel();
            this.label1 = new Label();
            this.flowLayoutPanel5 = new FlowLayoutPanel();
            this.DistrictHeatingAndCooling = new ValueLabel();
            this.DistrictHeatingAndCoolingRate = new ChangeRateLabel();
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
            this.flowLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(this.RatioChart)).BeginInit();
            this.panel10.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.SearchToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.PageTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // PageTitle
            // 
            resources.ApplyResources(this.PageTitle, "PageTitle");
            this.PageTitle.Image = global::MelroLix.Properties.Resources.icons8_combo_chart_24;
            this.PageTitle.Name = "PageTitle";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tableLayoutPanel2);
            this.panel2.Controls.Add(this.SearchToolStrip);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.TrendChart, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel2, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // TrendChart
            // 
            this.TrendChart.BorderlineColor = SystemColors.ControlLight;
            this.TrendChart.BorderlineDashStyle = ChartDashStyle.Solid;
            chartArea1.AxisX.IsStartedFromZero = false;
            chartArea1.AxisX.LabelStyle.Font = new Font("맑은 고딕", 9.75F);
            chartArea1.AxisX.MajorGrid.LineColor = Color.LightGray;
            chartArea1.AxisX.TitleFont = new Font("맑은 고딕", 9.75F);
            chartArea1.AxisY.LabelStyle.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.LabelStyle.Format = "{N1}";
            chartArea1.AxisY.MajorGrid.LineColor = Color.LightGray;
            chartArea1.AxisY.Title = "소비량 (kWh)";
            chartArea1.AxisY.TitleFont = new Font("맑은 고딕", 9.75F);
            chartArea1.Name = "ChartArea1";
            chartArea2.AxisX.IsStartedFromZero = false;
            chartArea2.AxisX.LabelStyle.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            chartArea2.AxisX.MajorGrid.LineColor = Color.LightGray;
            chartArea2.AxisX.Title = "시간";
            chartArea2.AxisX.TitleFont = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            chartArea2.AxisY.LabelStyle.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            chartArea2.AxisY.LabelStyle.Format = "{N1}";
            chartArea2.AxisY.MajorGrid.LineColor = Color.LightGray;
            chartArea2.AxisY.Title = "소비량 (kWh)";
            chartArea2.AxisY.TitleFont = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            chartArea2.Name = "ChartArea2";
            this.TrendChart.ChartAreas.Add(chartArea1);
            this.TrendChart.ChartAreas.Add(chartArea2);
            resources.ApplyResources(this.TrendChart, "TrendChart");
            legend1.Alignment = StringAlignment.Center;
            legend1.DockedToChartArea = "ChartArea1";
            legend1.Docking = Docking.Bottom;
            legend1.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            legend1.IsDockedInsideChartArea = false;
            legend1.IsTextAutoFit = false;
            legend1.Name = "Legend1";
            legend2.Alignment = StringAlignment.Center;
            legend2.DockedToChartArea = "ChartArea2";
            legend2.Docking = Docking.Bottom;
            legend2.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            legend2.IsDockedInsideChartArea = false;
            legend2.IsTextAutoFit = false;
            legend2.LegendItemOrder = LegendItemOrder.ReversedSeriesOrder;
            legend2.Name = "Legend2";
            this.TrendChart.Legends.Add(legend1);
            this.TrendChart.Legends.Add(legend2);
            this.TrendChart.Name = "TrendChart";
            series1.ChartArea = "ChartArea1";
            series1.Color = Color.FromArgb(217, 63, 114);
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
            series2.Color = Color.FromArgb(89, 25, 45);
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
            series3.Color = Color.FromArgb(246, 206, 73);
            series3.Legend = "Legend1";
            series3.MarkerSize = 9;
            series3.MarkerStyle = MarkerStyle.Circle;
            series3.Name = "전년동일";
            series3.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
            series3.XValueType = ChartValueType.String;
            series4.ChartArea = "ChartArea2";
            series4.ChartType = SeriesChartType.StackedColumn;
            series4.Font = new Font("Consolas", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            series4.IsValueShownAsLabel = true;
            series4.LabelFormat = "{N1}";
            series4.Legend = "Legend2";
            series4.Name = "전력";
            series4.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
            series4.XValueType = ChartValueType.String;
            series5.ChartArea = "ChartArea2";
            series5.ChartType = SeriesChartType.StackedColumn;
            series5.EmptyPointStyle.Color = Color.Transparent;
            series5.Font = new Font("Consolas", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            series5.IsValueShownAsLabel = true;
            series5.LabelFormat = "{N1}";
            series5.Legend = "Legend2";
            series5.MarkerSize = 9;
            series5.MarkerStyle = MarkerStyle.Circle;
            series5.Name = "가스";
            series5.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
            series5.XValueType = ChartValueType.String;
            series6.ChartArea = "ChartArea2";
            series6.ChartType = SeriesChartType.StackedColumn;
            series6.Font = new Font("Consolas", 9.75F, FontStyle.Bold);
            series6.IsValueShownAsLabel = true;
            series6.LabelFormat = "{N1}";
            series6.Legend = "Legend2";
            series6.Name = "지역냉난방";
            series6.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
            series6.XValueType = ChartValueType.String;
            series7.ChartArea = "ChartArea2";
            series7.ChartType = SeriesChartType.StackedColumn;
            series7.Font = new Font("Consolas", 9.75F, FontStyle.Bold);
            series7.IsValueShownAsLabel = true;
            series7.LabelFormat = "{N1}";
            series7.Legend = "Legend2";
            series7.Name = "신재생";
            series7.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
            series7.XValueType = ChartValueType.String;
            this.TrendChart.Series.Add(series1);
            this.TrendChart.Series.Add(series2);
            this.TrendChart.Series.Add(series3);
            this.TrendChart.Series.Add(series4);
            this.TrendChart.Series.Add(series5);
            this.TrendChart.Series.Add(series6);
            this.TrendChart.Series.Add(series7);
            title1.DockedToChartArea = "ChartArea1";
            title1.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            title1.IsDockedInsideChartArea = false;
            title1.Name = "Title1";
            title1.Text = "소비량 추이";
            title2.DockedToChartArea = "ChartArea2";
            title2.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold);
            title2.IsDockedInsideChartArea = false;
            title2.Name = "Title2";
            title2.Text = "항목별 소비량 추이";
            this.TrendChart.Titles.Add(title1);
            this.TrendChart.Titles.Add(title2);
            this.TrendChart.MouseMove += new MouseEventHandler(this.TrendChart_MouseMove);
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.RatioChart);
            this.flowLayoutPanel2.Controls.Add(this.panel10);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // RatioChart
            // 
            this.RatioChart.BackColor = Color.FromArgb(42, 63, 84);
            chartArea3.BackColor = Color.FromArgb(42, 63, 84);
            chartArea3.Name = "ChartArea1";
            this.RatioChart.ChartAreas.Add(chartArea3);
            legend3.Alignment = StringAlignment.Center;
            legend3.BackColor = Color.FromArgb(42, 63, 84);
            legend3.Docking = Docking.Bottom;
            legend3.Font = new Font("맑은 고딕", 9.75F);
            legend3.ForeColor = Color.White;
            legend3.IsTextAutoFit = false;
            legend3.Name = "Legend1";
            this.RatioChart.Legends.Add(legend3);
            resources.ApplyResources(this.RatioChart, "RatioChart");
            this.RatioChart.Name = "RatioChart";
            series8.ChartArea = "ChartArea1";
            series8.ChartType = SeriesChartType.Pie;
            series8.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            series8.LabelForeColor = Color.White;
            series8.Legend = "Legend1";
            series8.Name = "항목 별";
            this.RatioChart.Series.Add(series8);
            title3.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            title3.ForeColor = Color.White;
            title3.Name = "Title1";
            title3.Text = "항목별 소비량 비율";
            this.RatioChart.Titles.Add(title3);
            // 
            // panel10
            // 
            this.panel10.BackColor = Color.FromArgb(42, 63, 84);
            this.panel10.Controls.Add(this.ConsumptionComparisonTable);
            this.panel10.Controls.Add(this.TotalConsumption);
            this.panel10.Controls.Add(this.label74);
            this.panel10.Controls.Add(this.tableLayoutPanel7);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // ConsumptionComparisonTable
            // 
            this.ConsumptionComparisonTable.DecreaseColor = Color.FromArgb(53, 192, 156);
            this.ConsumptionComparisonTable.ForeColor = SystemColors.ControlLight;
            this.ConsumptionComparisonTable.IncreaseColor = Color.FromArgb(217, 63, 114);
            resources.ApplyResources(this.ConsumptionComparisonTable, "ConsumptionComparisonTable");
            this.ConsumptionComparisonTable.Name = "ConsumptionComparisonTable";
            this.ConsumptionComparisonTable.PastValue = null;
            this.ConsumptionComparisonTable.Period = SearchPeriod.Daily;
            this.ConsumptionComparisonTable.PreviousValue = null;
            // 
            // TotalConsumption
            // 
            this.TotalConsumption.ActualValue = null;
            resources.ApplyResources(this.TotalConsumption, "TotalConsumption");
            this.TotalConsumption.ForeColor = Color.FromArgb(217, 63, 114);
            this.TotalConsumption.Name = "TotalConsumption";
            this.TotalConsumption.StringFormat = "N3";
            this.TotalConsumption.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label74
            // 
            resources.ApplyResources(this.label74, "label74");
            this.label74.BackColor = Color.Transparent;
            this.label74.ForeColor = Color.White;
            this.label74.Name = "label74";
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.BackColor = Color.Transparent;
            this.tableLayoutPanel7.Controls.Add(this.label62, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.label65, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.flowLayoutPanel3, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.flowLayoutPanel4, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.RenewableTitle, 0, 3);
            this.tableLayoutPanel7.Controls.Add(this.flowLayoutPanel1, 1, 3);
            this.tableLayoutPanel7.Controls.Add(this.label1, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.flowLayoutPanel5, 1, 2);
            this.tableLayoutPanel7.ForeColor = SystemColors.ControlLight;
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.Name = "label62";
            // 
            // label65
            // 
            resources.ApplyResources(this.label65, "label65");
            this.label65.Name = "label65";
            // 
            // flowLayoutPanel3
            // 
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Controls.Add(this.Power);
            this.flowLayoutPanel3.Controls.Add(this.PowerRate);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // Power
            // 
            this.Power.ActualValue = null;
            resources.ApplyResources(this.Power, "Power");
            this.Power.BackColor = Color.FromArgb(42, 63, 84);
            this.Power.Name = "Power";
            this.Power.StringFormat = "N3";
            this.Power.TextAlign = ContentAlignment.MiddleRight;
            // 
            // PowerRate
            // 
            resources.ApplyResources(this.PowerRate, "PowerRate");
            this.PowerRate.Name = "PowerRate";
            this.PowerRate.TextAlign = ContentAlignment.TopRight;
            this.PowerRate.Value = null;
            // 
            // flowLayoutPanel4
            // 
            resources.ApplyResources(this.flowLayoutPanel4, "flowLayoutPanel4");
            this.flowLayoutPanel4.Controls.Add(this.Gas);
            this.flowLayoutPanel4.Controls.Add(this.GasRate);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            // 
            // Gas
            // 
            this.Gas.ActualValue = null;
            resources.ApplyResources(this.Gas, "Gas");
            this.Gas.BackColor = Color.FromArgb(42, 63, 84);
            this.Gas.Name = "Gas";
            this.Gas.StringFormat = "N3";
            this.Gas.TextAlign = ContentAlignment.MiddleRight;
            // 
            // GasRate
            // 
            resources.ApplyResources(this.GasRate, "GasRate");
            this.GasRate.Name = "GasRate";
            this.GasRate.TextAlign = ContentAlignment.TopRight;
            this.GasRate.Value = null;
            // 
            // RenewableTitle
            // 
            resources.ApplyResources(this.RenewableTitle, "RenewableTitle");
            this.RenewableTitle.Name = "RenewableTitle";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.Renewable);
            this.flowLayoutPanel1.Controls.Add(this.RenewableRate);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // Renewable
            // 
            this.Renewable.ActualValue = null;
            resources.ApplyResources(this.Renewable, "Renewable");
            this.Renewable.BackColor = Color.FromArgb(42, 63, 84);
            this.Renewable.Name = "Renewable";
            this.Renewable.StringFormat = "N3";
            this.Renewable.TextAlign = ContentAlignment.MiddleRight;
            // 
            // RenewableRate
            // 
            resources.ApplyResources(this.RenewableRate, "RenewableRate");
            this.RenewableRate.Name = "RenewableRate";
            this.RenewableRate.TextAlign = ContentAlignment.TopRight;
            this.RenewableRate.Value = null;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // flowLayoutPanel5
            // 
            resources.ApplyResources(this.flowLayoutPanel5, "flowLayoutPanel5");
            this.flowLayoutPanel5.Controls.Add(this.DistrictHeatingAndCooling);
            this.flowLayoutPanel5.Controls.Add(this.DistrictHeatingAndCoolingRate);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            // 
            // DistrictHeatingAndCooling
            // 
            this.DistrictHeatingAndCooling.ActualValue = null;
            resources.ApplyResources(this.DistrictHeatingAndCooling, "DistrictHeatingAndCooling");
            this.DistrictHeatingAndCooling.BackColor = Color.FromArgb(42, 63, 84);
            this.DistrictHeatingAndCooling.Name = "DistrictHeatingAndCooling";
            this.DistrictHeatingAndCooling.StringFormat = "N3";
            this.DistrictHeatingAndCooling.TextAlign = ContentAlignment.MiddleRight;
            // 
            // DistrictHeatingAndCoolingRate
            // 
            resources.ApplyResources(this.DistrictHeatingAndCoolingRate, "DistrictHeatingAndCoolingRate");
            this.DistrictHeatingAndCoolingRate.Name = "DistrictHeatingAndCoolingRate";
            this.DistrictHeatingAndCoolingRate.TextAlign = ContentAlignment.TopRight;
            this.DistrictHeatingAndCoolingRate.Value = null;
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
            this.toolStripSeparator2,
            this.toolStripLabel6,
            this.Wave,
            this.Years,
            this.Monthes,
            this.toolStripSeparator1,
            this.Search,
            this.Export});
            resources.ApplyResources(this.SearchToolStrip, "SearchToolStrip");
            this.SearchToolStrip.Name = "SearchToolStrip";
            // 
            // toolStripLabel2
            // 
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            this.toolStripLabel2.Margin = new Padding(3, 1, 3, 2);
            this.toolStripLabel2.Name = "toolStripLabel2";
            // 
            // Ranges
            // 
            resources.ApplyResources(this.Ranges, "Ranges");
            this.Ranges.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Ranges.Items.AddRange(new object[] {
            resources.GetString("Ranges.Items"),
            resources.GetString("Ranges.Items1"),
            resources.GetString("Ranges.Items2"),
            resources.GetString("Ranges.Items3")});
            this.Ranges.Name = "Ranges";
            this.Ranges.SelectedIndexChanged += new EventHandler(this.Ranges_SelectedIndexChanged);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Margin = new Padding(3, 0, 3, 0);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripLabel1
            // 
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Margin = new Padding(3, 1, 3, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // Buildings
            // 
            resources.ApplyResources(this.Buildings, "Buildings");
            this.Buildings.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Buildings.Margin = new Padding(3, 0, 3, 0);
            this.Buildings.Name = "Buildings";
            this.Buildings.DropDown += new EventHandler(this.Buildings_DropDown);
            this.Buildings.SelectedIndexChanged += new EventHandler(this.Buildings_SelectedIndexChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new Padding(3, 0, 3, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripLabel6
            // 
            resources.ApplyResources(this.toolStripLabel6, "toolStripLabel6");
            this.toolStripLabel6.Margin = new Padding(3, 1, 3, 2);
            this.toolStripLabel6.Name = "toolStripLabel6";
            // 
            // Wave
            // 
            this.Wave.Margin = new Padding(3, 1, 3, 2);
            this.Wave.Name = "Wave";
            resources.ApplyResources(this.Wave, "Wave");
            // 
            // Years
            // 
            resources.ApplyResources(this.Years, "Years");
            this.Years.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Years.Margin = new Padding(3, 0, 3, 0);
            this.Years.Name = "Years";
            // 
            // Monthes
            // 
            resources.ApplyResources(this.Monthes, "Monthes");
            this.Monthes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Monthes.Margin = new Padding(3, 0, 3, 0);
            this.Monthes.Name = "Monthes";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new Padding(3, 0, 3, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // Search
            // 
            resources.ApplyResources(this.Search, "Search");
            this.Search.Image = global::MelroLix.Properties.Resources.Search_glyph71GrayNoHalo_16x;
            this.Search.Margin = new Padding(3, 1, 3, 2);
            this.Search.Name = "Search";
            this.Search.Click += new EventHandler(this.Search_Click);
            // 
            // Export
            // 
            this.Export.Alignment = ToolStripItemAlignment.Right;
            resources.ApplyResources(this.Export, "Export");
            this.Export.Image = global::MelroLix.Properties.Resources.ASX_TransferDownload_blue_16x;
            this.Export.Margin = new Padding(3, 1, 3, 2);
            this.Export.Name = "Export";
            this.Export.Click += new EventHandler(this.Export_Click);
            // 
            // ExportFileDialog
            // 
            this.ExportFileDialog.DefaultExt = "csv";
            resources.ApplyResources(this.ExportFileDialog, "ExportFileDialog");
            // 
            // ConsumptionAnalysisForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ConsumptionAnalysisForm";
            this.FormClosing += new FormClosingEventHandler(this.ConsumptionAnalysisForm_FormClosing);
            this.Shown += new EventHandler(this.ConsumptionAnalysisForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.TrendChart)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.RatioChart)).EndInit();
            this.panel10.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel5.ResumeLayout(false);
            this.SearchToolStrip.ResumeLayout(false);
            this.SearchToolStrip.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
