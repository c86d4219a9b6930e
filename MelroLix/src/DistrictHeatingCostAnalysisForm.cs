/*
 * Drives a district heating cost screen for one building and one period. The constructor binds the
 * building list first, then builds the date pickers from that building's billing day and hands
 * them to a CostRangeSelector. The first search runs once the window is shown. Each search copies
 * the range from the selector and builds a new DistrictHeatingCostAnalysisViewModel. It then
 * pushes that model's values into the summary labels, the two-area chart and the per-meter table.
 * Export writes the view model from the last search to a five-column UTF-8 CSV file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MelroLix
{
    /// <summary>
    /// Window that holds the toolbar, summary labels, chart and table; all query results live in
    /// _ViewModel between searches.
    /// </summary>
    public class DistrictHeatingCostAnalysisForm : Form
    {
        #region -- Variables 정의 --

        private DateTimePicker StartDatePicker;
        private DateTimePicker EndDatePicker;
        private CostRangeSelector _RangeSelector;
        /// <summary>
        /// Range of the last search. GetPageTitle reads it, so the export title shows the searched
        /// range even if the pickers were changed afterwards.
        /// </summary>
        private DateTime _FromTime;
        private DateTime _ToTime;
        /// <summary>
        /// Replaced, not updated, on each search that has a building selected; every binding and
        /// the export read from it.
        /// </summary>
        private MelroLix.ViewModels.DistrictHeatingCostAnalysisViewModel _ViewModel;

        #endregion

        #region -- Constructor --

        /// <summary>
        /// Order matters here. Buildings must be bound before InitializeDatePicker, which reads the
        /// selected building's billing day, and the pickers must exist before any search asks the
        /// range selector for dates.
        /// </summary>
        public DistrictHeatingCostAnalysisForm()
        {
            this.InitializeComponent();
            ChartHelper.PrepareAll(this);
            this.InitializeBuildings();
            this.InitializeDatePicker();
            this.InitializeTables();
        }

        #endregion

        #region -- Event Method --

        /// <summary>
        /// Window가 최초 활성화 된 이후에 발생하는 이벤트 처리기 입니다.
        /// </summary>
        private void DistrictHeatingCostAnalysisForm_Shown(object sender, EventArgs e)
        {
            // Loads the first data once the window is displayed, using the default building and
            // last month's billing period.
            this.Searching();
        }

        private void DistrictHeatingCostAnalysisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the picker handlers added in InitializeDatePicker, so value changes while
            // the form closes don't reach them.
            this.StartDatePicker.ValueChanged -= this.StartDatePicker_ValueChanged;
            this.EndDatePicker.ValueChanged -= this.EndDatePicker_ValueChanged;
        }

        /// <summary>
        /// 시작 날짜의 ValueChanged 이벤트 처리기 입니다.
        /// </summary>
        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            // The two pickers only limit each other in Period mode; in other modes the handler
            // returns without touching the limits.
            if (_RangeSelector != null && _RangeSelector.SelectedMode != CostRangeMode.Period)
            {
                return;
            }

            DateTimePicker count = sender as DateTimePicker;
            // Keeps the end date from being picked before the start date.
            this.EndDatePicker.MinDate = count.Value;
        }

        /// <summary>
        /// 종료 날짜의 ValueChanged 이벤트 처리기 입니다.
        /// </summary>
        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            if (_RangeSelector != null && _RangeSelector.SelectedMode != CostRangeMode.Period)
            {
                return;
            }

            DateTimePicker pm = sender as DateTimePicker;
            // Mirror of the start handler: the start date cannot be moved past the chosen end
            // date.
            this.StartDatePicker.MaxDate = pm.Value;
        }

        private void Buildings_DropDown(object sender, EventArgs e)
        {
            ToolStripComboBox tsm = sender as ToolStripComboBox;
            // Widens the drop-down list to the widest building name and never narrows it. For
            // example, a current width of 180, a longest name measuring 230 pixels and 12 items
            // with MaxDropDownItems of 8 give 230 plus the scroll bar width.
            int n = tsm.DropDownWidth;
            Graphics g = tsm.ComboBox.CreateGraphics();
            Font f = tsm.Font;
            int vertScrollBarW;

            // The list shows a vertical scroll bar only when there are more items than fit, so its
            // width is reserved only in that case.
            if (tsm.Items.Count > tsm.MaxDropDownItems)
            {
                vertScrollBarW = SystemInformation.VerticalScrollBarWidth;
            }
            else
            {
                vertScrollBarW = 0;
            }

            int newWidth;
            foreach (MelroLix.Building s in tsm.Items)
            {
                newWidth = (int)(g.MeasureString(s.BuildingName, f).Width) + vertScrollBarW;
                if (n < newWidth)
                {
                    n = newWidth;
                }
            }
            g.Dispose();
            tsm.DropDownWidth = n;
        }

        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cb = sender as ToolStripComboBox;
            Graphics g = cb.ComboBox.CreateGraphics();
            Font f = cb.Font;

            var building = cb.SelectedItem as Building;
            if (building != null)
            {
                // Fits the box itself to the chosen name: measured text width plus scroll bar
                // width plus 20 pixels of padding, since the box has AutoSize turned off.
                cb.Width = (int)(g.MeasureString(building.BuildingName, f).Width) + System.Windows.Forms.SystemInformation.VerticalScrollBarWidth + 20;
            }
            g.Dispose();
        }

        private void Search_Click(object sender, EventArgs e)
        {
            this.Searching();
        }

        private void Export_Click(object sender, EventArgs e)
        {
            this.Exporting();
        }

        private void TrendChart_MouseMove(object sender, MouseEventArgs e)
        {
            this.TrendChart.HitTest(e.X, e.Y);
            Point point = new Point(e.X, e.Y);
            // ChartAreas[1] is the monthly trend area; its X cursor follows the mouse pixel
            // position.
            this.TrendChart.ChartAreas[1].CursorX.SetCursorPixelPosition(point, true);
        }

        #endregion

        #region -- Private Method --

        /// <summary>
        /// 초기 날짜를 가져오는 메서드 입니다..
        /// </summary>
        private void InitializeDatePicker()
        {
            Building selectedBuilding = this.Buildings.SelectedItem as Building;
            // Falls back to billing day 1 when no building is selected.
            var billingDay = selectedBuilding != null ? ViewModels.DistrictHeatingCostAnalysisViewModel.GetBillingDay(selectedBuilding.BuildingId) : 1;

            DateTime lastMonth = DateTime.Today.AddMonths(-1);
            // The default period runs from the billing day of last month to the day before that
            // billing day this month. A billing day of 15 gives the 15th of last month through the
            // 14th of this month.
            DateTime startTime = new DateTime(lastMonth.Year, lastMonth.Month, billingDay);
            DateTime endTime = startTime.AddMonths(1).AddDays(-1);

            StartDatePicker = new DateTimePicker() { Name = "StartDatePicker", Value = startTime, Width = 170 };
            StartDatePicker.ValueChanged += new EventHandler(StartDatePicker_ValueChanged);

            EndDatePicker = new DateTimePicker() { Name = "EndDatePicker", Value = endTime, Width = 170 };
            EndDatePicker.ValueChanged += new EventHandler(EndDatePicker_ValueChanged);

            // The selector receives the toolbar, both pickers and the "~" label. Searches later
            // read FromTime and ToTime from it, not from the pickers directly.
            _RangeSelector = new CostRangeSelector(SearchToolStrip, StartDatePicker, EndDatePicker, Wave);
        }

        /// <summary>
        /// 건물 정보를 설정합니다.
        /// </summary>
        private void InitializeBuildings()
        {
            var buildings = ViewModels.CostAnalysisViewModel.Buildings;   // 건물 정보를 조회

            // DisplayMember and ValueMember let SelectedValue below pick a building by its
            // BuildingId.
            this.Buildings.ComboBox.DataSource = buildings;
            this.Buildings.ComboBox.DisplayMember = "BuildingName";
            this.Buildings.ComboBox.ValueMember = "BuildingId";

            // Restores the saved building only when a non-empty id is stored; otherwise the combo
            // box keeps its default selection.
            if (Program.SettingsManager.Settings.BuildingId != Guid.Empty)
            {
                this.Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
            }
        }

        /// <summary>
        /// 표의 정보를 초기화 합니다.
        /// </summary>
        private void InitializeTables()
        {
            // In Details view the small image list sets row height, so a 1×32 list makes every row
            // 32 pixels tall without showing a visible image.
            ImageList imgList = new ImageList()
            {
                ImageSize = new Size(1, 32)
            };
            CostTable.SmallImageList = imgList;
        }

        /// <summary>
        /// 선택된 날짜 기간을 기준으로 조회 범위를 설정합니다.
        /// </summary>
        private void CalculateDateRange()
        {
            // Must run before the view model is built and before any export, because both read
            // these fields.
            _FromTime = _RangeSelector.FromTime();
            _ToTime = _RangeSelector.ToTime();
        }

        /// <summary>
        /// Control 에 데이터를 바인딩 합니다.
        /// </summary>
        private void BindDataToControl()
        {
            // Only the selected-period cost and the year-over-year rate go to labels; the annual
            // average and last year's cost appear only in the chart.
            this.SelectedPeriodCost.ActualValue = _ViewModel.SelectedPeriodCost.TotalCost;
            this.RateToLastYear.Value = _ViewModel.RateToLastYear;
        }

        /// <summary>
        /// Chart 에 데이터를 바인딩 합니다.
        /// </summary>
        private void BindDataToChart()
        {
            // 비용 비교
            this.TrendChart.Series[2].Points[0].SetValueY(_ViewModel.AverageAnnualCost ?? 0);
            // Series[2] is the comparison bar series. Its three designer points are, in order,
            // annual average, same period last year and selected period, and a null cost shows as
            // a zero-length bar.
            this.TrendChart.Series[2].Points[1].SetValueY(_ViewModel.SamePeriodLastYearCost ?? 0);
            this.TrendChart.Series[2].Points[2].SetValueY(_ViewModel.SelectedPeriodCost.TotalCost ?? 0);

            // 월별 비용 & 소비량 바인딩
            this.TrendChart.Series[0].Points.DataBind(_ViewModel.MonthlyCostPoints, "Name", "Value", null);
            // Series[0] holds cost columns and Series[1] the consumption line on the secondary
            // axis. Both DataBind calls take Name as the X value and Value as the Y value,
            // replacing the earlier points.
            this.TrendChart.Series[1].Points.DataBind(_ViewModel.MonthlyConsumptionPoints, "Name", "Value", null);
            ChartHelper.SafeUpdate(this.TrendChart);
        }

        /// <summary>
        /// Table 에 데이터를 바인딩 합니다.
        /// </summary>
        private void BindDataToTable()
        {
            // Removes the rows of the previous search before repopulating.
            this.CostTable.Items.Clear();
            this.CostTable.Groups.Clear();

            // 계량기별 그룹을 추가한다
            _ViewModel.Calorimeters.ForEach(m =>
            {
                // Each meter gets a group keyed by its id string, and the row loop below uses that
                // key to place each cost row.
                var group = new ListViewGroup(m.CalorimeterName + " (" + m.DistrictHeatingRatePlanName + ")")
                {
                    Name = m.CalorimeterId.ToString()
                };
                this.CostTable.Groups.Add(group);
            });

            _ViewModel.SelectedPeriodCost.Items.ForEach(f =>
            {
                var item = new ListViewItem()
                {
                    // 사용 기간
                    Text = $"{f.FromTime:yyyy.MM.dd} ~ {f.ToTime:yyyy.MM.dd}",
                };

                item.SubItems.Add($"{f.Consumption:N1}");   // 사용량 (Mcal)
                item.SubItems.Add($"{f.UnitPrice:N4}");     // 단가 (원/Mcal)
                item.SubItems.Add($"{f.Cost:N1}");          // 비용 (원)

                this.CostTable.Items.Add(item);
                // The row is first added to the ListView and then to its group. The lookup needs
                // every cost item's CalorimeterId to match a calorimeter added above.
                this.CostTable.Groups[f.CalorimeterId.ToString()].Items.Add(item);
            });
        }

        /// <summary>
        /// Query & Bind 패턴으로 작동합니다.
        /// </summary>
        private void Searching()
        {
            this.CalculateDateRange();

            Building selectedBuilding = this.Buildings.SelectedItem as Building;
            // With no building selected, the range still updates but the view model and the
            // displayed data stay as they were.
            if (selectedBuilding != null)
            {
                _ViewModel = new MelroLix.ViewModels.DistrictHeatingCostAnalysisViewModel(selectedBuilding.BuildingId, _FromTime, _ToTime);
                this.BindDataToControl();
                this.BindDataToChart();
                this.BindDataToTable();
            }
        }

        /// <summary>
        /// 자료를 로컬에 파일로 저장합니다.
        /// </summary>
        private void Exporting()
        {
            if (_ViewModel == null)
            {
                return;
            }

            this.ExportFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // The default file name carries a timestamp down to seconds, so repeated exports get
            // distinct names.
            this.ExportFileDialog.FileName = $"지역냉난방 비용 분석 {DateTime.Now:yyyyMMddHHmmss}";
            if (this.ExportFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Passing false for append overwrites an existing file, and Encoding.UTF8 writes a
                // byte order mark ahead of the Korean text.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(this.ExportFileDialog.FileName, false, System.Text.Encoding.UTF8))
                {
                    // 페이지 제목과 기간을 기록
                    sw.WriteLine(this.GetPageTitle());
                    // Padding rows with commas keeps every line at five columns, like the table
                    // rows.
                    sw.WriteLine(",,,,");

                    // 비용 비교
                    sw.WriteLine($"지정한 기간의 소비량에 따른 비용(원),{_ViewModel.SelectedPeriodCost.TotalCost},,,");
                    // Summary values are written raw, so a null cost leaves its second column
                    // empty.
                    sw.WriteLine($"전년동기 비용(원),{_ViewModel.SamePeriodLastYearCost},,,");
                    sw.WriteLine($"연간평균 비용(원),{_ViewModel.AverageAnnualCost},,,");
                    sw.WriteLine($"전년동기 대비 증감률(%),{_ViewModel.RateToLastYear},,,");
                    sw.WriteLine(",,,,");

                    // 헤더 행 구성
                    System.Text.StringBuilder head = new System.Text.StringBuilder();
                    head.Append(Translation.Period + ",");
                    head.Append(Translation.Meter + "(" + Translation.RatePlan + "),");
                    head.Append(Translation.Consumption + "(Mcal),");
                    head.Append(Translation.UnitPrice + "(원/Mcal),");
                    head.Append(Translation.Cost + "(" + Translation.Won + ")");
                    sw.WriteLine(head.ToString());      // 구성한 CSV 파일 행을 파일에 적용

                    // 자료 구성
                    _ViewModel.SelectedPeriodCost.Items.ForEach(f =>
                    {
                        System.Text.StringBuilder body = new System.Text.StringBuilder();
                        body.Append($"{f.FromTime:yyyy.MM.dd} ~ {f.ToTime:yyyy.MM.dd},");
                        body.Append(f.MeterName + " (" + f.PricingPlan + "),");
                        // Values are written unformatted, unlike the N1/N4 display in the table,
                        // so thousands separators never add commas inside a column.
                        body.Append($"{f.Consumption},");
                        body.Append($"{f.UnitPrice},");
                        body.Append($"{f.Cost}");
                        sw.WriteLine(body.ToString());      // 구성한 CSV 파일 행을 파일에 적용
                    });

                    sw.WriteLine(",,,,");

                    // 월
                    sw.WriteLine($"월,비용(원),소비량(kWh),,");
                    // Monthly rows pair cost and consumption by index, so MonthlyConsumptionPoints
                    // must have at least as many entries as MonthlyCostPoints.
                    for (int i = 0; i < _ViewModel.MonthlyCostPoints.Count; i++)
                    {
                        System.Text.StringBuilder body = new System.Text.StringBuilder();
                        body.Append(_ViewModel.MonthlyCostPoints[i].Name + ",");
                        body.Append($"{_ViewModel.MonthlyCostPoints[i].Value},");
                        body.Append($"{_ViewModel.MonthlyConsumptionPoints[i].Value},");
                        sw.WriteLine(body.ToString());      // 구성한 CSV 파일 행을 파일에 적용
                    }
                }
                // Runs after the using block has closed the file, so the report and the message
                // only follow a write that completed.
                Program.AlarmManager.Report(this, AlarmSource.DataExport, AlarmLevel.Information, Translation.FileSave + " : '" + this.ExportFileDialog.FileName + "'");
                AppMessageBox.Show(Translation.FileSave, Translation.LogSource11, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private string GetPageTitle()
        {
            var from = $"{_FromTime:yyyy-MM-dd}";
            var to = $"{_ToTime:yyyy-MM-dd}";
            // Four trailing commas pad the title row to five columns.
            return this.PageTitle.Text + " (" + from + " ~ " + to + "),,,,";
        }

        #endregion

        #region -- Control Fields 정의 --

        private TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label PageTitle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.ToolStrip SearchToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox Buildings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel6;
        private System.Windows.Forms.ToolStripLabel Wave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton Search;
        private System.Windows.Forms.ToolStripButton Export;
        private System.Windows.Forms.SaveFileDialog ExportFileDialog;

        private System.Windows.Forms.DataVisualization.Charting.Chart TrendChart;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private Panel panel10;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label62;
        private ChangeRateLabel RateToLastYear;
        private ValueLabel SelectedPeriodCost;
        private System.Windows.Forms.Label label74;
        private ListView CostTable;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region -- Windows Form Designer generated code --

        /// <summary>
        /// Series are added in the order cost, consumption, cost comparison, and chart areas in the
        /// order ChartArea1, ChartArea2. BindDataToChart and TrendChart_MouseMove depend on these
        /// indexes.
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            ChartArea chartArea2 = new ChartArea();
            Legend legend2 = new Legend();
            Series series1 = new Series();
            Series series2 = new Series();
            Series series3 = new Series();
            DataPoint dataPoint4 = new DataPoint(0D, 10D);
            DataPoint dataPoint5 = new DataPoint(0D, 20D);
            DataPoint dataPoint6 = new DataPoint(0D, 30D);
            Title title3 = new Title();
            Title title4 = new Title();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DistrictHeatingCostAnalysisForm));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.PageTitle = new Label();
            this.panel2 = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.TrendChart = new Chart();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.panel10 = new Panel();
            this.CostTable = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.label3 = new Label();
            this.label62 = new Label();
            this.RateToLastYear = new ChangeRateLabel();
            this.SelectedPeriodCost = new ValueLabel();
            this.label74 = new Label();
            this.SearchToolStrip = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.Buildings = new ToolStripComboBox();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripLabel6 = new ToolStripLabel();
            this.Wave = new ToolStripLabel();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.Search = new ToolStripButton();
            this.Export = new ToolStripButton();
            this.ExportFileDialog = new SaveFileDialog();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrendChart)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            this.panel10.SuspendLayout();
            this.SearchToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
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
            this.tableLayoutPanel1.Size = new Size(1409, 979);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // PageTitle
            // 
            this.PageTitle.Anchor = AnchorStyles.Left;
            this.PageTitle.Font = new Font("맑은 고딕", 15.75F, FontStyle.Bold);
            this.PageTitle.Image = global::MelroLix.Properties.Resources.icons8_combo_chart_24;
            this.PageTitle.ImageAlign = ContentAlignment.MiddleLeft;
            this.PageTitle.ImeMode = ImeMode.NoControl;
            this.PageTitle.Location = new Point(3, 0);
            this.PageTitle.Name = "PageTitle";
            this.PageTitle.Size = new Size(239, 30);
            this.PageTitle.TabIndex = 5;
            this.PageTitle.Text = "지역냉난방 비용 분석";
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
            this.panel2.Size = new Size(1403, 936);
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
            this.tableLayoutPanel2.Size = new Size(1403, 893);
            this.tableLayoutPanel2.TabIndex = 15;
            // 
            // TrendChart
            // 
            this.TrendChart.BorderlineColor = SystemColors.ControlLight;
            this.TrendChart.BorderlineDashStyle = ChartDashStyle.Solid;
            chartArea1.AxisX.LabelStyle.Font = new Font("맑은 고딕", 9.75F);
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisX.TitleFont = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.LabelStyle.Enabled = false;
            chartArea1.AxisY.LabelStyle.Font = new Font("맑은 고딕", 9.75F);
            chartArea1.AxisY.LineWidth = 0;
            chartArea1.AxisY.MajorGrid.Enabled = false;
            chartArea1.AxisY.MajorTickMark.Enabled = false;
            chartArea1.AxisY.TitleFont = new Font("맑은 고딕", 9.75F);
            chartArea1.Name = "ChartArea1";
            chartArea2.AxisX.IsStartedFromZero = false;
            chartArea2.AxisX.LabelStyle.Font = new Font("맑은 고딕", 9.75F);
            chartArea2.AxisX.MajorGrid.LineColor = Color.LightGray;
            chartArea2.AxisX.TitleFont = new Font("맑은 고딕", 9.75F);
            chartArea2.AxisY.LabelStyle.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea2.AxisY.LabelStyle.Format = "{N0}";
            chartArea2.AxisY.MajorGrid.LineColor = Color.LightGray;
            chartArea2.AxisY.Title = "비용 (원)";
            chartArea2.AxisY.TitleFont = new Font("맑은 고딕", 9.75F);
            chartArea2.AxisY2.IsLabelAutoFit = false;
            chartArea2.AxisY2.LabelStyle.Font = new Font("맑은 고딕", 9.75F);
            chartArea2.AxisY2.LabelStyle.Format = "{N1}";
            chartArea2.AxisY2.MajorGrid.LineColor = Color.LightGray;
            chartArea2.AxisY2.Title = "소비량 (kWh)";
            chartArea2.AxisY2.TitleFont = new Font("맑은 고딕", 9.75F);
            chartArea2.Name = "ChartArea2";
            this.TrendChart.ChartAreas.Add(chartArea1);
            this.TrendChart.ChartAreas.Add(chartArea2);
            this.TrendChart.Dock = DockStyle.Fill;
            legend2.Alignment = StringAlignment.Center;
            legend2.DockedToChartArea = "ChartArea2";
            legend2.Docking = Docking.Bottom;
            legend2.Font = new Font("맑은 고딕", 9.75F);
            legend2.IsDockedInsideChartArea = false;
            legend2.IsTextAutoFit = false;
            legend2.Name = "Legend2";
            this.TrendChart.Legends.Add(legend2);
            this.TrendChart.Location = new Point(639, 0);
            this.TrendChart.Margin = new Padding(0);
            this.TrendChart.Name = "TrendChart";
            series1.ChartArea = "ChartArea2";
            series1.Color = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(64)))), ((int)(((byte)(10)))));
            series1.Font = new Font("Consolas", 9.75F, FontStyle.Bold);
            series1.IsValueShownAsLabel = true;
            series1.LabelFormat = "{N0}";
            series1.Legend = "Legend2";
            series1.Name = "비용";
            series1.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N0}원";
            series1.XValueType = ChartValueType.String;
            series2.BorderWidth = 2;
            series2.ChartArea = "ChartArea2";
            series2.ChartType = SeriesChartType.Line;
            series2.Color = Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(21)))), ((int)(((byte)(3)))));
            series2.Legend = "Legend2";
            series2.MarkerSize = 9;
            series2.MarkerStyle = MarkerStyle.Circle;
            series2.Name = "소비량";
            series2.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
            series2.XValueType = ChartValueType.String;
            series2.YAxisType = AxisType.Secondary;
            series3.ChartArea = "ChartArea1";
            series3.ChartType = SeriesChartType.Bar;
            series3.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            series3.IsValueShownAsLabel = true;
            series3.IsVisibleInLegend = false;
            series3.LabelFormat = "{N0}원";
            series3.Legend = "Legend2";
            series3.Name = "비용 비교";
            dataPoint4.AxisLabel = "연간평균";
            dataPoint4.BorderColor = Color.Empty;
            dataPoint4.BorderDashStyle = ChartDashStyle.Solid;
            dataPoint4.BorderWidth = 1;
            dataPoint4.Color = Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(179)))), ((int)(((byte)(157)))));
            dataPoint4.Label = "";
            dataPoint5.AxisLabel = "전년동기";
            dataPoint5.Color = Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(121)))), ((int)(((byte)(83)))));
            dataPoint5.Label = "";
            dataPoint6.AxisLabel = "지정한 기간";
            dataPoint6.Color = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(64)))), ((int)(((byte)(10)))));
            dataPoint6.Label = "";
            series3.Points.Add(((DataPoint)(dataPoint4)));
            series3.Points.Add(((DataPoint)(dataPoint5)));
            series3.Points.Add(((DataPoint)(dataPoint6)));
            this.TrendChart.Series.Add(series1);
            this.TrendChart.Series.Add(series2);
            this.TrendChart.Series.Add(series3);
            this.TrendChart.Size = new Size(783, 893);
            this.TrendChart.TabIndex = 3;
            this.TrendChart.Text = "chart1";
            title3.DockedToChartArea = "ChartArea1";
            title3.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold);
            title3.IsDockedInsideChartArea = false;
            title3.Name = "Title1";
            title3.Text = "비용 비교";
            title4.DockedToChartArea = "ChartArea2";
            title4.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            title4.IsDockedInsideChartArea = false;
            title4.Name = "Title2";
            title4.Text = "최근 1년간 월별 비용 추이";
            this.TrendChart.Titles.Add(title3);
            this.TrendChart.Titles.Add(title4);
            this.TrendChart.MouseMove += new MouseEventHandler(this.TrendChart_MouseMove);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoScroll = true;
            this.flowLayoutPanel2.Controls.Add(this.panel10);
            this.flowLayoutPanel2.Dock = DockStyle.Fill;
            this.flowLayoutPanel2.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new Point(0, 0);
            this.flowLayoutPanel2.Margin = new Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new Size(639, 893);
            this.flowLayoutPanel2.TabIndex = 0;
            this.flowLayoutPanel2.WrapContents = false;
            // 
            // panel10
            // 
            this.panel10.BackColor = Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.panel10.Controls.Add(this.CostTable);
            this.panel10.Controls.Add(this.label3);
            this.panel10.Controls.Add(this.label62);
            this.panel10.Controls.Add(this.RateToLastYear);
            this.panel10.Controls.Add(this.SelectedPeriodCost);
            this.panel10.Controls.Add(this.label74);
            this.panel10.Location = new Point(0, 0);
            this.panel10.Margin = new Padding(0, 0, 3, 0);
            this.panel10.Name = "panel10";
            this.panel10.Size = new Size(633, 846);
            this.panel10.TabIndex = 5;
            // 
            // CostTable
            // 
            this.CostTable.Columns.AddRange(new ColumnHeader[]
                {
                    this.columnHeader1,
                    this.columnHeader2,
                    this.columnHeader3,
                    this.columnHeader4
                });
            this.CostTable.Dock = DockStyle.Bottom;
            this.CostTable.FullRowSelect = true;
            this.CostTable.HideSelection = false;
            this.CostTable.Location = new Point(0, 332);
            this.CostTable.MultiSelect = false;
            this.CostTable.Name = "CostTable";
            this.CostTable.Size = new Size(633, 514);
            this.CostTable.TabIndex = 10;
            this.CostTable.UseCompatibleStateImageBehavior = false;
            this.CostTable.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "사용기간";
            this.columnHeader1.Width = 210;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "사용량 (Mcal)";
            this.columnHeader2.TextAlign = HorizontalAlignment.Right;
            this.columnHeader2.Width = 145;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "단가 (원/Mcal)";
            this.columnHeader3.TextAlign = HorizontalAlignment.Right;
            this.columnHeader3.Width = 100;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "비용 (원)";
            this.columnHeader4.TextAlign = HorizontalAlignment.Right;
            this.columnHeader4.Width = 150;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("맑은 고딕", 9.75F);
            this.label3.ForeColor = SystemColors.ControlLight;
            this.label3.ImeMode = ImeMode.NoControl;
            this.label3.Location = new Point(18, 183);
            this.label3.Margin = new Padding(8, 0, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(135, 17);
            this.label3.TabIndex = 9;
            this.label3.Text = "전년동기 대비 증감률";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Font = new Font("맑은 고딕", 9.75F);
            this.label62.ForeColor = SystemColors.ControlLight;
            this.label62.ImeMode = ImeMode.NoControl;
            this.label62.Location = new Point(18, 63);
            this.label62.Margin = new Padding(8, 0, 3, 0);
            this.label62.Name = "label62";
            this.label62.Size = new Size(210, 17);
            this.label62.TabIndex = 9;
            this.label62.Text = "지정한 기간의 소비량에 따른 비용";
            // 
            // RateToLastYear
            // 
            this.RateToLastYear.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right));
            this.RateToLastYear.Font = new Font("Consolas", 27.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.RateToLastYear.Location = new Point(5, 200);
            this.RateToLastYear.Margin = new Padding(3, 4, 3, 4);
            this.RateToLastYear.Name = "RateToLastYear";
            this.RateToLastYear.Size = new Size(621, 72);
            this.RateToLastYear.TabIndex = 7;
            this.RateToLastYear.TextAlign = ContentAlignment.MiddleLeft;
            this.RateToLastYear.Value = null;
            // 
            // SelectedPeriodCost
            // 
            this.SelectedPeriodCost.ActualValue = new double?();
            this.SelectedPeriodCost.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right));
            this.SelectedPeriodCost.Font = new Font("Consolas", 27.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.SelectedPeriodCost.ForeColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(64)))), ((int)(((byte)(10)))));
            this.SelectedPeriodCost.Location = new Point(5, 80);
            this.SelectedPeriodCost.Margin = new Padding(7);
            this.SelectedPeriodCost.Name = "SelectedPeriodCost";
            this.SelectedPeriodCost.Size = new Size(621, 72);
            this.SelectedPeriodCost.StringFormat = "N0";
            this.SelectedPeriodCost.TabIndex = 5;
            this.SelectedPeriodCost.TextAlign = ContentAlignment.MiddleLeft;
            this.SelectedPeriodCost.Unit = "원";
            // 
            // label74
            // 
            this.label74.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right));
            this.label74.BackColor = Color.Transparent;
            this.label74.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold);
            this.label74.ForeColor = Color.White;
            this.label74.ImeMode = ImeMode.NoControl;
            this.label74.Location = new Point(5, 5);
            this.label74.Margin = new Padding(5, 5, 5, 0);
            this.label74.Name = "label74";
            this.label74.Size = new Size(623, 28);
            this.label74.TabIndex = 0;
            this.label74.Text = "지역냉난방 소비량에 따른 비용 분석";
            this.label74.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // SearchToolStrip
            // 
            this.SearchToolStrip.AllowMerge = false;
            this.SearchToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.SearchToolStrip.Items.AddRange(new ToolStripItem[]
                {
                    this.toolStripLabel1,
                    this.Buildings,
                    this.toolStripSeparator4,
                    this.toolStripLabel6,
                    this.Wave,
                    this.toolStripSeparator1,
                    this.Search,
                    this.Export
                });
            this.SearchToolStrip.Location = new Point(0, 0);
            this.SearchToolStrip.Name = "SearchToolStrip";
            this.SearchToolStrip.Padding = new Padding(15, 10, 15, 10);
            this.SearchToolStrip.Size = new Size(1403, 43);
            this.SearchToolStrip.TabIndex = 14;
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
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Margin = new Padding(3, 0, 3, 0);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 23);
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
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new Padding(3, 0, 3, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 23);
            // 
            // Search
            // 
            this.Search.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.Search.Image = global::MelroLix.Properties.Resources.Search_glyph71GrayNoHalo_16x;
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
            this.Export.Image = global::MelroLix.Properties.Resources.ASX_TransferDownload_blue_16x;
            this.Export.ImageTransparentColor = Color.Magenta;
            this.Export.Margin = new Padding(3, 1, 3, 2);
            this.Export.Name = "Export";
            this.Export.Size = new Size(75, 20);
            this.Export.Text = "내보내기";
            this.Export.Click += new EventHandler(this.Export_Click);
            // 
            // ExportFileDialog
            // 
            this.ExportFileDialog.DefaultExt = "csv";
            this.ExportFileDialog.Filter = "CSV (쉼표로 분리) (*.csv)|*.csv";
            // 
            // DistrictHeatingCostAnalysisForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1433, 1003);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "DistrictHeatingCostAnalysisForm";
            this.Text = "지역냉난방 비용 분석";
            this.FormClosing += new FormClosingEventHandler(this.DistrictHeatingCostAnalysisForm_FormClosing);
            this.Shown += new EventHandler(this.DistrictHeatingCostAnalysisForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrendChart)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.SearchToolStrip.ResumeLayout(false);
            this.SearchToolStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
