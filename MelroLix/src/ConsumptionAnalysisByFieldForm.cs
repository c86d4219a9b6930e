/*
 * Shows one building's carbon emissions, oil-equivalent tonnes and per-area and per-person
 * consumption, with period-over-period comparisons and trend charts, and writes the figures to
 * CSV. The constructor builds the date pickers, year and month lists and building list, then
 * subscribes to the parent MainForm's refresh event. Every search follows the same path: the range
 * combo and pickers give a half-open time range, a new view model is built for the selected
 * building over that range, and its values go to the summary labels and then to the two stacked
 * chart areas. Export and the chart titles read that same view model and range, so they always
 * reflect the last search.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MelroLix.ViewModels;

namespace MelroLix
{
    public partial class ConsumptionAnalysisByFieldForm : Form
    {
        #region Members

        /// <summary>
        /// Created in code rather than by the designer and hosted in SearchToolStrip; each picker's
        /// ValueChanged handler moves the other picker's bound, so start never exceeds end.
        /// </summary>
        private DateTimePicker StartDatePicker;
        private DateTimePicker EndDatePicker;
        /// <summary>
        /// Bound to the Years and Monthes combos; each item's Value is the plain year or month
        /// number, which SelectedValue and the casts in CalculateDateRange read.
        /// </summary>
        private List<CustomValue> _yearsDataSource;
        private List<CustomValue> _monthesDataSource;
        /// <summary>
        /// Inclusive start and exclusive end of the last computed search range, set by
        /// CalculateDateRange and read by the chart titles and the export title.
        /// </summary>
        private DateTime _fromTime;
        private DateTime _toTime;
        // Ranges index used by the search that built _viewModel, read by Exporting and GetPageTitle.
        private int _searchedRangeIndex;
        /// <summary>
        /// Rebuilt on every search that has a building; export reads whatever the last search left
        /// here.
        /// </summary>
        private ConsumptionAnalysisByFieldViewModel _viewModel;
        /// <summary>
        /// Kept so FormClosing can detach the same handler from the parent's refresh event.
        /// </summary>
        private Form _parent;

        #endregion

        /// <summary>
        /// The parent must be a MainForm, because the cast on the next lines throws for any other
        /// form.
        /// </summary>
        public ConsumptionAnalysisByFieldForm(Form parent)
        {
            // Must run first: the helpers below add to SearchToolStrip and bind the combos, which
            // InitializeComponent creates.
            InitializeComponent();
            ChartHelper.PrepareAll(this);
            InitializeDatePicker();
            InitializeYearAndMonth();
            InitializeBuildings();

            // The subscription lets the main form push periodic refreshes into this screen; it is
            // removed again in FormClosing so the parent stops holding this form.
            _parent = parent;
            ((MainForm)parent).RaiseRefreshEvent += new MainForm.RefreshEventHandler(MainForm_RaiseRefreshEvent);

            // Theme colours override those set in the designer, and the chart series below use the
            // same colours as their matching value labels.
            CarbonEmissions.ForeColor = ThemeStyle.CarbonEmissions;
            PerUnitArea.ForeColor = ThemeStyle.PerSqure;
            PerPerson.ForeColor = ThemeStyle.PerCapita;
            Toe.ForeColor = Color.FromArgb(220, 175, 103);

            TrendChart.Series[0].Color = ThemeStyle.CarbonEmissions;
            TrendChart.Series[1].Color = ThemeStyle.PerSqure;
            TrendChart.Series[2].Color = ThemeStyle.PerCapita;
            TrendChart.Series[3].Color = Color.FromArgb(220, 175, 103);
        }

        #region Events

        /// <summary>
        /// Selecting index 0 fires Ranges_SelectedIndexChanged, so the form opens in the daily
        /// layout with only the start picker visible before the first search runs.
        /// </summary>
        private void ConsumptionAnalysisByFieldForm_Shown(object sender, EventArgs e)
        {
            Ranges.SelectedIndex = 0;
            // Selecting by value matches CustomValue.Value, so the current year and month are
            // chosen without knowing their list positions.
            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Monthes.ComboBox.SelectedValue = DateTime.Today.Month;
            Searching();
        }

        /// <summary>
        /// Removing a handler with a new delegate works because delegates compare equal when target
        /// and method match.
        /// </summary>
        private void ConsumptionAnalysisByFieldForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            StartDatePicker.ValueChanged -= new EventHandler(StartDatePicker_ValueChanged);
            EndDatePicker.ValueChanged -= new EventHandler(EndDatePicker_ValueChanged);
            ((MainForm)_parent).RaiseRefreshEvent -= new MainForm.RefreshEventHandler(MainForm_RaiseRefreshEvent);
        }

        /// <summary>
        /// Keeps the end picker from going earlier than the chosen start.
        /// </summary>
        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            var dtp = sender as DateTimePicker;
            EndDatePicker.MinDate = dtp.Value;
        }

        /// <summary>
        /// Keeps the start picker from going later than the chosen end.
        /// </summary>
        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            var dtp = sender as DateTimePicker;
            StartDatePicker.MaxDate = dtp.Value;
        }

        /// <summary>
        /// The combo's index order is daily, monthly, yearly, custom; the same index is cast to
        /// SearchPeriod elsewhere, so that enum's values must follow this order.
        /// </summary>
        private void Ranges_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cb = sender as ToolStripComboBox;
            if (cb.SelectedIndex == 0)  // 일간
            {
                StartDatePicker.Visible = true;
                // Lifts any start-based lower bound left on the end picker by the custom range,
                // and caps the start at today instead of at the end picker's value.
                EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;
                StartDatePicker.MaxDate = DateTime.Today;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = false;
                Monthes.Visible = false;
            }
            else if (cb.SelectedIndex == 1)  // 월간
            {
                // Monthly and yearly modes leave the picker bounds untouched because the pickers
                // are hidden and not read by CalculateDateRange.
                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = true;
            }
            else if (cb.SelectedIndex == 2)  // 년간
            {
                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = false;
            }
            else if (cb.SelectedIndex == 3)  // 임의기간
            {
                // Wave is the label placed between the two pickers, so it only appears when both
                // are shown.
                StartDatePicker.Visible = true;
                Wave.Visible = true;
                EndDatePicker.Visible = true;
                Years.Visible = false;
                Monthes.Visible = false;
            }
        }

        /// <summary>
        /// Widens the list to the widest building name so long names are not clipped; the width
        /// only grows, never shrinks below the current DropDownWidth.
        /// </summary>
        private void Buildings_DropDown(object sender, EventArgs e)
        {
            var cb = sender as ToolStripComboBox;

            int width = cb.DropDownWidth;
            Graphics g = cb.ComboBox.CreateGraphics();
            Font font = cb.Font;

            //checks if a scrollbar will be displayed.
            //If yes, then get its width to adjust the size of the drop down list.
            int vScrollBarWidth =
                (cb.Items.Count > cb.MaxDropDownItems) ?
                SystemInformation.VerticalScrollBarWidth : 0;

            //loop through each item and store the maximum width
            int newWidth;
            // Every item must be a Building, as the combo is bound to the view model's building
            // list.
            foreach (Building s in cb.Items)
            {
                newWidth = (int)g.MeasureString(s.BuildingName, font).Width
                          + vScrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            g.Dispose();
            cb.DropDownWidth = width;
        }

        /// <summary>
        /// Resizes the combo itself to fit the selected name, adding the scrollbar width and 20
        /// pixels of padding.
        /// </summary>
        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cb = sender as ToolStripComboBox;

            Graphics g = cb.ComboBox.CreateGraphics();
            Font font = cb.Font;

            var i = (Building)cb.SelectedItem;
            // No item is selected while the data source is empty or being rebound.
            if (i != null)
            {
                cb.Width = (int)g.MeasureString(i.BuildingName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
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
        /// Moves the X cursor of both chart areas to the mouse position, so the upper and lower
        /// charts show one aligned vertical line.
        /// </summary>
        private void TrendChart_MouseMove(object sender, MouseEventArgs e)
        {
            this.TrendChart.HitTest(e.X, e.Y);
            Point point = new Point(e.X, e.Y);

            this.TrendChart.ChartAreas[0].CursorX.SetCursorPixelPosition(point, true);
            this.TrendChart.ChartAreas[1].CursorX.SetCursorPixelPosition(point, true);
        }

        /// <summary>
        /// The refresh may be raised off the UI thread; BeginInvoke queues the work on the UI
        /// thread without blocking the caller, while a call already on that thread runs directly.
        /// </summary>
        private void MainForm_RaiseRefreshEvent(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((Action)(() => { AutoDateSet(); Searching(); }));
            }
            else
            {
                AutoDateSet();
                Searching();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The two pickers go into SearchToolStrip at fixed positions: inserting the start picker
        /// at 7 puts it before Wave, which moves to 8; inserting the end picker at 9 puts it after
        /// Wave and before Years, giving start, Wave, end.
        /// </summary>
        private void InitializeDatePicker()
        {
            StartDatePicker = new DateTimePicker() { Name = "StartDatePicker", Value = DateTime.Today, Width = 170 };
            StartDatePicker.ValueChanged += new EventHandler(StartDatePicker_ValueChanged);
            EndDatePicker = new DateTimePicker() { Name = "EndDatePicker", Value = DateTime.Today, Width = 170 };
            EndDatePicker.ValueChanged += new EventHandler(EndDatePicker_ValueChanged);
            // Both pickers start at today and cannot go past it, so a search never starts in the
            // future.
            StartDatePicker.MaxDate = DateTime.Today;
            EndDatePicker.MaxDate = DateTime.Today;

            SearchToolStrip.Items.Insert(7, new ToolStripControlHost(StartDatePicker));
            SearchToolStrip.Items.Insert(9, new ToolStripControlHost(EndDatePicker));
        }

        /// <summary>
        /// Years run from the configured BaseYear to BaseYear + 100 inclusive, 101 entries, so a
        /// year's list index is year minus BaseYear, which AutoDateSet relies on; for example
        /// BaseYear 2015 puts 2024 at index 9.
        /// </summary>
        private void InitializeYearAndMonth()
        {
            int from = Program.SettingsManager.Settings.BaseYear;
            int to = from + 100;
            _yearsDataSource = new List<CustomValue>();

            for (int i = from; i <= to; i++)
            {
                _yearsDataSource.Add(new CustomValue { Name = Helper.YearToString(i), Value = i });
            }

            _monthesDataSource = new List<CustomValue>();

            for (int i = 1; i <= 12; i++)
            {
                // Month values are 1 to 12, so a month's list index is its value minus one.
                _monthesDataSource.Add(new CustomValue { Name = Helper.MonthToShortString(i), Value = i });
            }

            Years.ComboBox.DataSource = _yearsDataSource;
            Years.ComboBox.DisplayMember = "Name";
            Years.ComboBox.ValueMember = "Value";
            Monthes.ComboBox.DataSource = _monthesDataSource;
            Monthes.ComboBox.DisplayMember = "Name";
            Monthes.ComboBox.ValueMember = "Value";
        }

        private void InitializeBuildings()
        {
            Buildings.ComboBox.DataSource = ConsumptionAnalysisByFieldViewModel.Buildings;
            Buildings.ComboBox.DisplayMember = "BuildingName";
            Buildings.ComboBox.ValueMember = "BuildingId";

            // An empty id means no building was saved, so the combo keeps the default selection
            // from binding.
            if (Program.SettingsManager.Settings.BuildingId != Guid.Empty)
            {
                Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
            }
        }

        /// <summary>
        /// Run before every search, so when no building is selected the chart ends up empty.
        /// </summary>
        private void ClearChartData()
        {
            foreach (Series s in TrendChart.Series)
            {
                s.Points.Clear();
            }
        }

        /// <summary>
        /// Produces a half-open range whose end is the first instant after the period. Daily: day D
        /// gives D to D+1. Monthly: the first of the chosen month to the first of the next. Yearly:
        /// the first day of the chosen year to that of the next. Custom: the end date is made
        /// inclusive by adding one day, so start D and end D+6 give D to D+7, seven whole days.
        /// </summary>
        private void CalculateDateRange()
        {
            if (Ranges.SelectedIndex == 0)  // 일간
            {
                this._fromTime = StartDatePicker.Value.Date;
                this._toTime = this._fromTime.AddDays(1);
            }
            else if (Ranges.SelectedIndex == 1)  // 월간
            {
                // The selected year and month items must be CustomValue entries from the lists
                // built in InitializeYearAndMonth.
                this._fromTime = new DateTime(((CustomValue)Years.SelectedItem).Value, ((CustomValue)Monthes.SelectedItem).Value, 1);
                this._toTime = this._fromTime.AddMonths(1);
            }
            else if (Ranges.SelectedIndex == 2)  // 년간
            {
                this._fromTime = new DateTime(((CustomValue)Years.SelectedItem).Value, 1, 1);
                this._toTime = this._fromTime.AddYears(1);
            }
            else if (Ranges.SelectedIndex == 3)  // 임의기간
            {
                this._fromTime = StartDatePicker.Value.Date;
                this._toTime = EndDatePicker.Value.Date;
                this._toTime = this._toTime.AddDays(1);
            }
        }

        /// <summary>
        /// Each metric gets its headline value plus a comparison table holding the previous-period
        /// and past-period values; the table's Period follows the current range.
        /// </summary>
        private void BindDataToControl()
        {
            CarbonEmissions.ActualValue = _viewModel.CarbonEmissions;
            CarbonEmissionsTable.Period = (SearchPeriod)Ranges.SelectedIndex;
            CarbonEmissionsTable.PreviousValue = _viewModel.CarbonEmissionsOnPrevious;
            CarbonEmissionsTable.PastValue = _viewModel.CarbonEmissionsOnPast;

            Toe.ActualValue = _viewModel.Toe;
            ToeTable.Period = (SearchPeriod)Ranges.SelectedIndex;
            ToeTable.PreviousValue = _viewModel.ToeOnPrevious;
            ToeTable.PastValue = _viewModel.ToeOnPast;

            PerUnitArea.ActualValue = _viewModel.PerUnitArea;
            PerUnitAreaTable.Period = (SearchPeriod)Ranges.SelectedIndex;
            PerUnitAreaTable.PreviousValue = _viewModel.PerUnitAreaOnPrevious;
            PerUnitAreaTable.PastValue = _viewModel.PerUnitAreaOnPast;

            
            PerPerson.ActualValue = _viewModel.PerPerson;
            PerPersonTable.Period = (SearchPeriod)Ranges.SelectedIndex;
            PerPersonTable.PreviousValue = _viewModel.PerPersonOnPrevious;
            PerPersonTable.PastValue = _viewModel.PerPersonOnPast;

            // Floor area and head count are shown as the divisors behind the per-area and
            // per-person figures.
            GrossFloorArea.ActualValue = _viewModel.GrossFloorArea;
            People.ActualValue = _viewModel.People;
        }

        /// <summary>
        /// Titles and series names are reset from Translation on every search; series are reached
        /// by index, so renaming them does not affect later lookups.
        /// </summary>
        private void BindDataToChart()
        {
            TrendChart.ChartAreas[1].AxisX.Title = Translation.Time;

            TrendChart.ChartAreas[0].AxisY.Title = Translation.CarbonEmission + " (tCO₂/MWh)";
            TrendChart.ChartAreas[1].AxisY.Title = Translation.Consumption + " (kWh/㎡)";

            TrendChart.Series[0].Name = Translation.CarbonEmission;
            TrendChart.Series[1].Name = Translation.PerUnitArea;
            TrendChart.Series[2].Name = Translation.PerPerson;
            TrendChart.Series[3].Name = "석유환산톤";

            // For the custom range the end is shown one second before the exclusive _toTime, i.e.
            // the last moment of the chosen end day rather than midnight of the next.
            string dateString;

            if (Ranges.SelectedIndex == 0)
            {
                dateString = Helper.DateToString(this._fromTime);
            }
            else if (Ranges.SelectedIndex == 1)
            {
                dateString = Helper.YearAndMonthToString(this._fromTime);
            }
            else if (Ranges.SelectedIndex == 2)
            {
                dateString = Helper.YearToString(this._fromTime);
            }
            else
            {
                dateString = Helper.DateToString(this._fromTime, this._toTime.AddSeconds(-1));
            }

            TrendChart.Titles[0].Text = Translation.CarbonEmission + " (" + dateString + ")";
            TrendChart.Titles[1].Text = Translation.ConsumptionByEnergyUnit + " (" + dateString + ")";

            // Each point list supplies Name as the X label and Value as the Y value; series 0 and
            // 3 go to the upper area and series 1 and 2 to the lower one, as set in the designer.
            TrendChart.Series[0].Points.DataBind(_viewModel.CarbonEmissionsPoints, "Name", "Value", null);
            TrendChart.Series[1].Points.DataBind(_viewModel.PerUnitAreaPoints, "Name", "Value", null);
            TrendChart.Series[2].Points.DataBind(_viewModel.PerPersonPoints, "Name", "Value", null);
            TrendChart.Series[3].Points.DataBind(_viewModel.ToePoints, "Name", "Value", null);
            ChartHelper.SafeUpdate(TrendChart);
        }

        /// <summary>
        /// Order matters: the old points are cleared, the range is recomputed from the current
        /// controls, and only then is a new view model built and bound to labels and chart.
        /// </summary>
        private void Searching()
        {
            ClearChartData();
            CalculateDateRange();

            var building = (Building)Buildings.SelectedItem;
            if (building != null)
            {
                // The combo index doubles as the SearchPeriod value passed to the view model.
                var period = (SearchPeriod)Ranges.SelectedIndex;
                _viewModel = new ConsumptionAnalysisByFieldViewModel(building.BuildingId, period, _fromTime, _toTime);
                _searchedRangeIndex = Ranges.SelectedIndex;
                BindDataToControl();
                BindDataToChart();
            }
        }

        /// <summary>
        /// Writes the last search's results, labelled by the range of that search rather than the
        /// controls' current state.
        /// </summary>
        private void Exporting()
        {
            if (_viewModel == null)
            {
                return;
            }
            ExportFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // The default name carries a timestamp down to the second, so repeated exports do not
            // reuse one file name.
            ExportFileDialog.FileName = $"{Translation.EnergyConsumptionByField} {DateTime.Now:yyyyMMddHHmmss}";

            if (ExportFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The file is overwritten, not appended, and written as UTF-8 so the Korean and
                // Translation labels survive.
                using (var writer = new StreamWriter(ExportFileDialog.FileName, false, Encoding.UTF8))
                {
                    writer.WriteLine(GetPageTitle());
                    // Rows are padded with trailing commas to four columns; ",,," is the empty
                    // separator row between blocks.
                    writer.WriteLine(",,,");
                    writer.WriteLine($"{Translation.CarbonEmission}(tCO₂/MWh),{_viewModel.CarbonEmissions},,");
                    if (_searchedRangeIndex == 0)
                    {
                        writer.WriteLine($"{Translation.UserControl1}(%),{_viewModel.CarbonEmissionsOnPrevious},,");
                        writer.WriteLine($"{Translation.UserControl2}(%),{_viewModel.CarbonEmissionsOnPast},,");
                    }
                    else if (_searchedRangeIndex == 1)
                    {
                        writer.WriteLine($"{Translation.UserControl3}(%),{_viewModel.CarbonEmissionsOnPrevious},,");
                        writer.WriteLine($"{Translation.UserControl4}(%),{_viewModel.CarbonEmissionsOnPast},,");
                    }
                    else if (_searchedRangeIndex == 2)
                    {
                        // The yearly range exports only the previous-period comparison; the other
                        // ranges also export the past-period one.
                        writer.WriteLine($"{Translation.UserControl5}(%),{_viewModel.CarbonEmissionsOnPrevious},,");
                    }
                    else if (_searchedRangeIndex == 3)
                    {
                        writer.WriteLine($"{Translation.UserControl6}(%),{_viewModel.CarbonEmissionsOnPrevious},,");
                        writer.WriteLine($"{Translation.UserControl7}(%),{_viewModel.CarbonEmissionsOnPast},,");
                    }
                    writer.WriteLine(",,,");

                    writer.WriteLine($"{Translation.PerUnitArea}(tCO₂/MWh),{_viewModel.PerUnitArea},,");
                    if (_searchedRangeIndex == 0)
                    {
                        writer.WriteLine($"{Translation.UserControl1}(%),{_viewModel.PerUnitAreaOnPrevious},,");
                        writer.WriteLine($"{Translation.UserControl2}(%),{_viewModel.PerUnitAreaOnPast},,");
                    }
                    else if (_searchedRangeIndex == 1)
                    {
                        writer.WriteLine($"{Translation.UserControl3}(%),{_viewModel.PerUnitAreaOnPrevious},,");
                        writer.WriteLine($"{Translation.UserControl4}(%),{_viewModel.PerUnitAreaOnPast},,");
                    }
                    else if (_searchedRangeIndex == 2)
                    {
                        writer.WriteLine($"{Translation.UserControl5}(%),{_viewModel.PerUnitAreaOnPrevious},,");
                    }
                    else if (_searchedRangeIndex == 3)
                    {
                        writer.WriteLine($"{Translation.UserControl6}(%),{_viewModel.PerUnitAreaOnPrevious},,");
                        writer.WriteLine($"{Translation.UserControl7}(%),{_viewModel.PerUnitAreaOnPast},,");
                    }
                    writer.WriteLine(",,,");

                    writer.WriteLine($"{Translation.PerPerson}(tCO₂/MWh),{_viewModel.PerPerson},,");
                    if (_searchedRangeIndex == 0)
                    {
                        writer.WriteLine($"{Translation.UserControl1}(%),{_viewModel.PerPersonOnPrevious},,");
                        writer.WriteLine($"{Translation.UserControl2}(%),{_viewModel.PerPersonOnPast},,");
                    }
                    else if (_searchedRangeIndex == 1)
                    {
                        writer.WriteLine($"{Translation.UserControl3}(%),{_viewModel.PerPersonOnPrevious},,");
                        writer.WriteLine($"{Translation.UserControl4}(%),{_viewModel.PerPersonOnPast},,");
                    }
                    else if (_searchedRangeIndex == 2)
                    {
                        writer.WriteLine($"{Translation.UserControl5}(%),{_viewModel.PerPersonOnPrevious},,");
                    }
                    else if (_searchedRangeIndex == 3)
                    {
                        writer.WriteLine($"{Translation.UserControl6}(%),{_viewModel.PerPersonOnPrevious},,");
                        writer.WriteLine($"{Translation.UserControl7}(%),{_viewModel.PerPersonOnPast},,");
                    }
                    writer.WriteLine(",,,");

                    // After the three summary blocks come three point tables, each with a header
                    // row that depends on the range and one row per chart point.
                    writer.WriteLine($"{Translation.CarbonEmission},,,");
                    if (_searchedRangeIndex == 0)
                    {
                        writer.WriteLine($"{Translation.Time}," + $"{Translation.TheDay}(kWh)," + $"{Translation.TheDayBefore}(kWh),{Translation.SameDayLastYear}(kWh)");
                    }
                    else if (_searchedRangeIndex == 1)
                    {
                        writer.WriteLine($"{Translation.Day}," + $"{Translation.CurrentMonth}(kWh)," + $"{Translation.PreviousMonth}(kWh),{Translation.SameMonthLastYear}(kWh)");
                    }
                    else if (_searchedRangeIndex == 2)
                    {
                        writer.WriteLine($"{Translation.Month}," + $"{Translation.CurrentYear}(kWh)," + $"{Translation.PreviousYear}(kWh),");
                    }
                    else if (_searchedRangeIndex == 3)
                    {
                        writer.WriteLine($"{Translation.Time}," + $"{Translation.Production}(kWh),,");
                    }
                    // Each row holds the point's Name and Value followed by two empty columns.
                    for (int i = 0; i < _viewModel.CarbonEmissionsPoints.Count; i++)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append($"{_viewModel.CarbonEmissionsPoints[i].Name},");
                        sb.Append($"{_viewModel.CarbonEmissionsPoints[i].Value},,");
                        writer.WriteLine(sb.ToString());
                    }

                    writer.WriteLine(",,,");
                    writer.WriteLine($"{Translation.PerUnitArea},,,");
                    if (_searchedRangeIndex == 0)
                    {
                        writer.WriteLine($"{Translation.Time}," + $"{Translation.TheDay}(kWh)," + $"{Translation.TheDayBefore}(kWh),{Translation.SameDayLastYear}(kWh)");
                    }
                    else if (_searchedRangeIndex == 1)
                    {
                        writer.WriteLine($"{Translation.Day}," + $"{Translation.CurrentMonth}(kWh)," + $"{Translation.PreviousMonth}(kWh),{Translation.SameMonthLastYear}(kWh)");
                    }
                    else if (_searchedRangeIndex == 2)
                    {
                        writer.WriteLine($"{Translation.Month}," + $"{Translation.CurrentYear}(kWh)," + $"{Translation.PreviousYear}(kWh),");
                    }
                    else if (_searchedRangeIndex == 3)
                    {
                        writer.WriteLine($"{Translation.Time}," + $"{Translation.Production}(kWh),,");
                    }
                    for (int i = 0; i < _viewModel.PerUnitAreaPoints.Count; i++)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append($"{_viewModel.PerUnitAreaPoints[i].Name},");
                        sb.Append($"{_viewModel.PerUnitAreaPoints[i].Value},,");
                        writer.WriteLine(sb.ToString());
                    }

                    writer.WriteLine(",,,");
                    writer.WriteLine($"{Translation.PerPerson},,,");
                    if (_searchedRangeIndex == 0)
                    {
                        writer.WriteLine($"{Translation.Time}," + $"{Translation.TheDay}(kWh)," + $"{Translation.TheDayBefore}(kWh),{Translation.SameDayLastYear}(kWh)");
                    }
                    else if (_searchedRangeIndex == 1)
                    {
                        writer.WriteLine($"{Translation.Day}," + $"{Translation.CurrentMonth}(kWh)," + $"{Translation.PreviousMonth}(kWh),{Translation.SameMonthLastYear}(kWh)");
                    }
                    else if (_searchedRangeIndex == 2)
                    {
                        writer.WriteLine($"{Translation.Month}," + $"{Translation.CurrentYear}(kWh)," + $"{Translation.PreviousYear}(kWh),");
                    }
                    else if (_searchedRangeIndex == 3)
                    {
                        writer.WriteLine($"{Translation.Time}," + $"{Translation.Production}(kWh),,");
                    }
                    for (int i = 0; i < _viewModel.PerPersonPoints.Count; i++)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append($"{_viewModel.PerPersonPoints[i].Name},");
                        sb.Append($"{_viewModel.PerPersonPoints[i].Value},,");
                        writer.WriteLine(sb.ToString());
                    }
                }
                // Runs after the using block, so the file is closed before the export is logged
                // and the user is told.
                Program.AlarmManager.Report(this, AlarmSource.DataExport, AlarmLevel.Information, Translation.FileSave + " : '" + ExportFileDialog.FileName + "'");
                AppMessageBox.Show(Translation.FileSave, Translation.LogSource11, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Builds the export's first row from the page title and the same range text as the chart
        /// titles, padded to four columns.
        /// </summary>
        private string GetPageTitle()
        {
            string dateString;
            if (_searchedRangeIndex == 0)
            {
                dateString = Helper.DateToString(this._fromTime);
            }
            else if (_searchedRangeIndex == 1)
            {
                dateString = Helper.YearAndMonthToString(this._fromTime);
            }
            else if (_searchedRangeIndex == 2)
            {
                dateString = Helper.YearToString(this._fromTime);
            }
            else
            {
                dateString = Helper.DateToString(this._fromTime, this._toTime.AddSeconds(-1));
            }

            return $"{PageTitle.Text} ({dateString}),,,";
        }

        /// <summary>
        /// Only acts during the first ten minutes after midnight and only when AutoRefresh is on,
        /// moving the selection to the new current day, month or year before the refresh search
        /// runs.
        /// </summary>
        private void AutoDateSet()
        {
            var now = DateTime.Now;
            if (now.Hour == 0 && now.Minute < 10)
            {
                /* 일간 */
                if (Ranges.SelectedIndex == 0)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        // Setting each picker's Value fires its ValueChanged handler, which moves
                        // the other picker's bound; the end is set before the start, and the end's
                        // lower bound is then reset to the daily-mode default.
                        this.EndDatePicker.MaxDate = DateTime.Today;
                        this.EndDatePicker.Value = DateTime.Today;
                        this.StartDatePicker.Value = DateTime.Today;
                        this.EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;
                    }
                }
                /* 월간 */
                else if (Ranges.SelectedIndex == 1)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        int from = Program.SettingsManager.Settings.BaseYear;
                        // The index is the year's offset from BaseYear, matching how
                        // InitializeYearAndMonth filled the list.
                        this.Years.SelectedIndex = DateTime.Today.Year - from;
                        this.Monthes.SelectedIndex = DateTime.Today.Month - 1;
                    }
                }
                /* 년간 */
                else if (Ranges.SelectedIndex == 2)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        int from = Program.SettingsManager.Settings.BaseYear;
                        this.Years.SelectedIndex = DateTime.Today.Year - from;
                    }
                }
                /* 임의기간 */
                else if (Ranges.SelectedIndex == 3)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        // The custom range becomes yesterday through today; assigning the start
                        // first sets the end's lower bound to yesterday, and the final line raises
                        // it to today.
                        this.EndDatePicker.MaxDate = DateTime.Today;
                        this.StartDatePicker.MaxDate = DateTime.Today;
                        this.StartDatePicker.Value = DateTime.Today.AddDays(-1);
                        this.EndDatePicker.Value = DateTime.Today;
                        this.EndDatePicker.MinDate = DateTime.Today;
                    }
                }
            }
        }

        #endregion
    }
}
