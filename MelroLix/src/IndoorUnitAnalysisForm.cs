/*
 * Lets the user pick a building, one of its indoor units and a day, month or year, then loads an
 * IndoorUnitAnalysisViewModel for that span and shows its consumption total, comparisons,
 * per-interval table and chart, with a CSV export of the same data. The toolbar handlers only
 * change visibility, picker limits and combo widths. Searching is the single path that turns the
 * toolbar state into the half-open range _fromTime to _toTime, builds the view model and calls the
 * three bind methods. Export and the chart title read that shared range and _viewModel, so they
 * reflect the last search rather than the current toolbar. The main form's refresh event reruns
 * the search, first rolling the selection to the current period just after midnight.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using System.Text;
using MelroLix.ViewModels;

namespace MelroLix
{
    /// <summary>
    /// Needs a MainForm as its parent, because the constructor and the closing handler cast it to
    /// subscribe to and unsubscribe from RaiseRefreshEvent.
    /// </summary>
    public class IndoorUnitAnalysisForm : Form
    {
        /// <summary>
        /// Created in code by InitializeDatePicker rather than by the designer, and hosted in the
        /// toolbar; each picker's ValueChanged handler limits the other so the start cannot pass
        /// the end.
        /// </summary>
        private DateTimePicker StartDatePicker;
        private DateTimePicker EndDatePicker;
        /// <summary>
        /// Years from BaseYear to BaseYear + 100 inclusive, so a year's index is its offset from
        /// BaseYear, which AutoDateSet relies on.
        /// </summary>
        private List<CustomValue> _yearsDataSource;
        /// <summary>
        /// Twelve entries valued 1 to 12, so a month's index is its value minus one.
        /// </summary>
        private List<CustomValue> _monthesDataSource;
        //계산된 검색 범위 - 시작 시간
        private DateTime _fromTime;
        //계산된 검색 범위 - 끝 시간
        private DateTime _toTime;
        //선택된 검색 범위에 따른 통계자료(Data Set)
        private IndoorUnitAnalysisViewModel _viewModel;
        //_viewModel을 만든 마지막 검색의 범위 구분
        private int _searchedRange;
        //MainForm
        private Form _parent;

        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label PageTitle;
        private Panel panel2;
        private TableLayoutPanel tableLayoutPanel2;
        private ToolStrip SearchToolStrip;
        private ToolStripLabel toolStripLabel2;
        private ToolStripComboBox Ranges;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox Buildings;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripLabel toolStripLabel3;
        private ToolStripComboBox IndoorUnits;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel toolStripLabel6;
        private ToolStripLabel Wave;
        private ToolStripComboBox Years;
        private ToolStripComboBox Monthes;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton Search;
        private ToolStripButton Export;
        private SaveFileDialog ExportFileDialog;
        private FlowLayoutPanel flowLayoutPanel2;
        private Panel panel10;
        private ComparisonTable ConsumptionComparisonTable;
        private ValueLabel Consumption;
        private Label ConsumptionTitle;
        private ListView TrendTable;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private Chart TrendChart;
        private ToolStripLabel Alert;

        /// <summary>
        /// The order matters: the designer must create the toolbar before InitializeDatePicker
        /// inserts into it, and the year and month lists must be bound before the form is shown so
        /// the Shown handler can select by value.
        /// </summary>
        public IndoorUnitAnalysisForm(Form parent)
        {
            InitializeComponent();
            ChartHelper.PrepareAll(this);
            InitializeDatePicker();
            InitializeYearAndMonth();
            InitializeBuildings();
            _parent = parent;
            ((MainForm)parent).RaiseRefreshEvent += MainForm_RaiseRefreshEvent;
        }

        /// <summary>
        /// ← Load에서 Show로 변경
        /// 이벤트 핸들러 등록이 끝난 후 조회 이벤트 발생
        /// </summary>
        private void IndoorUnitAnalysisForm_Shown(object sender, EventArgs e)
        {
            // Selecting the daily range runs Ranges_SelectedIndexChanged, which shows only the
            // start picker. The year and month are preselected by value so that switching to
            // monthly or yearly starts at the current period.
            Ranges.SelectedIndex = 0;
            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Monthes.ComboBox.SelectedValue = DateTime.Today.Month;
            Searching();
        }

        private void IndoorUnitAnalysisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaching from the main form's event matters most: that form outlives this one, and
            // without this step its event would keep this form reachable and keep running
            // Searching on it after closing.
            StartDatePicker.ValueChanged -= StartDatePicker_ValueChanged;
            EndDatePicker.ValueChanged -= EndDatePicker_ValueChanged;
            ((MainForm)_parent).RaiseRefreshEvent -= MainForm_RaiseRefreshEvent;
        }

        #region 조회조건

        /// <summary>
        /// Raising the end picker's minimum to the chosen start keeps the end from being set before
        /// the start.
        /// </summary>
        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker dtp = sender as DateTimePicker;
            EndDatePicker.MinDate = dtp.Value;
        }

        /// <summary>
        /// Mirror of StartDatePicker_ValueChanged: lowering the start's maximum to the chosen end
        /// keeps the start from passing it.
        /// </summary>
        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker dtp = sender as DateTimePicker;
            StartDatePicker.MaxDate = dtp.Value;
        }

        /// <summary>
        /// Index order follows the items in Ranges: 0 daily, 1 monthly, 2 yearly. Only visibility
        /// and picker limits change here; nothing is searched until Search is clicked.
        /// </summary>
        private void Ranges_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox comboBox = sender as ToolStripComboBox;
            if (comboBox.SelectedIndex == 0) //일별
            {
                StartDatePicker.Visible = true;
                // In daily mode only the start picker matters, so any limit left by the end picker
                // is lifted and the start is capped at today again.
                EndDatePicker.MinDate = DateTimePicker.MinimumDateTime; //날짜의 범위가 0000.1.1 ~ 9999.12.31로 설정
                StartDatePicker.MaxDate = DateTime.Today;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = false;
                Monthes.Visible = false;
            }
            else if (comboBox.SelectedIndex == 1) //월별
            {
                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = true;
            }
            else if (comboBox.SelectedIndex == 2) //년별
            {
                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = false;
            }
            else if (comboBox.SelectedIndex == 3)
            {
                StartDatePicker.Visible = true;
                Wave.Visible = true;
                EndDatePicker.Visible = true;
                Years.Visible = false;
                Monthes.Visible = false;
            }
        }

        /// <summary>
        /// Widens the drop-down list to fit the longest building name. It starts from the current
        /// width, so the list only ever grows. The scrollbar width is added only when there are
        /// more items than MaxDropDownItems, which is when the list shows a scrollbar.
        /// </summary>
        private void Buildings_DropDown(object sender, EventArgs e)
        {
            ToolStripComboBox comboBox = sender as ToolStripComboBox;
            int width = comboBox.DropDownWidth;
            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;
            int vertScrollBarWidth = (comboBox.Items.Count > comboBox.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            // Every item is cast to Building, which holds because the list is bound to
            // EnergyStatusViewModel.Buildings.
            foreach (Building b in comboBox.Items)
            {
                newWidth = (int)g.MeasureString(b.BuildingName, font).Width + vertScrollBarWidth;

                if (width < newWidth)
                {
                    width = newWidth;
                }
            }

            comboBox.DropDownWidth = width;
            g.Dispose();
        }

        /// <summary>
        /// Resizes the box to its selected name plus the scrollbar width and 20 pixels. It then
        /// reloads the indoor units for the new building, so the unit list always belongs to the
        /// selected building.
        /// </summary>
        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox comboBox = sender as ToolStripComboBox;
            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;
            Building building = (Building)comboBox.SelectedItem;

            if (building != null)
            {
                comboBox.Width = (int)g.MeasureString(building.BuildingName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
            }
            g.Dispose();

            InitializeIndoorUnits();
        }

        /// <summary>
        /// Same widening as Buildings_DropDown, measured on IndoorUnitName.
        /// </summary>
        private void IndoorUnits_DropDown(object sender, EventArgs e)
        {
            ToolStripComboBox comboBox = sender as ToolStripComboBox;
            int width = comboBox.DropDownWidth;
            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;
            int vertScrollBarWidth = (comboBox.Items.Count > comboBox.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (IndoorUnit i in comboBox.Items)
            {
                newWidth = (int)g.MeasureString(i.IndoorUnitName, font).Width + vertScrollBarWidth;

                if (width < newWidth)
                {
                    width = newWidth;
                }
            }

            comboBox.DropDownWidth = width;
            g.Dispose();
        }

        /// <summary>
        /// Same sizing as Buildings_SelectedIndexChanged; changing the unit does not start a search
        /// by itself.
        /// </summary>
        private void IndoorUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox comboBox = sender as ToolStripComboBox;
            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;
            IndoorUnit unit = (IndoorUnit)comboBox.SelectedItem;

            if (unit != null)
            {
                comboBox.Width = (int)g.MeasureString(unit.IndoorUnitName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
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
        #endregion

        /// <summary>
        /// Moves the chart's X cursor to the mouse position; passing true rounds it to the nearest
        /// boundary so the cursor lands on a category.
        /// </summary>
        private void TrendChart_MouseMove(object sender, MouseEventArgs e)
        {
            TrendChart.HitTest(e.X, e.Y);
            var pos = new System.Drawing.Point(e.X, e.Y);
            TrendChart.ChartAreas[0].CursorX.SetCursorPixelPosition(pos, true);
        }

        #region 이벤트 핸들러
        /// <summary>
        /// MainForm의 RaiseRefreshEvent 대리자 이벤트 핸들러에 추가
        /// 새로고침 이벤트가 발생할 때마다 날짜 자동 변경
        /// </summary>
        private void MainForm_RaiseRefreshEvent(object sender, EventArgs e)
        {
            // InvokeRequired is true when the event is raised off the UI thread. BeginInvoke
            // queues the work onto the UI thread without blocking the caller, and the early return
            // keeps the work from also running here.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>{
                    // The date is rolled forward before searching, so a refresh just after
                    // midnight queries the new period.
                    AutoDateSet();
                    Searching();
                }));
                return;
            }
            AutoDateSet();
            Searching();
        }

        private void TrendTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView lv = sender as ListView;
            // Nothing happens when the selection is cleared.
            if (lv.SelectedIndices.Count > 0)
            {
                var selectedItem = lv.SelectedIndices[0];
                // Points bound with string X values sit at positions 1, 2, 3 and so on, so table
                // row 0 maps to position 1. Table rows and the temperature series both come from
                // IndoorUnitPoints in the same order.
                TrendChart.ChartAreas[0].CursorX.Position = selectedItem + 1;
            }
        }

        #endregion

        /// <summary>
        /// Both pickers start at today and are capped at today, so no future day can be chosen.
        /// </summary>
        private void InitializeDatePicker()
        {
            StartDatePicker = new DateTimePicker()
            {
                Name = "StartDatePicker",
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
            // Insert positions count the designer items. Index 10 is just after the date label, so
            // the start picker goes in before Wave. After that insert, Wave sits at 11 and Years
            // at 12, so the end picker lands between Wave and Years. The result reads: date label,
            // start, ~, end, year, month.
            SearchToolStrip.Items.Insert(10, new ToolStripControlHost(StartDatePicker));
            SearchToolStrip.Items.Insert(12, new ToolStripControlHost(EndDatePicker));
        }

        private void InitializeYearAndMonth()
        {
            // With BaseYear Y the list runs from Y to Y + 100, giving 101 entries.
            int startYear = Program.SettingsManager.Settings.BaseYear;
            int endYear = startYear + 100;
            _yearsDataSource = new List<CustomValue>();
            for (int y = startYear; y <= endYear; y++)
            {
                _yearsDataSource.Add(new CustomValue { Name = Helper.YearToString(y), Value = y });
            }
            _monthesDataSource = new List<CustomValue>();
            for (int m = 1; m <= 12; m++)
            {
                _monthesDataSource.Add(new CustomValue { Name = Helper.MonthToShortString(m), Value = m });
            }
            // Each combo shows Name and reports Value, so SelectedValue is the plain year or month
            // number.
            Years.ComboBox.DisplayMember = "Name";
            Years.ComboBox.ValueMember = "Value";
            Years.ComboBox.DataSource = _yearsDataSource;
            Monthes.ComboBox.DisplayMember = "Name";
            Monthes.ComboBox.ValueMember = "Value";
            Monthes.ComboBox.DataSource = _monthesDataSource;
        }

        private void InitializeBuildings()
        {
            // Binding the list selects a building and so raises Buildings_SelectedIndexChanged,
            // which loads that building's indoor units. When the settings hold a building id, the
            // selection then moves to it by value and the units are reloaded.
            Buildings.ComboBox.DataSource = EnergyStatusViewModel.Buildings;
            Buildings.ComboBox.DisplayMember = "BuildingName";
            Buildings.ComboBox.ValueMember = "BuildingId";
            
            if (Program.SettingsManager.Settings.BuildingId != Guid.Empty)
            {
                Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
            }
        }

        private void InitializeIndoorUnits()
        {
            Building selectedBuilding = (Building)Buildings.SelectedItem;
            if (selectedBuilding != null)
            {
                // With no units for the building, the Alert label shows and Search is disabled.
                IndoorUnits.ComboBox.DataSource = IndoorUnitAnalysisViewModel.GetIndoorUnits(selectedBuilding.BuildingId);
                IndoorUnits.ComboBox.DisplayMember = "IndoorUnitName";
                IndoorUnits.ComboBox.ValueMember = "IndoorUnitId";
                if(IndoorUnits.Items.Count > 0)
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
                // With no building selected, only Search is disabled.
                Search.Enabled = false;
            }    
        }

        /// <summary>
        /// Empties every series before a search, so a search that finds no building or unit leaves
        /// the chart empty.
        /// </summary>
        private void ClearChartData()
        {
            foreach(Series s in TrendChart.Series)
            {
                s.Points.Clear();
            }
        }

        /// <summary>
        /// Turns the toolbar into a half-open range: _fromTime is included and _toTime is the first
        /// instant after it. For a daily search on day D the range runs from midnight of D to
        /// midnight of D + 1. For month 12 of year Y it runs from the first of December Y to the
        /// first of January Y + 1, because AddMonths rolls the year.
        /// </summary>
        private void CalculateDateRange()
        {
            if (Ranges.SelectedIndex == 0) //일별
            {
                _fromTime = StartDatePicker.Value.Date;
                _toTime = _fromTime.AddDays(1);
            }
            else if (Ranges.SelectedIndex == 1) //월별
            {
                // Casts the selected items to CustomValue and builds the first day of that month;
                // a year and a month must both be selected.
                _fromTime = new DateTime(((CustomValue)Years.SelectedItem).Value, ((CustomValue)Monthes.SelectedItem).Value, 1);
                _toTime = _fromTime.AddMonths(1);
            }
            else if (Ranges.SelectedIndex == 2) //년별
            {
                _fromTime = new DateTime(((CustomValue)Years.SelectedItem).Value, 1, 1);
                _toTime = _fromTime.AddYears(1);
            }
            else if (Ranges.SelectedIndex == 3)
            {
                _fromTime = StartDatePicker.Value.Date;
                _toTime = EndDatePicker.Value.Date;
                _toTime = _toTime.AddDays(1);
            }
        }

        /// <summary>
        /// The SearchPeriod cast relies on the Ranges items being in the same order as that enum,
        /// with daily at 0. FirstComparison and SecondComparison feed the table's previous and past
        /// values.
        /// </summary>
        private void BindDataToControl()
        {
            ConsumptionComparisonTable.Period = (SearchPeriod)Ranges.SelectedIndex;
            ConsumptionComparisonTable.PreviousValue = _viewModel.FirstComparison;
            ConsumptionComparisonTable.PastValue = _viewModel.SecondComparison;
            ConsumptionTitle.Text = _viewModel.MeterName + " 소비량";
            Consumption.Unit = _viewModel.Unit;
            Consumption.ActualValue = _viewModel.EnergyConsumption;
        }

        private void BindDataToChart()
        {
            // The label matches GetPageTitle. The range end is shown as _toTime less one second,
            // so an exclusive midnight end reads as the last included day.
            string period = null;
            if (Ranges.SelectedIndex == 0)
            {
                period = Helper.DateToString(_fromTime);
            }
            else if (Ranges.SelectedIndex == 1)
            {
                period = Helper.YearAndMonthToString(_fromTime);
            }
            else if (Ranges.SelectedIndex == 2)
            {
                period = Helper.YearToString(_fromTime);
            }
            else
            {
                period = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));
            }

            TrendChart.Titles[0].Text = $"실내기 운전상태 및 실외기 에너지 소비량 추이 ({period})";
            TrendChart.ChartAreas[0].AxisY.Title = $"에너지 소비량({_viewModel.Unit})";

            // The series order set in InitializeComponent is fixed: 0 is outdoor-unit consumption,
            // 1 is average temperature and 2 is average setpoint. The two temperature lists copy
            // IndoorUnitPoints into Name/Value pairs so that all three series bind by the same
            // member names.
            var points = _viewModel.IndoorUnitPoints;
            List<DataValue> temperaturePoints = points.Select(s => new DataValue { Name = s.Name, Value = s.Temperature }).ToList();
            List<DataValue> desiredTemperaturePoints = points.Select(s => new DataValue { Name = s.Name, Value = s.DesiredTemperature }).ToList();
            TrendChart.Series[0].Points.DataBind(_viewModel.ConsumptionPoints, "Name", "Value", null); 
            TrendChart.Series[1].Points.DataBind(temperaturePoints, "Name", "Value", null);
            TrendChart.Series[2].Points.DataBind(desiredTemperaturePoints, "Name", "Value", null);

            ChartHelper.SafeUpdate(TrendChart);
        }

        /// <summary>
        /// Adds one row per IndoorUnitPoint, in the same order the chart uses, which
        /// TrendTable_SelectedIndexChanged depends on.
        /// </summary>
        private void BindDataToTable()
        {
            TrendTable.Items.Clear();

            _viewModel.IndoorUnitPoints.ForEach(f =>
            {
                ListViewItem item = new ListViewItem(f.Name);
                // Needed for the per-cell ForeColor values below to show; otherwise every cell
                // takes the row's style.
                item.UseItemStyleForSubItems = false;
                item.SubItems.Add(f.TemperatureText);
                item.SubItems.Add(f.DesiredTemperatureText);
                item.SubItems.Add(new ListViewItem.ListViewSubItem { Text = f.WindControlText, ForeColor = f.WindControlColor });
                item.SubItems.Add(new ListViewItem.ListViewSubItem { Text = f.OperationModeText, ForeColor = f.OperationModeColor });
                item.SubItems.Add(new ListViewItem.ListViewSubItem { Text = f.RunningText, ForeColor = f.RunningColor });
                TrendTable.Items.Add(item);
            });
        }

        /// <summary>
        /// 검색
        /// 검색범위에 따른 DataSet을 만들고 이를 DataBind 한다.
        /// DataSet이 없을 경우를 대비해 검색전에 최초 초기화 부터 시작하자
        /// </summary>
        private void Searching()
        {
            // Order: clear the old points, compute the range, and only when both a building and a
            // unit are selected, build a fresh view model and bind the controls, table and chart
            // from it.
            ClearChartData();
            CalculateDateRange();
            Building building = (Building)Buildings.SelectedItem;
            IndoorUnit selectedIndoorUnit = (IndoorUnit)IndoorUnits.SelectedItem;
            if (building != null && selectedIndoorUnit != null)
            {
                SearchPeriod period = (SearchPeriod)Ranges.SelectedIndex;
                // A new view model is built on every search; Export reads whichever one was built
                // last.
                _viewModel = new IndoorUnitAnalysisViewModel(selectedIndoorUnit.IndoorUnitId, period, _fromTime, _toTime);
                _searchedRange = Ranges.SelectedIndex;
                BindDataToControl();
                BindDataToTable();
                BindDataToChart();
            }
        }

        /// <summary>
        /// Writes a six-column CSV: the title, the total consumption and the period comparisons,
        /// then the indoor-unit trend rows, then the consumption trend rows. Rows with fewer values
        /// are padded with commas to six fields.
        /// </summary>
        private void Exporting()
        {
            if (_viewModel == null)
            {
                return;
            }
            ExportFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // The timestamp down to seconds keeps exports distinct, and the dialog's DefaultExt
            // adds .csv.
            ExportFileDialog.FileName = $"에어컨 실내기 운전 분석 {DateTime.Now:yyyyMMddHHmmss}";
            if (ExportFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Overwrites any existing file. Encoding.UTF8 writes a byte-order mark, so
                // spreadsheet programs read the Korean text as UTF-8.
                using (StreamWriter writer = new StreamWriter(ExportFileDialog.FileName, false, System.Text.Encoding.UTF8))
                {
                    writer.WriteLine(GetPageTitle());
                    writer.WriteLine($"에너지소비량({_viewModel.Unit}),{_viewModel.EnergyConsumption},,,,");
                    // Daily and monthly exports carry two comparison rows and yearly exports carry
                    // one; the labels come from Translation.
                    if (_searchedRange == 0)
                    {
                        writer.WriteLine($"{Translation.UserControl1}(%),{_viewModel.FirstComparison},,,,");
                        writer.WriteLine($"{Translation.UserControl2}(%),{_viewModel.SecondComparison},,,,");
                    }
                    else if (_searchedRange == 1)
                    {
                        writer.WriteLine($"{Translation.UserControl3}(%),{_viewModel.FirstComparison},,,,");
                        writer.WriteLine($"{Translation.UserControl4}(%),{_viewModel.SecondComparison},,,,");
                    }
                    else if (_searchedRange == 2)
                    {
                        writer.WriteLine($"{Translation.UserControl5}(%),{_viewModel.FirstComparison},,,,");
                    }
                    writer.WriteLine(",,,,,");
                    writer.WriteLine(_viewModel.IndoorUnit.IndoorUnitName + "의 운전 추이,,,,,");
                    writer.WriteLine("시간,온도(℃),설정온도(℃),풍량,운전모드,운전상태");
                    foreach (IndoorUnitPoint point in _viewModel.IndoorUnitPoints)
                    {
                        StringBuilder builder = new StringBuilder();
                        builder.Append($"{point.Name},");
                        builder.Append($"{point.Temperature},");
                        builder.Append($"{point.DesiredTemperature},");
                        builder.Append($"{point.WindControlText},");
                        builder.Append($"{point.OperationModeText},");
                        // A missing running state becomes an empty last field rather than a
                        // shorter row.
                        builder.Append($"{point.RunningText ?? ""}");
                        writer.WriteLine(builder.ToString());
                    }
                    
                    writer.WriteLine(",,,,,");
                    writer.WriteLine(_viewModel.MeterName + "의 에너지 소비량 추이,,,,,");
                    foreach (DataValue point in _viewModel.ConsumptionPoints)
                    {
                        StringBuilder builder = new StringBuilder();
                        builder.Append($"{point.Name},");
                        builder.Append($"{point.Value},,,,");
                        writer.WriteLine(builder.ToString());
                    }
                }

                // Reported only after the using block has closed the file, so the alarm and the
                // message follow a finished write.
                Program.AlarmManager.Report(this, AlarmSource.DataExport, AlarmLevel.Information, $"{Translation.FileSave} : '{ExportFileDialog.FileName}'");
                AppMessageBox.Show(Translation.FileSave, Translation.LogSource11, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Builds the first CSV row from the page title and the same period text as the chart
        /// title, padded to six fields.
        /// </summary>
        private string GetPageTitle()
        {
            string period = null;
            if (_searchedRange == 0)
            {
                period = Helper.DateToString(_fromTime);
            }
            else if (_searchedRange == 1)
            {
                period = Helper.YearAndMonthToString(_fromTime);
            }
            else if (_searchedRange == 2)
            {
                period = Helper.YearToString(_fromTime);
            }
            else
            {
                period = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));
            }
            return PageTitle.Text + $" ({period}),,,,,";
        }

        /// <summary>
        /// Only within the first ten minutes after midnight, and only with AutoRefresh on, this
        /// moves the selection to the period that contains today, so the refresh that follows shows
        /// the new day, month or year. At any other time the selection is left alone.
        /// </summary>
        private void AutoDateSet()
        {
            DateTime now = DateTime.Now;
            if (now.Hour == 0 && now.Minute < 10)
            {
                if (Ranges.SelectedIndex == 0)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        // End is set first because its handler raises the start's maximum to
                        // today, which lets the start move to today. The start's handler then sets
                        // the end's minimum, which is lifted again, as in daily mode.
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
                        // The index is the offset from BaseYear because the year list starts
                        // there. With BaseYear Y and current year Y + 3 this selects index 3, and
                        // month 7 selects index 6.
                        Years.SelectedIndex = DateTime.Today.Year - baseYear;
                        Monthes.SelectedIndex = DateTime.Today.Month - 1;
                    }
                }
                else if (Ranges.SelectedIndex == 2)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        int baseYear = Program.SettingsManager.Settings.BaseYear;
                        Years.SelectedIndex = DateTime.Today.Year - baseYear;
                    }
                }
                else if (Ranges.SelectedIndex == 3)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        EndDatePicker.MaxDate = DateTime.Today;
                        EndDatePicker.Value = DateTime.Today;
                        StartDatePicker.Value = DateTime.Today.AddDays(-1);
                        EndDatePicker.MinDate = DateTime.Today;
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer container before the base form.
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
        /// Designer layout. The order of items in Ranges defines the index meanings used
        /// throughout, and the order in which the three series are added fixes the indices that
        /// BindDataToChart binds to. AxisY2 is enabled and titled for temperature.
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Series series2 = new Series();
            Series series3 = new Series();
            Title title1 = new Title();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IndoorUnitAnalysisForm));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.PageTitle = new Label();
            this.panel2 = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.TrendChart = new Chart();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.panel10 = new Panel();
            this.ConsumptionComparisonTable = new ComparisonTable();
            this.Consumption = new ValueLabel();
            this.ConsumptionTitle = new Label();
            this.TrendTable = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.SearchToolStrip = new ToolStrip();
            this.toolStripLabel2 = new ToolStripLabel();
            this.Ranges = new ToolStripComboBox();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripLabel1 = new ToolStripLabel();
            this.Buildings = new ToolStripComboBox();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripLabel3 = new ToolStripLabel();
            this.IndoorUnits = new ToolStripComboBox();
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
            this.SearchToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.PageTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(1232, 979);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // PageTitle
            // 
            this.PageTitle.Anchor = AnchorStyles.Left;
            this.PageTitle.Font = new Font("맑은 고딕", 15.75F, FontStyle.Bold);
            this.PageTitle.Image = MelroLix.Properties.Resources.icons8_combo_chart_24;
            this.PageTitle.ImageAlign = ContentAlignment.MiddleLeft;
            this.PageTitle.ImeMode = ImeMode.NoControl;
            this.PageTitle.Location = new System.Drawing.Point(3, 0);
            this.PageTitle.Name = "PageTitle";
            this.PageTitle.Size = new Size(266, 30);
            this.PageTitle.TabIndex = 0;
            this.PageTitle.Text = "에어컨 실내기 가동 분석";
            this.PageTitle.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tableLayoutPanel2);
            this.panel2.Controls.Add(this.SearchToolStrip);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 40);
            this.panel2.Margin = new Padding(3, 10, 3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1226, 936);
            this.panel2.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.TrendChart, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel2, 0, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 43);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(1226, 893);
            this.tableLayoutPanel2.TabIndex = 15;
            // 
            // TrendChart
            // 
            this.TrendChart.BorderlineColor = SystemColors.ControlLight;
            this.TrendChart.BorderlineDashStyle = ChartDashStyle.Solid;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.IsStartedFromZero = false;
            chartArea1.AxisX.LabelStyle.Font = new Font("맑은 고딕", 9.75F);
            chartArea1.AxisX.MajorGrid.LineColor = Color.LightGray;
            chartArea1.AxisX.TitleFont = new Font("맑은 고딕", 9.75F);
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new Font("맑은 고딕", 9.75F);
            chartArea1.AxisY.LabelStyle.Format = "{N1}";
            chartArea1.AxisY.MajorGrid.LineColor = Color.LightGray;
            chartArea1.AxisY.Title = "실외기 에너지 소비량";
            chartArea1.AxisY.TitleFont = new Font("맑은 고딕", 9.75F);
            chartArea1.AxisY2.Enabled = AxisEnabled.True;
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.LabelStyle.Font = new Font("맑은 고딕", 9.75F);
            chartArea1.AxisY2.LabelStyle.Format = "{N1}";
            chartArea1.AxisY2.MajorGrid.LineColor = Color.LightGray;
            chartArea1.AxisY2.Title = "온도(℃)";
            chartArea1.AxisY2.TitleFont = new Font("맑은 고딕", 9.75F);
            chartArea1.Name = "소비량과 온도";
            this.TrendChart.ChartAreas.Add(chartArea1);
            this.TrendChart.Dock = DockStyle.Fill;
            legend1.Alignment = StringAlignment.Center;
            legend1.DockedToChartArea = "소비량과 온도";
            legend1.Docking = Docking.Bottom;
            legend1.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            legend1.IsDockedInsideChartArea = false;
            legend1.IsTextAutoFit = false;
            legend1.Name = "Legend1";
            this.TrendChart.Legends.Add(legend1);
            this.TrendChart.Location = new System.Drawing.Point(460, 0);
            this.TrendChart.Margin = new Padding(0);
            this.TrendChart.Name = "TrendChart";
            series1.ChartArea = "소비량과 온도";
            series1.Color = Color.FromArgb(217, 63, 114);
            series1.Font = new Font("Consolas", 9.75F, FontStyle.Bold);
            series1.IsValueShownAsLabel = true;
            series1.LabelFormat = "{N1}";
            series1.Legend = "Legend1";
            series1.Name = "에너지 소비량";
            series1.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
            series1.XValueType = ChartValueType.String;
            series2.BorderWidth = 2;
            series2.ChartArea = "소비량과 온도";
            series2.ChartType = SeriesChartType.Line;
            series2.Font = new Font("Consolas", 9.75F, FontStyle.Bold);
            series2.IsValueShownAsLabel = true;
            series2.LabelFormat = "{N1}";
            series2.Legend = "Legend1";
            series2.MarkerSize = 7;
            series2.MarkerStyle = MarkerStyle.Circle;
            series2.Name = "온도(평균)";
            series2.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}℃";
            series2.XValueType = ChartValueType.String;
            series3.BorderDashStyle = ChartDashStyle.Dash;
            series3.BorderWidth = 2;
            series3.ChartArea = "소비량과 온도";
            series3.ChartType = SeriesChartType.Line;
            series3.Font = new Font("Consolas", 9.75F, FontStyle.Bold);
            series3.IsValueShownAsLabel = true;
            series3.LabelFormat = "{N0}";
            series3.Legend = "Legend1";
            series3.MarkerSize = 7;
            series3.MarkerStyle = MarkerStyle.Square;
            series3.Name = "설정온도(평균)";
            series3.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}℃";
            series3.XValueType = ChartValueType.String;
            this.TrendChart.Series.Add(series1);
            this.TrendChart.Series.Add(series2);
            this.TrendChart.Series.Add(series3);
            this.TrendChart.Size = new Size(777, 893);
            this.TrendChart.TabIndex = 5;
            this.TrendChart.Text = "chart1";
            title1.DockedToChartArea = "소비량과 온도";
            title1.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            title1.IsDockedInsideChartArea = false;
            title1.Name = "Title1";
            title1.Text = "실내기 운전상태 및 실외기 에너지 소비량 추이";
            this.TrendChart.Titles.Add(title1);
            this.TrendChart.MouseMove += new MouseEventHandler(this.TrendChart_MouseMove);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoScroll = true;
            this.flowLayoutPanel2.Controls.Add(this.panel10);
            this.flowLayoutPanel2.Controls.Add(this.TrendTable);
            this.flowLayoutPanel2.Dock = DockStyle.Fill;
            this.flowLayoutPanel2.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel2.Margin = new Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new Size(460, 893);
            this.flowLayoutPanel2.TabIndex = 0;
            this.flowLayoutPanel2.WrapContents = false;
            // 
            // panel10
            // 
            this.panel10.BackColor = Color.FromArgb(42, 63, 84);
            this.panel10.Controls.Add(this.ConsumptionComparisonTable);
            this.panel10.Controls.Add(this.Consumption);
            this.panel10.Controls.Add(this.ConsumptionTitle);
            this.panel10.Location = new System.Drawing.Point(0, 0);
            this.panel10.Margin = new Padding(0, 0, 3, 3);
            this.panel10.Name = "panel10";
            this.panel10.Size = new Size(454, 190);
            this.panel10.TabIndex = 9;
            // 
            // ConsumptionComparisonTable
            // 
            this.ConsumptionComparisonTable.DecreaseColor = Color.FromArgb(53, 192, 156);
            this.ConsumptionComparisonTable.ForeColor = SystemColors.ControlLight;
            this.ConsumptionComparisonTable.IncreaseColor = Color.FromArgb(217, 63, 114);
            this.ConsumptionComparisonTable.Location = new System.Drawing.Point(122, 51);
            this.ConsumptionComparisonTable.Margin = new Padding(3, 5, 3, 5);
            this.ConsumptionComparisonTable.Name = "ConsumptionComparisonTable";
            this.ConsumptionComparisonTable.PastValue = null;
            this.ConsumptionComparisonTable.Period = SearchPeriod.Daily;
            this.ConsumptionComparisonTable.PreviousValue = null;
            this.ConsumptionComparisonTable.Size = new Size(211, 65);
            this.ConsumptionComparisonTable.TabIndex = 6;
            // 
            // Consumption
            // 
            this.Consumption.ActualValue = null;
            this.Consumption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Consumption.Font = new Font("Consolas", 21.75F, FontStyle.Bold);
            this.Consumption.ForeColor = Color.FromArgb(217, 63, 114);
            this.Consumption.Location = new System.Drawing.Point(5, 121);
            this.Consumption.Margin = new Padding(7, 7, 7, 7);
            this.Consumption.Name = "Consumption";
            this.Consumption.Size = new Size(444, 37);
            this.Consumption.StringFormat = "N3";
            this.Consumption.TabIndex = 5;
            this.Consumption.TextAlign = ContentAlignment.MiddleCenter;
            this.Consumption.Unit = "kWh";
            // 
            // ConsumptionTitle
            // 
            this.ConsumptionTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ConsumptionTitle.BackColor = Color.Transparent;
            this.ConsumptionTitle.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold);
            this.ConsumptionTitle.ForeColor = Color.White;
            this.ConsumptionTitle.ImeMode = ImeMode.NoControl;
            this.ConsumptionTitle.Location = new System.Drawing.Point(5, 5);
            this.ConsumptionTitle.Margin = new Padding(5, 5, 5, 0);
            this.ConsumptionTitle.Name = "ConsumptionTitle";
            this.ConsumptionTitle.Size = new Size(444, 28);
            this.ConsumptionTitle.TabIndex = 0;
            this.ConsumptionTitle.Text = "에너지 소비량";
            this.ConsumptionTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // TrendTable
            // 
            this.TrendTable.BorderStyle = BorderStyle.FixedSingle;
            this.TrendTable.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.TrendTable.FullRowSelect = true;
            this.TrendTable.HideSelection = false;
            this.TrendTable.Location = new System.Drawing.Point(0, 196);
            this.TrendTable.Margin = new Padding(0, 3, 3, 0);
            this.TrendTable.MultiSelect = false;
            this.TrendTable.Name = "TrendTable";
            this.TrendTable.Size = new Size(454, 650);
            this.TrendTable.TabIndex = 10;
            this.TrendTable.UseCompatibleStateImageBehavior = false;
            this.TrendTable.View = View.Details;
            this.TrendTable.SelectedIndexChanged += new EventHandler(this.TrendTable_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "시간";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "온도";
            this.columnHeader2.Width = 75;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "설정온도";
            this.columnHeader3.Width = 75;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "풍량";
            this.columnHeader4.Width = 75;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "운전모드";
            this.columnHeader5.Width = 75;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "운전상태";
            this.columnHeader6.Width = 75;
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
            this.IndoorUnits,
            this.toolStripSeparator2,
            this.toolStripLabel6,
            this.Wave,
            this.Years,
            this.Monthes,
            this.toolStripSeparator1,
            this.Search,
            this.Export,
            this.Alert});
            this.SearchToolStrip.Location = new System.Drawing.Point(0, 0);
            this.SearchToolStrip.Name = "SearchToolStrip";
            this.SearchToolStrip.Padding = new Padding(15, 10, 15, 10);
            this.SearchToolStrip.Size = new Size(1226, 43);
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
            this.toolStripLabel3.Text = "실내기";
            // 
            // IndoorUnits
            // 
            this.IndoorUnits.AutoSize = false;
            this.IndoorUnits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.IndoorUnits.DropDownWidth = 140;
            this.IndoorUnits.Margin = new Padding(3, 0, 3, 0);
            this.IndoorUnits.Name = "IndoorUnits";
            this.IndoorUnits.Size = new Size(140, 23);
            this.IndoorUnits.DropDown += new EventHandler(this.IndoorUnits_DropDown);
            this.IndoorUnits.SelectedIndexChanged += new EventHandler(this.IndoorUnits_SelectedIndexChanged);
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
            this.Search.Image = MelroLix.Properties.Resources.Search_glyph71GrayNoHalo_16x;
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
            this.Export.Image = MelroLix.Properties.Resources.ASX_TransferDownload_blue_16x;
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
            this.Alert.Image = MelroLix.Properties.Resources.StatusWarning_16x;
            this.Alert.LinkColor = Color.Maroon;
            this.Alert.Margin = new Padding(3, 1, 3, 2);
            this.Alert.Name = "Alert";
            this.Alert.Size = new Size(206, 20);
            this.Alert.Text = "등록된 에어컨 실내기가 없습니다.";
            this.Alert.Visible = false;
            this.Alert.VisitedLinkColor = Color.Maroon;
            // 
            // ExportFileDialog
            // 
            this.ExportFileDialog.DefaultExt = "csv";
            this.ExportFileDialog.Filter = "CSV (쉼표로 분리) (*.csv)|*.csv";
            // 
            // IndoorUnitAnalysisForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1256, 1003);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "IndoorUnitAnalysisForm";
            this.Text = "에어컨 실내기 가동 분석";
            this.FormClosing += new FormClosingEventHandler(this.IndoorUnitAnalysisForm_FormClosing);
            this.Shown += new EventHandler(this.IndoorUnitAnalysisForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.TrendChart)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.SearchToolStrip.ResumeLayout(false);
            this.SearchToolStrip.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
