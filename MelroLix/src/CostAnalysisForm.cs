/*
 * Builds a cost report for one building and one billing range, for electricity and for gas. The
 * constructor runs in a set order: the building list is filled first, because the default picker
 * dates come from the selected building's billing day. Each search, on Shown or on the Search
 * button, reads the range from CostRangeSelector into _fromTime and _toTime and builds a new
 * CostAnalysisViewModel. It then fills the summary labels, the two-area chart and both tables from
 * that model. Export writes the same model and time fields to CSV, so it reflects the last
 * completed search, not the current picker values.
 */
using MelroLix.ViewModels;
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MelroLix
{
    /// <summary>
    /// Electricity cost occupies the chart's first area and the power table; gas cost occupies the
    /// second area and the gas table, which is grouped by meter.
    /// </summary>
    public class CostAnalysisForm : Form
    {
        private DateTimePicker StartDatePicker;
        private DateTimePicker EndDatePicker;
        /// <summary>
        /// Created in InitializeDatePicker. Its SelectedMode decides whether the picker handlers
        /// adjust each other's limits, and its FromTime/ToTime feed every search.
        /// </summary>
        private CostRangeSelector _RangeSelector;
        private DateTime _fromTime;                     // 데이터 조회 시작 일시
        private DateTime _toTime;                       // 데이터 조회 종료 일시
        /// <summary>
        /// Replaced on every successful search and read by the bind methods and by Exporting; stays
        /// null until a search runs with a building selected.
        /// </summary>
        private CostAnalysisViewModel _viewModel;       // 비용 분석 View Model
        private IContainer components;                  // 컴포넌트 목록
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel2;
        private TableLayoutPanel tableLayoutPanel2;
        private Chart TrendChart;
        private FlowLayoutPanel flowLayoutPanel2;
        private Panel panel10;
        private ValueLabel PowerCost;
        private Label label74;
        private ToolStrip SearchToolStrip;
        private ToolStripLabel toolStripLabel6;
        private ToolStripLabel Wave;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton Search;
        private ToolStripButton Export;
        private SaveFileDialog ExportFileDialog;
        private Panel panel3;
        private ValueLabel GasCost;
        private Label label2;
        private ListView PowerCostTable;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ListView GasCostTable;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        private Label PowerPricingPlan;
        private ChangeRateLabel PowerRate;
        private Label label1;
        private Label label3;
        private ChangeRateLabel GasRate;
        private Label PageTitle;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox Buildings;
        private ToolStripSeparator toolStripSeparator4;

        /// <summary>
        /// Order matters here: controls must exist before the chart setup and the list setup, and
        /// buildings must be bound before InitializeDatePicker reads SelectedItem.
        /// </summary>
        public CostAnalysisForm()
        {
            InitializeComponent();
            // Runs right after InitializeComponent, so the chart and every other control on the
            // form already exist when it is passed this form.
            ChartHelper.PrepareAll(this);

            // Must come before InitializeDatePicker, which casts Buildings.SelectedItem to
            // Building to look up the billing day.
            InitializeBuildings();
            InitializeDatePicker();
            InitializeTables();
        }

        /// <summary>
        ///     폼이 표시되면 데이터 조회
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CostAnalysisForm_Shown(object sender, EventArgs e)
        {
            // The first query waits until the form is visible; the constructor only prepares
            // controls and the default range.
            Searching();
        }

        /// <summary>
        ///     폼 종료
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CostAnalysisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // After these detaches, picker value changes during teardown no longer move the other
            // picker's MinDate or MaxDate.
            StartDatePicker.ValueChanged -= StartDatePicker_ValueChanged;
            EndDatePicker.ValueChanged -= EndDatePicker_ValueChanged;
        }

        #region Toolbar Event

        /// <summary>
        ///     조회 시작 일시가 변경될 경우 - 조회 종료 일시의 최소값을 변경한다.
        ///     (구간 검색)
        ///     
        ///     조회 모드변경에 따른 주기/목적/연도 변경 시에는 호출을 방지한다.
        /// </summary>
        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            // 기간 검색 모드가 아니면 중단
            if (_RangeSelector != null && _RangeSelector.SelectedMode != CostRangeMode.Period)
                return;

            // Keeps the end date from going earlier than the start date. This is only done in
            // Period mode, because in other modes the selector sets both pickers itself.
            var control = sender as DateTimePicker;
            EndDatePicker.MinDate = control.Value;
        }

        /// <summary>
        ///     조회 종료 일시가 변경될 경우 - 조회 시작 일시의 최대값을 변경한다.
        ///     (구간 검색)
        ///     
        ///     조회 모드 변경에 따른 주기/목적/연도 변경 시에는 호출을 방지한다.
        /// </summary>
        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            // 기간 검색 모드가 아니면 중단
            if (_RangeSelector != null && _RangeSelector.SelectedMode != CostRangeMode.Period)
                return;

            // The mirror of the start handler. Together the two limits keep start ≤ end while the
            // user edits a free period.
            var control = sender as DateTimePicker;
            StartDatePicker.MaxDate = control.Value;
        }

        /// <summary>
        ///     빌딩 선택 드롭다운 확장
        /// </summary>
        private void Buildings_DropDown(object sender, EventArgs e)
        {
            // Widens the drop-down list to fit the longest building name. It never shrinks below
            // the width it already has.
            var control = sender as ToolStripComboBox;

            // 현재 너비 보관
            var dropDownWidth = control.DropDownWidth;

            // 드롭다운 속성
            var g = control.ComboBox.CreateGraphics();
            // Uses the tool-strip combo's font, so the measured width matches the drawn text.
            var font = control.Font;

            // 스크롤바 너비
            var scrollBarWidth = 0;
            // A vertical scrollbar appears only when there are more items than MaxDropDownItems,
            // so only then is its width reserved in each item's width.
            if (control.Items.Count > control.MaxDropDownItems)
            {
                scrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            }

            // 항목 너비 계산
            int itemWidth;
            // Items come from the Building list bound in InitializeBuildings. For example, a
            // current width of 120, a name measuring 150 and a scrollbar of 17 give 167, and that
            // becomes the new width.
            foreach (Building item in control.Items)
            {
                itemWidth = (int)g.MeasureString(item.BuildingName, font).Width;
                itemWidth += scrollBarWidth;

                // 현재 너비보다 긴 경우 -> 항목 너비로 변경
                if (dropDownWidth < itemWidth)
                    dropDownWidth = itemWidth;
            }

            g.Dispose();

            // 변경된 너비 설정
            control.DropDownWidth = dropDownWidth;
        }

        /// <summary>
        ///     빌딩 선택 시 - 폭 변경
        /// </summary>
        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            var control = sender as ToolStripComboBox;

            // Resizes the closed combo to fit the chosen name rather than the longest one.
            var g = control.ComboBox.CreateGraphics();
            var font = control.Font;

            // With no selection the cast yields null and the width is left unchanged.
            var item = (Building)control.SelectedItem;
            if (item != null)
            {
                // For example, a name measuring 100 px plus a 17 px scrollbar plus 20 px padding
                // gives a width of 137. The scrollbar width is always added here, even when no
                // scrollbar is shown.
                control.Width = (int)g.MeasureString(item.BuildingName, font).Width +
                                SystemInformation.VerticalScrollBarWidth + 20; // Padding
            }
            g.Dispose();
        }

        /// <summary>
        ///     검색 버튼을 클릭 했을 때
        /// </summary>
        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        /// <summary>
        ///     내보내기
        /// </summary>
        private void Export_Click(object sender, EventArgs e)
        {
            Exporting();
        }

        /// <summary>
        ///     차트 커서 이동
        /// </summary>
        private void TrendChart_MouseMove(object sender, MouseEventArgs e)
        {
            TrendChart.HitTest(e.X, e.Y);
            // The same pixel point is applied to both chart areas, so the vertical cursor lines
            // stay aligned across the power and gas charts.
            var newPosition = new Point { X = e.X, Y = e.Y };

            // 차트 영역 1에 커서 이동
            TrendChart.ChartAreas[0].CursorX.SetCursorPixelPosition(newPosition, true);

            // 차트 영역 2에 커서 이동
            TrendChart.ChartAreas[1].CursorX.SetCursorPixelPosition(newPosition, true);
        }

        #endregion

        ///-------------------------------------------------------------------------------------------------
        /// <summary>
        ///     Initialize DatePicker in the search bar.
        /// </summary>
        ///-------------------------------------------------------------------------------------------------
        private void InitializeDatePicker()
        {
            // 건물에서 설정된 정산일
            var billingDay = CostAnalysisViewModel.GetBillingDay(((Building)Buildings.SelectedItem).BuildingId);

            // 기본 시작 & 종료일 설정
            var today = DateTime.Today;
            // The default range is the billing period that started in the previous month on the
            // building's billing day.
            var lastMonth = today.AddMonths(-1);                

            // The billing day is clamped to the month's length. For example, a billing day of 31
            // in a 30-day month gives day 30.
            var defaultFrom = new DateTime(lastMonth.Year, lastMonth.Month, Math.Min(billingDay, DateTime.DaysInMonth(lastMonth.Year, lastMonth.Month)));
            // The range ends the day before the same day of the next month. For example, a start
            // on day 15 gives an end on day 14 of the following month.
            var defaultTo = defaultFrom.AddMonths(1).AddDays(-1);

            // 조회 시작 일시
            StartDatePicker = new DateTimePicker { Name = "StartDatePicker", Value = defaultFrom, Width = 170 };
            // The handler is attached after Value is set in the initializer, so the initial value
            // does not trigger a MinDate change.
            StartDatePicker.ValueChanged += new EventHandler(StartDatePicker_ValueChanged);

            // 조회 종료 일시
            EndDatePicker = new DateTimePicker { Name = "EndDatePicker", Value = defaultTo, Width = 170 };
            // Both pickers and the Wave label then go to CostRangeSelector, which places them on
            // SearchToolStrip and later supplies the search range.
            EndDatePicker.ValueChanged += new EventHandler(EndDatePicker_ValueChanged);

            // 조회 기간 선택
            _RangeSelector = new CostRangeSelector(
                SearchToolStrip,
                StartDatePicker,
                EndDatePicker
                ,Wave);
        }

        ///-------------------------------------------------------------------------------------------------
        /// <summary>
        ///     검색창 내의 빌딩 목록을 설정
        /// </summary>
        ///-------------------------------------------------------------------------------------------------
        private void InitializeBuildings()
        {
            // Binding with DisplayMember and ValueMember lets the saved building be selected by
            // its BuildingId through SelectedValue.
            Buildings.ComboBox.DataSource = CostAnalysisViewModel.Buildings;
            Buildings.ComboBox.DisplayMember = "BuildingName";
            Buildings.ComboBox.ValueMember = "BuildingId";

            // Guid.Empty means no building is saved. The combo then keeps whatever item the
            // binding selected by default.
            if (Program.SettingsManager.Settings.BuildingId != Guid.Empty)
                Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
        }

        ///-------------------------------------------------------------------------------------------------
        /// <summary>
        ///     전력 및 가스 비용 상세 테이블 초기화
        /// </summary>
        ///-------------------------------------------------------------------------------------------------
        private void InitializeTables()
        {
            // ListView의 행 높이 32 픽셀로 증가
            var imageList = new ImageList() { ImageSize = new Size(1, 32) };

            // A ListView's row height follows its small image height, so this 1×32 image list
            // gives both tables 32-pixel rows. One instance is shared by both tables.
            PowerCostTable.SmallImageList = imageList;
            GasCostTable.SmallImageList = imageList;
        }

        /// <summary>
        ///     차트 데이터 초기화
        /// </summary>
        private void ClearChartData()
        {
            // 현재 차트의 시리즈 목록 돌아가며
            foreach (var series in TrendChart.Series)
            {
                // 시리즈의 데이터 포인트 싹다 지움
                series.Points.Clear();
            }
        }

        /// <summary>
        ///     조회 시간 산정
        /// </summary>
        private void CalculateDateRange()
        {
            // These fields drive the query, the chart titles and the first CSV row, so they must
            // be set before binding or exporting.
            _fromTime = _RangeSelector.FromTime();
            _toTime = _RangeSelector.ToTime();
        }

        /// <summary>
        ///     상단 요약 정보에 데이터 바인딩
        /// </summary>
        private void BindDataToControl()
        {
            // The totals come from the cost summaries, and the comparison values feed the
            // change-rate labels. Export labels the same comparisons as year-over-year
            // percentages.
            PowerCost.ActualValue = _viewModel.PowerCost.TotalCost;
            PowerPricingPlan.Text = _viewModel.PowerRatePlanName;
            PowerRate.Value = _viewModel.PowerComparison;

            GasCost.ActualValue = _viewModel.GasCost.TotalCost;
            GasRate.Value = _viewModel.GasComparison;            
        }

        /// <summary>
        ///     조회 결과를 시각화 요소(Chart)에 바인딩
        /// </summary>
        private void BindDataToChart()
        {
            // The same range text appears in both chart titles, and GetPageTitle builds it the
            // same way for the CSV.
            string from = string.Format("{0:yyyy-MM-dd HH:mm}", this._fromTime);
            string to = string.Format("{0:yyyy-MM-dd HH:mm}", _toTime);

            // 제목
            this.TrendChart.Titles[0].Text = Translation.PowerConsumptionCost + " (" + from + " ~ " + to + ")";
            // The titles are rebuilt on every search, which overwrites the Korean text set in
            // InitializeComponent with translated text.
            this.TrendChart.Titles[1].Text = Translation.GasConsumptionCost + " (" + from + " ~ " + to + ")";

            // 축 제목
            this.TrendChart.ChartAreas[0].AxisY.Title = Translation.CostAxisY ?? "";
            // The primary Y axes show cost and the secondary axes show consumption, matching the
            // series YAxisType set in InitializeComponent.
            this.TrendChart.ChartAreas[0].AxisY2.Title = Translation.Consumption + " (kWh)";
            this.TrendChart.ChartAreas[1].AxisY.Title = Translation.CostAxisY ?? "";
            this.TrendChart.ChartAreas[1].AxisY2.Title = Translation.Consumption + " (㎥)";
            this.TrendChart.ChartAreas[1].AxisX.Title = Translation.Time;

            // 시리즈
            this.TrendChart.Series[0].Name = Translation.PowerCost;
            // The indices follow the order the series were added: 0 power cost, 1 power
            // consumption, 2 gas cost, 3 gas consumption. Renaming a series also changes its
            // legend entry.
            this.TrendChart.Series[1].Name = Translation.PowerConsumption;
            this.TrendChart.Series[2].Name = Translation.GasCost;
            this.TrendChart.Series[3].Name = Translation.GasConsumption;
            // For en-US the cost tooltips drop the won suffix; every other culture keeps it. The
            // consumption tooltips are never changed here.
            if(Program.SettingsManager.Settings.CultureName == "en-US")
            {
                // 툴팁
                this.TrendChart.Series[0].ToolTip = "#VALX" + "\n#SERIESNAME: " + @"\#VAL{N0}";
                this.TrendChart.Series[2].ToolTip = "#VALX" + "\n#SERIESNAME: " + @"\#VAL{N0}";
            }
            else
            {
                // 툴팁
                this.TrendChart.Series[0].ToolTip = "#VALX" + "\n#SERIESNAME: " + "#VAL{N0}원";
                this.TrendChart.Series[2].ToolTip = "#VALX" + "\n#SERIESNAME: " + "#VAL{N0}원";
            }

            // 데이터 포인트
            this.TrendChart.Series[0].Points.DataBind(this._viewModel.PowerCostPoints, "Name", "Value", null);
            // "Name" becomes the X value and "Value" the Y value. Because XValueType is String,
            // each name is shown as a category label in list order.
            this.TrendChart.Series[1].Points.DataBind(this._viewModel.PowerConsumptionPoints, "Name", "Value", null);
            this.TrendChart.Series[2].Points.DataBind(this._viewModel.GasCostPoints, "Name", "Value", null);
            this.TrendChart.Series[3].Points.DataBind(this._viewModel.GasConsumptionPoints, "Name", "Value", null);

            // 스케일 조정
            ChartHelper.SafeUpdate(TrendChart);
        }

        /// <summary>
        ///     조회 결과를 시각화 요소(Table)에 바인딩
        /// </summary>
        private void BindDataToTable()
        {
            // Both tables are emptied before refilling, so repeated searches replace rows instead
            // of adding to them.
            PowerCostTable.Items.Clear();
            GasCostTable.Items.Clear();
            GasCostTable.Groups.Clear();

            #region 전력 기본 요금 테이블

            // One row per power cost item, in the order of columnHeader1 to columnHeader4: period,
            // consumption, unit price and cost, each with one decimal.
            _viewModel.PowerCost.Items.ForEach(f =>
            {
                // 기간
                ListViewItem row = new ListViewItem()
                {
                    Text = $"{f.FromTime:yyyy.MM.dd} ~ {f.ToTime:yyyy.MM.dd}"
                };

                // 실사용량
                row.SubItems.Add($"{f.Consumption:N1}");

                // 기본 단가
                row.SubItems.Add($"{f.UnitPrice:N1}");

                // 기본 비용
                row.SubItems.Add($"{f.Cost:N1}");

                // Power rows are not grouped; the list is flat.
                PowerCostTable.Items.Add(row);
            });

            #endregion

            #region 가스 기본 요금 테이블

            // 가스 미터 목록 헤더 추가
            _viewModel.GetGasMeters.ForEach(m =>
            {
                // The group key is the meter id string, which lets each gas row find its group
                // through Groups[...] below.
                ListViewGroup group = new ListViewGroup(m.GasMeterName + " (" + m.GasRatePlanTypeName + ")")
                {
                    Name = m.GasMeterId.ToString()
                };

                GasCostTable.Groups.Add(group);
            });

            // Gas rows have six columns. The volume correction factor, unit calories and unit
            // price use four decimals, while consumption and cost use one.
            _viewModel.GasCost.Items.ForEach(f =>
            {
                // 기간
                ListViewItem row = new ListViewItem()
                {
                    Text = $"{f.FromTime:yyyy.MM.dd} ~ {f.ToTime:yyyy.MM.dd}"
                };

                // 실사용량
                row.SubItems.Add($"{f.Consumption:N1}");

                // 체적보정계수
                row.SubItems.Add($"{f.VolumeCorrectionFactor:N4}");

                // 단위발열량
                row.SubItems.Add($"{f.UnitCalories:N4}");

                // 기본 단가
                row.SubItems.Add($"{f.UnitPrice:N4}");

                // 기본 비용
                row.SubItems.Add($"{f.Cost:N1}");

                // The row is added to Items first; placing it in a group only decides under which
                // header it is drawn.
                GasCostTable.Items.Add(row);

                // This relies on a group with this GasMeterId having been added from GetGasMeters
                // above.
                GasCostTable.Groups[f.GasMeterId.ToString()].Items.Add(row);
            });

            #endregion
        }

        /// <summary>
        ///     데이터 조회
        /// </summary>
        private void Searching()
        {
            // 차트 데이터 초기화
            ClearChartData();

            // 조회 시간 산정
            CalculateDateRange();

            // 선택한 빌딩으로 데이터 쿼리
            var building = (Building)Buildings.SelectedItem;
            // With no building selected, the chart stays cleared while the labels and tables keep
            // the previous results.
            if (building != null)
            {
                // 전력비용 분석 데이터 쿼리
                _viewModel = new CostAnalysisViewModel(building.BuildingId, _fromTime, _toTime);

                // 바인딩
                BindDataToControl();
                // The labels, chart and tables all read the same freshly built _viewModel, so they
                // always show one consistent query.
                BindDataToChart();
                BindDataToTable();
            }
        }

        /// <summary>
        ///     내보내기
        /// </summary>
        private void Exporting()
        {
            if (_viewModel == null)
            {
                return;
            }

            // The default name includes a second-resolution timestamp, so repeated exports do not
            // propose the same file; DefaultExt supplies ".csv".
            ExportFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            ExportFileDialog.FileName = $"{Translation.CostAnalysis} {DateTime.Now:yyyyMMddHHmmss}";
            if (ExportFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Opened with append false, so an existing file is overwritten. Encoding.UTF8
                // makes StreamWriter write a byte-order mark before the text.
                using (var sw = new System.IO.StreamWriter(ExportFileDialog.FileName, false, Encoding.UTF8))
                {
                    // 페이지 제목 / 조회 기간
                    sw.WriteLine(GetPageTitle());
                    // Six commas make seven empty fields. Most rows are padded to seven columns,
                    // the width of the gas detail table.
                    sw.WriteLine(",,,,,,");

                    #region 전력 비용
                    // Summary rows hold a label and a value, padded with commas. The values are
                    // written unformatted, unlike the N0 and N1 display on screen.
                    sw.WriteLine(Translation.PowerConsumptionCost + ",,,,,,");
                    sw.WriteLine(Translation.RatePlan + "," + _viewModel.PowerRatePlanName + ",,,,,");
                    sw.WriteLine(Translation.TotalCost + "(" + Translation.Won + ")," + _viewModel.PowerCost.TotalCost + ",,,,,");
                    sw.WriteLine(Translation.Yoy + "(%)," + _viewModel.PowerComparison + ",,,,,");

                    // 테이블 제목
                    StringBuilder sb = new StringBuilder();
                    // Four header fields plus ",,," give seven fields.
                    sb.Append(Translation.Period + ",");
                    sb.Append(Translation.Consumption + "(kWh),");
                    sb.Append(Translation.UnitPrice + "(" + Translation.PowerPriceUnit + "),");
                    sb.Append(Translation.Cost + "(" + Translation.Won + "),,,");
                    sw.WriteLine(sb.ToString());

                    // 테이블 내용
                    _viewModel.PowerCost.Items.ForEach(f =>
                    {
                        // 기간
                        string cs = String.Format("{0:yyyy.MM.dd} ~ {1:yyyy.MM.dd}", f.FromTime, f.ToTime);

                        // Raw numbers are written with their default string form, so the decimals
                        // and separators follow the current culture rather than N1.
                        sw.WriteLine($"{cs},{f.Consumption},{f.UnitPrice},{f.Cost},,,");
                    });
                    #endregion

                    // A blank row separates the power section from the gas section.
                    sw.WriteLine(",,,,,,");

                    #region 가스 비용
                    sw.WriteLine(Translation.GasConsumptionCost + ",,,,,,");
                    // The gas summary has no rate-plan row; the plan appears per meter in the
                    // detail rows instead.
                    sw.WriteLine(Translation.TotalCost + "(" + Translation.Won + ")," + _viewModel.GasCost.TotalCost + ",,,,,");
                    sw.WriteLine(Translation.Yoy + "(%)," + _viewModel.GasComparison + ",,,,,");

                    // 테이블 제목
                    sb.Clear();
                    // This header already has seven fields, so it needs no trailing padding.
                    sb.Append(Translation.Period + ",");
                    sb.Append(Translation.Meter + "(" + Translation.RatePlan + "),");
                    sb.Append(Translation.Consumption + "(㎥),");
                    sb.Append(Translation.Ktp + ",");
                    sb.Append(Translation.UnitHeat + "(MJ/㎥),");
                    sb.Append(Translation.UnitPrice + "(" + Translation.GasPriceUnit + "),");
                    sb.Append(Translation.Cost + "(" + Translation.Won + ")");
                    sw.WriteLine(sb.ToString());

                    // 테이블 내용
                    _viewModel.GasCost.Items.ForEach(f =>
                    {
                        // Each gas row has seven fields in the header's order. The meter column
                        // combines the meter name and its pricing plan in parentheses.
                        var rowline = new StringBuilder();

                        // 기간
                        rowline.Append(String.Format("{0:yyyy.MM.dd} ~ {1:yyyy.MM.dd},", f.FromTime, f.ToTime));

                        // 미터
                        rowline.Append(f.MeterName + " (" + f.PricingPlan + "),");

                        // 실사용량
                        rowline.Append($"{f.Consumption},");

                        // 체적보정계수
                        rowline.Append($"{f.VolumeCorrectionFactor},");

                        // 단위발열량
                        rowline.Append($"{f.UnitCalories},");

                        // 기본 단가
                        rowline.Append($"{f.UnitPrice},");

                        // 기본 비용
                        rowline.Append($"{f.Cost}");

                        // There is no trailing comma, since cost is the seventh field.
                        sw.WriteLine(rowline.ToString());
                    });
                    #endregion

                    // 일별 사용량 및 비용
                    sw.WriteLine(",,,,,,");
                    // The per-point sections repeat the chart data as rows of name, cost and
                    // consumption.
                    sw.WriteLine(Translation.PowerConsumptionCost + ",,,,,,");
                    sw.WriteLine(Translation.Day + "," + Translation.Cost + "(" + Translation.Won + ")," + Translation.Consumption + "(kWh),,,,");

                    // The loop is bounded by the cost list and indexes the consumption list with
                    // the same i, so both lists must be aligned and of equal length.
                    int count = _viewModel.PowerCostPoints.Count;
                    for (int i = 0; i < count; i++)
                    {
                        var rowline = new StringBuilder();

                        // 기간
                        rowline.Append($"{_viewModel.PowerCostPoints[i].Name},");

                        // 비용
                        rowline.Append($"{_viewModel.PowerCostPoints[i].Value},");

                        // 소비량
                        rowline.Append($"{_viewModel.PowerConsumptionPoints[i].Value},,,,");

                        // ",,,," after the consumption value pads the row to seven fields.
                        sw.WriteLine(rowline.ToString());
                    }


                    // The gas block mirrors the power block, using cubic metres.
                    sw.WriteLine(",,,,,,");
                    sw.WriteLine(Translation.GasConsumptionCost + ",,,,,,");
                    sw.WriteLine(Translation.Day + "," + Translation.Cost + "(" + Translation.Won + ")," + Translation.Consumption + "(㎥),,,,");

                    // As with power, GasConsumptionPoints is read at each index of GasCostPoints.
                    count = _viewModel.GasCostPoints.Count;
                    for (int i = 0; i < count; i++)
                    {
                        var rowline = new StringBuilder();

                        // 기간
                        rowline.Append($"{_viewModel.GasCostPoints[i].Name},");

                        // 비용
                        rowline.Append($"{_viewModel.GasCostPoints[i].Value},");

                        // 소비량
                        rowline.Append($"{_viewModel.GasConsumptionPoints[i].Value},,,,");

                        // Once all rows are written, leaving the using block flushes and closes
                        // the file, before the log entry and the message box.
                        sw.WriteLine(rowline.ToString());
                    }
                }

                // 로그 출력
                Program.AlarmManager.Report(this, AlarmSource.DataExport, AlarmLevel.Information, Translation.FileSave + " : '" + ExportFileDialog.FileName + "'");

                // 알림
                AppMessageBox.Show(Translation.FileSave, Translation.LogSource11, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        ///     내보내기 시 제작되는 .csv 파일의 첫 행
        /// </summary>
        /// <returns></returns>
        private string GetPageTitle()
        {
            // Uses the range of the last search, not the current picker values.
            string from = string.Format("{0:yyyy-MM-dd HH:mm}", this._fromTime);
            string to = string.Format("{0:yyyy-MM-dd HH:mm}", _toTime);

            // ",,,," gives five fields in this first row.
            return Translation.CostAnalysis + " (" + from + " ~ " + to + ")" + ",,,,";
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only when called with disposing true; the base class
            // always runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the page and configures the chart. The order in which areas, legends, titles
        /// and series are added fixes the indices used by BindDataToChart and TrendChart_MouseMove.
        /// The Korean titles and series names set here show only until the first search replaces
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostAnalysisForm));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.PageTitle = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.TrendChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.PowerRate = new ChangeRateLabel();
            this.PowerCostTable = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.PowerCost = new ValueLabel();
            this.PowerPricingPlan = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.GasRate = new ChangeRateLabel();
            this.GasCostTable = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.GasCost = new ValueLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.SearchToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.Buildings = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
            this.Wave = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Search = new System.Windows.Forms.ToolStripButton();
            this.Export = new System.Windows.Forms.ToolStripButton();
            this.ExportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrendChart)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel3.SuspendLayout();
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
            this.TrendChart.BorderlineColor = System.Drawing.SystemColors.ControlLight;
            this.TrendChart.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.AxisX.IsStartedFromZero = false;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.TitleFont = new System.Drawing.Font("맑은 고딕", 9.75F);
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.LabelStyle.Format = "{N0}";
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.Title = "비용 (원)";
            chartArea1.AxisY.TitleFont = new System.Drawing.Font("맑은 고딕", 9.75F);
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY2.Title = "소비량 (kWh)";
            chartArea1.AxisY2.TitleFont = new System.Drawing.Font("맑은 고딕", 9.75F);
            chartArea1.Name = "ChartArea1";
            chartArea2.AxisX.IsStartedFromZero = false;
            chartArea2.AxisX.LabelStyle.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            chartArea2.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea2.AxisX.Title = "시간";
            chartArea2.AxisX.TitleFont = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            chartArea2.AxisY.LabelStyle.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            chartArea2.AxisY.LabelStyle.Format = "{N0}";
            chartArea2.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea2.AxisY.Title = "비용 (원)";
            chartArea2.AxisY.TitleFont = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            chartArea2.AxisY2.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea2.AxisY2.Title = "소비량 (㎥)";
            chartArea2.AxisY2.TitleFont = new System.Drawing.Font("맑은 고딕", 9.75F);
            chartArea2.Name = "ChartArea2";
            this.TrendChart.ChartAreas.Add(chartArea1);
            this.TrendChart.ChartAreas.Add(chartArea2);
            resources.ApplyResources(this.TrendChart, "TrendChart");
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.DockedToChartArea = "ChartArea1";
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend1.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            legend1.IsDockedInsideChartArea = false;
            legend1.IsTextAutoFit = false;
            legend1.Name = "Legend1";
            legend2.Alignment = System.Drawing.StringAlignment.Center;
            legend2.DockedToChartArea = "ChartArea2";
            legend2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend2.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            legend2.IsDockedInsideChartArea = false;
            legend2.IsTextAutoFit = false;
            legend2.LegendItemOrder = System.Windows.Forms.DataVisualization.Charting.LegendItemOrder.ReversedSeriesOrder;
            legend2.Name = "Legend2";
            this.TrendChart.Legends.Add(legend1);
            this.TrendChart.Legends.Add(legend2);
            this.TrendChart.Name = "TrendChart";
            series1.ChartArea = "ChartArea1";
            series1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(148)))), ((int)(((byte)(242)))));
            series1.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Bold);
            series1.IsValueShownAsLabel = true;
            series1.LabelFormat = "{N0}";
            series1.Legend = "Legend1";
            series1.Name = "전력 비용";
            series1.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N0}원";
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            series2.BorderWidth = 2;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(87)))), ((int)(((byte)(123)))));
            series2.Legend = "Legend1";
            series2.MarkerSize = 9;
            series2.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series2.Name = "전력 소비량";
            series2.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N0}kWh";
            series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            series2.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series3.ChartArea = "ChartArea2";
            series3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(119)))), ((int)(((byte)(217)))));
            series3.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series3.IsValueShownAsLabel = true;
            series3.LabelFormat = "{N0}";
            series3.Legend = "Legend2";
            series3.Name = "가스 비용";
            series3.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N0}원";
            series3.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            series4.BorderWidth = 2;
            series4.ChartArea = "ChartArea2";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(47)))), ((int)(((byte)(87)))));
            series4.EmptyPointStyle.Color = System.Drawing.Color.Transparent;
            series4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            series4.Legend = "Legend2";
            series4.MarkerSize = 9;
            series4.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series4.Name = "가스 소비량";
            series4.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N0}㎥";
            series4.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            series4.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.TrendChart.Series.Add(series1);
            this.TrendChart.Series.Add(series2);
            this.TrendChart.Series.Add(series3);
            this.TrendChart.Series.Add(series4);
            title1.DockedToChartArea = "ChartArea1";
            title1.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.IsDockedInsideChartArea = false;
            title1.Name = "Title1";
            title1.Text = "전력 소비량에 따른 비용 추이";
            title2.DockedToChartArea = "ChartArea2";
            title2.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold);
            title2.IsDockedInsideChartArea = false;
            title2.Name = "Title2";
            title2.Text = "가스 소비량에 따른 비용 추이";
            this.TrendChart.Titles.Add(title1);
            this.TrendChart.Titles.Add(title2);
            this.TrendChart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TrendChart_MouseMove);
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.panel10);
            this.flowLayoutPanel2.Controls.Add(this.panel3);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.panel10.Controls.Add(this.label1);
            this.panel10.Controls.Add(this.PowerRate);
            this.panel10.Controls.Add(this.PowerCostTable);
            this.panel10.Controls.Add(this.PowerCost);
            this.panel10.Controls.Add(this.PowerPricingPlan);
            this.panel10.Controls.Add(this.label74);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label1.Name = "label1";
            // 
            // PowerRate
            // 
            resources.ApplyResources(this.PowerRate, "PowerRate");
            this.PowerRate.Name = "PowerRate";
            this.PowerRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PowerRate.Value = null;
            // 
            // PowerCostTable
            // 
            this.PowerCostTable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            resources.ApplyResources(this.PowerCostTable, "PowerCostTable");
            this.PowerCostTable.FullRowSelect = true;
            this.PowerCostTable.HideSelection = false;
            this.PowerCostTable.MultiSelect = false;
            this.PowerCostTable.Name = "PowerCostTable";
            this.PowerCostTable.UseCompatibleStateImageBehavior = false;
            this.PowerCostTable.View = System.Windows.Forms.View.Details;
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
            // PowerCost
            // 
            this.PowerCost.ActualValue = null;
            resources.ApplyResources(this.PowerCost, "PowerCost");
            this.PowerCost.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(148)))), ((int)(((byte)(242)))));
            this.PowerCost.Name = "PowerCost";
            this.PowerCost.StringFormat = "N0";
            this.PowerCost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PowerPricingPlan
            // 
            resources.ApplyResources(this.PowerPricingPlan, "PowerPricingPlan");
            this.PowerPricingPlan.BackColor = System.Drawing.Color.Transparent;
            this.PowerPricingPlan.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.PowerPricingPlan.Name = "PowerPricingPlan";
            // 
            // label74
            // 
            this.label74.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label74, "label74");
            this.label74.ForeColor = System.Drawing.Color.White;
            this.label74.Name = "label74";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.GasRate);
            this.panel3.Controls.Add(this.GasCostTable);
            this.panel3.Controls.Add(this.GasCost);
            this.panel3.Controls.Add(this.label2);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label3.Name = "label3";
            // 
            // GasRate
            // 
            resources.ApplyResources(this.GasRate, "GasRate");
            this.GasRate.Name = "GasRate";
            this.GasRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.GasRate.Value = null;
            // 
            // GasCostTable
            // 
            this.GasCostTable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader9,
            this.columnHeader8,
            this.columnHeader10});
            resources.ApplyResources(this.GasCostTable, "GasCostTable");
            this.GasCostTable.FullRowSelect = true;
            this.GasCostTable.HideSelection = false;
            this.GasCostTable.MultiSelect = false;
            this.GasCostTable.Name = "GasCostTable";
            this.GasCostTable.UseCompatibleStateImageBehavior = false;
            this.GasCostTable.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // columnHeader9
            // 
            resources.ApplyResources(this.columnHeader9, "columnHeader9");
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // columnHeader10
            // 
            resources.ApplyResources(this.columnHeader10, "columnHeader10");
            // 
            // GasCost
            // 
            this.GasCost.ActualValue = null;
            resources.ApplyResources(this.GasCost, "GasCost");
            this.GasCost.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(119)))), ((int)(((byte)(217)))));
            this.GasCost.Name = "GasCost";
            this.GasCost.StringFormat = "N0";
            this.GasCost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // SearchToolStrip
            // 
            this.SearchToolStrip.AllowMerge = false;
            this.SearchToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.SearchToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.Buildings,
            this.toolStripSeparator4,
            this.toolStripLabel6,
            this.Wave,
            this.toolStripSeparator1,
            this.Search,
            this.Export});
            resources.ApplyResources(this.SearchToolStrip, "SearchToolStrip");
            this.SearchToolStrip.Name = "SearchToolStrip";
            // 
            // toolStripLabel1
            // 
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // Buildings
            // 
            resources.ApplyResources(this.Buildings, "Buildings");
            this.Buildings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Buildings.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Buildings.Name = "Buildings";
            this.Buildings.DropDown += new System.EventHandler(this.Buildings_DropDown);
            this.Buildings.SelectedIndexChanged += new System.EventHandler(this.Buildings_SelectedIndexChanged);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripLabel6
            // 
            resources.ApplyResources(this.toolStripLabel6, "toolStripLabel6");
            this.toolStripLabel6.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel6.Name = "toolStripLabel6";
            // 
            // Wave
            // 
            this.Wave.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Wave.Name = "Wave";
            resources.ApplyResources(this.Wave, "Wave");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // Search
            // 
            resources.ApplyResources(this.Search, "Search");
            this.Search.Image = global::MelroLix.Properties.Resources.Search_glyph71GrayNoHalo_16x;
            this.Search.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Search.Name = "Search";
            this.Search.Click += new System.EventHandler(this.Search_Click);
            // 
            // Export
            // 
            this.Export.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.Export, "Export");
            this.Export.Image = global::MelroLix.Properties.Resources.ASX_TransferDownload_blue_16x;
            this.Export.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Export.Name = "Export";
            this.Export.Click += new System.EventHandler(this.Export_Click);
            // 
            // ExportFileDialog
            // 
            this.ExportFileDialog.DefaultExt = "csv";
            resources.ApplyResources(this.ExportFileDialog, "ExportFileDialog");
            // 
            // CostAnalysisForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CostAnalysisForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CostAnalysisForm_FormClosing);
            this.Shown += new System.EventHandler(this.CostAnalysisForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrendChart)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.SearchToolStrip.ResumeLayout(false);
            this.SearchToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
