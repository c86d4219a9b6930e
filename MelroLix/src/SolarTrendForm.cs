/*
 * Shows a chosen solar system's energy output over one day, one month, one year or an inclusive
 * span of days, as a chart, five summary figures, a table and a CSV export. The constructor builds
 * the toolbar: it adds two date pickers, fills the year and month lists, and loads the buildings.
 * Loading the buildings in turn loads the solar systems for the selected building. When the form
 * is shown, it picks the first range mode and the current year and month, then runs a search. Each
 * search works out a half-open interval [_fromTime, _toTime) from the range mode and builds a new
 * SolarTrendViewModel for the selected system. The summary labels, chart and table are then filled
 * from that view model. Export writes the data from the latest view model and period.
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
    public partial class SolarTrendForm : Form
    {
        private DateTimePicker StartDatePicker;
        private DateTimePicker EndDatePicker;
        /// <summary>
        /// Years offered in the Years combo, from the configured base year through a hundred years
        /// after it.
        /// </summary>
        private List<CustomValue> _yearsDataSource;
        private List<CustomValue> _monthesDataSource;
        /// <summary>
        /// Inclusive start of the searched interval. It is always midnight, because every range
        /// mode builds it from a date.
        /// </summary>
        private DateTime _fromTime;
        /// <summary>
        /// Exclusive end of the searched interval; GetPageTitle subtracts one second to show the
        /// last included day.
        /// </summary>
        private DateTime _toTime;
        /// <summary>
        /// Result of the last search that found both a building and a system. It stays null until
        /// then, and Exporting does nothing while it is null.
        /// </summary>
        private SolarTrendViewModel _viewModel;
        /// <summary>
        /// Range index that produced _fromTime and _toTime; set by CalculateDateRange.
        /// </summary>
        private int _searchedRange;

        public SolarTrendForm()
        {
            InitializeComponent();

            // 우측 상세 테이블 영역 확장 (520px)
            tableLayoutPanel2.ColumnStyles[2].SizeType = SizeType.Absolute;
            tableLayoutPanel2.ColumnStyles[2].Width = 520;

            ChartHelper.PrepareAll(this);
            // Shown later sets the range mode, year and month and then searches, so the pickers,
            // year and month sources and building list must all exist by then.
            InitializeCorrectionColumns();
            InitializeDatePicker();
            InitializeYearAndMonth();
            InitializeBuildings();
        }

        private void InitializeCorrectionColumns()
        {
            // The designer defines three columns; this adds the fourth and fifth that
            // BindDataToTable fills. The key check stops a second call from adding them twice.
            if (!TrendTable.Columns.ContainsKey("ReceivedValueColumn"))
            {
                TrendTable.Columns.Add("원본 수신값", 120).Name = "ReceivedValueColumn";
                TrendTable.Columns.Add("상태", 110).Name = "CorrectionStateColumn";
            }
        }

        private void SolarTrendForm_Shown(object sender, EventArgs e)
        {
            Ranges.SelectedIndex = 0;
            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            // Setting SelectedValue selects the item whose Value matches, so this only takes
            // effect while today's year lies within BaseYear..BaseYear+100.
            Monthes.ComboBox.SelectedValue = DateTime.Today.Month;

            Searching();
        }

        private void SolarTrendForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the cross-limit handlers so that changing a picker value during close does
            // not adjust the other picker.
            this.StartDatePicker.ValueChanged -= this.StartDatePicker_ValueChanged;
            this.EndDatePicker.ValueChanged -= this.EndDatePicker_ValueChanged;
        }

        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            var dateTimePicker = sender as DateTimePicker;
            // Raises the end picker's lower limit to the new start, so the span can never run
            // backwards. EndDatePicker_ValueChanged does the same in reverse.
            EndDatePicker.MinDate = dateTimePicker.Value;
        }

        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            var dateTimePicker = sender as DateTimePicker;
            StartDatePicker.MaxDate = dateTimePicker.Value;
        }

        private void Ranges_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox comboBox = sender as ToolStripComboBox;
            if (comboBox.SelectedIndex == 0)
            {
                StartDatePicker.Visible = true;
                // Returning to single-day mode lifts the limits the two pickers set on each other
                // in span mode, so the start can go back to any day up to today.
                EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;
                StartDatePicker.MaxDate = DateTime.Today;

                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = false;
                Monthes.Visible = false;
            }
            else if (comboBox.SelectedIndex == 1)
            {
                StartDatePicker.Visible = false;

                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = true;
            }
            else if (comboBox.SelectedIndex == 2)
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

                // Wave sits between the two pickers on the toolbar and is shown only in span mode,
                // when both pickers are visible.
                Wave.Visible = true;
                EndDatePicker.Visible = true;
                Years.Visible = false;
                Monthes.Visible = false;
            }
        }

        private void Buildings_DropDown(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            // The width starts from the current DropDownWidth and only grows. For example, at 200
            // px, a name measuring 230 px with a 17 px scroll bar gives 247 px.
            int width = comboBox.DropDownWidth;
            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = (sender as ToolStripComboBox).Font;
            // Scroll bar room is added only when the list holds more items than MaxDropDownItems,
            // because only then does a scroll bar appear.
            int vertScrollBarWidth =
               (comboBox.Items.Count > comboBox.MaxDropDownItems) ?
                   SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (Building s in comboBox.Items)
            {
                newWidth = (int)g.MeasureString(s.BuildingName, font).Width
                    + vertScrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            g.Dispose();
            comboBox.DropDownWidth = width;
        }

        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;
            Building building = (Building)comboBox.SelectedItem;
            if (null != building)
            {
                // Fits the closed combo to the selected name plus scroll bar width plus 20 px;
                // when nothing is selected, the width stays as it was.
                comboBox.Width = (int)g.MeasureString(building.BuildingName, font).Width
                    + SystemInformation.VerticalScrollBarWidth + 20; // scrollbar + padding
            }
            g.Dispose();

            // Runs even when no building is selected, so the Search button and alert always follow
            // whatever the Solars list now holds.
            InitializeSystems();
        }

        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        private void Export_Click(object sender, EventArgs e)
        {
            Exporting();
        }

        private void Solars_DropDown(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            // Same grow-only width rule as Buildings_DropDown, measured over the solar system
            // names.
            int width = comboBox.DropDownWidth;
            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = (sender as ToolStripComboBox).Font;
            int vertScrollBarWidth =
               (comboBox.Items.Count > comboBox.MaxDropDownItems) ?
                   SystemInformation.VerticalScrollBarWidth : 0;
            int newWidth;
            foreach (Solar s in comboBox.Items)
            {
                newWidth = (int)g.MeasureString(s.SolarName, font).Width
                    + vertScrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            g.Dispose();
            comboBox.DropDownWidth = width;
        }

        private void Solars_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;
            Solar solar = comboBox.SelectedItem as Solar;
            if (null != solar)
            {
                comboBox.Width = (int)g.MeasureString(solar.SolarName, font).Width
                    + SystemInformation.VerticalScrollBarWidth + 20; // scrollbar + padding
            }
            g.Dispose();
        }

        private void TrendChart_MouseMove(object sender, MouseEventArgs e)
        {
            TrendChart.HitTest(e.X, e.Y);

            //x축 포인터 이동 좌표값 갱신
            var cur = new System.Drawing.Point(e.X, e.Y);
            // Passing true rounds the cursor to the nearest point, so it snaps to the data point
            // under the mouse rather than following raw pixels.
            TrendChart.ChartAreas[0].CursorX.SetCursorPixelPosition(cur, true);
        }

        private void TrendTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            var listView = sender as ListView;
            if (listView.SelectedIndices.Count > 0)
            {
                var selectIndex = listView.SelectedIndices[0];
                // The chart's X values are strings, so the chart places its points at X = 1, 2, 3
                // and so on. Table row n therefore matches X position n + 1.
                TrendChart.ChartAreas[0].CursorX.Position = selectIndex + 1;
            }
        }

        private void InitializeDatePicker()
        {
            StartDatePicker = new DateTimePicker() { Name = "StartDatePicker", Value = DateTime.Today, Width = 170 };
            StartDatePicker.ValueChanged += new EventHandler(this.StartDatePicker_ValueChanged);

            EndDatePicker = new DateTimePicker() { Name = "EndDatePicker", Value = DateTime.Today, Width = 170 };
            EndDatePicker.ValueChanged += new EventHandler(this.EndDatePicker_ValueChanged);

            StartDatePicker.MaxDate = DateTime.Today;
            EndDatePicker.MaxDate = DateTime.Today;

            // Indexes follow the designer's item order. Inserting at 10 puts the start picker
            // before Wave, which shifts Wave to 11. Inserting at 12 then puts the end picker just
            // after Wave, so these two calls must keep this order.
            SearchToolStrip.Items.Insert(10, new ToolStripControlHost(StartDatePicker));
            SearchToolStrip.Items.Insert(12, new ToolStripControlHost(EndDatePicker));
        }

        private void InitializeYearAndMonth()
        {
            var HistoryYear = Program.SettingsManager.Settings.BaseYear;
            // The loop bound is inclusive, so the list holds 101 years, from BaseYear through
            // BaseYear + 100.
            var Year = HistoryYear + 100;
            _yearsDataSource = new List<CustomValue>();
            for (int year = HistoryYear; year <= Year; year++)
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

            // ValueMember is the integer Value, which lets Shown select the year and month
            // directly by number.
            Years.ComboBox.DataSource = _yearsDataSource;
            Years.ComboBox.DisplayMember = "Name";
            Years.ComboBox.ValueMember = "Value";

            Monthes.ComboBox.DataSource = _monthesDataSource;
            Monthes.ComboBox.DisplayMember = "Name";
            Monthes.ComboBox.ValueMember = "Value";
        }

        private void InitializeBuildings()
        {
            // Binding a non-empty list selects its first building. That selection change runs
            // Buildings_SelectedIndexChanged, which loads the solar systems.
            Buildings.ComboBox.DataSource = SolarTrendViewModel.GetBuildings();
            Buildings.ComboBox.DisplayMember = "BuildingName";
            Buildings.ComboBox.ValueMember = "BuildingId";

            if (Buildings.Items.Count > 0)
            {
                // A saved building is preselected only when one is configured; otherwise the first
                // building in the list stays selected.
                if (Program.SettingsManager.Settings.BuildingId != Guid.Empty)
                {
                    Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
                }
            }
            else
            {
                // With no buildings, Search stays disabled and the alert explains why; no solar
                // list is ever loaded.
                Search.Enabled = false;
                Alert.Visible = true;
                Alert.Text = "등록된 건물이 없습니다.";
            }
        }

        private void InitializeSystems()
        {
            var building = (Building)Buildings.SelectedItem;
            if (null != building)
            {
                // The Solars list is replaced only when a building is selected; otherwise it keeps
                // its previous items.
                Solars.ComboBox.DataSource = SolarTrendViewModel.GetSolars(building.BuildingId);
                Solars.ComboBox.DisplayMember = "SolarName";
                Solars.ComboBox.ValueMember = "SolarId";
            }

            // Search is enabled only when at least one solar system exists for the current state
            // of the list.
            if (Solars.Items.Count > 0)
            {
                Search.Enabled = true;
                Alert.Visible = false;
            }
            else
            {
                Search.Enabled = false;
                Alert.Visible = true;
                Alert.Text = "등록된 태양광 시스템이 없습니다.";
            }
        }

        private void ClearChartData()
        {
            // Every series is emptied, not just the one that gets rebound, so no old points can
            // remain on the chart.
            foreach (var series in TrendChart.Series)
            {
                series.Points.Clear();
            }
        }

        /// <summary>
        /// Every mode yields a half-open interval. A single day D gives D 00:00 to D+1 00:00, and
        /// month M of year Y gives the 1st of M to the 1st of M+1, wrapping into January of Y+1
        /// after December. A whole year runs from January 1 to January 1 of the next year.
        /// </summary>
        private void CalculateDateRange()
        {
            _searchedRange = Ranges.SelectedIndex;
            if (Ranges.SelectedIndex == 0)
            {
                _fromTime = StartDatePicker.Value.Date;
                _toTime = _fromTime.AddDays(1);
            }
            else if (Ranges.SelectedIndex == 1)
            {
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
                _fromTime = StartDatePicker.Value.Date;
                _toTime = EndDatePicker.Value.Date;
                // Adding a day makes the chosen end day fully included. For example, days D
                // through D+2 give D 00:00 up to D+3 00:00, which is three whole days.
                _toTime = _toTime.AddDays(1); // 종료일 포함
            }
        }

        private void BindDataToControl()
        {
            // Copies the view model's five summary figures into the value labels, which the
            // designer formats as N0.
            FirstValue.ActualValue = _viewModel.FirstValue;
            LastValue.ActualValue = _viewModel.LastValue;
            Average.ActualValue = _viewModel.Average;
            Difference.ActualValue = _viewModel.Difference;
            Count.ActualValue = _viewModel.Count;
        }

        private void BindDataToChart()
        {
            Solar solar = (Solar)Solars.SelectedItem;
            TrendChart.ChartAreas[0].AxisX.Title = Translation.Time;
            TrendChart.ChartAreas[0].AxisY.Title = $"{Translation.EnergyOutput} (kWh)";

            string datetime;
            if (Ranges.SelectedIndex == 0)
            {
                datetime = Helper.DateToString(_fromTime);
            }
            else if (Ranges.SelectedIndex == 1)
            {
                datetime = Helper.YearAndMonthToString(_fromTime);
            }
            else if (Ranges.SelectedIndex == 2)
            {
                datetime = Helper.YearToString(_fromTime);
            }
            else
            {
                datetime = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));
            }

            TrendChart.Titles[0].Text = $"{Translation.SolarTrend} ({datetime})";

            // Renaming the series makes the legend and the #SERIESNAME tooltip show the selected
            // system's name.
            TrendChart.Series[0].Name = solar.SolarName;
            TrendChart.Series[0].ToolTip = "#VALX\n#SERIESNAME: #VAL{N1}kWh";
            // Each point value's Name becomes the string X value and its Value the Y value, in
            // list order. TrendTable_SelectedIndexChanged depends on that order to find the
            // matching point.
            TrendChart.Series[0].Points.DataBind(_viewModel.PointValues, "Name", "Value", null);
            ChartHelper.SafeUpdate(TrendChart);
        }

        private void BindDataToTable()
        {
            _ = (Solar)Solars.SelectedItem;

            TrendTable.Items.Clear();
            _viewModel.PointValues.ForEach(f =>
            {
                var item = new ListViewItem()
                {
                    Text = f.Name.Substring(0, 10),
                };
                item.SubItems.Add(f.Name.Substring(11, 5));
                item.SubItems.Add($"{f.Value:N3}kWh");
                // The original received value and the correction reason appear only for corrected
                // points. A corrected point with no stated reason is labelled "보정", and an
                // uncorrected point is labelled "정상".
                item.SubItems.Add(f.Corrected ? $"{f.ReceivedValue:N3}kWh" : "-");
                item.SubItems.Add(f.Corrected ? (f.CorrectionReason ?? "보정") : "정상");
                TrendTable.Items.Add(item);
            });
        }

        private void Searching()
        {
            // Clearing comes first, so the chart is emptied even when no search runs. When either
            // selection is missing, _viewModel keeps the previous search's result.
            ClearChartData();
            CalculateDateRange();

            Building building = (Building)Buildings.SelectedItem;
            Solar solar = (Solar)Solars.SelectedItem;

            if (null != building && null != solar)
            {
                // A new view model is built for every search, and the three binds then read only
                // from it.
                _viewModel = new SolarTrendViewModel(_fromTime, _toTime, solar.SolarId);

                BindDataToControl();
                BindDataToChart();
                BindDataToTable();
            }
        }

        private void Exporting()
        {
            if (null == _viewModel)
            {
                return;
            }

            // The default name carries a timestamp down to the second, so two exports of the same
            // screen are offered different file names.
            ExportFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            ExportFileDialog.FileName = $"{Translation.SolarTrend} {DateTime.Now:yyyyMMddHHmmss}";

            if (ExportFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Passing false to the writer replaces any existing file rather than appending to
                // it. The file is closed before the alarm report and the message box below run.
                using (StreamWriter outputFile = new StreamWriter(ExportFileDialog.FileName, false, Encoding.UTF8))
                {
                    // Layout: a title row, a blank row, a summary block, another blank row, a
                    // column header row, then one row per point. The trailing commas give the
                    // summary rows a second or third empty cell.
                    outputFile.WriteLine(GetPageTitle());
                    outputFile.WriteLine(",");
                    outputFile.WriteLine($"{Translation.TrendAnalysisForPeriod},");
                    outputFile.WriteLine($"{Translation.FirstValue},{_viewModel.FirstValue},");
                    outputFile.WriteLine($"{Translation.LastValue},{_viewModel.LastValue},");
                    outputFile.WriteLine($"{Translation.Average},{_viewModel.Average},");
                    outputFile.WriteLine($"{Translation.Difference},{_viewModel.Difference},");
                    outputFile.WriteLine($"{Translation.NumberOfValues},{_viewModel.Count},");
                    outputFile.WriteLine($",");
                    outputFile.WriteLine($"{Translation.SolarTrend},");

                    // The first column's header follows the range mode: time for one day or a span
                    // of days, day for a month, and month for a year.
                    if (_searchedRange == 0)
                    {
                        outputFile.WriteLine($"{Translation.Time},{Translation.EnergyOutput},원본 수신값,상태");
                    }
                    else if (_searchedRange == 1)
                    {
                        outputFile.WriteLine($"{Translation.Day},{Translation.EnergyOutput},원본 수신값,상태");
                    }
                    else if (_searchedRange == 2)
                    {
                        outputFile.WriteLine($"{Translation.Month},{Translation.EnergyOutput},원본 수신값,상태");
                    }
                    else if (_searchedRange == 3)
                    {
                        outputFile.WriteLine($"{Translation.Time},{Translation.EnergyOutput},원본 수신값,상태");
                    }

                    for (int index = 0; index < _viewModel.PointValues.Count; index++)
                    {
                        var writer = new StringBuilder();
                        writer.Append($"{_viewModel.PointValues[index].Name},");
                        // Values go out with their default ToString format, not the N3 format the
                        // table shows. The received value column for a corrected point with a null
                        // ReceivedValue is left empty.
                        writer.Append($"{_viewModel.PointValues[index].Value},");
                        writer.Append($"{(_viewModel.PointValues[index].Corrected ? _viewModel.PointValues[index].ReceivedValue?.ToString() : "-")},");
                        writer.Append($"{(_viewModel.PointValues[index].Corrected ? _viewModel.PointValues[index].CorrectionReason ?? "보정" : "정상")}");
                        outputFile.WriteLine(writer.ToString());
                    }
                }

                Program.AlarmManager.Report(this
                    , AlarmSource.DataExport
                    , AlarmLevel.Information
                    , $"{Translation.FileSave} : '{ExportFileDialog.FileName}'");

                AppMessageBox.Show(
                    Translation.FileSave
                    , Translation.LogSource11
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Asterisk);
            }
        }

        private string GetPageTitle()
        {
            // Uses the same period text choice per range mode as BindDataToChart.
            var _periodString = string.Empty;
            if (_searchedRange == 0)
            {
                _periodString = Helper.DateToString(_fromTime);
            }
            else if (_searchedRange == 1)
            {
                _periodString = Helper.YearAndMonthToString(_fromTime);
            }
            else if (_searchedRange == 2)
            {
                _periodString = Helper.YearToString(_fromTime);
            }
            else
            {
                // Subtracting one second turns the exclusive end back into the last included day,
                // so a span of days D through D+2 is labelled with D and D+2 rather than D+3.
                _periodString = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));
            }

            // The trailing comma makes the title a two-cell CSV row, in line with the other rows
            // of the export.
            return $"{PageTitle.Text} ({_periodString}),";
        }
    }
}
