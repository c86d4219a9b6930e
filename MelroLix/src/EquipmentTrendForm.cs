/*
 * Shows the run/stop history of one heating or cooling source unit over a chosen period, in a
 * summary panel, a line chart, a table and a CSV file. The constructor builds the controls and
 * then fills the years, months and buildings lists. Binding the buildings list also loads the
 * equipment list. When the form is first shown, it selects the daily range and today's year and
 * month and runs a search. Each search turns the current range choice into a [_FromTime, _ToTime)
 * window and builds a new view model for the selected equipment. It then binds that view model to
 * the panel, the chart and the table. Export reads the same view model and time window, so it
 * writes what the last search produced.
 */
namespace MelroLix
{
    using MelroLix.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    /// <summary>
    /// 열원설비 트렌드 화면을 나타냅니다.
    /// </summary>
    public class EquipmentTrendForm : Form
    {

        /// <summary>
        /// The two date pickers are created in code rather than in the designer, and each one
        /// limits the other through its ValueChanged handler.
        /// </summary>
        private DateTimePicker StartDatePicker;
        private DateTimePicker EndDatePicker;

        private List<CustomValue> _YearsDataSource;
        private List<CustomValue> _MonthesDataSource;
        /// <summary>
        /// Start of the search window, inclusive. Set only by CalculateDateRange and read by the
        /// chart title and the export title.
        /// </summary>
        private DateTime _FromTime;
        /// <summary>
        /// End of the search window, exclusive. It is always midnight after the last day, month or
        /// year covered.
        /// </summary>
        private DateTime _ToTime;
        /// <summary>
        /// Range choice of the search that built _ViewModel, which export labels its rows by.
        /// </summary>
        private int _searchedRangeIndex;
        /// <summary>
        /// Replaced on every successful search. Export reads it, so export depends on a search
        /// having built it first.
        /// </summary>
        private EquipmentTrendViewModel _ViewModel;

        /// <summary>
        /// <see cref="EquipmentTrendForm" />의 새 인스턴스를 생성합니다.
        /// </summary>
        public EquipmentTrendForm()
        {
            // Must run first, because every later step uses the designer-created controls such as
            // SearchToolStrip, Years, Monthes and Buildings.
            InitializeComponent();
            ChartHelper.PrepareAll(this);
            InitializeDatePicker();
            // Years and months are bound here so that the Shown handler can set their
            // SelectedValue.
            InitializeYearAndMonth();
            // Runs last. Binding the buildings list can select a building, which raises
            // Buildings_SelectedIndexChanged and so loads the equipment list.
            InitializeBuildings();
        }

        #region 이벤트 처리기 (Event Handlers)

        private void EquipmentTrendForm_Shown(object sender, EventArgs e)
        {
            // Choosing index 0 (daily) raises Ranges_SelectedIndexChanged, which shows only the
            // start picker.
            Ranges.SelectedIndex = 0;

            // SelectedValue matches against the CustomValue.Value integers set up in
            // InitializeYearAndMonth.
            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Monthes.ComboBox.SelectedValue = DateTime.Today.Month;

            Searching();
        }

