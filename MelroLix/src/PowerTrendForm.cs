/*
 * Shows electricity meter readings for one building and meter over a chosen period, as summary
 * values, a chart and a table, and saves them as CSV. The constructor builds the date pickers,
 * year and month lists, and the building list, which in turn fills the meter list. Searching turns
 * the range selector and pickers into a half-open time window (_fromTime inclusive, _toTime
 * exclusive), builds a new PowerTrendViewModel for it, and pushes its results to the summary
 * labels, chart and table. Exporting writes that same view model and window to a file. The range
 * index (0 day, 1 month, 2 year, 3 custom period) must mean the same thing in every method that
 * branches on it.
 */
using MelroLix.ViewModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization;
using System.Windows.Forms.DataVisualization.Charting;

namespace MelroLix
{
    public partial class PowerTrendForm : Form
    {
        /// <summary>
        /// Created in code rather than by the designer and hosted inside SearchToolStrip; Start and
        /// End constrain each other through their ValueChanged handlers.
        /// </summary>
        DateTimePicker StartDatePicker;
        DateTimePicker EndDatePicker;
        /// <summary>
        /// Kept as fields because they are the DataSource of the Years and Monthes combo boxes for
        /// the life of the form.
        /// </summary>
        List<CustomValue> _yearsDataSource;
        List<CustomValue> _monthesDataSource;
        /// <summary>
        /// Start of the search window, inclusive; set only by CalculateDateRange and read by the
        /// chart title, the page title and the view model.
        /// </summary>
        DateTime _fromTime;
        /// <summary>
        /// End of the search window, exclusive; always the first moment after the last included
        /// day, month or year.
        /// </summary>
        DateTime _toTime;
        /// <summary>
        /// Replaced on every successful search; the binding methods and Exporting all read
        /// whichever instance is current.
        /// </summary>
        PowerTrendViewModel _viewModel;
        /// <summary>
        /// Range index that produced _fromTime and _toTime; set by CalculateDateRange.
        /// </summary>
        int _searchedRange;

        /// <summary>
        /// The order matters: InitializeComponent must create the tool strip before
        /// InitializeDatePicker inserts into it. InitializeBuildings runs last because choosing a
        /// building triggers InitializeMeters, which needs the rest of the form ready.
        /// </summary>
        public PowerTrendForm()
        {
            InitializeComponent();

            // Column 2 holds TrendTable, so the table keeps a fixed 520 pixel width while the
            // chart column takes the rest.
            this.tableLayoutPanel2.ColumnStyles[2].SizeType = SizeType.Absolute;
            this.tableLayoutPanel2.ColumnStyles[2].Width = 520;

            ChartHelper.PrepareAll(this);
            InitializeCorrectionColumns();
            InitializeDatePicker();
            InitializeYearAndMonth();
            InitializeBuildings();
        }

        /// <summary>
        /// Selecting index 0 raises Ranges_SelectedIndexChanged, which sets which date controls are
        /// visible. The current year and month are preselected so that switching to month or year
        /// mode starts at today, and then an initial search runs.
        /// </summary>
        private void PowerTrendForm_Shown(object sender, EventArgs e)
        {
            Ranges.SelectedIndex = 0;
            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Monthes.ComboBox.SelectedValue = DateTime.Today.Month;
            Searching();
        }

        /// <summary>
        /// Detaches the handlers that InitializeDatePicker attached, so the pickers' events no
        /// longer reference this form's handlers.
        /// </summary>
        private void PowerTrendForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            StartDatePicker.ValueChanged -= StartDatePicker_ValueChanged;
            EndDatePicker.ValueChanged -= EndDatePicker_ValueChanged;
        }

