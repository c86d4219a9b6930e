/*
 * Shows the heat output of one fuel cell over a single day, a month, a year or a custom date
 * range. The path is: Shown sets defaults and calls Searching. Searching turns the Ranges index (0
 * day, 1 month, 2 year, 3 range) into the half-open span _fromTime to _toTime and builds a view
 * model for the selected building and fuel cell. From that one view model it fills the summary
 * labels, the chart series and the table rows. Exporting later writes the same view model to a
 * comma-separated file. Several methods branch on the Ranges index, so their four cases must stay
 * in step.
 */
using MelroLix.ViewModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MelroLix
{
    public partial class FuelCellCalorieTrendForm : Form
    {
        /// <summary>
        /// Built in code by InitializeDatePicker rather than by the designer. It is the only date
        /// in range 0 and the start date in range 3.
        /// </summary>
        private DateTimePicker StartDatePicker;
        /// <summary>
        /// End day of range 3, counted inclusively because CalculateDateRange adds one day to it.
        /// </summary>
        private DateTimePicker EndDatePicker;
        /// <summary>
        /// Backing list for Years, holding BaseYear through BaseYear + 100, which is 101 entries.
        /// </summary>
        private List<CustomValue> _yearsDataSource = null;
        private List<CustomValue> _monthesDataSource = null;
        /// <summary>
        /// Inclusive start of the searched span; _toTime below is its exclusive end. Both are set
        /// by CalculateDateRange and reused for the chart title and the export title.
        /// </summary>
        private DateTime _fromTime;
        private DateTime _toTime;
        // Range mode of the search that built _viewModel; the export is labelled by it.
        private int _searchedRangeIndex;
        /// <summary>
        /// Result of the most recent successful search; Exporting reads it rather than querying
        /// again.
        /// </summary>
        private FuelCellCalorieTrendViewModel _viewModel;
        public FuelCellCalorieTrendForm()
        {
            InitializeComponent();
            // Pins the third column of tableLayoutPanel2, the one holding TrendTable, to 520
            // pixels so the five table columns fit.
            tableLayoutPanel2.ColumnStyles[2].SizeType = SizeType.Absolute;
            tableLayoutPanel2.ColumnStyles[2].Width = 520;
            ChartHelper.PrepareAll(this);
            // Must run before any search, because BindDataToTable gives each row five cells and
            // the designer only defines three columns.
            InitializeCorrectionColumns();
            // The pickers must exist before Shown sets Ranges, since Ranges_SelectedIndexChanged
            // changes their visibility and bounds.
            InitializeDatePicker();
            InitializeYearAndMonth();
            // Binding Buildings raises its SelectedIndexChanged, which fills FuelCells through
            // InitializeSystems and enables Search.
            InitializeBuildings();
        }

        private void InitializeCorrectionColumns()
        {
            // Guards against adding the two extra columns twice if this runs again.
            if (!TrendTable.Columns.ContainsKey("ReceivedValueColumn"))
            {
                TrendTable.Columns.Add("원본 수신값", 120).Name = "ReceivedValueColumn";
                TrendTable.Columns.Add("상태", 110).Name = "CorrectionStateColumn";
            }
        }

        private void FuelCellCalorieTrendForm_Shown(object sender, EventArgs e)
        {
            // Raises Ranges_SelectedIndexChanged, so the form opens in single-day mode with only
            // StartDatePicker shown.
            Ranges.SelectedIndex = 0;
            // Matches against CustomValue.Value, so today's year is found only if it lies within
            // BaseYear to BaseYear + 100.
            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Monthes.ComboBox.SelectedValue = DateTime.Today.Month;
            // Runs after the defaults are set, because CalculateDateRange reads these controls.
            Searching();
        }

        private void FuelCellCalorieTrendForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // These handlers were attached in code in InitializeDatePicker, so they are detached
            // here as well.
            StartDatePicker.ValueChanged -= StartDatePicker_ValueChanged;
            EndDatePicker.ValueChanged -= EndDatePicker_ValueChanged;
        }

        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker dtp = sender as DateTimePicker;
            // Each picker bounds the other, keeping start no later than end. For example, choosing
            // day D as the start makes D the earliest day the end picker accepts.
            EndDatePicker.MinDate = dtp.Value;
        }

        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker dtp = sender as DateTimePicker;
            StartDatePicker.MaxDate = dtp.Value;
        }

        private void Ranges_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox combo = sender as ToolStripComboBox;
            // Day mode clears the bounds the cross-linked ValueChanged handlers may have set in
            // range mode: the end picker's lower limit is reset and the start is capped at today.
            if (combo.SelectedIndex == 0)
            {
                StartDatePicker.Visible = true;
                EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;
                StartDatePicker.MaxDate = DateTime.Today;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = false;
                Monthes.Visible = false;
            }
            else if (combo.SelectedIndex == 1)
            {
                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = true;
            }
            else if (combo.SelectedIndex == 2)
            {
                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = false;
            }
            else if (combo.SelectedIndex == 3)
            {
                // Range mode shows both pickers with the Wave label between them.
                StartDatePicker.Visible = true;
                Wave.Visible = true;
                EndDatePicker.Visible = true;
                Years.Visible = false;
                Monthes.Visible = false;
            }
        }

        /// <summary>
        /// Widens the drop-down list to the longest building name. It starts from the current
        /// width, so the list only grows and never shrinks.
        /// </summary>
        private void Buildings_DropDown(object sender, EventArgs e)
        {
            ToolStripComboBox combo = sender as ToolStripComboBox;
            int widest = combo.DropDownWidth;
            Graphics g = combo.ComboBox.CreateGraphics();
            Font font = combo.Font;
            // Scrollbar room is added to each measured width only when the items exceed
            // MaxDropDownItems and a scrollbar will appear.
            int vertScrollBarWidth = (combo.Items.Count > combo.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;
            foreach (Building item in combo.Items)
            {
                int tempWidth = (int)g.MeasureString(item.BuildingName, font).Width + vertScrollBarWidth;
                if (widest < tempWidth)
                    widest = tempWidth;
            }
            g.Dispose();
            combo.DropDownWidth = widest;
        }

        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox combo = sender as ToolStripComboBox;
            Graphics g = combo.ComboBox.CreateGraphics();
            Font font = combo.Font;
            Building item = (Building)combo.SelectedItem;
            if (item != null)
                combo.Width = (int)g.MeasureString(item.BuildingName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
            g.Dispose();

            // A new building reloads the fuel cell list, which in turn decides whether Search is
            // enabled.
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

        /// <summary>
        /// Same widening as Buildings_DropDown, starting from the designer's 200-pixel drop-down
        /// width.
        /// </summary>
        private void FuelCells_DropDown(object sender, EventArgs e)
        {
            ToolStripComboBox combo = sender as ToolStripComboBox;
            int widest = combo.DropDownWidth;
            Graphics g = combo.ComboBox.CreateGraphics();
            Font font = combo.Font;
            int vertScrollBarWidth = (combo.Items.Count > combo.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;
            foreach (FuelCell item in combo.Items)
            {
                int tempWidth = (int)g.MeasureString(item.FuelCellName, font).Width + vertScrollBarWidth;
                if (widest < tempWidth)
                    widest = tempWidth;
            }
            g.Dispose();
            combo.DropDownWidth = widest;
        }

        private void FuelCells_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox combo = sender as ToolStripComboBox;
            Graphics g = combo.ComboBox.CreateGraphics();
            Font font = combo.Font;
            FuelCell item = (FuelCell)combo.SelectedItem;
            if (item != null)
                combo.Width = (int)g.MeasureString(item.FuelCellName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
            g.Dispose();
        }

        private void TrendChart_MouseMove(object sender, MouseEventArgs e)
        {
            TrendChart.HitTest(e.X, e.Y);
            Point mousePosition = new Point(e.X, e.Y);
            // Moves the chart's X cursor to the mouse position; true rounds it to the nearest axis
            // boundary.
            TrendChart.ChartAreas[0].CursorX.SetCursorPixelPosition(mousePosition, true);
        }

        private void TrendTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView list = sender as ListView;
            if (list.SelectedIndices.Count > 0)
            {
                int selectedIndex = list.SelectedIndices[0];
                // Series points use string X values, so each point's X is its 1-based position.
                // Table row i and point i + 1 come from the same PointValues entry, so selecting
                // the third row (index 2) puts the cursor on X = 3.
                TrendChart.ChartAreas[0].CursorX.Position = selectedIndex + 1;
            }
        }

        private void InitializeDatePicker()
        {
            StartDatePicker = new DateTimePicker()
            {
                Name = "StartDatePicker",
                Value = DateTime.Today,
                Width = 170
            };
            StartDatePicker.ValueChanged += new System.EventHandler(StartDatePicker_ValueChanged);

            EndDatePicker = new DateTimePicker()
            {
                Name = "EndDatePicker",
                Value = DateTime.Today,
                Width = 170
            };
            EndDatePicker.ValueChanged += new System.EventHandler(EndDatePicker_ValueChanged);

            // Capping both pickers at today keeps future days out of every range.
            StartDatePicker.MaxDate = DateTime.Today;
            EndDatePicker.MaxDate = DateTime.Today;

            // The designer strip has Wave at index 10. Inserting here pushes Wave to 11, so
            // inserting at 12 lands after Wave, giving the order: start picker, Wave, end picker,
            // Years. Reversing the two inserts would change the positions.
            SearchToolStrip.Items.Insert(10, new ToolStripControlHost(StartDatePicker));
            SearchToolStrip.Items.Insert(12, new ToolStripControlHost(EndDatePicker));
        }
        private void InitializeYearAndMonth()
        {
            int baseYear = Program.SettingsManager.Settings.BaseYear;
            int lastYear = baseYear + 100;
            _yearsDataSource = new List<CustomValue>();
            for (int year = baseYear; year <= lastYear; year++)
                _yearsDataSource.Add(new CustomValue() { Name = Helper.YearToString(year), Value = year });

            _monthesDataSource = new List<CustomValue>();
            for (int month = 1; month <= 12; month++)
                _monthesDataSource.Add(new CustomValue() { Name = Helper.MonthToShortString(month), Value = month });

            // CalculateDateRange casts SelectedItem to CustomValue, while Shown selects by the int
            // in ValueMember.
            Years.ComboBox.DataSource = _yearsDataSource;
            Years.ComboBox.DisplayMember = "Name";
            Years.ComboBox.ValueMember = "Value";

            Monthes.ComboBox.DataSource = _monthesDataSource;
            Monthes.ComboBox.DisplayMember = "Name";
            Monthes.ComboBox.ValueMember = "Value";
        }

        private void InitializeBuildings()
        {
            Buildings.ComboBox.DataSource = FuelCellCalorieTrendViewModel.GetBuildings();
            Buildings.ComboBox.DisplayMember = "BuildingName";
            // Binding by BuildingId lets a stored building in settings be selected by its Guid.
            Buildings.ComboBox.ValueMember = "BuildingId";
            if (Buildings.Items.Count > 0 && Program.SettingsManager.Settings.BuildingId != Guid.Empty)
                Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;

            // With no buildings, the fuel cell list is never filled, so Search stays disabled and
            // the warning stays shown.
            if (Buildings.Items.Count == 0)
            {
                Search.Enabled = false;
                Alert.Visible = true;
                Alert.Text = "등록된 건물이 없습니다.";
            }
        }

        /// <summary>
        /// Rebinds the fuel cell list only when a building is selected; otherwise the previous list
        /// stays. Search is then enabled exactly when at least one fuel cell is listed, replacing
        /// whatever InitializeBuildings set.
        /// </summary>
        private void InitializeSystems()
        {
            Building building = (Building)Buildings.SelectedItem;
            if (building != null)
            {
                FuelCells.ComboBox.DataSource = FuelCellCalorieTrendViewModel.GetFuelCells(building.BuildingId);
                FuelCells.ComboBox.DisplayMember = "FuelCellName";
                FuelCells.ComboBox.ValueMember = "FuelCellId";
            }

            if (FuelCells.Items.Count == 0)
            {
                Search.Enabled = false;
                Alert.Visible = true;
                Alert.Text = "등록된 연료전지 시스템이 없습니다.";
            }
            else
            {
                Search.Enabled = true;
                Alert.Visible = false;
            }
        }
        private void ClearChartData()
        {
            // Keeps the series objects, because BindDataToChart reuses Series[0] and only replaces
            // its points.
            foreach (Series series in TrendChart.Series)
                series.Points.Clear();
        }

        /// <summary>
        /// Produces a half-open span. Day D gives D 00:00 up to D+1 00:00. Year Y, month M gives
        /// the first of M up to the first of M+1. AddMonths and AddYears carry over into the next
        /// year. In range 3, a start of D and an end of E gives D 00:00 up to E+1 00:00, so day E
        /// is included.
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

        private void BindDataToControl()
        {
            // Each ValueLabel formats its ActualValue with its own StringFormat: N0 for Count and
            // N1 for the rest.
            FirstValue.ActualValue = _viewModel.FirstValue;
            LastValue.ActualValue = _viewModel.LastValue;
            Average.ActualValue = _viewModel.Average;
            Difference.ActualValue = _viewModel.Difference;
            Count.ActualValue = _viewModel.Count;
        }

        private void BindDataToChart()
        {
            FuelCell fuelCell = (FuelCell)FuelCells.SelectedItem;
            TrendChart.ChartAreas[0].AxisX.Title = Translation.Time;
            TrendChart.ChartAreas[0].AxisY.Title = Translation.HeatOutput + " (kcal)";
            // In range mode the end is shown as _toTime minus one second, so the title names the
            // last included day rather than the exclusive next-day boundary.
            string period = "";
            if (Ranges.SelectedIndex == 0) period = Helper.DateToString(_fromTime);
            else if (Ranges.SelectedIndex == 1) period = Helper.YearAndMonthToString(_fromTime);
            else if (Ranges.SelectedIndex == 2) period = Helper.YearToString(_fromTime);
            else period = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));
            TrendChart.Titles[0].Text = Translation.FuelCellHeatTrend + " (" + period + ")";
            // The legend and the #SERIESNAME tooltip token both show the selected fuel cell's
            // name.
            TrendChart.Series[0].Name = fuelCell.FuelCellName;
            TrendChart.Series[0].ToolTip = "#VALX\n#SERIESNAME: #VAL{N1}kcal";
            // Name becomes the string X value and Value the Y value, one point per PointValues
            // entry, in list order.
            TrendChart.Series[0].Points.DataBind(_viewModel.PointValues, "Name", "Value", null);
            ChartHelper.SafeUpdate(TrendChart);
        }

        private void BindDataToTable()
        {
            FuelCell fuelCell = (FuelCell)FuelCells.SelectedItem;
            TrendTable.Items.Clear();
            _viewModel.PointValues.ForEach(f =>
            {
                // Splits Name by position: the first ten characters form the date cell and five
                // characters from index 11 the time cell. Substring throws if a Name is shorter
                // than 16 characters.
                var item = new ListViewItem() { Text = f.Name.Substring(0, 10) };
                item.SubItems.Add(f.Name.Substring(11, 5));
                item.SubItems.Add(string.Format("{0:N3}kcal", f.Value));
                // The originally received value is shown only for corrected points; other rows
                // show a dash.
                item.SubItems.Add(f.Corrected ? string.Format("{0:N3}kcal", f.ReceivedValue) : "-");
                // A corrected point with no stated reason gets the default correction label.
                item.SubItems.Add(f.Corrected ? (f.CorrectionReason ?? "보정") : "정상");
                TrendTable.Items.Add(item);
            }
            );
        }

        /// <summary>
        /// The chart is cleared first, so its old points disappear even when no building or fuel
        /// cell is selected. In that case the labels, the table and _viewModel keep their previous
        /// contents.
        /// </summary>
        private void Searching()
        {
            this.ClearChartData();
            this.CalculateDateRange();

            Building building = (Building)Buildings.SelectedItem;
            FuelCell fuelCell = (FuelCell)FuelCells.SelectedItem;
            if (building != null && fuelCell != null)
            {
                // Summary figures and points all come from this one object, so the labels, the
                // chart and the table always describe the same span.
                this._viewModel = new FuelCellCalorieTrendViewModel(building.BuildingId, this._fromTime, this._toTime, fuelCell.FuelCellId);
                _searchedRangeIndex = Ranges.SelectedIndex;
                this.BindDataToControl();
                this.BindDataToChart();
                this.BindDataToTable();
            }
        }
        /// <summary>
        /// The file layout is: title row, spacer, summary block, spacer, heading, column header,
        /// then one row per point. Each row has the same four fields as the table, but the Name is
        /// left whole instead of split.
        /// </summary>
        private void Exporting()
        {
            if (_viewModel == null)
                return;
            ExportFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // The timestamp in the default name keeps repeated exports from sharing a name; the
            // dialog's DefaultExt adds the csv extension.
            ExportFileDialog.FileName = $"{Translation.FuelCellHeatTrend} {DateTime.Now:yyyyMMddHHmmss}";
            if (ExportFileDialog.ShowDialog() == DialogResult.OK)
            {
                // false overwrites any existing file. The using block closes the file before the
                // alarm and the message box.
                using (var writer = new StreamWriter(ExportFileDialog.FileName, false, Encoding.UTF8))
                {
                    writer.WriteLine(GetPageTitle());
                    // A lone comma acts as an empty spacer row.
                    writer.WriteLine(",");
                    writer.WriteLine(Translation.TrendAnalysisForPeriod + ",");
                    writer.WriteLine($"{Translation.FirstValue},{_viewModel.FirstValue},");
                    writer.WriteLine($"{Translation.LastValue},{_viewModel.LastValue},");
                    writer.WriteLine($"{Translation.Average},{_viewModel.Average},");
                    writer.WriteLine($"{Translation.Difference},{_viewModel.Difference},");
                    writer.WriteLine($"{Translation.NumberOfValues},{_viewModel.Count},");
                    writer.WriteLine(",");
                    writer.WriteLine(Translation.FuelCellHeatTrend + ",");
                    // Only the first header word depends on the range: time for day and range, day
                    // for month, month for year.
                    if (_searchedRangeIndex == 0)
                        writer.WriteLine(Translation.Time + "," + Translation.HeatOutput + ",원본 수신값,상태");
                    else if (_searchedRangeIndex == 1)
                        writer.WriteLine(Translation.Day + "," + Translation.HeatOutput + ",원본 수신값,상태");
                    else if (_searchedRangeIndex == 2)
                        writer.WriteLine(Translation.Month + "," + Translation.HeatOutput + ",원본 수신값,상태");
                    else if (_searchedRangeIndex == 3)
                        writer.WriteLine(Translation.Time + "," + Translation.HeatOutput + ",원본 수신값,상태");
                    for (int i = 0; i < _viewModel.PointValues.Count; i++)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append(_viewModel.PointValues[i].Name + ",");
                        // Written with default formatting rather than the table's N3 pattern, so
                        // no grouping separators are inserted among the comma-separated fields.
                        sb.Append($"{_viewModel.PointValues[i].Value},");
                        sb.Append((_viewModel.PointValues[i].Corrected ? _viewModel.PointValues[i].ReceivedValue.ToString() : "-") + ",");
                        sb.Append((_viewModel.PointValues[i].Corrected ? (_viewModel.PointValues[i].CorrectionReason ?? "보정") : "정상"));
                        writer.WriteLine(sb.ToString());
                    }
                }
                // The saved path is recorded through the alarm manager before the user is told the
                // save succeeded.
                Program.AlarmManager.Report(this, AlarmSource.DataExport, AlarmLevel.Information, Translation.FileSave + " : '" + ExportFileDialog.FileName + "'");
                AppMessageBox.Show(Translation.FileSave, Translation.LogSource11, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Builds the period text with the same rules as BindDataToChart, so the file and the chart
        /// title agree.
        /// </summary>
        private string GetPageTitle()
        {
            string period = "";
            if (_searchedRangeIndex == 0) period = Helper.DateToString(_fromTime);
            else if (_searchedRangeIndex == 1) period = Helper.YearAndMonthToString(_fromTime);
            else if (_searchedRangeIndex == 2) period = Helper.YearToString(_fromTime);
            else period = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));
            // The trailing comma closes the title as its own cell.
            return PageTitle.Text + " (" + period + "),";
        }
    }

    partial class FuelCellCalorieTrendForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FuelCellCalorieTrendForm));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.PageTitle = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.TrendChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panel3 = new System.Windows.Forms.Panel();
            this.Count = new MelroLix.ValueLabel();
            this.Difference = new MelroLix.ValueLabel();
            this.Average = new MelroLix.ValueLabel();
            this.LastValue = new MelroLix.ValueLabel();
            this.FirstValue = new MelroLix.ValueLabel();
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
            this.FuelCells = new System.Windows.Forms.ToolStripComboBox();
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
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrendChart)).BeginInit();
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
            this.tableLayoutPanel2.Controls.Add(this.TrendChart, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.TrendTable, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // TrendChart
            // 
            this.TrendChart.BorderlineColor = System.Drawing.SystemColors.ControlLight;
            this.TrendChart.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.AxisX.IsStartedFromZero = false;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.Title = "시간";
            chartArea1.AxisX.TitleFont = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            chartArea1.AxisY.LabelStyle.Format = "{N1}";
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.Title = "열량 (kcal)";
            chartArea1.AxisY.TitleFont = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            chartArea1.Name = "ChartArea1";
            this.TrendChart.ChartAreas.Add(chartArea1);
            resources.ApplyResources(this.TrendChart, "TrendChart");
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend1.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            legend1.IsTextAutoFit = false;
            legend1.Name = "Legend1";
            this.TrendChart.Legends.Add(legend1);
            this.TrendChart.Name = "TrendChart";
            series1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            series1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(148)))), ((int)(((byte)(120)))));
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            series1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(192)))), ((int)(((byte)(156)))));
            series1.EmptyPointStyle.Color = System.Drawing.Color.Transparent;
            series1.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series1.LabelFormat = "{N1}kcal";
            series1.Legend = "Legend1";
            series1.MarkerColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(148)))), ((int)(((byte)(120)))));
            series1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series1.Name = "연료전지 열량";
            series1.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}";
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            this.TrendChart.Series.Add(series1);
            title1.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.Name = "Title1";
            title1.Text = "연료전지 생산 열량 트랜드";
            this.TrendChart.Titles.Add(title1);
            this.TrendChart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TrendChart_MouseMove);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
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
            this.panel3.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.panel3.Name = "panel3";
            // 
            // Count
            // 
            this.Count.ActualValue = null;
            this.Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            resources.ApplyResources(this.Count, "Count");
            this.Count.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Count.Name = "Count";
            this.Count.StringFormat = "N0";
            this.Count.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Difference
            // 
            this.Difference.ActualValue = null;
            this.Difference.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            resources.ApplyResources(this.Difference, "Difference");
            this.Difference.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Difference.Name = "Difference";
            this.Difference.StringFormat = "N1";
            this.Difference.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Average
            // 
            this.Average.ActualValue = null;
            this.Average.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            resources.ApplyResources(this.Average, "Average");
            this.Average.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Average.Name = "Average";
            this.Average.StringFormat = "N1";
            this.Average.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LastValue
            // 
            this.LastValue.ActualValue = null;
            this.LastValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            resources.ApplyResources(this.LastValue, "LastValue");
            this.LastValue.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.LastValue.Name = "LastValue";
            this.LastValue.StringFormat = "N1";
            this.LastValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FirstValue
            // 
            this.FirstValue.ActualValue = null;
            this.FirstValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            resources.ApplyResources(this.FirstValue, "FirstValue");
            this.FirstValue.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.FirstValue.Name = "FirstValue";
            this.FirstValue.StringFormat = "N1";
            this.FirstValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label1.Name = "label1";
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label62.Name = "label62";
            // 
            // label74
            // 
            resources.ApplyResources(this.label74, "label74");
            this.label74.BackColor = System.Drawing.Color.Transparent;
            this.label74.ForeColor = System.Drawing.Color.White;
            this.label74.Name = "label74";
            // 
            // TrendTable
            // 
            this.TrendTable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TrendTable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            resources.ApplyResources(this.TrendTable, "TrendTable");
            this.TrendTable.FullRowSelect = true;
            this.TrendTable.HideSelection = false;
            this.TrendTable.MultiSelect = false;
            this.TrendTable.Name = "TrendTable";
            this.TrendTable.UseCompatibleStateImageBehavior = false;
            this.TrendTable.View = System.Windows.Forms.View.Details;
            this.TrendTable.SelectedIndexChanged += new System.EventHandler(this.TrendTable_SelectedIndexChanged);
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
            this.SearchToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.SearchToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.toolStripLabel2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            // 
            // Ranges
            // 
            this.Ranges.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ranges.Items.AddRange(new object[] {
            resources.GetString("Ranges.Items"),
            resources.GetString("Ranges.Items1"),
            resources.GetString("Ranges.Items2"),
            resources.GetString("Ranges.Items3")});
            this.Ranges.Name = "Ranges";
            resources.ApplyResources(this.Ranges, "Ranges");
            this.Ranges.SelectedIndexChanged += new System.EventHandler(this.Ranges_SelectedIndexChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel3.Name = "toolStripLabel3";
            resources.ApplyResources(this.toolStripLabel3, "toolStripLabel3");
            // 
            // Buildings
            // 
            this.Buildings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Buildings.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Buildings.Name = "Buildings";
            resources.ApplyResources(this.Buildings, "Buildings");
            this.Buildings.DropDown += new System.EventHandler(this.Buildings_DropDown);
            this.Buildings.SelectedIndexChanged += new System.EventHandler(this.Buildings_SelectedIndexChanged);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // FuelCells
            // 
            this.FuelCells.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FuelCells.DropDownWidth = 200;
            this.FuelCells.Name = "FuelCells";
            resources.ApplyResources(this.FuelCells, "FuelCells");
            this.FuelCells.DropDown += new System.EventHandler(this.FuelCells_DropDown);
            this.FuelCells.SelectedIndexChanged += new System.EventHandler(this.FuelCells_SelectedIndexChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripLabel6
            // 
            this.toolStripLabel6.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel6.Name = "toolStripLabel6";
            resources.ApplyResources(this.toolStripLabel6, "toolStripLabel6");
            // 
            // Wave
            // 
            this.Wave.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Wave.Name = "Wave";
            resources.ApplyResources(this.Wave, "Wave");
            // 
            // Years
            // 
            this.Years.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Years.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Years.Name = "Years";
            resources.ApplyResources(this.Years, "Years");
            // 
            // Monthes
            // 
            this.Monthes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Monthes.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Monthes.Name = "Monthes";
            resources.ApplyResources(this.Monthes, "Monthes");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // Search
            // 
            this.Search.Image = global::MelroLix.Properties.Resources.Search_glyph71GrayNoHalo_16x;
            this.Search.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Search.Name = "Search";
            resources.ApplyResources(this.Search, "Search");
            this.Search.Click += new System.EventHandler(this.Search_Click);
            // 
            // Export
            // 
            this.Export.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.Export.Image = global::MelroLix.Properties.Resources.ASX_TransferDownload_blue_16x;
            this.Export.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Export.Name = "Export";
            resources.ApplyResources(this.Export, "Export");
            this.Export.Click += new System.EventHandler(this.Export_Click);
            // 
            // Alert
            // 
            this.Alert.ForeColor = System.Drawing.Color.Maroon;
            this.Alert.Image = global::MelroLix.Properties.Resources.StatusWarning_16x;
            this.Alert.LinkColor = System.Drawing.Color.Maroon;
            this.Alert.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Alert.Name = "Alert";
            resources.ApplyResources(this.Alert, "Alert");
            this.Alert.VisitedLinkColor = System.Drawing.Color.Maroon;
            // 
            // ExportFileDialog
            // 
            this.ExportFileDialog.DefaultExt = "csv";
            resources.ApplyResources(this.ExportFileDialog, "ExportFileDialog");
            // 
            // FuelCellCalorieTrendForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FuelCellCalorieTrendForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FuelCellCalorieTrendForm_FormClosing);
            this.Shown += new System.EventHandler(this.FuelCellCalorieTrendForm_Shown);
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
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label PageTitle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.DataVisualization.Charting.Chart TrendChart;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// The five ValueLabel fields below are filled only through ActualValue in
        /// BindDataToControl.
        /// </summary>
        private ValueLabel Count;
        private ValueLabel Difference;
        private ValueLabel Average;
        private ValueLabel LastValue;
        private ValueLabel FirstValue;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label74;
        /// <summary>
        /// Has three designer columns (date, time, value) plus the two added by
        /// InitializeCorrectionColumns.
        /// </summary>
        private System.Windows.Forms.ListView TrendTable;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ToolStrip SearchToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        /// <summary>
        /// Its four items come from resources; their order defines the index values 0 to 3 used
        /// throughout the form.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox Ranges;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox FuelCells;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel6;
        /// <summary>
        /// Shown only in range mode, between the start and end pickers.
        /// </summary>
        private System.Windows.Forms.ToolStripLabel Wave;
        private System.Windows.Forms.ToolStripComboBox Years;
        private System.Windows.Forms.ToolStripComboBox Monthes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton Search;
        private System.Windows.Forms.ToolStripButton Export;
        private System.Windows.Forms.ToolStripLabel Alert;
        /// <summary>
        /// DefaultExt is csv, which matches the comma-separated output of Exporting.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog ExportFileDialog;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripComboBox Buildings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    }
}