        private void EquipmentTrendForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the handlers that InitializeDatePicker attached in code, pairing each +=
            // with a -=.
            StartDatePicker.ValueChanged -= new EventHandler(StartDatePicker_ValueChanged);
            EndDatePicker.ValueChanged -= new EventHandler(EndDatePicker_ValueChanged);
        }

        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            var picker = sender as DateTimePicker;
            // Keeps start ≤ end: the end picker can never be moved earlier than the chosen start.
            EndDatePicker.MinDate = picker.Value;
        }

        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            var picker = sender as DateTimePicker;
            // Mirror of the start handler: the start picker can never be moved later than the
            // chosen end.
            StartDatePicker.MaxDate = picker.Value;
        }

        private void Ranges_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;

            if (comboBox.SelectedIndex == 0)
            {
                StartDatePicker.Visible = true;
                // Daily mode uses only the start picker, so this clears any limit the range mode
                // left on the end picker. The start may again go up to today.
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
            var comboBox = sender as ToolStripComboBox;

            // Starts from the current drop-down width, so the list only ever grows to fit the
            // longest building name and never shrinks.
            int newWidth = comboBox.DropDownWidth;

            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;

            int padding;
            // When there are more items than MaxDropDownItems, the list shows a vertical scroll
            // bar. Each measured width then gets that bar's width added so names are not clipped.
            if (comboBox.Items.Count > comboBox.MaxDropDownItems)
            {
                padding = SystemInformation.VerticalScrollBarWidth;
            }
            else
            {
                padding = 0;
            }

            foreach (Building a_Building in comboBox.Items)
            {
                int newItemWidth = (int)g.MeasureString(a_Building.BuildingName, font).Width + padding;

                if (newWidth < newItemWidth)
                {
                    newWidth = newItemWidth;
                }
            }

            g.Dispose();
            comboBox.DropDownWidth = newWidth;
        }

        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;

            var building = (Building)comboBox.SelectedItem;
            if (building != null)
            {
                // Fits the closed box to the selected name plus the scroll-bar width and 20
                // pixels.
                comboBox.Width = (int)g.MeasureString(building.BuildingName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
            }
            g.Dispose();

            // Reloads the equipment list for the newly selected building. This also updates
            // whether Search is enabled and whether the alert is shown.
            InitializeEquipments();
        }

        private void Equipments_DropDown(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;

            // Same widening rule as Buildings_DropDown, applied to equipment names.
            int newWidth = comboBox.DropDownWidth;

            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;

            int padding;
            if (comboBox.Items.Count > comboBox.MaxDropDownItems)
            {
                padding = SystemInformation.VerticalScrollBarWidth;
            }
            else
            {
                padding = 0;
            }

            foreach (Equipment a_Equipment in comboBox.Items)
            {
                int newItemWidth = (int)g.MeasureString(a_Equipment.EquipmentName, font).Width + padding;

                if (newWidth < newItemWidth)
                {
                    newWidth = newItemWidth;
                }
            }

            g.Dispose();
            comboBox.DropDownWidth = newWidth;
        }

        private void Equipments_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            Graphics g = comboBox.ComboBox.CreateGraphics();
            Font font = comboBox.Font;

            var equipment = (Equipment)comboBox.SelectedItem;
            if (equipment != null)
            {
                // Same sizing rule as Buildings_SelectedIndexChanged. Equipment changes do not
                // reload anything until the next search.
                comboBox.Width = (int)g.MeasureString(equipment.EquipmentName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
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

        private void TrendChart_MouseMove(object sender, MouseEventArgs e)
        {
            TrendChart.HitTest(e.X, e.Y);
            var p = new Point(e.X, e.Y);
            // Moves the chart's vertical X cursor to the mouse position. Passing true rounds the
            // position to an axis boundary so the cursor lands on a point.
            TrendChart.ChartAreas[0].CursorX.SetCursorPixelPosition(p, true);
        }

        private void TrendTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            var listView = sender as ListView;
            if (listView.SelectedIndices.Count > 0)
            {
                var index = listView.SelectedIndices[0];
                // Points bound with string X values sit at positions 1, 2, 3… on the X axis, so
                // table row 0 maps to cursor position 1, the first point.
                TrendChart.ChartAreas[0].CursorX.Position = index + 1;
            }
        }

        #endregion

        #region 메소드 (Methods)

        ///초기화 : Date Time Picker
        private void InitializeDatePicker()
        {
            // Both pickers start at today and cannot be set in the future, because MaxDate is set
            // to today just below.
            StartDatePicker = new DateTimePicker { Name = "StartDatePicker", Value = DateTime.Today, Width = 170 };
            StartDatePicker.ValueChanged += new EventHandler(StartDatePicker_ValueChanged);

            EndDatePicker = new DateTimePicker { Name = "EndDatePicker", Value = DateTime.Today, Width = 170 };
            EndDatePicker.ValueChanged += new EventHandler(EndDatePicker_ValueChanged);

            StartDatePicker.MaxDate = DateTime.Today;
            EndDatePicker.MaxDate = DateTime.Today;

            // The designer strip holds the "날짜" label at index 9 and "~" (Wave) at index 10.
            // Inserting the start picker at 10 pushes Wave to 11. Inserting the end picker at 12
            // then places it just after "~".
            SearchToolStrip.Items.Insert(10, new ToolStripControlHost(StartDatePicker));
            SearchToolStrip.Items.Insert(12, new ToolStripControlHost(EndDatePicker));
        }

        ///초기화 : Years, Monthes
        private void InitializeYearAndMonth()
        {
            var baseYear = Program.SettingsManager.Settings.BaseYear;
            // Offers 101 years inclusive. For example, a BaseYear of 2000 lists 2000 through 2100.
            var maxYear = baseYear + 100;

            _YearsDataSource = new List<CustomValue>();
            for (int i = baseYear; i <= maxYear; i++)
            {
                // Name is the displayed text and Value is the integer year that CalculateDateRange
                // reads back.
                _YearsDataSource.Add(new CustomValue { Name = string.Format("{0}년", i), Value = i });
            }

            _MonthesDataSource = new List<CustomValue>();
            for (int i = 1; i <= 12; i++)
            {
                _MonthesDataSource.Add(new CustomValue { Name = string.Format("{0}월", i), Value = i });
            }

            Years.ComboBox.DataSource = _YearsDataSource;
            Years.ComboBox.DisplayMember = "Name";
            Years.ComboBox.ValueMember = "Value";

            Monthes.ComboBox.DataSource = _MonthesDataSource;
            Monthes.ComboBox.DisplayMember = "Name";
            Monthes.ComboBox.ValueMember = "Value";
        }

        //초기화 : Buildings
        private void InitializeBuildings()
        {
            Buildings.ComboBox.DataSource = EquipmentTrendViewModel.GetBuildings();
            Buildings.ComboBox.DisplayMember = "BuildingName";
            Buildings.ComboBox.ValueMember = "BuildingId";

            // When at least one building is bound, the combo box has already selected the first
            // one. The stored BuildingId, if set, overrides that choice.
            if (Buildings.Items.Count > 0)
            {
                var buildingId = Program.SettingsManager.Settings.BuildingId;
                if (buildingId != Guid.Empty)
                {
                    Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
                }
            }
            else
            {
                // With no buildings there is nothing to search, so Search stays disabled and the
                // alert explains why.
                this.Search.Enabled = false;
                this.Alert.Visible = true;
                this.Alert.Text = "등록된 건물이 없습니다.";
            }
        }

        //초기화 : Equipments
        private void InitializeEquipments()
        {
            var selectedBuilding = (Building)Buildings.SelectedItem;
            // If no building is selected, the previous equipment list is left in place. The count
            // check below then decides whether Search is enabled.
            if (selectedBuilding != null)
            {
                Equipments.ComboBox.DataSource = EquipmentTrendViewModel.GetEquipments(selectedBuilding.BuildingId);
                Equipments.ComboBox.DisplayMember = "EquipmentName";
                Equipments.ComboBox.ValueMember = "EquipmentId";
            }

            // Search is enabled only while the chosen building has at least one equipment entry.
            if (Equipments.Items.Count > 0)
            {
                this.Search.Enabled = true;
                this.Alert.Visible = false;
            }
            else
            {
                this.Search.Enabled = false;
                this.Alert.Visible = true;
                this.Alert.Text = "등록된 열원설비가 없습니다.";
            }
        }

        ///차트 데이터를 지웁니다.
        private void ClearChartData()
        {
            foreach (Series series in TrendChart.Series)
            {
                // Clears points but keeps the series. A search that stops early because nothing is
                // selected therefore leaves an empty chart instead of stale data.
                series.Points.Clear();
            }
        }

        ///기간을 계산합니다.
        private void CalculateDateRange()
        {
            // Every branch yields a half-open window [_FromTime, _ToTime). If the selected index
            // is outside 0–3, the previous window is kept.
            if (Ranges.SelectedIndex == 0)
            {
                _FromTime = StartDatePicker.Value.Date;
                // Daily: midnight of the chosen day to midnight of the next day.
                _ToTime = _FromTime.AddDays(1);
            }
            else if (Ranges.SelectedIndex == 1)
            {
                _FromTime = new DateTime((Years.SelectedItem as CustomValue).Value, (Monthes.SelectedItem as CustomValue).Value, 1);
                // Monthly: the first of the chosen month to the first of the next month. For month
                // 12 this rolls over into January of the following year.
                _ToTime = _FromTime.AddMonths(1);
            }
            else if (Ranges.SelectedIndex == 2)
            {
                _FromTime = new DateTime((Years.SelectedItem as CustomValue).Value, 1, 1);
                _ToTime = _FromTime.AddYears(1);
            }
            else if (Ranges.SelectedIndex == 3)
            {
                _FromTime = StartDatePicker.Value.Date;
                _ToTime = EndDatePicker.Value.Date;
                // Adding one day makes the chosen end day fully included. Picking the same start
                // and end date gives a 24-hour window.
                _ToTime = _ToTime.AddDays(1);
            }
        }

        private string GetStatusText(double? value)
        {
            // A missing reading shows as "-". Values of 1 or more count as running (가동), and
            // anything lower, such as 0 or 0.5, counts as stopped (정지).
            if (!value.HasValue)
                return "-";
            return value.Value >= 1 ? "가동" : "정지";
        }

        ///검색결과를 컨트롤에 바인딩합니다.
        private void BindDataToControl()
        {
            this.FirstValue.Text = GetStatusText(_ViewModel.FirstValue);
            this.LastValue.Text = GetStatusText(_ViewModel.LastValue);
            // The designer gives Uptime the "%" unit and RunTime the "시간" unit, each with one
            // decimal place, while Count shows whole numbers.
            this.Uptime.ActualValue = _ViewModel.Uptime;
            this.RunTime.ActualValue = _ViewModel.RunTime;
            this.Count.ActualValue = _ViewModel.Count;
        }

        ///검색결과를 차트에 바인딩합니다.
        private void BindDataToChart()
        {
            var equipment = (Equipment)Equipments.SelectedItem;

            string dateRangeString;
            if (Ranges.SelectedIndex == 0)
            {
                dateRangeString = Helper.DateToString(_FromTime);
            }
            else if (Ranges.SelectedIndex == 1)
            {
                dateRangeString = Helper.YearAndMonthToString(_FromTime);
            }
            else if (Ranges.SelectedIndex == 2)
            {
                dateRangeString = Helper.YearToString(_FromTime);
            }
            else
            {
                // The window end is exclusive midnight, so one second is taken off to show the
                // last included day as the range end.
                dateRangeString = Helper.DateToString(_FromTime, _ToTime.AddSeconds(-1));
            }
            TrendChart.Titles[0].Text = this.PageTitle.Text + " (" + dateRangeString + ")";

            // Renaming the series makes the legend and the #SERIESNAME tooltip keyword show the
            // selected equipment.
            TrendChart.Series[0].Name = equipment.EquipmentName;
            TrendChart.Series[0].ToolTip = "#VALX\n#SERIESNAME: #VAL{N1}";
            // X values come from each item's Name string and Y values from its Value. This
            // replaces the points that ClearChartData removed.
            TrendChart.Series[0].Points.DataBind(_ViewModel.PointValues, "Name", "Value", null);
            foreach (var dp in TrendChart.Series[0].Points)
            {
                // Empty points are skipped and keep the series' transparent empty-point style.
                if (dp.IsEmpty == false)
                {
                    // 빈 데이터가 아닌 경우,
                    if (dp.YValues[0] > 0)
                    {
                        // The same colour as the series line, used for positive values. Zero or
                        // negative values get a gray marker.
                        dp.MarkerColor = Color.FromArgb(255, 99, 132);
                    }
                    else
                    {
                        dp.MarkerColor = Color.DarkGray;
                    }
                }
            }

            ChartHelper.SafeUpdate(TrendChart);
        }

        ///검색결과를 표에 바인딩합니다.
        private void BindDataToTable()
        {
            // Rebuilt from scratch each search, so table row indices match chart point order for
            // TrendTable_SelectedIndexChanged.
            this.TrendTable.Items.Clear();
            _ViewModel.PointValues.ForEach(m =>
            {
                // Each Name must be at least 16 characters long, or Substring throws. Characters
                // 0–9 fill the date column and characters 11–15 fill the time column, so a name
                // laid out as "yyyy-MM-dd HH:mm" splits into its date and its time.
                var item = new ListViewItem { Text = m.Name.Substring(0, 10) };
                string formattedValue = GetStatusText(m.Value);
                item.SubItems.Add(m.Name.Substring(11, 5));
                item.SubItems.Add(formattedValue);
                this.TrendTable.Items.Add(item);
            });
        }

        ///데이터를 검색합니다.
        private void Searching()
        {
            this.ClearChartData();
            // The window must be computed before binding, because both the view model and the
            // chart title use _FromTime and _ToTime.
            this.CalculateDateRange();

            var selectedBuilding = (Building)Buildings.SelectedItem;
            var selectedEquipment = (Equipment)Equipments.SelectedItem;
            // Without both a building and an equipment, only the cleared chart remains. The panel,
            // the table and _ViewModel keep their previous contents.
            if (selectedBuilding != null && selectedEquipment != null)
            {
                // The view model is built from the window and the equipment id only. The building
                // is checked but not passed on.
                _ViewModel = new EquipmentTrendViewModel(_FromTime, _ToTime, selectedEquipment.EquipmentId);
                _searchedRangeIndex = Ranges.SelectedIndex;
                this.BindDataToControl();
                this.BindDataToChart();
                this.BindDataToTable();
            }
        }

        ///데이터를 내보냅니다.
        private void Exporting()
        {
            if (_ViewModel == null)
                return;
            ExportFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // The time stamp down to the second gives each export a distinct default name. The
            // dialog's DefaultExt adds ".csv".
            ExportFileDialog.FileName = string.Format("열원설비 트랜드 {0:yyyyMMddHHmmss}", DateTime.Now);
            if (ExportFileDialog.ShowDialog() == DialogResult.OK)
            {
                // false overwrites any existing file. Encoding.UTF8 writes a byte-order mark
                // before the Korean text.
                using (var sw = new System.IO.StreamWriter(ExportFileDialog.FileName, false, System.Text.Encoding.UTF8))
                {
                    sw.WriteLine(GetPageTitle());
                    // A lone comma line acts as a blank separator row between CSV sections.
                    sw.WriteLine(",");

                    sw.WriteLine("해당 범위의 트랜드 분석,");
                    sw.WriteLine("처음 가동상태," + this.GetStatusText(_ViewModel.FirstValue) + ",");
                    sw.WriteLine("마지막 가동상태," + this.GetStatusText(_ViewModel.LastValue) + ",");
                    // This summary writes RunningCount, while the on-screen panel's count label
                    // shows Count.
                    sw.WriteLine(string.Format("가동 횟 수,{0},", _ViewModel.RunningCount));
                    sw.WriteLine(string.Format("해당 기간의 가동시간,{0},", _ViewModel.RunTime));
                    sw.WriteLine(string.Format("계측 횟 수,{0},", _ViewModel.Count));

                    sw.WriteLine(",");
                    sw.WriteLine("열원설비 트랜드,");

                    // The header of the time column follows the range choice of the last search:
                    // time for daily and custom ranges, day for monthly, month for yearly.
                    if (_searchedRangeIndex == 0)
                    {
                        sw.WriteLine("시간,가동상태");
                    }
                    else if (_searchedRangeIndex == 1)
                    {
                        sw.WriteLine("일,가동상태");
                    }
                    else if (_searchedRangeIndex == 2)
                    {
                        sw.WriteLine("월,가동상태");
                    }
                    else if (_searchedRangeIndex == 3)
                    {
                        sw.WriteLine("시간,가동상태");
                    }

                    for (int i = 0; i < _ViewModel.PointValues.Count; i++)
                    {
                        var exportLine = new System.Text.StringBuilder();
                        exportLine.Append(_ViewModel.PointValues[i].Name + ",");
                        // Each data row is the point's Name followed by its running or stopped
                        // text, in the same order as the chart and the table.
                        exportLine.Append(this.GetStatusText(_ViewModel.PointValues[i].Value) ?? "");

                        sw.WriteLine(exportLine.ToString());
                    }
                }
                // The alarm log entry and the confirmation message run only after the file has
                // been written and closed. If the dialog is cancelled, nothing is written or
                // reported.
                Program.AlarmManager.Report(
                    this, AlarmSource.DataExport, AlarmLevel.Information,
                    "'" + ExportFileDialog.FileName + "' 파일을 저장했습니다."
                );
                AppMessageBox.Show("저장했습니다.", "내보내기", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        ///페이지 제목을 가져옵니다.
        private string GetPageTitle()
        {
            if (_searchedRangeIndex == 0)
            {
                // Each title ends with a comma so that it fills a single CSV cell followed by an
                // empty one.
                return string.Format("{0} ({1:yyyy년 M월 d일}),", PageTitle.Text, _FromTime);
            }
            if (_searchedRangeIndex == 1)
            {
                return string.Format("{0} ({1:yyyy년 M월}),", PageTitle.Text, _FromTime);
            }
            if (_searchedRangeIndex == 2)
            {
                return string.Format("{0} ({1:yyyy년}),", PageTitle.Text, _FromTime);
            }
            // Custom ranges print the raw exclusive end. A one-day range therefore shows 00:00 on
            // the chosen day to 00:00 on the next day.
            return string.Format("{0} ({1:yyyy-MM-dd HH:mm} ~ {2:yyyy-MM-dd HH:mm}),", PageTitle.Text, _FromTime, _ToTime);
        }

        #endregion

        #region 외부 코드

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, then lets the base Form dispose its
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-created controls. The handlers above refer to them by these names, such as
        /// Ranges, Buildings, Equipments, Years, Monthes, TrendChart and TrendTable.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label PageTitle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.DataVisualization.Charting.Chart TrendChart;
        private System.Windows.Forms.Panel panel3;
        private ValueLabel Count;
        private ValueLabel RunTime;
        private ValueLabel Uptime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.ListView TrendTable;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ToolStrip SearchToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox Ranges;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripComboBox Buildings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox Equipments;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel6;
        /// <summary>
        /// The "~" label between the two date pickers. It is visible only in custom-range mode.
        /// </summary>
        private System.Windows.Forms.ToolStripLabel Wave;
        private System.Windows.Forms.ToolStripComboBox Years;
        private System.Windows.Forms.ToolStripComboBox Monthes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton Search;
        private System.Windows.Forms.ToolStripButton Export;
        private System.Windows.Forms.ToolStripLabel Alert;
        private System.Windows.Forms.Label FirstValue;
        private System.Windows.Forms.Label LastValue;
        /// <summary>
        /// Set up in the designer with a csv default extension and a CSV-only filter.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog ExportFileDialog;
        private IContainer components;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            var legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            var series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            var title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MelroLix.EquipmentTrendForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.PageTitle = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.TrendChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panel3 = new System.Windows.Forms.Panel();
            this.LastValue = new System.Windows.Forms.Label();
            this.FirstValue = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.TrendTable = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.SearchToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.Ranges = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.Buildings = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.Equipments = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
            this.Wave = new System.Windows.Forms.ToolStripLabel();
            this.Years = new System.Windows.Forms.ToolStripComboBox();
            this.Monthes = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Search = new System.Windows.Forms.ToolStripButton();
            this.Export = new System.Windows.Forms.ToolStripButton();
            this.Alert = new System.Windows.Forms.ToolStripLabel();
            this.ExportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.Count = new MelroLix.ValueLabel();
            this.RunTime = new MelroLix.ValueLabel();
            this.Uptime = new MelroLix.ValueLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.TrendChart).BeginInit();
            this.panel3.SuspendLayout();
            this.SearchToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.PageTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 15);
            this.tableLayoutPanel1.Margin = new Padding(3, 4, 3, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1072, 691);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // PageTitle
            // 
            this.PageTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.PageTitle.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.PageTitle.Image = global::MelroLix.Properties.Resources.icons8_combo_chart_24;
            this.PageTitle.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.PageTitle.Location = new System.Drawing.Point(3, 0);
            this.PageTitle.Name = "PageTitle";
            this.PageTitle.Size = new System.Drawing.Size(190, 33);
            this.PageTitle.TabIndex = 2;
            this.PageTitle.Text = "열원설비 트렌드";
            this.PageTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tableLayoutPanel2);
            this.panel2.Controls.Add(this.SearchToolStrip);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 45);
            this.panel2.Margin = new Padding(3, 12, 3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1066, 642);
            this.panel2.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.TrendChart, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.TrendTable, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 47);
            this.tableLayoutPanel2.Margin = new Padding(3, 4, 3, 4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1066, 595);
            this.tableLayoutPanel2.TabIndex = 15;
            // 
            // TrendChart
            // 
            this.TrendChart.BorderlineColor = System.Drawing.SystemColors.ControlLight;
            this.TrendChart.BorderlineDashStyle = ChartDashStyle.Solid;
            chartArea1.AxisX.IsStartedFromZero = false;
            chartArea1.AxisX.LabelStyle.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.Title = "시간";
            chartArea1.AxisX.TitleFont = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            chartArea1.AxisY.LabelStyle.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            chartArea1.AxisY.LabelStyle.Format = "{N1}";
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.Maximum = 3D;
            chartArea1.AxisY.Minimum = -1D;
            chartArea1.AxisY.Title = "가동상태";
            chartArea1.AxisY.TitleFont = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            chartArea1.Name = "ChartArea1";
            this.TrendChart.ChartAreas.Add(chartArea1);
            this.TrendChart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Alignment = StringAlignment.Center;
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend1.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            legend1.IsTextAutoFit = false;
            legend1.Name = "Legend1";
            this.TrendChart.Legends.Add(legend1);
            this.TrendChart.Location = new System.Drawing.Point(296, 0);
            this.TrendChart.Margin = new Padding(3, 0, 3, 0);
            this.TrendChart.Name = "TrendChart";
            series1.BorderDashStyle = ChartDashStyle.NotSet;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(99)))), ((int)(((byte)(132)))));
            series1.EmptyPointStyle.Color = System.Drawing.Color.Transparent;
            series1.Font = new Font("Consolas", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            series1.LabelFormat = "{N0}";
            series1.Legend = "Legend1";
            series1.MarkerSize = 7;
            series1.MarkerStyle = MarkerStyle.Square;
            series1.Name = "가동상태";
            series1.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N0}";
            series1.XValueType = ChartValueType.String;
            this.TrendChart.Series.Add(series1);
            this.TrendChart.Size = new System.Drawing.Size(464, 595);
            this.TrendChart.TabIndex = 3;
            this.TrendChart.Text = "chart1";
            title1.Font = new Font("맑은 고딕", 9.75F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold)))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.Name = "Title1";
            title1.Text = "열원설비 트랜드";
            this.TrendChart.Titles.Add(title1);
            this.TrendChart.MouseMove += new MouseEventHandler(this.TrendChart_MouseMove);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.panel3.Controls.Add(this.LastValue);
            this.panel3.Controls.Add(this.FirstValue);
            this.panel3.Controls.Add(this.Count);
            this.panel3.Controls.Add(this.RunTime);
            this.panel3.Controls.Add(this.Uptime);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.label62);
            this.panel3.Controls.Add(this.label74);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new Padding(0, 0, 3, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(290, 595);
            this.panel3.TabIndex = 0;
            // 
            // LastValue
            // 
            this.LastValue.Font = new Font("맑은 고딕", 21.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.LastValue.Location = new System.Drawing.Point(5, 175);
            this.LastValue.Name = "LastValue";
            this.LastValue.Padding = new Padding(7, 0, 0, 0);
            this.LastValue.Size = new System.Drawing.Size(280, 53);
            this.LastValue.TabIndex = 7;
            this.LastValue.Text = "-";
            this.LastValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FirstValue
            // 
            this.FirstValue.Font = new Font("맑은 고딕", 21.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.FirstValue.Location = new System.Drawing.Point(5, 81);
            this.FirstValue.Name = "FirstValue";
            this.FirstValue.Padding = new Padding(7, 0, 0, 0);
            this.FirstValue.Size = new System.Drawing.Size(280, 53);
            this.FirstValue.TabIndex = 6;
            this.FirstValue.Text = "-";
            this.FirstValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label4.Location = new System.Drawing.Point(18, 440);
            this.label4.Margin = new Padding(8, 24, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 17);
            this.label4.TabIndex = 4;
            this.label4.Text = "계측 횟 수";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label3.Location = new System.Drawing.Point(18, 346);
            this.label3.Margin = new Padding(8, 24, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(135, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "해당 기간의 가동시간";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label2.Location = new System.Drawing.Point(18, 252);
            this.label2.Margin = new Padding(8, 24, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(122, 17);
            this.label2.TabIndex = 4;
            this.label2.Text = "해당 기간의 가동률";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label1.Location = new System.Drawing.Point(18, 158);
            this.label1.Margin = new Padding(8, 24, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 17);
            this.label1.TabIndex = 4;
            this.label1.Text = "마지막 가동상태";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.label62.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label62.Location = new System.Drawing.Point(18, 64);
            this.label62.Margin = new Padding(8, 0, 3, 0);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(91, 17);
            this.label62.TabIndex = 4;
            this.label62.Text = "처음 가동상태";
            // 
            // label74
            // 
            this.label74.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.label74.BackColor = System.Drawing.Color.Transparent;
            this.label74.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label74.ForeColor = System.Drawing.Color.White;
            this.label74.Location = new System.Drawing.Point(5, 5);
            this.label74.Margin = new Padding(5, 5, 5, 0);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(280, 28);
            this.label74.TabIndex = 1;
            this.label74.Text = "해당 기간의 트랜드 분석";
            this.label74.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // TrendTable
            // 
            this.TrendTable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TrendTable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.TrendTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TrendTable.FullRowSelect = true;
            this.TrendTable.HideSelection = false;
            this.TrendTable.Location = new System.Drawing.Point(766, 0);
            this.TrendTable.Margin = new Padding(3, 0, 0, 0);
            this.TrendTable.MultiSelect = false;
            this.TrendTable.Name = "TrendTable";
            this.TrendTable.Size = new System.Drawing.Size(300, 595);
            this.TrendTable.TabIndex = 4;
            this.TrendTable.UseCompatibleStateImageBehavior = false;
            this.TrendTable.View = System.Windows.Forms.View.Details;
            this.TrendTable.SelectedIndexChanged += new EventHandler(this.TrendTable_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "날짜";
            this.columnHeader1.Width = 90;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "시간";
            this.columnHeader2.Width = 70;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "계측 값";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader3.Width = 120;
            // 
            // SearchToolStrip
            // 
            this.SearchToolStrip.AllowMerge = false;
            this.SearchToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.SearchToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.Ranges,
            this.toolStripSeparator2,
            this.toolStripLabel3,
            this.Buildings,
            this.toolStripSeparator4,
            this.toolStripLabel1,
            this.Equipments,
            this.toolStripSeparator3,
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
            this.SearchToolStrip.Padding = new Padding(15, 12, 15, 12);
            this.SearchToolStrip.Size = new System.Drawing.Size(1066, 47);
            this.SearchToolStrip.TabIndex = 14;
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Font = new Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.toolStripLabel2.Margin = new Padding(3, 1, 3, 2);
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(31, 20);
            this.toolStripLabel2.Text = "구분";
            // 
            // Ranges
            // 
            this.Ranges.AutoSize = false;
            this.Ranges.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Ranges.Items.AddRange(new object[] {
            "일별",
            "월별",
            "년별",
            "기간"});
            this.Ranges.Name = "Ranges";
            this.Ranges.Size = new System.Drawing.Size(63, 23);
            this.Ranges.SelectedIndexChanged += new EventHandler(this.Ranges_SelectedIndexChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new Padding(3, 0, 3, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.toolStripLabel3.Margin = new Padding(3, 1, 3, 2);
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(31, 20);
            this.toolStripLabel3.Text = "건물";
            // 
            // Buildings
            // 
            this.Buildings.AutoSize = false;
            this.Buildings.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Buildings.Margin = new Padding(3, 0, 3, 0);
            this.Buildings.Name = "Buildings";
            this.Buildings.Size = new System.Drawing.Size(180, 23);
            this.Buildings.DropDown += new EventHandler(this.Buildings_DropDown);
            this.Buildings.SelectedIndexChanged += new EventHandler(this.Buildings_SelectedIndexChanged);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Margin = new Padding(3, 0, 3, 0);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.toolStripLabel1.Margin = new Padding(3, 1, 3, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(55, 20);
            this.toolStripLabel1.Text = "열원설비";
            // 
            // Equipments
            // 
            this.Equipments.AutoSize = false;
            this.Equipments.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Equipments.DropDownWidth = 180;
            this.Equipments.Name = "Equipments";
            this.Equipments.Size = new System.Drawing.Size(180, 23);
            this.Equipments.DropDown += new EventHandler(this.Equipments_DropDown);
            this.Equipments.SelectedIndexChanged += new EventHandler(this.Equipments_SelectedIndexChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new Padding(3, 0, 3, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripLabel6
            // 
            this.toolStripLabel6.Font = new Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.toolStripLabel6.Margin = new Padding(3, 1, 3, 2);
            this.toolStripLabel6.Name = "toolStripLabel6";
            this.toolStripLabel6.Size = new System.Drawing.Size(31, 20);
            this.toolStripLabel6.Text = "날짜";
            // 
            // Wave
            // 
            this.Wave.Margin = new Padding(3, 1, 3, 2);
            this.Wave.Name = "Wave";
            this.Wave.Size = new System.Drawing.Size(15, 20);
            this.Wave.Text = "~";
            // 
            // Years
            // 
            this.Years.AutoSize = false;
            this.Years.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Years.Margin = new Padding(3, 0, 3, 0);
            this.Years.Name = "Years";
            this.Years.Size = new System.Drawing.Size(63, 23);
            // 
            // Monthes
            // 
            this.Monthes.AutoSize = false;
            this.Monthes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Monthes.Margin = new Padding(3, 0, 3, 0);
            this.Monthes.Name = "Monthes";
            this.Monthes.Size = new System.Drawing.Size(56, 23);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new Padding(3, 0, 3, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // Search
            // 
            this.Search.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.Search.Image = global::MelroLix.Properties.Resources.Search_glyph71GrayNoHalo_16x;
            this.Search.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Search.Margin = new Padding(3, 1, 3, 2);
            this.Search.Name = "Search";
            this.Search.Size = new System.Drawing.Size(51, 20);
            this.Search.Text = "조회";
            this.Search.Click += new EventHandler(this.Search_Click);
            // 
            // Export
            // 
            this.Export.Alignment = ToolStripItemAlignment.Right;
            this.Export.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.Export.Image = global::MelroLix.Properties.Resources.ASX_TransferDownload_blue_16x;
            this.Export.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Export.Margin = new Padding(3, 1, 3, 2);
            this.Export.Name = "Export";
            this.Export.Size = new System.Drawing.Size(75, 20);
            this.Export.Text = "내보내기";
            this.Export.Click += new EventHandler(this.Export_Click);
            // 
            // Alert
            // 
            this.Alert.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.Alert.ForeColor = System.Drawing.Color.Maroon;
            this.Alert.Image = global::MelroLix.Properties.Resources.StatusWarning_16x;
            this.Alert.LinkColor = System.Drawing.Color.Maroon;
            this.Alert.Margin = new Padding(3, 1, 3, 2);
            this.Alert.Name = "Alert";
            this.Alert.Size = new System.Drawing.Size(178, 16);
            this.Alert.Text = "등록된 열원설비가 없습니다.";
            this.Alert.Visible = false;
            this.Alert.VisitedLinkColor = System.Drawing.Color.Maroon;
            // 
            // ExportFileDialog
            // 
            this.ExportFileDialog.DefaultExt = "csv";
            this.ExportFileDialog.Filter = "CSV (쉼표로 분리) (*.csv)|*.csv";
            // 
            // Count
            // 
            this.Count.ActualValue = null;
            this.Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.Count.Font = new Font("Consolas", 24F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Count.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Count.Location = new System.Drawing.Point(5, 457);
            this.Count.Margin = new Padding(0);
            this.Count.Name = "Count";
            this.Count.Size = new System.Drawing.Size(280, 53);
            this.Count.StringFormat = "N0";
            this.Count.TabIndex = 5;
            this.Count.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Count.Unit = "";
            // 
            // RunTime
            // 
            this.RunTime.ActualValue = null;
            this.RunTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.RunTime.Font = new Font("Consolas", 24F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.RunTime.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.RunTime.Location = new System.Drawing.Point(5, 363);
            this.RunTime.Margin = new Padding(0);
            this.RunTime.Name = "RunTime";
            this.RunTime.Size = new System.Drawing.Size(280, 53);
            this.RunTime.StringFormat = "N1";
            this.RunTime.TabIndex = 5;
            this.RunTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RunTime.Unit = "시간";
            // 
            // Uptime
            // 
            this.Uptime.ActualValue = null;
            this.Uptime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.Uptime.Font = new Font("Consolas", 24F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Uptime.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Uptime.Location = new System.Drawing.Point(5, 269);
            this.Uptime.Margin = new Padding(0);
            this.Uptime.Name = "Uptime";
            this.Uptime.Size = new System.Drawing.Size(280, 53);
            this.Uptime.StringFormat = "N1";
            this.Uptime.TabIndex = 5;
            this.Uptime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Uptime.Unit = "%";
            // 
            // EquipmentTrendForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1096, 721);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "EquipmentTrendForm";
            this.Text = "열원설비 트랜드";
            this.FormClosing += new FormClosingEventHandler(this.EquipmentTrendForm_FormClosing);
            this.Shown += new EventHandler(this.EquipmentTrendForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrendChart)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.SearchToolStrip.ResumeLayout(false);
            this.SearchToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }

}
