/*
 * Shows gas usage for one meter over a day, month, year or custom range, as summary labels, a
 * chart and a table, and exports the same figures to CSV. The constructor builds the controls and
 * fills the building list; each building change reloads the meter list. Searching turns the range
 * controls into the shared half-open interval _fromTime/_toTime, builds one GasTrendViewModel for
 * the selected meter, and binds the labels, chart and table from it. Exporting writes the data of
 * the most recent search, so the period in its title and rows is the one shown on screen, not any
 * newer setting in the toolbar.
 */
using MelroLix.ViewModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MelroLix
{
    public partial class GasTrendForm : Form
    {
        /// <summary>
        /// Created in code rather than the designer and hosted in SearchToolStrip by
        /// InitializeDatePicker, so they exist only after the constructor has run.
        /// </summary>
        private DateTimePicker StartDatePicker;
        private DateTimePicker EndDatePicker;
        /// <summary>
        /// Year and month entries bound to the Years and Monthes combos; ValueMember is the int
        /// Value, so SelectedValue is compared with plain year and month numbers.
        /// </summary>
        private List<CustomValue> _yearsDataSource;
        private List<CustomValue> _monthesDataSource;
        /// <summary>
        /// Set only by CalculateDateRange and read by the chart title, export title and view model;
        /// _toTime is exclusive.
        /// </summary>
        private DateTime _fromTime; // 검색 시작시간
        private DateTime _toTime; // 검색 종료시간

        // 컨트롤 바인딩을 위한 ViewModel
        private MelroLix.ViewModels.GasTrendViewModel _viewModel;
        // Range mode used when _viewModel was built
        private int _searchedRangeIndex;

        #region Lifecycle Methods
        /// <summary>
        /// The order matters: the date pickers must exist before the Ranges handler runs in Shown,
        /// and the year and month sources must be bound before Shown selects today's year and
        /// month.
        /// </summary>
        public GasTrendForm()
        {
            InitializeComponent();

            // 보정 컬럼 추가 전 테이블 레이아웃 조정 (520px)
            tableLayoutPanel2.ColumnStyles[2].SizeType = SizeType.Absolute;
            // Column 2 holds TrendTable; widening it makes room for the two columns added by
            // InitializeCorrectionColumns.
            tableLayoutPanel2.ColumnStyles[2].Width = 520F;

            // 모든 차트에 공통 설정을 적용
            ChartHelper.PrepareAll(this);

            InitializeCorrectionColumns();
            InitializeDatePicker();
            InitializeYearAndMonth();
            // Binding the building list changes the selection, which runs
            // Buildings_SelectedIndexChanged and so loads the meter list; meters are never loaded
            // any other way.
            InitializeBuildings();
        }

        /// <summary>
        /// Runs after the constructor, so selecting index 0 fires Ranges_SelectedIndexChanged and
        /// sets up the daily layout before the first search.
        /// </summary>
        private void GasTrendForm_Shown(object sender, EventArgs e)
        {
            Ranges.SelectedIndex = 0;
            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Monthes.ComboBox.SelectedValue = DateTime.Today.Month;

            Searching();
        }

        /// <summary>
        /// Detaches the handlers added in InitializeDatePicker so closing-time value changes do not
        /// push limits between the two pickers.
        /// </summary>
        private void GasTrendForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            StartDatePicker.ValueChanged -= StartDatePicker_ValueChanged;
            EndDatePicker.ValueChanged -= EndDatePicker_ValueChanged;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Keeps the end date no earlier than the start date by moving the end picker's lower limit
        /// along with the start value.
        /// </summary>
        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker picker = sender as DateTimePicker;
            EndDatePicker.MinDate = picker.Value;
        }

        /// <summary>
        /// Mirror of the start handler: the start picker cannot pass the chosen end date.
        /// </summary>
        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker picker = sender as DateTimePicker;
            StartDatePicker.MaxDate = picker.Value;
        }

        /// <summary>
        /// Index 0 is daily, 1 monthly, 2 yearly and 3 custom; the same mapping is used by
        /// CalculateDateRange, BindDataToChart, Exporting and GetPageTitle.
        /// </summary>
        private void Ranges_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox combo = sender as ToolStripComboBox;
            if (combo.SelectedIndex == 0)
            {
                StartDatePicker.Visible = true;
                // Daily mode lifts the limits left by custom mode, so the start picker again
                // allows any day up to today no matter what end date was chosen before.
                EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;
                StartDatePicker.MaxDate = DateTime.Today;

                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = false;
                Monthes.Visible = false;
            }
            else if (combo.SelectedIndex == 1) // 월간 검색
            {
                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = true;
            }
            else if (combo.SelectedIndex == 2) // 연간 검색
            {
                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = false;
            }
            else if (combo.SelectedIndex == 3) // 기간별 검색
            {
                StartDatePicker.Visible = true;
                Wave.Visible = true;
                EndDatePicker.Visible = true;
                Years.Visible = false;
                Monthes.Visible = false;
            }
        }

        /// <summary>
        /// Widens the drop-down list to the widest building name; it starts from the current
        /// DropDownWidth, so the list grows but never shrinks. Example: width 200, names measuring
        /// 150 and 230, 10 items with MaxDropDownItems 8 and a 17-pixel scroll bar gives 247.
        /// </summary>
        private void Buildings_DropDown(object sender, EventArgs e)
        {
            ToolStripComboBox combo = sender as ToolStripComboBox;

            int width = combo.DropDownWidth;
            Graphics g = combo.ComboBox.CreateGraphics();
            Font font = combo.Font;

            int vertScrollBarWidth;

            // A scroll bar only appears when there are more items than the list shows at once, so
            // its width is added only then.
            if (combo.Items.Count > combo.MaxDropDownItems)
            {
                vertScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            }
            else
            {
                vertScrollBarWidth = 0;
            }

            int newWidth;

            foreach (Building s in combo.Items)
            {
                newWidth = (int)g.MeasureString(s.BuildingName, font).Width
                    + vertScrollBarWidth;

                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            g.Dispose();

            combo.DropDownWidth = width;
        }

        /// <summary>
        /// Resizes the box to fit the chosen name plus the scroll bar width and 20 pixels of
        /// padding, then reloads the meters for the new building.
        /// </summary>
        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox combo = sender as ToolStripComboBox;

            Graphics g = combo.ComboBox.CreateGraphics();
            Font font = combo.Font;

            Building building = combo.SelectedItem as Building;
            if (building != null)
                combo.Width = (int)g.MeasureString(building.BuildingName, font).Width
                   + SystemInformation.VerticalScrollBarWidth + 20;
            g.Dispose();

            InitializeMeters();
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
        /// Same width rule as Buildings_DropDown, measured on meter names; the designer starts
        /// DropDownWidth at 200.
        /// </summary>
        private void GasMeters_DropDown(object sender, EventArgs e)
        {
            ToolStripComboBox combo = sender as ToolStripComboBox;

            int width = combo.DropDownWidth;
            Graphics g = combo.ComboBox.CreateGraphics();
            Font font = combo.Font;

            int vertScrollBarWidth;

            if (combo.Items.Count > combo.MaxDropDownItems)
            {
                vertScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            }
            else
            {
                vertScrollBarWidth = 0;
            }

            int newWidth;

            foreach (GasMeter s in combo.Items)
            {
                newWidth = (int)g.MeasureString(s.GasMeterName, font).Width
                    + vertScrollBarWidth;

                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            g.Dispose();

            combo.DropDownWidth = width;
        }

        private void GasMeters_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox combo = sender as ToolStripComboBox;

            Graphics g = combo.ComboBox.CreateGraphics();
            Font font = combo.Font;

            GasMeter gasMeter = combo.SelectedItem as GasMeter;
            if (gasMeter == null)
            {
                g.Dispose();
                return;
            }

            combo.Width = (int)g.MeasureString(gasMeter.GasMeterName, font).Width
                + SystemInformation.VerticalScrollBarWidth + 20;
            g.Dispose();
        }

        /// <summary>
        /// Moves the X cursor to the mouse; passing true rounds it to a point boundary, so it snaps
        /// to the nearest data point.
        /// </summary>
        private void TrendChart_MouseMove(object sender, MouseEventArgs e)
        {
            TrendChart.HitTest(e.X, e.Y);
            Point pos = new Point(e.X, e.Y);
            TrendChart.ChartAreas[0].CursorX.SetCursorPixelPosition(pos, true);
        }

        /// <summary>
        /// Points bound with string X values are placed at positions 1 to n, so table row 0 matches
        /// cursor position 1; this relies on BindDataToTable adding one row per point in the same
        /// order.
        /// </summary>
        private void TrendTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView listView = sender as ListView;
            if (listView.SelectedIndices.Count > 0)
            {
                int index = listView.SelectedIndices[0];

                TrendChart.ChartAreas[0].CursorX.Position = index + 1;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Both pickers start at today and cannot go past it.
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

            // add controls to toolstrip
            SearchToolStrip.Items.Insert(10, new ToolStripControlHost(StartDatePicker));
            SearchToolStrip.Items.Insert(12, new ToolStripControlHost(EndDatePicker));
        }

        /// <summary>
        /// Adds the received-value and state columns after the three designer columns; the
        /// ContainsKey guard stops a second call from adding them twice. BindDataToTable fills them
        /// as its fourth and fifth cells.
        /// </summary>
        private void InitializeCorrectionColumns()
        {
            if (!TrendTable.Columns.ContainsKey("ReceivedValueColumn"))
            {
                TrendTable.Columns.Add("원본 수신값", 120).Name = "ReceivedValueColumn";
                TrendTable.Columns.Add("상태", 110).Name = "CorrectionStateColumn";
            }
        }

        /// <summary>
        /// Years run from BaseYear through BaseYear + 100 inclusive, 101 entries; months are 1 to
        /// 12.
        /// </summary>
        private void InitializeYearAndMonth()
        {
            var settings = Program.SettingsManager.Settings;

            int startYear = settings.BaseYear;
            int endYear = startYear + 100;
            _yearsDataSource = new List<CustomValue>();
            for (int year = startYear; year <= endYear; year++)
            {
                _yearsDataSource.Add(new CustomValue
                {
                    Name = Helper.YearToString(year),
                    Value = year
                });
            }

            _monthesDataSource = new List<CustomValue>();
            for (int month = 1; month <= 12; month++)
            {
                _monthesDataSource.Add(new CustomValue
                {
                    Name = Helper.MonthToShortString(month),
                    Value = month
                });
            }

            Years.ComboBox.DataSource = _yearsDataSource;
            Years.ComboBox.DisplayMember = "Name";
            Years.ComboBox.ValueMember = "Value";

            Monthes.ComboBox.DataSource = _monthesDataSource;
            Monthes.ComboBox.DisplayMember = "Name";
            Monthes.ComboBox.ValueMember = "Value";
        }

        /// <summary>
        /// 건물 정보를 초기화 합니다.
        /// </summary>
        private void InitializeBuildings()
        {
            // Binding the list raises the selection change that loads the meters.
            Buildings.ComboBox.DataSource = MelroLix.ViewModels.GasTrendViewModel.GetBuildings();
            Buildings.ComboBox.DisplayMember = "BuildingName";
            Buildings.ComboBox.ValueMember = "BuildingId";

            if (Buildings.Items.Count > 0)
            {
                // The saved building is selected only when one is configured; otherwise the
                // binding's default selection stays.
                if (Program.SettingsManager.Settings.BuildingId != Guid.Empty)
                {
                    Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
                }
            }
            else
            {
                // With no buildings the meter handler never runs, so search is disabled here and a
                // warning is shown.
                Search.Enabled = false;
                Alert.Visible = true;
                Alert.Text = "등록된 건물이 없습니다.";
            }
        }

        /// <summary>
        /// 가스량계 정보를 초기화 합니다.
        /// </summary>
        private void InitializeMeters()
        {
            // With no building selected, the previous meter list is left in place and only its
            // item count decides the Search and Alert state.
            Building building = Buildings.SelectedItem as Building;

            if (building != null)
            {
                GasMeters.ComboBox.DataSource = MelroLix.ViewModels.GasTrendViewModel.GetGasMeters(building.BuildingId);
                GasMeters.ComboBox.DisplayMember = "GasMeterName";
                GasMeters.ComboBox.ValueMember = "GasMeterId";
            }

            if (GasMeters.Items.Count > 0)
            {
                Search.Enabled = true;
                Alert.Visible = false;
            }
            else
            {
                Search.Enabled = false;
                Alert.Visible = true;
                Alert.Text = "등록된 가스량계가 없습니다.";
            }
        }

        /// <summary>
        /// 차트 데이터를 지웁니다.
        /// </summary>
        private void ClearChartData()
        {
            // Only the points are cleared; the series and its renamed title stay until the next
            // bind.
            foreach (var s in TrendChart.Series)
            {
                s.Points.Clear();
            }
        }

        /// <summary>
        /// Produces a half-open interval [_fromTime, _toTime) that starts and ends at midnight.
        /// Example: month 12 of year Y gives the first of December to the first of January of Y +
        /// 1, because AddMonths rolls the year over. With no range selected, both fields keep their
        /// previous values.
        /// </summary>
        private void CalculateDateRange()
        {
            if (Ranges.SelectedIndex == 0) // 일별 보기는
            {
                // 시작과 종료 실질적인 기간은 하룻동안의 시간입니다.
                _fromTime = StartDatePicker.Value.Date;
                _toTime = _fromTime.AddDays(1);
            }
            else if (Ranges.SelectedIndex == 1)   // 월별 보기는
            {
                // 시작 실질적인 기간은 해당 월 첫날 00시 입니다.
                _fromTime = new DateTime(((CustomValue)Years.SelectedItem).Value,
                    ((CustomValue)Monthes.SelectedItem).Value, 1);

                // 종료 실질적인 기간은 다음 달 첫날 00시 입니다.
                _toTime = _fromTime.AddMonths(1);
            }
            else if (Ranges.SelectedIndex == 2)  // 연별 보기는
            {
                // 시작 실질적인 기간은 해당 연도 첫날 00시 입니다.
                _fromTime = new DateTime(((CustomValue)Years.SelectedItem).Value, 1, 1);

                // 종료 실질적인 기간은 다음 연도 첫날 00시 입니다.
                _toTime = _fromTime.AddYears(1);
            }
            else if (Ranges.SelectedIndex == 3) // 사용자 지정 검색은
            {
                // The chosen end day is included by moving the exclusive end to the next midnight;
                // start and end on the same day give a one-day range.
                _fromTime = StartDatePicker.Value.Date;
                _toTime = EndDatePicker.Value.Date;
                _toTime = _toTime.AddDays(1);
            }
        }

        /// <summary>
        /// The labels format these values themselves: Count with N0, the others with N1.
        /// </summary>
        private void BindDataToControl()
        {
            FirstValue.ActualValue = _viewModel.FirstValue;
            LastValue.ActualValue = _viewModel.LastValue;
            Average.ActualValue = _viewModel.Average;
            Difference.ActualValue = _viewModel.Difference;
            Count.ActualValue = _viewModel.Count;
        }

        /// <summary>
        /// Called only from Searching, after its null check, so gasMeter is always set here.
        /// </summary>
        private void BindDataToChart()
        {
            GasMeter gasMeter = GasMeters.SelectedItem as GasMeter;

            TrendChart.ChartAreas[0].AxisX.Title = Translation.Time;
            TrendChart.ChartAreas[0].AxisY.Title = Translation.CubicMeter + " (㎥)";

            string display;
            if (Ranges.SelectedIndex == 0)
            {
                display = Helper.DateToString(_fromTime);
            }
            else if (Ranges.SelectedIndex == 1)
            {
                display = Helper.YearAndMonthToString(_fromTime);
            }
            else if (Ranges.SelectedIndex == 2)
            {
                display = Helper.YearToString(_fromTime);
            }
            else
            {
                // The exclusive end minus one second falls on the last included day, so the title
                // shows the chosen end date and not the day after.
                display = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));
            }

            TrendChart.Titles[0].Text = Translation.GasTrend + " (" + display + ")";

            // The series name is what the legend shows and what #SERIESNAME inserts into each
            // tooltip.
            TrendChart.Series[0].Name = gasMeter.GasMeterName;
            TrendChart.Series[0].ToolTip = "#VALX\n#SERIESNAME: #VAL{N1}㎥";
            // Name becomes the string X value and Value the Y value of each point, in list order.
            TrendChart.Series[0].Points.DataBind(_viewModel.PointValues, "Name", "Value", null);

            // 데이터를 모두 입력한 후 차트를 갱신합니다.
            ChartHelper.SafeUpdate(TrendChart);
        }

        /// <summary>
        /// Each Name must be at least 16 characters: the first 10 fill the date column and
        /// characters 11 to 15 the time column, otherwise Substring throws.
        /// </summary>
        private void BindDataToTable()
        {
            // 테이블 보이기..
            TrendTable.Items.Clear();
            _viewModel.PointValues.ForEach(f =>
            {
                ListViewItem item = new ListViewItem()
                {
                    Text = f.Name.Substring(0, 10),
                };
                item.SubItems.Add(f.Name.Substring(11, 5));
                item.SubItems.Add(string.Format("{0:N3}㎥", f.Value));
                // Corrected points show the raw received value and the reason, or "보정" when no
                // reason is given; normal points show "-" and "정상".
                item.SubItems.Add(f.Corrected ? string.Format("{0:N3}㎥", f.ReceivedValue) : "-");
                item.SubItems.Add(f.Corrected ? (f.CorrectionReason ?? "보정") : "정상");
                TrendTable.Items.Add(item);
            });
        }

        /// <summary>
        /// 데이터베이스에 저장된 차트 데이터를 읽습니다.
        /// </summary>
        private void Searching()
        {
            // 시작시간/종료시간 계산...
            ClearChartData();
            // The range must be computed after clearing and before the view model is built,
            // because the constructor call below and the later title code read _fromTime and
            // _toTime.
            CalculateDateRange();

            Building building = Buildings.SelectedItem as Building;
            GasMeter gasMeter = GasMeters.SelectedItem as GasMeter;

            // Without both selections the chart is still cleared, but the labels, table and
            // _viewModel keep the previous results.
            if (building != null && gasMeter != null)
            {
                // 차트에서 상태바에게 표시할 데이터를 준비
                _viewModel = new GasTrendViewModel(_fromTime, _toTime, gasMeter.GasMeterId);
                _searchedRangeIndex = Ranges.SelectedIndex;
                BindDataToControl();
                BindDataToChart();
                BindDataToTable();
            }
        }

        /// <summary>
        /// 정보를 외부파일로 저장합니다.
        /// </summary>
        private void Exporting()
        {
            if (_viewModel == null)
                return;

            // The default name is the trend title plus a timestamp to the second; the dialog's
            // DefaultExt adds .csv.
            ExportFileDialog.InitialDirectory
                = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            ExportFileDialog.FileName = string.Format("{0} {1:yyyyMMddHHmmss}",
                Translation.GasTrend, DateTime.Now);

            if (ExportFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // append is false, so an existing file is overwritten; Encoding.UTF8 writes a byte
                // order mark first.
                using (StreamWriter outputFile
                    = new StreamWriter(ExportFileDialog.FileName, false, Encoding.UTF8))
                {
                    outputFile.WriteLine(GetPageTitle());
                    outputFile.WriteLine(",");

                    // 추세분석 정보
                    outputFile.WriteLine(Translation.TrendAnalysisForPeriod + ",");
                    // Each summary line ends with a comma, giving a two-column label,value layout
                    // with an empty third cell.
                    outputFile.WriteLine("{0},{1},", Translation.FirstValue, _viewModel.FirstValue);
                    outputFile.WriteLine("{0},{1},", Translation.LastValue, _viewModel.LastValue);
                    outputFile.WriteLine("{0},{1},", Translation.Average, _viewModel.Average);
                    outputFile.WriteLine("{0},{1},", Translation.Difference, _viewModel.Difference);
                    outputFile.WriteLine("{0},{1},", Translation.NumberOfValues, _viewModel.Count);
                    outputFile.WriteLine(",");

                    // 트랜드 차트 데이터
                    outputFile.WriteLine(Translation.GasTrend + ",");

                    // The first column header follows the point unit: time for daily and custom,
                    // day for monthly, month for yearly.
                    if (_searchedRangeIndex == 0)
                    {
                        outputFile.WriteLine(Translation.Time + "," + Translation.CubicMeter);
                    }
                    else if (_searchedRangeIndex == 1)
                    {
                        outputFile.WriteLine(Translation.Day + "," + Translation.CubicMeter);
                    }
                    else if (_searchedRangeIndex == 2)
                    {
                        outputFile.WriteLine(Translation.Month + "," + Translation.CubicMeter);
                    }
                    else if (_searchedRangeIndex == 3)
                    {
                        outputFile.WriteLine(Translation.Time + "," + Translation.CubicMeter);
                    }

                    // Only each point's name and value are written, not the correction columns
                    // shown in the table; values use default number formatting.
                    for (int i = 0; i < _viewModel.PointValues.Count; i++)
                    {
                        StringBuilder builder = new StringBuilder();
                        builder.Append(_viewModel.PointValues[i].Name + ",");
                        builder.Append(string.Format("{0}", _viewModel.PointValues[i].Value));
                        outputFile.WriteLine(builder.ToString());
                    }
                }

                // Reported and confirmed only after the using block has closed the file.
                Program.AlarmManager.Report(this, AlarmSource.DataExport, AlarmLevel.Information,
                    Translation.FileSave + " : '" + ExportFileDialog.FileName + "'");
                AppMessageBox.Show(Translation.FileSave, Translation.LogSource11,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Uses the same period text as the chart title; the trailing comma closes the title as a
        /// single CSV cell.
        /// </summary>
        private string GetPageTitle()
        {
            string display;
            if (_searchedRangeIndex == 0)
            {
                display = Helper.DateToString(_fromTime);
            }
            else if (_searchedRangeIndex == 1)
            {
                display = Helper.YearAndMonthToString(_fromTime);
            }
            else if (_searchedRangeIndex == 2)
            {
                display = Helper.YearToString(_fromTime);
            }
            else
            {
                display = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));
            }

            return PageTitle.Text + " (" + display + "),";
        }
        #endregion
    }
}