        /// <summary>
        /// Keeps the custom period valid: the end picker cannot be set earlier than the chosen
        /// start.
        /// </summary>
        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            var picker = sender as DateTimePicker;
            EndDatePicker.MinDate = picker.Value;
        }

        /// <summary>
        /// Mirror of the start handler: the start picker cannot be set later than the chosen end.
        /// </summary>
        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            var picker = sender as DateTimePicker;
            StartDatePicker.MaxDate = picker.Value;
        }

        /// <summary>
        /// Each branch shows only the controls its range uses. Index 0 also lifts the end picker's
        /// MinDate and resets the start picker's MaxDate to today, because the cross-linked
        /// handlers may have narrowed them while in custom mode.
        /// </summary>
        private void Ranges_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;

            if(comboBox.SelectedIndex == 0)
            {
                StartDatePicker.Visible = true;
                EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;
                StartDatePicker.MaxDate = DateTime.Today;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = false;
                Monthes.Visible = false;
            }

            if(comboBox.SelectedIndex == 1)
            {
                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = true;
            }

            if(comboBox.SelectedIndex == 2)
            {
                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = false;
            }

            if(comboBox.SelectedIndex == 3)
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
        /// DropDownWidth, so the list can only grow, never shrink. A scroll bar width is added only
        /// when there are more items than MaxDropDownItems, because only then does a scroll bar
        /// take space.
        /// </summary>
        private void Buildings_DropDown(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            var width = comboBox.DropDownWidth;
            var g = comboBox.ComboBox.CreateGraphics();
            var font = comboBox.Font;
            var scrollBarWidth = (comboBox.Items.Count > comboBox.MaxDropDownItems)
                ? SystemInformation.VerticalScrollBarWidth
                : 0;

            int newWidth;
            foreach(Building aItem in comboBox.Items)
            {
                newWidth = (int)g.MeasureString(aItem.BuildingName, font).Width + scrollBarWidth;
                if(width < newWidth)
                {
                    width = newWidth;
                }
            }
            g.Dispose();

            comboBox.DropDownWidth = width;
        }

        /// <summary>
        /// Resizes the tool strip box to fit the selected name plus a scroll bar width and 20 extra
        /// pixels. It then reloads the meter list for the new building, and this also happens when
        /// nothing is selected.
        /// </summary>
        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            var g = comboBox.ComboBox.CreateGraphics();
            var font = comboBox.Font;
            var building = comboBox.SelectedItem as Building;

            if(building != null)
            {
                comboBox.Width = (int)g.MeasureString(building.BuildingName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
            }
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
        /// Same widening rule as Buildings_DropDown, applied to meter names; the designer sets the
        /// starting width to 200.
        /// </summary>
        private void PowerMeters_DropDown(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            var width = comboBox.DropDownWidth;
            var g = comboBox.ComboBox.CreateGraphics();
            var font = comboBox.Font;
            var scrollBarWidth = (comboBox.Items.Count > comboBox.MaxDropDownItems)
                ? SystemInformation.VerticalScrollBarWidth
                : 0;

            int newWidth;
            foreach(PowerMeter aItem in comboBox.Items)
            {
                newWidth = (int)g.MeasureString(aItem.PowerMeterName, font).Width + scrollBarWidth;
                if(width < newWidth)
                {
                    width = newWidth;
                }
            }
            g.Dispose();

            comboBox.DropDownWidth = width;
        }

        /// <summary>
        /// Only resizes the box; the chosen meter is read later, when Searching runs.
        /// </summary>
        private void PowerMeters_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            var g = comboBox.ComboBox.CreateGraphics();
            var font = comboBox.Font;
            var powerMeter = comboBox.SelectedItem as PowerMeter;

            if(powerMeter != null)
            {
                comboBox.Width = (int)g.MeasureString(powerMeter.PowerMeterName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
            }
            g.Dispose();
        }

        /// <summary>
        /// Moves the chart area's X cursor to the mouse position so a vertical line follows the
        /// pointer across the chart.
        /// </summary>
        private void TrendChart_MouseMove(object sender, MouseEventArgs e)
        {
            TrendChart.HitTest(e.X, e.Y);

            Point mousePoint;

            mousePoint = new Point(e.X, e.Y);

            TrendChart.ChartAreas[0].CursorX.SetCursorPixelPosition(mousePoint, true);
        }

        /// <summary>
        /// MultiSelect is off in the designer, so at most one row is selected. Row i comes from
        /// PointValues[i], which is also point i of the chart series, so the cursor lands on the
        /// matching point.
        /// </summary>
        private void TrendTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            var listView = sender as ListView;

            if (listView.SelectedIndices.Count > 0)
            {
                var index = listView.SelectedIndices[0];
                TrendChart.ChartAreas[0].CursorX.Position = index + 1; // Series의 X축 인덱스는 0 시작이기 때문에 + 1을 해주어 맞춰준다.
            }
        }

        /// <summary>
        /// DateTimePicker is not a ToolStripItem, so each one is wrapped in a ToolStripControlHost.
        /// Among the designer items, index 10 is Wave. Inserting at 10 puts the start picker before
        /// Wave and pushes Wave to 11. Inserting at 12 then puts the end picker right after Wave,
        /// so the strip reads start, Wave, end, years, months. MaxDate of today keeps future days
        /// out of both pickers.
        /// </summary>
        void InitializeDatePicker()
        {
            StartDatePicker = new DateTimePicker()
            {
                Name = "StartDatePicker",
                Value = DateTime.Today,
                Width = 170,
            };
            StartDatePicker.ValueChanged += StartDatePicker_ValueChanged;

            EndDatePicker = new DateTimePicker()
            {
                Name = "EndDatePicker",
                Value = DateTime.Today,
                Width = 170,
            };
            EndDatePicker.ValueChanged += EndDatePicker_ValueChanged;

            StartDatePicker.MaxDate = DateTime.Today;
            EndDatePicker.MaxDate = DateTime.Today;

            SearchToolStrip.Items.Insert(10, new ToolStripControlHost(StartDatePicker));
            SearchToolStrip.Items.Insert(12, new ToolStripControlHost(EndDatePicker));
        }

        /// <summary>
        /// Adds the received-value and state columns after the designer's three. This gives five
        /// columns in the same order as the text and four subitems that BindDataToTable writes. The
        /// key check stops the columns from being added a second time.
        /// </summary>
        void InitializeCorrectionColumns()
        {
            if(TrendTable.Columns.ContainsKey("ReceivedValueColumn"))
            {
                return;
            }

            TrendTable.Columns.Add("원본 수신값", 120).Name = "ReceivedValueColumn";
            TrendTable.Columns.Add("상태", 110).Name = "CorrectionStateColumn";
        }

        /// <summary>
        /// Years run from BaseYear to BaseYear + 100 inclusive, so a BaseYear of 2000 gives 101
        /// entries, 2000 through 2100. Binding ValueMember to Value lets the Shown handler select
        /// an item by its integer year or month.
        /// </summary>
        void InitializeYearAndMonth()
        {
            var baseYear = Program.SettingsManager.Settings.BaseYear;
            var endYear = baseYear + 100;

            _yearsDataSource = new List<CustomValue>();
            for(var year = baseYear; year <= endYear; year++)
            {
                _yearsDataSource.Add(new CustomValue
                {
                    Name = Helper.YearToString(year),
                    Value = year
                });
            }

            _monthesDataSource = new List<CustomValue>();
            for(var month = 1; month <= 12; month++)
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
        /// When buildings exist, the saved BuildingId is selected unless it is Guid.Empty, and the
        /// Search button state is left to InitializeMeters. With no buildings, searching is
        /// disabled and a warning is shown.
        /// </summary>
        void InitializeBuildings()
        {
            Buildings.ComboBox.DataSource = PowerTrendViewModel.GetBuildings();
            Buildings.ComboBox.DisplayMember = "BuildingName";
            Buildings.ComboBox.ValueMember = "BuildingId";

            if(Buildings.Items.Count > 0)
            {
                if(Program.SettingsManager.Settings.BuildingId != Guid.Empty)
                {
                    Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
                }
                return;
            }

            Search.Enabled = false;
            Alert.Visible = true;
            Alert.Text = "등록된 건물이 없습니다.";
        }

        /// <summary>
        /// The meter list is rebound only when a building is selected. Search is enabled exactly
        /// when the meter combo box has at least one item; otherwise a warning replaces it.
        /// </summary>
        void InitializeMeters()
        {
            var building = (Building)Buildings.SelectedItem;

            if(building != null)
            {
                PowerMeters.ComboBox.DataSource = PowerTrendViewModel.GetPowerMeters(building.BuildingId);
                PowerMeters.ComboBox.DisplayMember = "PowerMeterName";
                PowerMeters.ComboBox.ValueMember = "PowerMeterId";
            }
            
            if(PowerMeters.Items.Count > 0)
            {
                Search.Enabled = true;
                Alert.Visible = false;
                return;
            }

            Search.Enabled = false;
            Alert.Visible = true;
            Alert.Text = "등록된 전력량계 없습니다.";
        }

        /// <summary>
        /// Only the points are removed; series objects and their names stay, and BindDataToChart
        /// renames series 0 on each search.
        /// </summary>
        void ClearChartData()
        {
            foreach(var series in TrendChart.Series)
            {
                series.Points.Clear();
            }
        }

        /// <summary>
        /// Every branch produces a half-open window. Day D gives D 00:00 up to D+1 00:00. Month M
        /// of year Y runs to the first day of M+1, so February of a leap year covers 29 days. Year
        /// Y runs from January 1 of Y to January 1 of Y+1. A custom period from S to E gives S up
        /// to E+1 day, so the end day is included in full.
        /// </summary>
        void CalculateDateRange()
        {
            _searchedRange = Ranges.SelectedIndex;
            if(Ranges.SelectedIndex == 0)
            {
                _fromTime = StartDatePicker.Value.Date;
                _toTime = _fromTime.AddDays(1);
                return;
            }

            if(Ranges.SelectedIndex == 1)
            {
                _fromTime = new DateTime(((CustomValue)Years.SelectedItem).Value, ((CustomValue)Monthes.SelectedItem).Value, 1);
                _toTime = _fromTime.AddMonths(1);
                return;
            }

            if(Ranges.SelectedIndex == 2)
            {
                _fromTime = new DateTime(((CustomValue)Years.SelectedItem).Value, 1, 1);
                _toTime = _fromTime.AddYears(1);
                return;
            }

            if(Ranges.SelectedIndex == 3)
            {
                _fromTime = StartDatePicker.Value.Date;
                _toTime = EndDatePicker.Value.Date;
                _toTime = _toTime.AddDays(1);
            }
        }

        /// <summary>
        /// The ValueLabel controls format these values with the StringFormat set in the designer:
        /// N3 for the readings and N0 for the count.
        /// </summary>
        void BindDataToControl()
        {
            FirstValue.ActualValue = _viewModel.FirstValue;
            LastValue.ActualValue = _viewModel.LastValue;
            Average.ActualValue = _viewModel.Average;
            Difference.ActualValue = _viewModel.Difference;
            Count.ActualValue = _viewModel.Count;
        }

        void BindDataToChart()
        {
            // 전력량계 이름 가져오기
            var powerMeter = (PowerMeter)PowerMeters.SelectedItem;

            // Replaces the designer's axis titles with translated text on every search.
            TrendChart.ChartAreas[0].AxisX.Title = Translation.Time;
            TrendChart.ChartAreas[0].AxisY.Title = Translation.ActivePower + " (Wh)";

            // 그래프 제목 날짜 만들기
            string dateText;
            if(Ranges.SelectedIndex == 0)
            {
                dateText = Helper.DateToString(_fromTime);
            }
            else
            {
                if(Ranges.SelectedIndex == 1)
                {
                    dateText = Helper.YearAndMonthToString(_fromTime);
                }
                else
                {
                    if(Ranges.SelectedIndex == 2)
                    {
                        dateText = Helper.YearToString(_fromTime);
                    }
                    else
                    {
                        // Custom range: _toTime is exclusive, so one second is subtracted to label
                        // the period with its last included day rather than the following day.
                        dateText = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));
                    }
                }
            }

            TrendChart.Titles[0].Text = $"{Translation.PowerTrend} ({dateText})";

            // Naming the series after the meter makes the legend and the #SERIESNAME tooltip show
            // the meter name.
            TrendChart.Series[0].Name = powerMeter.PowerMeterName;
            // #VALX is the point's X text, #SERIESNAME the series name, and #VAL{N1} the Y value
            // with one decimal.
            TrendChart.Series[0].ToolTip = "#VALX\n#SERIESNAME: #VAL{N1}Wh";
            // Name becomes the X value and Value the Y value of each point, in PointValues order.
            TrendChart.Series[0].Points.DataBind(_viewModel.PointValues, "Name", "Value", null);

            ChartHelper.SafeUpdate(TrendChart);
        }

        /// <summary>
        /// Rebuilds the table from scratch. Each point's Name must be at least 16 characters long,
        /// or Substring throws: characters 0 to 9 go to the first column and characters 11 to 15 to
        /// the second.
        /// </summary>
        void BindDataToTable()
        {
            var powerMeter = (PowerMeter)PowerMeters.SelectedItem;

            TrendTable.Items.Clear();
            
            _viewModel.PointValues.ForEach(f =>
            {
                var item = new ListViewItem()
                {
                    Text = f.Name.Substring(0, 10)
                };
                item.SubItems.Add(f.Name.Substring(11, 5));
                item.SubItems.Add(string.Format("{0:N3}Wh", f.Value));
                // The original received value is shown only for corrected points. A corrected
                // point with no CorrectionReason gets a generic correction label, and an
                // uncorrected point gets a normal label.
                item.SubItems.Add(f.Corrected ? string.Format("{0:N3}Wh", f.ReceivedValue) : "-");
                item.SubItems.Add(f.Corrected ? (f.CorrectionReason ?? "보정") : "정상");

                TrendTable.Items.Add(item);
            });
        }

        /// <summary>
        /// The chart is cleared and the window computed before the selection check. If no building
        /// or meter is selected, no view model is built, and the summary labels and table are not
        /// rebound.
        /// </summary>
        void Searching()
        {
            ClearChartData();
            CalculateDateRange();

            var building = Buildings.SelectedItem as Building;
            var meter = (PowerMeter)PowerMeters.SelectedItem;

            if(building != null && meter != null)
            {
                // The view model gets the half-open window and the meter id; the three binding
                // calls below all read from this instance.
                _viewModel = new PowerTrendViewModel(_fromTime, _toTime, meter.PowerMeterId);

                BindDataToControl();
                BindDataToChart();
                BindDataToTable();
            }
        }

        /// <summary>
        /// The default file name is the translated trend title plus a yyyyMMddHHmmss timestamp.
        /// Encoding.UTF8 writes a byte order mark at the start of the file.
        /// </summary>
        void Exporting()
        {
            ExportFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            ExportFileDialog.FileName = string.Format("{0} {1:yyyyMMddHHmmss}", Translation.PowerTrend, DateTime.Now);

            if(ExportFileDialog.ShowDialog() == DialogResult.OK)
            {
                using(var sw = new StreamWriter(ExportFileDialog.FileName, false, Encoding.UTF8))
                {
                    sw.WriteLine(GetPageTitle());
                    sw.WriteLine(",");

                    // Summary block: a label in the first cell and the value in the second. Values
                    // use default ToString rather than N3, so no thousands separators appear to
                    // split a number across CSV cells.
                    sw.WriteLine($"{Translation.TrendAnalysisForPeriod},");
                    sw.WriteLine($"{Translation.FirstValue},{_viewModel.FirstValue},");
                    sw.WriteLine($"{Translation.LastValue},{_viewModel.LastValue},");
                    sw.WriteLine($"{Translation.Average},{_viewModel.Average},");
                    sw.WriteLine($"{Translation.Difference},{_viewModel.Difference},");
                    sw.WriteLine($"{Translation.NumberOfValues},{_viewModel.Count},");
                    sw.WriteLine($",");

                    sw.WriteLine($"{Translation.PowerTrend},");
                    // The first column header follows the range: time for day and custom ranges,
                    // day for month, month for year. It is followed by the same value, received
                    // value and state headings used in the table.
                    if(_searchedRange == 0)
                    {
                        sw.WriteLine($"{Translation.Time},{Translation.ActivePower},원본 수신값,상태");
                    }
                    else
                    {
                        if(_searchedRange == 1)
                        {
                            sw.WriteLine($"{Translation.Day},{Translation.ActivePower},원본 수신값,상태");
                        }
                        else
                        {
                            if(_searchedRange == 2)
                            {
                                sw.WriteLine($"{Translation.Month},{Translation.ActivePower},원본 수신값,상태");
                            }
                            else
                            {
                                if(_searchedRange == 3)
                                {
                                    sw.WriteLine($"{Translation.Time},{Translation.ActivePower},원본 수신값,상태");
                                }
                            }
                        }
                    }

                    // One row per point, with the same columns as the table except that Name is
                    // written whole instead of split into date and time.
                    for(int i = 0; i < _viewModel.PointValues.Count; i++)
                    {
                        var line = new StringBuilder();
                        line.Append($"{_viewModel.PointValues[i].Name},");
                        line.Append($"{_viewModel.PointValues[i].Value},");
                        line.Append($"{(_viewModel.PointValues[i].Corrected ? _viewModel.PointValues[i].ReceivedValue.ToString() : "-")},");
                        line.Append($"{(_viewModel.PointValues[i].Corrected ? (_viewModel.PointValues[i].CorrectionReason ?? "보정") : "정상")}");

                        sw.WriteLine(line.ToString());
                    }
                }

                // The saved path is reported to the alarm manager before the user sees the
                // confirmation box.
                Program.AlarmManager.Report(this, AlarmSource.DataExport, AlarmLevel.Information, $"{Translation.FileSave} : '{ExportFileDialog.FileName}'");
                AppMessageBox.Show(Translation.FileSave, Translation.LogSource11, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Builds the same date text as the chart title from the same range index and window. The
        /// trailing comma makes this line a CSV row whose second cell is empty.
        /// </summary>
        private string GetPageTitle()
        {
            string dateText;
            if(_searchedRange == 0)
            {
                dateText = Helper.DateToString(_fromTime);
            }
            else
            {
                if(_searchedRange == 1)
                {
                    dateText = Helper.YearAndMonthToString(_fromTime);
                }
                else
                {
                    if(_searchedRange == 2)
                    {
                        dateText = Helper.YearToString(_fromTime);
                    }
                    else
                    {
                        dateText = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));
                    }
                }
            }

            return $"{PageTitle.Text} ({dateText}),";
        }
    }
}
