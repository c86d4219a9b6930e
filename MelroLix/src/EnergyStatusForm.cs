/*
 * Shows renewable generation against energy use for one building over a day, month, year or custom
 * period, and can write the same figures to a CSV file. Searching drives each refresh: it clears
 * the trend series, turns the toolbar selection into a half-open [_fromTime, _toTime) range,
 * builds an EnergyStatusViewModel, and then BindDataToControl and BindDataToChart copy its totals
 * and point lists into the labels and the two charts. Exporting and GetPageTitle read that same
 * view model and range, so an export shows the last search and not the current toolbar values.
 * Refresh events from MainForm run AutoDateSet before Searching, which rolls the selection forward
 * just after midnight.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MelroLix.ViewModels;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class EnergyStatusForm : Form
    {
        #region 필드 (Field)
        // Control fields moved from Designer to prevent accidental deletion
        private DateTimePicker StartDatePicker;
        /// <summary>
        /// The two pickers limit each other: a new start value becomes EndDatePicker.MinDate and a
        /// new end value becomes StartDatePicker.MaxDate, so the start date can never be later than
        /// the end date.
        /// </summary>
        private DateTimePicker EndDatePicker;
        // DataSource to use in SearchOption Toolstrip Year, Month ComboBox
        private List<CustomValue> _yearsDataSource;
        /// <summary>
        /// The year list starts at Settings.BaseYear and goes up one year per entry, and the month
        /// list runs 1 to 12. AutoDateSet relies on this when it turns a date into a SelectedIndex.
        /// </summary>
        private List<CustomValue> _monthesDataSource;

        /// <summary>
        /// _fromTime is inclusive and _toTime is exclusive. CalculateDateRange sets both, and
        /// BindDataToChart and GetPageTitle read them to build titles.
        /// </summary>
        private DateTime _fromTime;
        private DateTime _toTime;
        // Ranges index used by the last search, read by Exporting and GetPageTitle.
        private int _searchedRangeIndex;
        /// <summary>
        /// Replaced on every search that has a building selected. Exporting does nothing while it
        /// is null.
        /// </summary>
        private EnergyStatusViewModel _viewModel;
        /// <summary>
        /// Fetched again on each search, because the building may have changed. BindDataToControl
        /// uses it to show or hide the generation rows.
        /// </summary>
        private RenewableEnergyAvailability _renewableEnergyAvailability;
        /// <summary>
        /// Kept so FormClosing can unsubscribe from the same MainForm instance. Both casts require
        /// the parent to be a MainForm.
        /// </summary>
        private Form _parent;
        #endregion

        #region 생성자 (Constructor)
        /// <summary>
        /// The pickers and combo data sources are set up here, before the form is shown. Later
        /// handlers such as Ranges_SelectedIndexChanged and CalculateDateRange use the pickers
        /// without checking for null.
        /// </summary>
        public EnergyStatusForm(Form parent)
        {
            InitializeComponent();
            ChartHelper.PrepareAll(this);
            InitializeDatePicker();
            InitializeYearAndMonth();
            InitializeBuildings();
            InitializeCharts();

            // The refresh handler is attached only after all controls are initialised, so a
            // refresh can never reach a half-built form.
            _parent = parent;
            ((MainForm)parent).RaiseRefreshEvent += MainForm_RaiseRefreshEvent;

            TotalYield.ForeColor = ThemeStyle.Production;
            TotalConsumption.ForeColor = ThemeStyle.Consumption;
        }
        #endregion

        #region 이벤트 처리부 (Event Handler)
        private void EnergyStatusForm_Shown(object sender, EventArgs e)
        {
            // Setting index 0 raises Ranges_SelectedIndexChanged, which shows the daily controls.
            // The year and month combos are then selected by value so that the first search has a
            // full selection.
            Ranges.SelectedIndex = 0;
            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Monthes.ComboBox.SelectedValue = DateTime.Today.Month;

            Searching();
        }

        private void EnergyStatusForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The picker handlers and the MainForm refresh subscription are detached so that the
            // parent no longer calls into a closing form.
            StartDatePicker.ValueChanged -= StartDatePicker_ValueChanged;
            EndDatePicker.ValueChanged -= EndDatePicker_ValueChanged;
            ((MainForm)_parent).RaiseRefreshEvent -= MainForm_RaiseRefreshEvent;
        }

        /// <summary>
        /// DateRangePicker의 ValueChanged 이벤트 처리부
        /// DateRangePicker가 선택될때 해당 날짜 기간 내에서 변경되도록 처리하는 이벤트
        /// </summary>
        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker picker = sender as DateTimePicker;
            // Moves the end picker's lower bound up to the new start date. A start later than the
            // current end is impossible, because EndDatePicker_ValueChanged caps
            // StartDatePicker.MaxDate.
            EndDatePicker.MinDate = picker.Value;
        }

        /// <summary>
        /// DateRangePicker의 ValueChanged 이벤트 처리부
        /// DateRangePicker가 선택될때 해당 날짜 기간 내에서 변경되도록 처리하는 이벤트
        /// </summary>
        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker picker = sender as DateTimePicker;
            // Caps the start picker at the chosen end date, which mirrors
            // StartDatePicker_ValueChanged.
            StartDatePicker.MaxDate = picker.Value;
        }

        /// <summary>
        /// 기간 종류를 선택했을시 보여지는 검색옵션을 변경하는 이벤트처리부
        /// </summary>
        private void Ranges_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only switches which search inputs are visible. Index 0 is daily, 1 monthly, 2 yearly
            // and 3 period. Nothing is searched until Search is clicked or a refresh arrives.
            ToolStripComboBox ToolStripComboBox = sender as ToolStripComboBox;
            // 검색 범위 =========================================================================================================
            if (ToolStripComboBox.SelectedIndex == 0)
            {
                // 일간
                StartDatePicker.Visible = true;
                // In daily mode the end picker is hidden, so the bounds it set are removed here.
                // Without this, a start date limited by an earlier period search could not move
                // past that old end date.
                EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;
                StartDatePicker.MaxDate = DateTime.Today;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = false;
                Monthes.Visible = false;
            }
            else if (ToolStripComboBox.SelectedIndex == 1)
            {
                // 월간
                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = true;
            }
            else if (ToolStripComboBox.SelectedIndex == 2)
            {
                // 연간
                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = false;
            }
            else if (ToolStripComboBox.SelectedIndex == 3)
            {
                // 기간
                StartDatePicker.Visible = true;
                Wave.Visible = true;
                EndDatePicker.Visible = true;
                Years.Visible = false;
                Monthes.Visible = false;
            }
        }

        /// <summary>
        /// 건물 목록을 드롭다운했을 때 ComboBox의 DropdownWidth를 선택한 건물명에 맞춰서 자동 대응 시키는 이벤트 처리부
        /// </summary>
        private void Buildings_DropDown(object sender, EventArgs e)
        {
            ToolStripComboBox buildingsComboBox = sender as ToolStripComboBox;
            // The width starts from the current DropDownWidth and only grows, so the list never
            // shrinks below its earlier size.
            int width = buildingsComboBox.DropDownWidth;
            using (Graphics g = buildingsComboBox.ComboBox.CreateGraphics())
            {
            Font font = buildingsComboBox.Font;

            int vertScrollBarWidth;
            // A vertical scroll bar appears only when there are more items than MaxDropDownItems,
            // and only then is its width added to each measured name.
            if (buildingsComboBox.Items.Count > buildingsComboBox.MaxDropDownItems)
                vertScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            else
                vertScrollBarWidth = 0;

            int newWidth;
            // Every item is cast to Building, so the combo must hold only Building objects, which
            // InitializeBuildings binds.
            foreach (Building s in buildingsComboBox.Items)
            {
                newWidth = (int)g.MeasureString(s.BuildingName, font).Width + vertScrollBarWidth;
                if (width < newWidth)
                    width = newWidth;
            }
            buildingsComboBox.DropDownWidth = width;
            }
        }

        /// <summary>
        /// 건물 ComboBox의 SelectedIndexChanged 이벤트 처리부
        /// 선택되었을 때 보여지는 텍스트의 길이에 맞게 ComboBox의 Width를 맞추는 이벤트
        /// </summary>
        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox control = sender as ToolStripComboBox;
            Graphics g = control.ComboBox.CreateGraphics();
            Font font = control.Font;
            Building selectedItem = (Building)control.SelectedItem;
            // A null selection leaves the width as it is. Otherwise the width becomes the measured
            // name plus the scroll bar width plus 20 pixels of margin.
            if (selectedItem != null)
                control.Width = (int)g.MeasureString(selectedItem.BuildingName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
            g.Dispose();
        }
        #endregion

        #region 버튼 이벤트 처리부 (Button Event Handler)
        /// <summary>
        /// 검색버튼 Click 이벤트 처리부
        /// </summary>
        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        /// <summary>
        /// 엑셀내보내기 버튼 Click 이벤트 처리부
        /// </summary>
        private void Export_Click(object sender, EventArgs e)
        {
            Exporting();
        }
        #endregion

        #region 차트 이벤트 처리부 (Chart Event Hnadler)
        private void TrendChart_MouseMove(object sender, MouseEventArgs e)
        {
            TrendChart.HitTest(e.X, e.Y);
            var point = new System.Drawing.Point(e.X, e.Y);
            // The same pixel position is applied to both chart areas, so the production and
            // consumption plots show one vertical cursor lined up at the same X.
            TrendChart.ChartAreas[0].CursorX.SetCursorPixelPosition(point, true);
            TrendChart.ChartAreas[1].CursorX.SetCursorPixelPosition(point, true);
        }
        #endregion

        #region 실시간 데이터 갱신 이벤트 처리부
        private void MainForm_RaiseRefreshEvent(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // The refresh can be raised from a non-UI thread. BeginInvoke queues the work on
                // the form's thread without blocking the caller, and AutoDateSet must still run
                // before Searching so the search uses the rolled-forward dates.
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
        #endregion

        #region 초기설정 (Initializations)
        /// <summary>
        /// 기간설정 DateTimePicker 초기화 메서드
        /// 날짜선택에 사용되는 두개의 DateTimePicker 인스턴스를 만들어 초기화한다.
        /// </summary>
        private void InitializeDatePicker()
        {
            // 기간 설정 DateTimePicker
            StartDatePicker = new DateTimePicker { Name = "StartDatePicker", Value = DateTime.Today, Width = 170 };
            // Both pickers start at today and are capped at today, so no future date can be
            // chosen.
            StartDatePicker.ValueChanged += StartDatePicker_ValueChanged;
            EndDatePicker = new DateTimePicker { Name = "EndDatePicker", Value = DateTime.Today, Width = 170 };
            EndDatePicker.ValueChanged += EndDatePicker_ValueChanged;
            StartDatePicker.MaxDate = DateTime.Today;
            EndDatePicker.MaxDate = DateTime.Today;
            // The order of these two inserts matters. The first places the start picker at index
            // 7, ahead of Wave, which shifts Wave to 8 and Years to 9. The second insert at 9 then
            // places the end picker between Wave and Years, giving start, Wave, end.
            SearchToolStrip.Items.Insert(7, new ToolStripControlHost(StartDatePicker));
            SearchToolStrip.Items.Insert(9, new ToolStripControlHost(EndDatePicker));
        }

        /// <summary>
        /// 연월 선택 ComboBox 초기화 메서드
        /// 연월 선택할 ComboBox에 바인딩할 데이터소스 리스트 _yearsDataSource, _monthesDataSource를 
        /// 초기화하고, ComboBox에 바인딩함
        /// </summary>
        private void InitializeYearAndMonth()
        {
            // 연도 값 리스트 초기화
            int beginYear = Program.SettingsManager.Settings.BaseYear;
            // This gives 101 entries. For example, a BaseYear of 2015 lists 2015 through 2115.
            int endYear = beginYear + 100;
            _yearsDataSource = new List<CustomValue>();
            for (int year = beginYear; year <= endYear; year++)
                _yearsDataSource.Add(new CustomValue { Name = Helper.YearToString(year), Value = year });

            // 월 값 리스트 초기화
            _monthesDataSource = new List<CustomValue>();
            for (int month = 1; month <= 12; month++)
                _monthesDataSource.Add(new CustomValue { Name = Helper.MonthToShortString(month), Value = month });

            // 연월  ComboBox 초기화
            Years.ComboBox.DataSource = _yearsDataSource;
            // DisplayMember shows the formatted name, and ValueMember lets EnergyStatusForm_Shown
            // select an entry by its numeric year or month.
            Years.ComboBox.DisplayMember = "Name";
            Years.ComboBox.ValueMember = "Value";
            Monthes.ComboBox.DataSource = _monthesDataSource;
            Monthes.ComboBox.DisplayMember = "Name";
            Monthes.ComboBox.ValueMember = "Value";
        }

        /// <summary>
        /// 빌딩선택 ComboBox 초기화 메서드
        /// 빌딩선택 ComboBox의 DataSource에 BuildingInfo 인스턴스를 바인딩,
        /// 설정에 저장된 빌딩 ID가 있는 경우 선택 상태로 변경하는 메서드
        /// </summary>
        private void InitializeBuildings()
        {
            // The ViewModel's static Buildings list supplies both the display names and the
            // BuildingId values.
            Buildings.ComboBox.DataSource = EnergyStatusViewModel.Buildings;
            Buildings.ComboBox.DisplayMember = "BuildingName";
            Buildings.ComboBox.ValueMember = "BuildingId";
            // An empty Guid means no saved building, so the combo keeps whatever selection the
            // binding gave it by default.
            if (Program.SettingsManager.Settings.BuildingId != Guid.Empty)
                Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
        }

        /// <summary>
        /// 생산 및 소비량 차트 초기화 메서드
        /// </summary>
        private void InitializeCharts()
        {

            RatioChart.Titles[0].Text = Translation.ConsumptionVsProduction;
            string[] units = { Translation.Production, Translation.Consumption };
            // Exactly two pie points are created here and are never removed. BindDataToChart only
            // overwrites their Y values, so it depends on Points[0] being production and Points[1]
            // being consumption.
            for (int i = 0; i < 2; i++)
            {
                RatioChart.Series[0].Points.AddXY(0, 0);
                RatioChart.Series[0].Points[i].IsValueShownAsLabel = true;
                RatioChart.Series[0].Points[i].LegendText = units[i];
            }

            RatioChart.Series[0].Points[0].Color = ThemeStyle.Production;
            RatioChart.Series[0].Points[1].Color = ThemeStyle.Consumption;


            // Series names are replaced with translated text, and that text also appears in the
            // legends and in the #SERIESNAME tooltips.
            TrendChart.Series[0].Name = Translation.EnergyProduction;
            TrendChart.Series[1].Name = Translation.EnergyConsumption;
            TrendChart.ChartAreas[1].AxisX.Title = Translation.Time;
            TrendChart.ChartAreas[0].AxisY.Title = Translation.Production + " (kWh)";
            TrendChart.ChartAreas[1].AxisY.Title = Translation.Consumption + " (kWh)";
            TrendChart.Series[0].Color = ThemeStyle.Production;
            TrendChart.Series[1].Color = ThemeStyle.Consumption;


        }
        #endregion

        #region 메서드 (Method)
        private void ClearChartData()
        {
            // Only the trend series are cleared. The pie keeps its two fixed points, and
            // BindDataToChart overwrites their values.
            foreach (var chart in TrendChart.Series)
                chart.Points.Clear();
        }

        private void CalculateDateRange()
        {
            // Every branch gives a half-open range. For example, monthly with 2024 and 2 gives
            // 2024-02-01 up to 2024-03-01, and yearly with 2024 gives 2024-01-01 up to 2025-01-01.
            if (Ranges.SelectedIndex == 0)
            {
                _fromTime = StartDatePicker.Value.Date;
                _toTime = _fromTime.AddDays(1);
            }
            else if (Ranges.SelectedIndex == 1)
            {
                // The year and month come from the selected CustomValue items, so both combos must
                // have a selection when the monthly range is chosen.
                _fromTime = new DateTime(((CustomValue)Years.SelectedItem).Value, ((CustomValue)Monthes.SelectedItem).Value, 1);
                _toTime = _fromTime.AddMonths(1);
            }
            else if (Ranges.SelectedIndex == 2)
            {
                _fromTime = new DateTime(((CustomValue)Years.SelectedItem).Value, 1, 1);
                _toTime = _fromTime.AddYears(1);
            }
            else if (Ranges.SelectedIndex == 3)
            {
                // A period from 3/1 to 3/5 gives 3/1 00:00 up to 3/6 00:00, so the whole end day
                // is included.
                _fromTime = StartDatePicker.Value.Date;
                _toTime = EndDatePicker.Value.Date;
                _toTime = _toTime.AddDays(1);
            }
        }

        private void BindDataToControl()
        {
            // When any feature is not supported, hide its controls to avoid mistaching the value with 0.
            RenewableEnergyDisplay.ConfigureRows(tableLayoutPanel7,
                                                 true,
                                                 _renewableEnergyAvailability.Geothermal,
                                                 _renewableEnergyAvailability.FuelCell,
                                                 _renewableEnergyAvailability.FuelCell);

            // The totals and each source are copied as they are. The geothermal, fuel-cell heat,
            // gas and district heating figures use the view model's ToKwh properties, so every
            // label is in kWh.
            TotalYield.ActualValue = _viewModel.EnergyYield.Total;
            Solar.ActualValue = _viewModel.EnergyYield.Solar;
            Geothermal.ActualValue = _viewModel.EnergyYield.GeothermalToKwh;
            FuelCell.ActualValue = _viewModel.EnergyYield.FuelCell;
            FuelCellHeat.ActualValue = _viewModel.EnergyYield.FuelCellHeatToKwh;

            TotalConsumption.ActualValue = _viewModel.EnergyConsumption.Total;
            Power.ActualValue = _viewModel.EnergyConsumption.Power;
            Gas.ActualValue = _viewModel.EnergyConsumption.GasToKwh;
            DistrictHeatingAndCooling.ActualValue = _viewModel.EnergyConsumption.DistrictHeatingAndCoolingToKwh;

            // When this setting is off, Renewable is not touched and keeps whatever value it had
            // before.
            if (Program.SettingsManager.Settings.DisplayGenerationInConsumption)
                Renewable.ActualValue = _viewModel.EnergyConsumption.GenerationTotal;
        }

        private void BindDataToChart()
        {
            // A null total counts as 0 for the pie, which leads to the "-" label below.
            double energyProductionAmount = _viewModel.EnergyYield.Total.GetValueOrDefault();
            double energyConsumptionAmount = _viewModel.EnergyConsumption.Total.GetValueOrDefault();
            RatioChart.Series[0].Points[0].YValues[0] = energyProductionAmount;
            RatioChart.Series[0].Points[1].YValues[0] = energyConsumptionAmount;

            // A point with a positive value shows its legend text, its value and its share. For
            // example, production 30 and consumption 70 give "30.0kWh (30.0%)" and "70.0kWh
            // (70.0%)". A point of zero or less shows only "-".
            for (int i = 0; i < RatioChart.Series[0].Points.Count; i++)
            {
                DataPoint point = RatioChart.Series[0].Points[i];
                if (point.YValues[0] > 0)
                    point.Label = $"{point.LegendText}\n#VALY{{N1}}kWh\n(#PERCENT{{P1}})";
                else
                    point.Label = "-";
            }

            ChartHelper.SafeUpdate(RatioChart);

            // Value labels on the trend points are turned off only in period mode.
            string viewingDate;
            if (Ranges.SelectedIndex == 0)
            {
                viewingDate = Helper.DateToString(_fromTime);
                TrendChart.Series[0].IsValueShownAsLabel = true;
                TrendChart.Series[1].IsValueShownAsLabel = true;
            }
            else if (Ranges.SelectedIndex == 1)
            {
                viewingDate = Helper.YearAndMonthToString(_fromTime);
                TrendChart.Series[0].IsValueShownAsLabel = true;
                TrendChart.Series[1].IsValueShownAsLabel = true;
            }
            else if (Ranges.SelectedIndex == 2)
            {
                viewingDate = Helper.YearToString(_fromTime);
                TrendChart.Series[0].IsValueShownAsLabel = true;
                TrendChart.Series[1].IsValueShownAsLabel = true;
            }
            else
            {
                // One second is subtracted so that the exclusive end becomes the last moment of
                // the final day. For example, 3/6 00:00 becomes 3/5 23:59:59 and the title shows
                // the dates that were actually chosen.
                viewingDate = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));
                TrendChart.Series[0].IsValueShownAsLabel = false;
                TrendChart.Series[1].IsValueShownAsLabel = false;
            }

            TrendChart.Titles[0].Text = $"{Translation.EnergyProduction} ({viewingDate})";
            TrendChart.Titles[1].Text = $"{Translation.EnergyConsumption} ({viewingDate})";
            // Each point takes its X text from Name and its Y from Value, matching the string X
            // value type the designer sets on both series.
            TrendChart.Series[0].Points.DataBind(_viewModel.EnergyYieldPoints, "Name", "Value", null);
            TrendChart.Series[1].Points.DataBind(_viewModel.EnergyConsumptionPoints, "Name", "Value", null);

            ChartHelper.SafeUpdate(TrendChart);
        }

        /// <summary>
        /// 검색하는 메서드
        /// 뷰모델을 생성한 후 차트에 그리는 처리
        /// </summary>
        private void Searching()
        {
            // 차트에 데이터를 바인딩하기 이전에 DataPoints들을 지우는 메서드 호출
            ClearChartData();

            // 선택한 Ranges에 맞게 시작일자와 종료일자를 계산하는 메서드
            CalculateDateRange();
            _searchedRangeIndex = Ranges.SelectedIndex;

            // With no building selected, the trend series stay cleared and the labels and pie keep
            // the previous values.
            Building building = (Building)Buildings.SelectedItem;

            if (building != null)
            {
                // This cast ties the order of the Ranges items to the numeric values of
                // SearchPeriod, so both must list daily, monthly, yearly and period in the same
                // order.
                var period = (SearchPeriod)Ranges.SelectedIndex;
                _renewableEnergyAvailability = Core.GetRenewableEnergyAvailability(building.BuildingId);
                // The availability flags are fetched before the view model is built, so
                // BindDataToControl shows or hides rows for the same building whose figures it is
                // displaying.
                _viewModel = new EnergyStatusViewModel(building.BuildingId, period, _fromTime, _toTime);
                BindDataToControl();
                BindDataToChart();
            }
        }

        /// <summary>
        /// 엑셀  내보내기 메서드
        /// </summary>
        private void Exporting()
        {
            if (_viewModel == null)
            {
                return;
            }

            ExportFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // The default name has a sortable timestamp, for example "… 20240305143000". The
            // dialog's DefaultExt of csv supplies the extension.
            ExportFileDialog.FileName = string.Format("{0} {1:yyyyMMddHHmmss}", Translation.EnergyStatus, DateTime.Now);
            if (ExportFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The writer overwrites any existing file and writes UTF-8 with a byte order mark.
                using (var sw = new StreamWriter(ExportFileDialog.FileName, false, Encoding.UTF8))
                {
                    // Calculate
                    double? prodRatio = _viewModel.EnergyYield.Total * 100 / (_viewModel.EnergyYield.Total + _viewModel.EnergyConsumption.Total);
                    // Each ratio is that total's percentage of production plus consumption, as in
                    // the line above. For example, 30 and 70 give 30 and 70. If either total is
                    // null, the ratio is null and its cell is left empty.
                    double? consRatio = _viewModel.EnergyConsumption.Total * 100 / (_viewModel.EnergyYield.Total + _viewModel.EnergyConsumption.Total);

                    // Write Header
                    sw.WriteLine(GetPageTitle());
                    // Every row is padded to four comma-separated cells so the sections line up in
                    // the same columns.
                    sw.WriteLine($",,,");

                    // Ratio
                    sw.WriteLine($"{Translation.ConsumptionVsProduction},,,");
                    sw.WriteLine($"{Translation.EnergyProduction}(kWh),{_viewModel.EnergyYield.Total},{Translation.Ratio}(%),{prodRatio}");
                    sw.WriteLine($"{Translation.EnergyConsumption}(kWh),{_viewModel.EnergyConsumption.Total},{Translation.Ratio}(%),{consRatio}");
                    sw.WriteLine($",,,");

                    // Yield
                    sw.WriteLine($"{Translation.EnergyProduction}(kWh),{_viewModel.EnergyYield.Total},,");
                    sw.WriteLine($"{Translation.Solar},{_viewModel.EnergyYield.Solar},,");
                    sw.WriteLine($"{Translation.Geothermal},{_viewModel.EnergyYield.GeothermalToKwh},,");
                    sw.WriteLine($"{Translation.FuelCell},{_viewModel.EnergyYield.FuelCell},,");
                    sw.WriteLine($"{Translation.FuelCellCal},{_viewModel.EnergyYield.FuelCellHeatToKwh},,");
                    sw.WriteLine($",,,");

                    // Consumption
                    sw.WriteLine($"{Translation.EnergyConsumption}(kWh),{_viewModel.EnergyConsumption.Total},,");
                    sw.WriteLine($"{Translation.Power},{_viewModel.EnergyConsumption.Power},,");
                    sw.WriteLine($"{Translation.Gas},{_viewModel.EnergyConsumption.GasToKwh},,");
                    sw.WriteLine($"지역냉난방,{_viewModel.EnergyConsumption.DistrictHeatingAndCoolingToKwh},,");
                    sw.WriteLine($"{Translation.CarbonEmission}(tCO₂/MWh),{_viewModel.EnergyConsumption.CarbonEmissions},,");
                    sw.WriteLine($",,,");

                    // Earnings
                    sw.WriteLine($"{Translation.EnergyStatus},,,");
                    // The first column's heading follows the period: a time for daily and period
                    // exports, a day for monthly exports and a month for yearly exports.
                    if (_searchedRangeIndex == 0)
                        sw.WriteLine($"{Translation.Time},{Translation.Production}(kWh),{Translation.Consumption}(kWh),");
                    else if (_searchedRangeIndex == 1)
                        sw.WriteLine($"{Translation.Day},{Translation.Production}(kWh),{Translation.Consumption}(kWh),");
                    else if (_searchedRangeIndex == 2)
                        sw.WriteLine($"{Translation.Month},{Translation.Production}(kWh),{Translation.Consumption}(kWh),");
                    else if (_searchedRangeIndex == 3)
                        sw.WriteLine($"{Translation.Time},{Translation.Production}(kWh),{Translation.Consumption}(kWh),");

                    // Rows pair yield and consumption points by index, so the consumption list
                    // must have at least as many points as the yield list.
                    for (int i = 0; i < _viewModel.EnergyYieldPoints.Count; i++)
                    {
                        StringBuilder line = new StringBuilder();
                        line.Append($"{_viewModel.EnergyYieldPoints[i].Name},");
                        line.Append($"{_viewModel.EnergyYieldPoints[i].Value},");
                        line.Append($"{_viewModel.EnergyConsumptionPoints[i].Value},");
                        sw.WriteLine(line.ToString());
                    }
                }
                // The alarm and the confirmation are issued only after the using block has closed
                // the file, so they appear only when the write has completed without throwing.
                Program.AlarmManager.Report(this, AlarmSource.DataExport, AlarmLevel.Information, Translation.FileSave + " : '" + ExportFileDialog.FileName + "'");
                AppMessageBox.Show(Translation.FileSave, Translation.LogSource11, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Builds the same date text as BindDataToChart from the last searched range, adds the page
        /// title, and pads the result to four CSV cells.
        /// </summary>
        private string GetPageTitle()
        {
            string viewingDate;
            if (_searchedRangeIndex == 0)
                viewingDate = Helper.DateToString(_fromTime);
            else if (_searchedRangeIndex == 1)
                viewingDate = Helper.YearAndMonthToString(_fromTime);
            else if (_searchedRangeIndex == 2)
                viewingDate = Helper.YearToString(_fromTime);
            else
                viewingDate = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));
            // The trailing commas keep this header row as wide as the other rows.
            return $"{PageTitle.Text} ({viewingDate}),,,";
        }

        /// <summary>
        /// 자동날짜설정 메서드
        /// 자정(12시)에 0 ~ 10분일 때 DatePicker, ComboBox를 당일 날짜로 세팅한다.
        /// </summary>
        private void AutoDateSet()
        {
            // 오직, 자정이 지나고 10분 이내일때만 수행하도록 한다.
            DateTime nowTime = DateTime.Now;
            // Outside the first ten minutes after midnight nothing changes, so a refresh during
            // the day keeps whatever the user has selected.
            if ((nowTime.Hour == 0) && (nowTime.Minute < 10))
            {
                if (Ranges.SelectedIndex == 0)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        // The end value is set before the start. Setting the end first raises
                        // StartDatePicker.MaxDate to today, so assigning today to the start stays
                        // within its range.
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
                        int bYear = Program.SettingsManager.Settings.BaseYear;

                        // The index is the year offset from BaseYear. For example, BaseYear 2015
                        // in 2024 gives index 9, and March gives month index 2.
                        Years.SelectedIndex = DateTime.Today.Year - bYear;
                        Monthes.SelectedIndex = DateTime.Today.Month - 1;
                    }
                }
                else if (Ranges.SelectedIndex == 2)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        // This uses the same year offset as the monthly branch, so the selection
                        // moves to the year that has just begun.
                        Years.SelectedIndex = DateTime.Today.Year - Program.SettingsManager.Settings.BaseYear;
                    }
                }
                else if (Ranges.SelectedIndex == 3)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        // The period becomes yesterday through today. Setting the start fires its
                        // handler, which sets the end's MinDate to yesterday, and the last line
                        // then raises it to today.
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
