/*
 * Shows one fuel cell's energy output over a day, month, year or custom date range as an area
 * chart, a list table and five summary values, and can save the same figures to a CSV file. The
 * constructor builds the toolbar: it adds the two date pickers, fills the year and month lists,
 * and binds buildings, where choosing a building reloads the fuel cell list. Every search first
 * turns the range mode into a half-open period stored in _fromTime and _toTime. It then builds a
 * new FuelCellTrendViewModel for the selected fuel cell and feeds the summary labels, chart and
 * table from it. Export and the chart title read that same shared state, so they always reflect
 * the most recent search.
 */
using MelroLix.ViewModels;
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MelroLix
{
    public class FuelCellTrendForm : Form
    {
        /// <summary>
        /// Created in code rather than the designer and hosted in SearchToolStrip; in range mode
        /// the two pickers bound each other through their ValueChanged handlers.
        /// </summary>
        DateTimePicker StartDatePicker;
        DateTimePicker EndDatePicker;

        /// <summary>
        /// Backing lists for the Years and Monthes combo boxes; each item's Value is the plain year
        /// or month number, so SelectedValue can be set from DateTime.Today.
        /// </summary>
        List<CustomValue> _yearsDataSource;
        List<CustomValue> _monthesDataSource;

        /// <summary>
        /// Start (inclusive) and end (exclusive) of the searched period, written only by
        /// CalculateDateRange and read by the chart title, the export title and the view model.
        /// </summary>
        DateTime _fromTime;
        DateTime _toTime;
        int _searchedRangeIndex;

        /// <summary>
        /// Replaced on each search that has both a building and a fuel cell selected; export and
        /// the table read its values.
        /// </summary>
        FuelCellTrendViewModel _viewModel;

        IContainer components;
        TableLayoutPanel tableLayoutPanel1;
        System.Windows.Forms.Label PageTitle;
        Panel panel2;
        TableLayoutPanel tableLayoutPanel2;
        Chart TrendChart;
        Panel panel3;
        ValueLabel Count;
        ValueLabel Difference;
        ValueLabel Average;
        ValueLabel LastValue;
        ValueLabel FirstValue;
        System.Windows.Forms.Label label4;
        System.Windows.Forms.Label label3;
        System.Windows.Forms.Label label2;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Label label62;
        System.Windows.Forms.Label label74;
        ListView TrendTable;
        ColumnHeader columnHeader1;
        ColumnHeader columnHeader2;
        ColumnHeader columnHeader3;
        ToolStrip SearchToolStrip;
        ToolStripLabel toolStripLabel2;
        ToolStripComboBox Ranges;
        ToolStripSeparator toolStripSeparator2;
        ToolStripLabel toolStripLabel1;
        ToolStripComboBox FuelCells;
        ToolStripSeparator toolStripSeparator3;
        ToolStripLabel toolStripLabel6;
        ToolStripLabel Wave;
        ToolStripComboBox Years;
        ToolStripComboBox Monthes;
        ToolStripSeparator toolStripSeparator1;
        ToolStripButton Search;
        ToolStripButton Export;
        ToolStripLabel Alert;
        SaveFileDialog ExportFileDialog;
        ToolStripLabel toolStripLabel3;
        ToolStripComboBox Buildings;
        ToolStripSeparator toolStripSeparator4;

        public FuelCellTrendForm()
        {
            InitializeComponent();

            // Column 2 of tableLayoutPanel2 holds TrendTable; switching it to an absolute
            // 520-pixel width gives the table a fixed size.
            tableLayoutPanel2.ColumnStyles[2].SizeType = SizeType.Absolute;
            tableLayoutPanel2.ColumnStyles[2].Width = 520F;

            // The order matters: InitializeDatePicker inserts into SearchToolStrip, so it needs
            // InitializeComponent first, and InitializeBuildings must run last because selecting a
            // building fills the FuelCells list through Buildings_SelectedIndexChanged.
            ChartHelper.PrepareAll(this);
            InitializeCorrectionColumns();
            InitializeDatePicker();
            InitializeYearAndMonth();
            InitializeBuildings();
        }

        void InitializeCorrectionColumns()
        {
            // The designer defines only three columns, so the received-value and state columns are
            // added here. The key check keeps a second call from adding them twice. Their order
            // must match the order of the SubItems that BindDataToTable adds.
            if (!TrendTable.Columns.ContainsKey("ReceivedValueColumn"))
            {
                var receivedValueColumn = TrendTable.Columns.Add("원본 수신값", 120);
                receivedValueColumn.Name = "ReceivedValueColumn";

                var correctionStateColumn = TrendTable.Columns.Add("상태", 110);
                correctionStateColumn.Name = "CorrectionStateColumn";
            }
        }

        private void FuelCellTrendForm_Shown(object sender, EventArgs e)
        {
            // Setting SelectedIndex raises Ranges_SelectedIndexChanged, which shows the single-day
            // picker. The initial search then covers today.
            Ranges.SelectedIndex = 0;
            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Monthes.ComboBox.SelectedValue = DateTime.Today.Month;
            Searching();
        }

        private void FuelCellTrendForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the handlers that tie each picker's limits to the other, so later value
            // changes during closing no longer adjust the other picker.
            StartDatePicker.ValueChanged -= StartDatePicker_ValueChanged;
            EndDatePicker.ValueChanged -= EndDatePicker_ValueChanged;
        }

        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker picker = sender as DateTimePicker;
            // Keeps the end date from moving before the start date in range mode.
            EndDatePicker.MinDate = picker.Value;
        }

        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker picker = sender as DateTimePicker;
            StartDatePicker.MaxDate = picker.Value;
        }

        private void Ranges_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox comboBox = sender as ToolStripComboBox;
            // Index 0 is a single day. It removes the end picker's lower bound and caps the start
            // date at today, undoing any limits left from range mode; indexes 1, 2 and 3 show
            // month, year and custom-range inputs.
            if (comboBox.SelectedIndex == 0)
            {
                StartDatePicker.Visible = true;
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
                Wave.Visible = true;
                EndDatePicker.Visible = true;
                Years.Visible = false;
                Monthes.Visible = false;
            }
        }

        private void Buildings_DropDown(object sender, EventArgs e)
        {
            ToolStripComboBox comboBox = sender as ToolStripComboBox;
            // Starts from the current drop-down width, so the list only ever widens to fit the
            // longest building name. The scroll bar width is added only when there are more items
            // than MaxDropDownItems.
            int width = comboBox.DropDownWidth;

            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;
            int vertScrollBarWidth = comboBox.Items.Count > comboBox.MaxDropDownItems ?
                SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (Building item in comboBox.Items)
            {
                newWidth = (int)g.MeasureString(item.BuildingName, font).Width + vertScrollBarWidth;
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
            ToolStripComboBox comboBox = sender as ToolStripComboBox;
            Graphics graphics = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;
            Building item = (Building)comboBox.SelectedItem;
            if (item != null)
            {
                // Sizes the box itself to the selected name plus a scroll bar width and 20 pixels
                // of room for the arrow. It then reloads the fuel cells of the newly chosen
                // building.
                comboBox.Width = (int)graphics.MeasureString(item.BuildingName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
            }
            graphics.Dispose();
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

        private void FuelCells_DropDown(object sender, EventArgs e)
        {
            ToolStripComboBox comboBox = sender as ToolStripComboBox;
            // Same widening rule as Buildings_DropDown, measured on FuelCellName.
            int width = comboBox.DropDownWidth;

            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;
            int vertScrollBarWidth = comboBox.Items.Count > comboBox.MaxDropDownItems ?
                SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (FuelCell item in comboBox.Items)
            {
                newWidth = (int)g.MeasureString(item.FuelCellName, font).Width + vertScrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            g.Dispose();
            comboBox.DropDownWidth = width;
        }

        private void FuelCells_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox comboBox = sender as ToolStripComboBox;
            Graphics graphics = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;
            FuelCell item = (FuelCell)comboBox.SelectedItem;
            if (item != null)
            {
                comboBox.Width = (int)graphics.MeasureString(item.FuelCellName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
            }
            graphics.Dispose();
        }

        private void TrendChart_MouseMove(object sender, MouseEventArgs e)
        {
            // Call HitTest
            TrendChart.HitTest(e.X, e.Y);

            // Get mouse position
            System.Drawing.Point tempMousePt = new System.Drawing.Point(e.X, e.Y);

            // Moves the vertical cursor to the mouse's X pixel; passing true rounds it to the axis
            // interval, so it lines up with a data point.
            this.TrendChart.ChartAreas[0].CursorX.SetCursorPixelPosition(tempMousePt, true);
        }

        private void TrendTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView list = sender as ListView;
            if (list.SelectedIndices.Count > 0)
            {
                int selectedIndex = list.SelectedIndices[0];
                // The series X values are strings, so the chart places points at 1, 2, 3 and so
                // on; table row 0 therefore maps to cursor position 1.
                this.TrendChart.ChartAreas[0].CursorX.Position = selectedIndex + 1;
            }
        }

        #region Private

        void InitializeDatePicker()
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

            // Index 10 is just before the Wave label, so the start picker lands between
            // toolStripLabel6 and Wave. After that insert Wave sits at 11 and Years at 12, so
            // inserting at 12 puts the end picker between Wave and Years.
            SearchToolStrip.Items.Insert(10, new ToolStripControlHost(StartDatePicker));
            SearchToolStrip.Items.Insert(12, new ToolStripControlHost(EndDatePicker));
        }

        void InitializeYearAndMonth()
        {
            // Offers 101 years, from BaseYear to BaseYear + 100 inclusive, with each item's Value
            // being the numeric year.
            int minYear = Program.SettingsManager.Settings.BaseYear;
            int maxYear = minYear + 100;
            _yearsDataSource = new List<CustomValue>();
            for (int i = minYear; i <= maxYear; i++)
            {
                _yearsDataSource.Add(new CustomValue()
                {
                    Name = Helper.YearToString(i),
                    Value = i,
                });
            }

            _monthesDataSource = new List<CustomValue>();
            for (int i = 1; i <= 12; i++)
            {
                _monthesDataSource.Add(new CustomValue()
                {
                    Name = Helper.MonthToShortString(i),
                    Value = i,
                });
            }

            Years.ComboBox.DataSource = _yearsDataSource;
            Years.ComboBox.DisplayMember = "Name";
            Years.ComboBox.ValueMember = "Value";

            Monthes.ComboBox.DataSource = _monthesDataSource;
            Monthes.ComboBox.DisplayMember = "Name";
            Monthes.ComboBox.ValueMember = "Value";
        }

        void InitializeBuildings()
        {
            Buildings.ComboBox.DataSource = FuelCellTrendViewModel.GetBuildings();
            Buildings.ComboBox.DisplayMember = "BuildingName";
            Buildings.ComboBox.ValueMember = "BuildingId";

            // With buildings available, it preselects the one saved in settings if one is set.
            // With none, Search stays disabled and the alert explains why.
            if (Buildings.Items.Count > 0)
            {
                if (Program.SettingsManager.Settings.BuildingId != Guid.Empty)
                {
                    Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
                }
            }
            else
            {
                Search.Enabled = false;
                Alert.Visible = true;
                Alert.Text = "등록된 건물이 없습니다.";
            }
        }

        void InitializeSystems()
        {
            Building item = (Building)Buildings.SelectedItem;
            // Rebinds FuelCells only when a building is selected. The Search button and alert then
            // follow the fuel cell count either way, so picking a building that has fuel cells
            // re-enables a Search that was disabled before.
            if (item != null)
            {
                FuelCells.ComboBox.DataSource = FuelCellTrendViewModel.GetFuelCells(item.BuildingId);
                FuelCells.ComboBox.DisplayMember = "FuelCellName";
                FuelCells.ComboBox.ValueMember = "FuelCellId";
            }

            if (FuelCells.Items.Count > 0)
            {
                Search.Enabled = true;
                Alert.Visible = false;
            }
            else
            {
                Search.Enabled = false;
                Alert.Visible = true;
                Alert.Text = "등록된 연료전지 시스템이 없습니다.";
            }
        }

        void ClearChartData()
        {
            foreach (var item in TrendChart.Series)
            {
                item.Points.Clear();
            }
        }

        /// <summary>
        /// Produces a half-open period [_fromTime, _toTime). A day gives midnight to the next
        /// midnight. A month gives the 1st to the 1st of the next month, and December rolls into
        /// January of the next year. A year gives 1 January to the next 1 January. A range from day
        /// 5 to day 7 sets _toTime to day 8, so all three days are included.
        /// </summary>
        void CalculateDateRange()
        {
            _searchedRangeIndex = Ranges.SelectedIndex;
            if (Ranges.SelectedIndex == 0)
            {
                _fromTime = StartDatePicker.Value.Date;
                _toTime = _fromTime.AddDays(1);
            }
            else if (Ranges.SelectedIndex == 1)
            {
                _fromTime = new DateTime(
                    ((CustomValue)Years.SelectedItem).Value,
                    ((CustomValue)Monthes.SelectedItem).Value,
                    1);

                _toTime = _fromTime.AddMonths(1);
            }
            else if (Ranges.SelectedIndex == 2)
            {
                _fromTime = new DateTime(
                    ((CustomValue)Years.SelectedItem).Value,
                    1, 1);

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
        /// Copies the view model's summary figures into the five value labels, which format them
        /// with their StringFormat (N0 for the count, N1 for the rest).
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
            FuelCell fuelCell = (FuelCell)FuelCells.SelectedItem;

            TrendChart.ChartAreas[0].AxisX.Title = Translation.Time;
            // Picks the period text for the chart title. Modes other than 0 to 2 show start and
            // end, and subtracting one second from the exclusive _toTime makes the end show the
            // last included day.
            TrendChart.ChartAreas[0].AxisY.Title = Translation.EnergyOutput + " (kWh)";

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

            TrendChart.Titles[0].Text = Translation.FuelCellTrend + " (" + datetime + ")";

            // Renaming the series to the fuel cell's name puts that name in the legend and in the
            // tooltip's #SERIESNAME. DataBind uses each point's Name for X and Value for Y.
            TrendChart.Series[0].Name = fuelCell.FuelCellName;
            TrendChart.Series[0].ToolTip = "#VALX\n#SERIESNAME: #VAL{N1}kWh";
            TrendChart.Series[0].Points.DataBind(_viewModel.PointValues, "Name", "Value", null);
            ChartHelper.SafeUpdate(TrendChart);
        }

        void BindDataToTable()
        {
            FuelCell fuelCell = (FuelCell)FuelCells.SelectedItem;

            // Rebuilt from scratch on each search, with one row per point in the same order as the
            // chart, which the row-to-cursor mapping relies on.
            TrendTable.Items.Clear();

            _viewModel.PointValues.ForEach(f =>
            {
                // Each point's Name must be at least 16 characters long: the first ten go to the
                // date column and characters 11 to 15 to the time column. A shorter Name throws
                // ArgumentOutOfRangeException.
                var item = new System.Windows.Forms.ListViewItem()
                {
                    Text = f.Name.Substring(0, 10)
                };

                item.SubItems.Add(f.Name.Substring(11, 5));
                item.SubItems.Add($"{f.Value:N3}kWh");
                // Uncorrected points show a dash for the received value and the fixed normal
                // label. Corrected points show the received value and their reason, or a generic
                // correction label when the reason is null.
                item.SubItems.Add(f.Corrected ? $"{f.ReceivedValue:N3}kWh" : "-");
                item.SubItems.Add(f.Corrected ? (f.CorrectionReason ?? "보정") : "정상");

                TrendTable.Items.Add(item);
            });
        }

        void Searching()
        {
            // The chart is cleared and the period recalculated even when no building or fuel cell
            // is selected. In that case the chart stays empty, while the table, summary labels and
            // _viewModel keep their previous contents.
            ClearChartData();
            CalculateDateRange();

            Building building = (Building)Buildings.SelectedItem;
            FuelCell fuelCell = (FuelCell)FuelCells.SelectedItem;

            if (building != null && fuelCell != null)
            {
                _viewModel = new FuelCellTrendViewModel(_fromTime, _toTime, fuelCell.FuelCellId);
                BindDataToControl();
                BindDataToChart();
                BindDataToTable();
            }
        }

        void Exporting()
        {
            if (_viewModel == null)
            {
                return;
            }
            ExportFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            ExportFileDialog.FileName = $"{Translation.FuelCellTrend} {DateTime.Now:yyyyMMddHHmmss}";
            var result = ExportFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Overwrites any existing file and writes UTF-8. The file opens with the title and
                // summary block, followed by one header row and one row per point.
                using (var writer = new StreamWriter(ExportFileDialog.FileName, false, Encoding.UTF8))
                {
                    writer.WriteLine(GetPageTitle());
                    writer.WriteLine(",");

                    writer.WriteLine(Translation.TrendAnalysisForPeriod + ",");
                    writer.WriteLine($"{Translation.FirstValue},{_viewModel.FirstValue},");
                    writer.WriteLine($"{Translation.LastValue},{_viewModel.LastValue},");
                    writer.WriteLine($"{Translation.Average},{_viewModel.Average},");
                    writer.WriteLine($"{Translation.Difference},{_viewModel.Difference},");
                    writer.WriteLine($"{Translation.NumberOfValues},{_viewModel.Count},");

                    writer.WriteLine(",");

                    writer.WriteLine(Translation.FuelCellTrend + ",");

                    // Only the first column's header changes with the range mode: month searches
                    // label it by day and year searches by month, while day and custom ranges use
                    // time.
                    if (_searchedRangeIndex == 0)
                    {
                        writer.WriteLine(Translation.Time + "," + Translation.EnergyOutput + ",원본 수신값,상태");
                    }
                    else if (_searchedRangeIndex == 1)
                    {
                        writer.WriteLine(Translation.Day + "," + Translation.EnergyOutput + ",원본 수신값,상태");
                    }
                    else if (_searchedRangeIndex == 2)
                    {
                        writer.WriteLine(Translation.Month + "," + Translation.EnergyOutput + ",원본 수신값,상태");
                    }
                    else if (_searchedRangeIndex == 3)
                    {
                        writer.WriteLine(Translation.Time + "," + Translation.EnergyOutput + ",원본 수신값,상태");
                    }

                    for (int i = 0; i < _viewModel.PointValues.Count; i++)
                    {
                        StringBuilder buffer = new StringBuilder();
                        buffer.Append(_viewModel.PointValues[i].Name + ",");
                        // Values are written with their default ToString rather than the N3
                        // formatting the table uses. A corrected point with a null ReceivedValue
                        // leaves that cell empty.
                        buffer.Append($"{_viewModel.PointValues[i].Value},");
                        buffer.Append((_viewModel.PointValues[i].Corrected ? _viewModel.PointValues[i].ReceivedValue?.ToString() : "-") + ",");
                        buffer.Append((_viewModel.PointValues[i].Corrected ? (_viewModel.PointValues[i].CorrectionReason ?? "보정") : "정상") + "");
                        writer.WriteLine(buffer.ToString());
                    }
                }
                // Runs only after the using block has closed the file, and only when the dialog
                // returned OK.
                Program.AlarmManager.Report(this, AlarmSource.DataExport, AlarmLevel.Information, Translation.FileSave + " : '" + ExportFileDialog.FileName + "'");
                AppMessageBox.Show(Translation.FileSave, Translation.LogSource11, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        string GetPageTitle()
        {
            // Repeats BindDataToChart's period wording so the exported title matches the chart
            // title. The trailing comma keeps the line in the file's comma-separated layout.
            string datetime;
            if (_searchedRangeIndex == 0)
            {
                datetime = Helper.DateToString(_fromTime);
            }
            else if (_searchedRangeIndex == 1)
            {
                datetime = Helper.YearAndMonthToString(_fromTime);
            }
            else if (_searchedRangeIndex == 2)
            {
                datetime = Helper.YearToString(_fromTime);
            }
            else
            {
                datetime = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));
            }

            return PageTitle.Text + " (" + datetime + "),";
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true, and only if the
            // designer created it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: the title row, then a panel holding the toolbar and a
        /// three-column grid with the summary panel, chart and table. TrendTable gets only three
        /// columns here, and the single area series is renamed on every search.
        /// </summary>
        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FuelCellTrendForm));
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Title title1 = new Title();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.PageTitle = new System.Windows.Forms.Label();
            this.panel2 = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.TrendChart = new Chart();
            this.panel3 = new Panel();
            this.Count = new ValueLabel();
            this.Difference = new ValueLabel();
            this.Average = new ValueLabel();
            this.LastValue = new ValueLabel();
            this.FirstValue = new ValueLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.TrendTable = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.SearchToolStrip = new ToolStrip();
            this.toolStripLabel2 = new ToolStripLabel();
            this.Ranges = new ToolStripComboBox();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripLabel3 = new ToolStripLabel();
            this.Buildings = new ToolStripComboBox();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripLabel1 = new ToolStripLabel();
            this.FuelCells = new ToolStripComboBox();
            this.toolStripSeparator3 = new ToolStripSeparator();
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
            this.PageTitle.Image = Properties.Resources.icons8_combo_chart_24;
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
            this.tableLayoutPanel2.Controls.Add(this.TrendChart, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.TrendTable, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // TrendChart
            // 
            this.TrendChart.BorderlineColor = SystemColors.ControlLight;
            this.TrendChart.BorderlineDashStyle = ChartDashStyle.Solid;
            chartArea1.AxisX.IsStartedFromZero = false;
            chartArea1.AxisX.LabelStyle.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            chartArea1.AxisX.MajorGrid.LineColor = Color.LightGray;
            chartArea1.AxisX.Title = "시간";
            chartArea1.AxisX.TitleFont = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.LabelStyle.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            chartArea1.AxisY.LabelStyle.Format = "{N1}";
            chartArea1.AxisY.MajorGrid.LineColor = Color.LightGray;
            chartArea1.AxisY.Title = "발전량 (kWh)";
            chartArea1.AxisY.TitleFont = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            chartArea1.Name = "ChartArea1";
            this.TrendChart.ChartAreas.Add(chartArea1);
            resources.ApplyResources(this.TrendChart, "TrendChart");
            legend1.Alignment = StringAlignment.Center;
            legend1.Docking = Docking.Bottom;
            legend1.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            legend1.IsTextAutoFit = false;
            legend1.Name = "Legend1";
            this.TrendChart.Legends.Add(legend1);
            this.TrendChart.Name = "TrendChart";
            series1.BackGradientStyle = GradientStyle.TopBottom;
            series1.BorderColor = Color.FromArgb(41, 148, 120);
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.Area;
            series1.Color = Color.FromArgb(53, 192, 156);
            series1.EmptyPointStyle.Color = Color.Transparent;
            series1.Font = new Font("Consolas", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            series1.LabelFormat = "{N1}kWh";
            series1.Legend = "Legend1";
            series1.MarkerColor = Color.FromArgb(41, 148, 120);
            series1.MarkerStyle = MarkerStyle.Circle;
            series1.Name = "연료전지 발전량";
            series1.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}";
            series1.XValueType = ChartValueType.String;
            this.TrendChart.Series.Add(series1);
            title1.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            title1.Name = "Title1";
            title1.Text = "연료전지 발전량 트랜드";
            this.TrendChart.Titles.Add(title1);
            this.TrendChart.MouseMove += new MouseEventHandler(this.TrendChart_MouseMove);
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.FromArgb(42, 63, 84);
            this.panel3.Controls.Add(this.Count);
            this.panel3.Controls.Add(this.Difference);
            this.panel3.Controls.Add(this.Average);
            this.panel3.Controls.Add(this.LastValue);
            this.panel3.Controls.Add(this.FirstValue);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.label62);
            this.panel3.Controls.Add(this.label74);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.ForeColor = SystemColors.ControlLight;
            this.panel3.Name = "panel3";
            // 
            // Count
            // 
            this.Count.ActualValue = null;
            this.Count.BackColor = Color.FromArgb(42, 63, 84);
            resources.ApplyResources(this.Count, "Count");
            this.Count.ForeColor = SystemColors.ControlLightLight;
            this.Count.Name = "Count";
            this.Count.StringFormat = "N0";
            this.Count.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // Difference
            // 
            this.Difference.ActualValue = null;
            this.Difference.BackColor = Color.FromArgb(42, 63, 84);
            resources.ApplyResources(this.Difference, "Difference");
            this.Difference.ForeColor = SystemColors.ControlLightLight;
            this.Difference.Name = "Difference";
            this.Difference.StringFormat = "N1";
            this.Difference.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // Average
            // 
            this.Average.ActualValue = null;
            this.Average.BackColor = Color.FromArgb(42, 63, 84);
            resources.ApplyResources(this.Average, "Average");
            this.Average.ForeColor = SystemColors.ControlLightLight;
            this.Average.Name = "Average";
            this.Average.StringFormat = "N1";
            this.Average.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LastValue
            // 
            this.LastValue.ActualValue = null;
            this.LastValue.BackColor = Color.FromArgb(42, 63, 84);
            resources.ApplyResources(this.LastValue, "LastValue");
            this.LastValue.ForeColor = SystemColors.ControlLightLight;
            this.LastValue.Name = "LastValue";
            this.LastValue.StringFormat = "N1";
            this.LastValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FirstValue
            // 
            this.FirstValue.ActualValue = null;
            this.FirstValue.BackColor = Color.FromArgb(42, 63, 84);
            resources.ApplyResources(this.FirstValue, "FirstValue");
            this.FirstValue.ForeColor = SystemColors.ControlLightLight;
            this.FirstValue.Name = "FirstValue";
            this.FirstValue.StringFormat = "N1";
            this.FirstValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = SystemColors.ControlLight;
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = SystemColors.ControlLight;
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = SystemColors.ControlLight;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = SystemColors.ControlLight;
            this.label1.Name = "label1";
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.ForeColor = SystemColors.ControlLight;
            this.label62.Name = "label62";
            // 
            // label74
            // 
            resources.ApplyResources(this.label74, "label74");
            this.label74.BackColor = Color.Transparent;
            this.label74.ForeColor = Color.White;
            this.label74.Name = "label74";
            // 
            // TrendTable
            // 
            this.TrendTable.BorderStyle = BorderStyle.FixedSingle;
            this.TrendTable.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            resources.ApplyResources(this.TrendTable, "TrendTable");
            this.TrendTable.FullRowSelect = true;
            this.TrendTable.HideSelection = false;
            this.TrendTable.MultiSelect = false;
            this.TrendTable.Name = "TrendTable";
            this.TrendTable.UseCompatibleStateImageBehavior = false;
            this.TrendTable.View = View.Details;
            this.TrendTable.SelectedIndexChanged += new EventHandler(this.TrendTable_SelectedIndexChanged);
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
            // SearchToolStrip
            // 
            this.SearchToolStrip.AllowMerge = false;
            this.SearchToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.SearchToolStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel2,
            this.Ranges,
            this.toolStripSeparator2,
            this.toolStripLabel3,
            this.Buildings,
            this.toolStripSeparator4,
            this.toolStripLabel1,
            this.FuelCells,
            this.toolStripSeparator3,
            this.toolStripLabel6,
            this.Wave,
            this.Years,
            this.Monthes,
            this.toolStripSeparator1,
            this.Search,
            this.Export,
            this.Alert});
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
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new Padding(3, 0, 3, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripLabel3
            // 
            resources.ApplyResources(this.toolStripLabel3, "toolStripLabel3");
            this.toolStripLabel3.Margin = new Padding(3, 1, 3, 2);
            this.toolStripLabel3.Name = "toolStripLabel3";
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
            // FuelCells
            // 
            resources.ApplyResources(this.FuelCells, "FuelCells");
            this.FuelCells.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FuelCells.DropDownWidth = 200;
            this.FuelCells.Name = "FuelCells";
            this.FuelCells.DropDown += new EventHandler(this.FuelCells_DropDown);
            this.FuelCells.SelectedIndexChanged += new EventHandler(this.FuelCells_SelectedIndexChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new Padding(3, 0, 3, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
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
            this.Search.Image = Properties.Resources.Search_glyph71GrayNoHalo_16x;
            this.Search.Margin = new Padding(3, 1, 3, 2);
            this.Search.Name = "Search";
            this.Search.Click += new EventHandler(this.Search_Click);
            // 
            // Export
            // 
            this.Export.Alignment = ToolStripItemAlignment.Right;
            resources.ApplyResources(this.Export, "Export");
            this.Export.Image = Properties.Resources.ASX_TransferDownload_blue_16x;
            this.Export.Margin = new Padding(3, 1, 3, 2);
            this.Export.Name = "Export";
            this.Export.Click += new EventHandler(this.Export_Click);
            // 
            // Alert
            // 
            resources.ApplyResources(this.Alert, "Alert");
            this.Alert.ForeColor = Color.Maroon;
            this.Alert.Image = Properties.Resources.StatusWarning_16x;
            this.Alert.LinkColor = Color.Maroon;
            this.Alert.Margin = new Padding(3, 1, 3, 2);
            this.Alert.Name = "Alert";
            this.Alert.VisitedLinkColor = Color.Maroon;
            // 
            // ExportFileDialog
            // 
            this.ExportFileDialog.DefaultExt = "csv";
            resources.ApplyResources(this.ExportFileDialog, "ExportFileDialog");
            // 
            // FuelCellTrendForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FuelCellTrendForm";
            this.FormClosing += new FormClosingEventHandler(this.FuelCellTrendForm_FormClosing);
            this.Shown += new EventHandler(this.FuelCellTrendForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.TrendChart)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.SearchToolStrip.ResumeLayout(false);
            this.SearchToolStrip.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
