/*
 * Lets the user pick a building, one of its geothermal systems and a period, then shows that
 * system's heat output as summary figures, a chart and a table, and can export the same data to a
 * CSV file. When the form is shown it picks the first range and today's year and month, then runs
 * Searching. Searching works out _fromTime and _toTime from the range index, builds a
 * GeothermalTrendViewModel and hands its figures to the value labels, the chart and the table. The
 * range index 0 to 3 (one day, one month, one year, start to end date) decides which pickers are
 * visible, how the bounds are worked out, the chart title and the export headers, so those four
 * switches must stay in step. Exporting writes the view model kept from the last search and does
 * not query again.
 */
using MelroLix.ViewModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MelroLix
{
    public partial class GeothermalTrendForm : Form
    {
        /// <summary>
        /// Created in code and hosted in the tool strip, not by the designer; each picker's
        /// ValueChanged limits the other picker's bound.
        /// </summary>
        private DateTimePicker StartDatePicker;
        private DateTimePicker EndDatePicker;

        /// <summary>
        /// Bound as the DataSource of the Years and Monthes combo boxes; CalculateDateRange reads
        /// each selected item's Value as an int.
        /// </summary>
        private List<CustomValue> _yearsDataSource;
        private List<CustomValue> _monthesDataSource;

        /// <summary>
        /// Period as a half-open interval, from inclusive and to exclusive, set by
        /// CalculateDateRange and also read by the chart title, GetPageTitle and the export.
        /// </summary>
        private DateTime _fromTime;
        private DateTime _toTime;
        // Range mode of the search that built _viewModel; the export is labelled by it.
        private int _searchedRangeIndex;

        /// <summary>
        /// Stays null until a search runs with both a building and a system selected; Exporting
        /// reads whatever it last held.
        /// </summary>
        private GeothermalTrendViewModel _viewModel;

        public GeothermalTrendForm()
        {
            // Must run first, because every step below uses controls it creates.
            this.InitializeComponent();

            // Column 2 holds TrendTable, so its width is fixed at 520 pixels and does not scale
            // with the other columns.
            this.tableLayoutPanel2.ColumnStyles[2].SizeType = SizeType.Absolute;
            this.tableLayoutPanel2.ColumnStyles[2].Width = 520.0f;

            ChartHelper.PrepareAll(this);

            // Binding the buildings can raise Buildings_SelectedIndexChanged, which loads the
            // systems list through InitializeSystems.
            InitializeCorrectionColumns();
            this.InitializeDatePicker();
            this.InitializeYearAndMonth();
            this.InitializeBuildings();
        }

        /// <summary>
        /// Adds two columns after the designer's three, giving the five fields that BindDataToTable
        /// fills per row; the name check stops a second call from adding them again.
        /// </summary>
        private void InitializeCorrectionColumns()
        {
            if (TrendTable.Columns.ContainsKey("ReceivedValueColumn") == false)
            {
                ColumnHeader receivedValueHeader = TrendTable.Columns.Add("원본 수신값", 120);
                receivedValueHeader.Name = "ReceivedValueColumn";

                ColumnHeader stateHeader = TrendTable.Columns.Add("상태", 110);
                stateHeader.Name = "CorrectionStateColumn";
            }
        }

        private void GeothermalTrendForm_Shown(object sender, EventArgs e)
        {
            // Setting the index raises Ranges_SelectedIndexChanged, which shows the controls for
            // the single-day range before the first search.
            this.Ranges.SelectedIndex = 0;
            this.Years.ComboBox.SelectedValue = DateTime.Today.Year;
            this.Monthes.ComboBox.SelectedValue = DateTime.Today.Month;

            this.Searching();
        }

        private void GeothermalTrendForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the handlers that InitializeDatePicker attached, so the two pickers stop
            // adjusting each other's bounds once the form closes.
            this.StartDatePicker.ValueChanged -= StartDatePicker_ValueChanged;
            this.EndDatePicker.ValueChanged -= EndDatePicker_ValueChanged;
        }

        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker picker = sender as DateTimePicker;
            // The start date becomes the end picker's minimum, so a custom range cannot end before
            // it starts. If the end value is earlier, the picker raises it to the new minimum, and
            // that change then runs EndDatePicker_ValueChanged.
            EndDatePicker.MinDate = picker.Value;
        }

        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker picker = sender as DateTimePicker;
            // The end date becomes the start picker's maximum, mirroring the rule above.
            StartDatePicker.MaxDate = picker.Value;
        }

        private void Ranges_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox ranges = sender as ToolStripComboBox;
            if (ranges.SelectedIndex == 0)
            {
                this.StartDatePicker.Visible = true;
                // The single-day range uses only the start picker, so the end picker's lower bound
                // from custom mode is cleared and the start date is capped at today.
                this.EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;
                this.StartDatePicker.MaxDate = DateTime.Today;
                this.Wave.Visible = false;
                this.EndDatePicker.Visible = false;
                this.Years.Visible = false;
                this.Monthes.Visible = false;
            }
            else if (ranges.SelectedIndex == 1)
            {
                // Month range: only the year and month boxes are used.
                this.StartDatePicker.Visible = false;
                this.Wave.Visible = false;
                this.EndDatePicker.Visible = false;
                this.Years.Visible = true;
                this.Monthes.Visible = true;
            }
            else if (ranges.SelectedIndex == 2)
            {
                // Year range: only the year box is used; the month box is hidden.
                this.StartDatePicker.Visible = false;
                this.Wave.Visible = false;
                this.EndDatePicker.Visible = false;
                this.Years.Visible = true;
                this.Monthes.Visible = false;
            }
            else if (ranges.SelectedIndex == 3)
            {
                // Custom range: both pickers are shown, together with the Wave label between them.
                this.StartDatePicker.Visible = true;
                this.Wave.Visible = true;
                this.EndDatePicker.Visible = true;
                this.Years.Visible = false;
                this.Monthes.Visible = false;
            }
        }

        /// <summary>
        /// Widens the drop-down to fit the longest building name. Because it starts from the
        /// current DropDownWidth it only ever grows. For example, 12 items with MaxDropDownItems at
        /// 8 add the scroll bar width to each measured name.
        /// </summary>
        private void Buildings_DropDown(object sender, EventArgs e)
        {
            ToolStripComboBox comboBox = sender as ToolStripComboBox;

            int width = comboBox.DropDownWidth;

            Graphics graphics = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;

            int vertScrollBarWidth;
            if (comboBox.Items.Count > comboBox.MaxDropDownItems)
            {
                vertScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            }
            else
            {
                vertScrollBarWidth = 0;
            }

            // Each item is cast to Building, so the box must hold only Building objects.
            foreach (Building item in comboBox.Items)
            {
                int newWidth = (int)(graphics.MeasureString(item.BuildingName, font).Width) + vertScrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            graphics.Dispose();

            comboBox.DropDownWidth = width;
        }

        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox comboBox = sender as ToolStripComboBox;

            Graphics graphics = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;

            Building selected = comboBox.SelectedItem as Building;
            if (selected != null)
            {
                // Sizes the box to the selected name, plus room for the arrow (the scroll bar
                // width) and 20 pixels of padding.
                comboBox.Width = (int)(graphics.MeasureString(selected.BuildingName, font).Width) + SystemInformation.VerticalScrollBarWidth + 20;
            }
            graphics.Dispose();

            // Reloads the systems for the newly chosen building; no search runs until Search is
            // clicked.
            this.InitializeSystems();
        }

        private void Search_Click(object sender, EventArgs e)
        {
            this.Searching();
        }

        private void Export_Click(object sender, EventArgs e)
        {
            this.Exporting();
        }

        /// <summary>
        /// Same widening rule as Buildings_DropDown, applied to system names; it starts from the
        /// designer's 200 pixels.
        /// </summary>
        private void Geothermals_DropDown(object sender, EventArgs e)
        {
            ToolStripComboBox comboBox = sender as ToolStripComboBox;

            int width = comboBox.DropDownWidth;

            Graphics graphics = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;

            int vertScrollBarWidth;
            if (comboBox.Items.Count > comboBox.MaxDropDownItems)
            {
                vertScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            }
            else
            {
                vertScrollBarWidth = 0;
            }

            foreach (Geothermal item in comboBox.Items)
            {
                int newWidth = (int)(graphics.MeasureString(item.GeothermalName, font).Width) + vertScrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            graphics.Dispose();

            comboBox.DropDownWidth = width;
        }

        /// <summary>
        /// Only resizes the box to the chosen system's name; the data is not reloaded until the
        /// next search.
        /// </summary>
        private void Geothermals_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox categories = sender as ToolStripComboBox;

            Graphics graphics = categories.ComboBox.CreateGraphics();
            Font font = categories.Font;

            Geothermal geothermal = categories.SelectedItem as Geothermal;
            if (geothermal != null)
            {
                categories.Width = (int)(graphics.MeasureString(geothermal.GeothermalName, font).Width) + SystemInformation.VerticalScrollBarWidth + 20;
            }
            graphics.Dispose();
        }

        private void TrendChart_MouseMove(object sender, MouseEventArgs e)
        {
            TrendChart.HitTest(e.X, e.Y);
            Point mousePoint = new Point(e.X, e.Y);
            // Moves the chart's X cursor to the mouse position; passing true rounds it to the
            // nearest data point.
            this.TrendChart.ChartAreas[0].CursorX.SetCursorPixelPosition(mousePoint, true);
        }

        /// <summary>
        /// Points bound with string X values sit at positions 1, 2, 3 and so on, so table row 0
        /// matches cursor position 1.
        /// </summary>
        private void TrendTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView list = sender as ListView;
            if (list.SelectedIndices.Count > 0)
            {
                int index = list.SelectedIndices[0];
                this.TrendChart.ChartAreas[0].CursorX.Position = index + 1;
            }
        }

        /// <summary>
        /// Both pickers start at today and cannot go past today.
        /// </summary>
        private void InitializeDatePicker()
        {
            this.StartDatePicker = new DateTimePicker() { Name = "StartDatePicker", Value = DateTime.Today, Width = 170 };
            this.StartDatePicker.ValueChanged += StartDatePicker_ValueChanged;

            this.EndDatePicker = new DateTimePicker() { Name = "EndDatePicker", Value = DateTime.Today, Width = 170 };
            this.EndDatePicker.ValueChanged += EndDatePicker_ValueChanged;

            this.StartDatePicker.MaxDate = DateTime.Today;
            this.EndDatePicker.MaxDate = DateTime.Today;

            // The designer places toolStripLabel6 at index 9 and Wave at 10. Inserting the start
            // picker at 10 shifts Wave to 11, and the end picker at 12 then lands just after Wave,
            // giving the order label, start, Wave, end, Years.
            this.SearchToolStrip.Items.Insert(10, new ToolStripControlHost(this.StartDatePicker));
            this.SearchToolStrip.Items.Insert(12, new ToolStripControlHost(this.EndDatePicker));
        }

        private void InitializeYearAndMonth()
        {
            // Year list runs from BaseYear to BaseYear plus 100 inclusive, which is 101 entries.
            int baseYear = Program.SettingsManager.Settings.BaseYear;
            int maxYear = baseYear + 100;

            _yearsDataSource = new List<CustomValue>();
            for (int year = baseYear; year <= maxYear; year++)
            {
                _yearsDataSource.Add(new CustomValue() { Name = Helper.YearToString(year), Value = year });
            }

            _monthesDataSource = new List<CustomValue>();
            for (int month = 1; month <= 12; month++)
            {
                _monthesDataSource.Add(new CustomValue() { Name = Helper.MonthToShortString(month), Value = month });
            }

            this.Years.ComboBox.DataSource = _yearsDataSource;
            this.Years.ComboBox.DisplayMember = "Name";
            this.Years.ComboBox.ValueMember = "Value";

            this.Monthes.ComboBox.DataSource = _monthesDataSource;
            this.Monthes.ComboBox.DisplayMember = "Name";
            this.Monthes.ComboBox.ValueMember = "Value";
        }

        /// <summary>
        /// If the saved BuildingId is not empty it is selected; otherwise the binding's default
        /// selection is kept. With no buildings, Search stays disabled and the alert explains why.
        /// </summary>
        private void InitializeBuildings()
        {
            this.Buildings.ComboBox.DataSource = GeothermalTrendViewModel.GetBuildings();
            this.Buildings.ComboBox.DisplayMember = "BuildingName";
            this.Buildings.ComboBox.ValueMember = "BuildingId";
            if (Buildings.Items.Count > 0)
            {
                if (Program.SettingsManager.Settings.BuildingId != Guid.Empty)
                {
                    this.Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
                }
            }
            else
            {
                this.Search.Enabled = false;
                this.Alert.Visible = true;
                this.Alert.Text = "등록된 건물이 없습니다.";
            }
        }

        /// <summary>
        /// Search is enabled only while the systems box has at least one entry, so a search always
        /// has a system to query.
        /// </summary>
        private void InitializeSystems()
        {
            Building building = this.Buildings.SelectedItem as Building;
            if (building != null)
            {
                this.Geothermals.ComboBox.DataSource = GeothermalTrendViewModel.GetGeothermals(building.BuildingId);
                this.Geothermals.ComboBox.DisplayMember = "GeothermalName";
                this.Geothermals.ComboBox.ValueMember = "GeothermalId";
            }
            if (Geothermals.Items.Count > 0)
            {
                this.Search.Enabled = true;
                this.Alert.Visible = false;
            }
            else
            {
                this.Search.Enabled = false;
                this.Alert.Visible = true;
                this.Alert.Text = "등록된 지열 시스템이 없습니다.";
            }
        }

        /// <summary>
        /// Only the points are removed; the series keeps its name, tooltip and styling for the next
        /// bind.
        /// </summary>
        private void ClearChartData()
        {
            foreach (var item in this.TrendChart.Series)
            {
                item.Points.Clear();
            }
        }

        /// <summary>
        /// Range 0: a start value at 14:30 is cut to midnight by Date, and _toTime is the next
        /// midnight. Range 1, month 12: AddMonths moves _toTime to January 1 of the next year.
        /// Range 3: one day is added to the end date so that the whole end day is included. Any
        /// other index leaves the previous bounds.
        /// </summary>
        private void CalculateDateRange()
        {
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
                _toTime = _toTime.AddDays(1);
            }
        }

        /// <summary>
        /// Copies the view model's summary figures into the value labels, which format them with
        /// their own StringFormat.
        /// </summary>
        private void BindDataToControl()
        {
            FirstValue.ActualValue = this._viewModel.FirstValue;
            LastValue.ActualValue = this._viewModel.LastValue;
            Average.ActualValue = this._viewModel.Average;
            Difference.ActualValue = this._viewModel.Difference;
            Count.ActualValue = this._viewModel.Count;
        }

        /// <summary>
        /// Sets the axis titles and chart title, names the series after the selected system and
        /// binds the points. Name is used as the string X value and Value as Y.
        /// </summary>
        private void BindDataToChart()
        {
            Geothermal geothermal = this.Geothermals.SelectedItem as Geothermal;

            this.TrendChart.ChartAreas[0].AxisX.Title = Translation.Time;
            this.TrendChart.ChartAreas[0].AxisY.Title = Translation.HeatOutput + " (kcal)";

            string title;
            if (Ranges.SelectedIndex == 0)
            {
                title = Helper.DateToString(_fromTime);
            }
            else if (Ranges.SelectedIndex == 1)
            {
                title = Helper.YearAndMonthToString(_fromTime);
            }
            else if (Ranges.SelectedIndex == 2)
            {
                title = Helper.YearToString(_fromTime);
            }
            else
            {
                // One second is taken off the exclusive end so the title shows the last included
                // day, not the next midnight.
                title = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));
            }

            this.TrendChart.Titles[0].Text = Translation.GeothermalTrend + " (" + title + ")";
            // The series name appears in the legend and fills #SERIESNAME in the tooltip.
            this.TrendChart.Series[0].Name = geothermal.GeothermalName;
            this.TrendChart.Series[0].ToolTip = "#VALX\n#SERIESNAME: #VAL{N1}kcal";
            this.TrendChart.Series[0].Points.DataBind(_viewModel.PointValues, "Name", "Value", null);
            ChartHelper.SafeUpdate(this.TrendChart);
        }

        /// <summary>
        /// Rebuilds every row from PointValues. Each Name must be at least 16 characters long: the
        /// first ten go in the first column and the five starting at index 11 in the second.
        /// </summary>
        private void BindDataToTable()
        {
            Geothermal geothermal = Geothermals.SelectedItem as Geothermal;

            this.TrendTable.Items.Clear();
            _viewModel.PointValues.ForEach(f =>
            {
                var item = new ListViewItem() { Text = f.Name.Substring(0, 10) };
                item.SubItems.Add(f.Name.Substring(11, 5));
                item.SubItems.Add($"{f.Value:N3}kcal");
                // A received value is shown only for corrected points; other points show a dash.
                item.SubItems.Add(f.Corrected ? $"{f.ReceivedValue:N3}kcal" : "-");
                // Corrected points show their reason, or a fixed default when no reason is given;
                // other points show the normal-state text.
                item.SubItems.Add(f.Corrected ? (f.CorrectionReason ?? "보정") : "정상");
                this.TrendTable.Items.Add(item);
            });
        }

        /// <summary>
        /// The chart is emptied and the bounds are worked out first. A new view model is built only
        /// when both a building and a system are selected; otherwise nothing is queried and
        /// _viewModel is left as it was.
        /// </summary>
        private void Searching()
        {
            this.ClearChartData();
            this.CalculateDateRange();

            Building building = this.Buildings.SelectedItem as Building;
            Geothermal geothermal = this.Geothermals.SelectedItem as Geothermal;
            if (building != null && geothermal != null)
            {
                _viewModel = new GeothermalTrendViewModel(_fromTime, _toTime, geothermal.GeothermalId);
                _searchedRangeIndex = Ranges.SelectedIndex;

                this.BindDataToControl();
                this.BindDataToChart();
                this.BindDataToTable();
            }
        }

        /// <summary>
        /// Writes the last search's results to the file the user chose. Rows are a title, a blank
        /// row, the summary block, a blank row, a header and one line per point. Encoding.UTF8
        /// writes a byte-order mark ahead of the text. The dialog's DefaultExt supplies the csv
        /// extension.
        /// </summary>
        private void Exporting()
        {
            if (_viewModel == null)
            {
                return;
            }
            this.ExportFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // Default name is the translated trend title plus a timestamp to the second, so
            // repeated exports do not collide.
            this.ExportFileDialog.FileName = $"{Translation.GeothermalTrend} {DateTime.Now:yyyyMMddHHmmss}";
            if (this.ExportFileDialog.ShowDialog() == DialogResult.OK)
            {
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(this.ExportFileDialog.FileName, false, System.Text.Encoding.UTF8))
                {
                    writer.WriteLine(this.GetPageTitle());
                    writer.WriteLine(",");

                    writer.WriteLine($"{Translation.TrendAnalysisForPeriod},");
                    writer.WriteLine($"{Translation.FirstValue},{_viewModel.FirstValue},");
                    writer.WriteLine($"{Translation.LastValue},{_viewModel.LastValue},");
                    writer.WriteLine($"{Translation.Average},{_viewModel.Average},");
                    writer.WriteLine($"{Translation.Difference},{_viewModel.Difference},");
                    writer.WriteLine($"{Translation.NumberOfValues},{_viewModel.Count},");
                    writer.WriteLine(",");

                    writer.WriteLine($"{Translation.GeothermalTrend},");
                    // Only the first header field depends on the range. The day and custom ranges
                    // label it as time, month as day, and year as month, matching the granularity
                    // of the points.
                    if (_searchedRangeIndex == 0)
                    {
                        writer.WriteLine(Translation.Time + "," + Translation.HeatOutput + ",원본 수신값,상태");
                    }
                    else if (_searchedRangeIndex == 1)
                    {
                        writer.WriteLine(Translation.Day + "," + Translation.HeatOutput + ",원본 수신값,상태");
                    }
                    else if (_searchedRangeIndex == 2)
                    {
                        writer.WriteLine(Translation.Month + "," + Translation.HeatOutput + ",원본 수신값,상태");
                    }
                    else if (_searchedRangeIndex == 3)
                    {
                        writer.WriteLine(Translation.Time + "," + Translation.HeatOutput + ",원본 수신값,상태");
                    }
                    for (int index = 0; index < _viewModel.PointValues.Count; index++)
                    {
                        StringBuilder line = new StringBuilder();
                        // Values are written with default ToString, not the N3 format used in the
                        // table. A corrected point with a null ReceivedValue yields an empty
                        // field.
                        line.Append($"{_viewModel.PointValues[index].Name},");
                        line.Append($"{_viewModel.PointValues[index].Value},");
                        line.Append($"{(_viewModel.PointValues[index].Corrected ? _viewModel.PointValues[index].ReceivedValue?.ToString() : "-")},");
                        line.Append($"{(_viewModel.PointValues[index].Corrected ? (_viewModel.PointValues[index].CorrectionReason ?? "보정") : "정상")}");
                        writer.WriteLine(line.ToString());
                    }
                }
                // Runs after the using block has closed the writer, so the alarm and message only
                // appear once the file is fully written.
                Program.AlarmManager.Report(this, AlarmSource.DataExport, AlarmLevel.Information, Translation.FileSave + " : '" + this.ExportFileDialog.FileName + "'");

                AppMessageBox.Show(Translation.FileSave, Translation.LogSource11, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Builds the same period text as the chart title, but prefixed with the page title and
        /// ending in a comma to fill the CSV's first row.
        /// </summary>
        private string GetPageTitle()
        {
            string title;
            if (_searchedRangeIndex == 0)
            {
                title = Helper.DateToString(_fromTime);
            }
            else if (_searchedRangeIndex == 1)
            {
                title = Helper.YearAndMonthToString(_fromTime);
            }
            else if (_searchedRangeIndex == 2)
            {
                title = Helper.YearToString(_fromTime);
            }
            else
            {
                title = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));
            }

            return this.PageTitle.Text + " (" + title + "),";
        }
    }
}
