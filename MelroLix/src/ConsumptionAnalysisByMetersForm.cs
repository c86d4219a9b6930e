/*
 * Runs a ranked consumption query and shows or exports the result. The user picks a period kind (0
 * day, 1 month, 2 year, 3 custom range), a building and a meter type. CalculateDateRange turns
 * that choice into a range with an exclusive end in _FromTime/_ToTime. Searching passes the range
 * to a new ConsumptionAnalysisByMetersViewModel, and BindDataToTable renders its rows. The period
 * index also drives which toolbar controls are visible, the column headers, the CSV header and the
 * title. Export and title read the fields left by the last search, and the main form's refresh
 * event re-runs AutoDateSet and then Searching.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MelroLix.ViewModels;

namespace MelroLix
{
    public partial class ConsumptionAnalysisByMetersForm : Form
    {
        /// <summary>
        /// Built in code rather than by the designer and hosted in SearchToolStrip. The day view
        /// uses only StartDatePicker; the custom range uses both.
        /// </summary>
        DateTimePicker StartDatePicker;
        DateTimePicker EndDatePicker;

        /// <summary>
        /// The year list is ordered from BaseYear upward, so a year's index is year minus BaseYear,
        /// which AutoDateSet relies on. The month list index is month minus one.
        /// </summary>
        List<CustomValue> _YearsDataSource;
        List<CustomValue> _MonthesDataSource;

        /// <summary>
        /// Half-open range: _FromTime is inclusive and _ToTime is exclusive. CalculateDateRange
        /// sets both, and GetPageTitle reads them.
        /// </summary>
        DateTime _FromTime;
        DateTime _ToTime;

        /// <summary>
        /// Holds the result of the last search that had a building selected. It stays null until
        /// then.
        /// </summary>
        ConsumptionAnalysisByMetersViewModel _ViewModel;

        /// <summary>
        /// Period index used by the search that produced _ViewModel.
        /// </summary>
        int _SearchedRangeIndex;

        /// <summary>
        /// Kept so the refresh subscription made in the constructor can be removed on closing.
        /// </summary>
        Form _Parent;

        public ConsumptionAnalysisByMetersForm(Form parent)
        {
            InitializeComponent();

            // Must follow InitializeComponent, because the pickers are inserted into
            // SearchToolStrip, which the designer code creates.
            InitializeDatePicker();
            InitializeYearAndMonth();
            InitializeBuildings();

            _Parent = parent;
            (parent as MainForm).RaiseRefreshEvent += MainForm_RaiseRefreshEvent;
        }

        #region Private Methods...

        /// <summary>
        /// DateTimePicker 추가 및 Default 셋팅
        /// </summary>
        private void InitializeDatePicker()
        {
            // Both pickers start at today, and their MaxDate is set to today below, so future days
            // cannot be chosen.
            StartDatePicker = new DateTimePicker()
            {
                Name = "StartDatePicker",
                Value = DateTime.Today,
                Width = 170
            };
            // The two ValueChanged handlers move each other's bound so that start never passes
            // end.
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

            // Designer items sit at indices 0–15, with the 날짜 label at 9 and Wave at 10. Inserting
            // the start picker at 10 pushes Wave to 11, so the end picker at 12 lands after it,
            // giving label, start, ~, end.
            SearchToolStrip.Items.Insert(10, new ToolStripControlHost(StartDatePicker));
            SearchToolStrip.Items.Insert(12, new ToolStripControlHost(EndDatePicker));
        }

        private void InitializeYearAndMonth()
        {
            // Years run from BaseYear through BaseYear + 100 inclusive. For example, a BaseYear of
            // 2000 gives 101 entries, 2000 to 2100.
            int baseYear = Program.SettingsManager.Settings.BaseYear;
            int endYear = baseYear + 100;

            _YearsDataSource = new List<CustomValue>();
            for (int i = baseYear; i <= endYear; i++)
            {
                _YearsDataSource.Add(new CustomValue()
                {
                    Name = Helper.YearToString(i),
                    Value = i
                });
            }

            _MonthesDataSource = new List<CustomValue>();
            for (int i = 1; i <= 12; i++)
            {
                _MonthesDataSource.Add(new CustomValue()
                {
                    Name = Helper.MonthToShortString(i),
                    Value = i
                });
            }

            // With ValueMember set to "Value", the Shown handler can select entries by the year or
            // month number through SelectedValue.
            Years.ComboBox.DataSource = _YearsDataSource;
            Years.ComboBox.DisplayMember = "Name";
            Years.ComboBox.ValueMember = "Value";

            Monthes.ComboBox.DataSource = _MonthesDataSource;
            Monthes.ComboBox.DisplayMember = "Name";
            Monthes.ComboBox.ValueMember = "Value";
        }

        /// <summary>
        /// 건물 InitializeBuildings
        /// </summary>
        private void InitializeBuildings()
        {
            // Names are shown while BuildingId is the value, so the saved setting can be matched
            // by id.
            Buildings.ComboBox.DataSource = ConsumptionAnalysisViewModel.Buildings;
            Buildings.ComboBox.DisplayMember = "BuildingName";
            Buildings.ComboBox.ValueMember = "BuildingId";

            // A stored building is preselected only when one is set; otherwise the combo keeps its
            // default selection.
            if (Program.SettingsManager.Settings.BuildingId != Guid.Empty)
            {
                Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
            }
        }
        
        /// <summary>
        /// 날짜 범위를 계산합니다.
        /// </summary>
        private void CalculateDateRange()
        {
            // Each branch yields an exclusive end. A day D gives D 00:00 to D+1 00:00. Month 12 of
            // year Y ends at January 1 of Y+1 through AddMonths. A year ends at the next January
            // 1.
            if (Ranges.SelectedIndex == 0)
            {
                _FromTime = StartDatePicker.Value.Date;
                _ToTime = _FromTime.AddDays(1);
            }
            else if (Ranges.SelectedIndex == 1)
            {
                // Month and year come from the selected CustomValue entries, not from the pickers.
                _FromTime = new DateTime(((CustomValue)Years.SelectedItem).Value, ((CustomValue)Monthes.SelectedItem).Value, 1);
                _ToTime = _FromTime.AddMonths(1);
            }
            else if (Ranges.SelectedIndex == 2)
            {
                _FromTime = new DateTime(((CustomValue)Years.SelectedItem).Value, 1, 1);
                _ToTime = _FromTime.AddYears(1);
            }
            else if (Ranges.SelectedIndex == 3)
            {
                // Both dates are truncated to midnight, and the end is pushed one day forward so
                // the end day counts in full. Choosing the same day for both covers exactly one
                // day.
                _FromTime = StartDatePicker.Value.Date;
                _ToTime = EndDatePicker.Value.Date;
                _ToTime = _ToTime.AddDays(1);
            }
        }

        /// <summary>
        /// DataBind to Table
        /// </summary>
        private void BindDataToTable()
        {
            // Items
            ConsumptionTable.Items.Clear();
            // Sorting by descending consumption makes the rank text (i + 1) equal 1 for the
            // largest consumer. The sort works on a copy, so MeterAnalysis keeps the view model's
            // order, which the export writes.
            List<MeterAnalysisValue> newList = _ViewModel.MeterAnalysis.OrderByDescending(o => o.Consumption).ToList();
            for (int i = 0; i < newList.Count; i++)
            {
                ListViewItem item = new ListViewItem((i + 1).ToString());
                // Without this, the item's own style would override the bold font and colours set
                // on each subitem.
                item.UseItemStyleForSubItems = false;
                item.SubItems.Add(newList[i].Name);

                // 소비량
                ListViewItem.ListViewSubItem consumption = new ListViewItem.ListViewSubItem()
                {
                    Text = newList[i].ConsumptionText,
                    Font = new Font(Font, FontStyle.Bold)
                };
                item.SubItems.Add(consumption);

                // 전일대비
                ListViewItem.ListViewSubItem compareToPrevious = new ListViewItem.ListViewSubItem()
                {
                    Text = newList[i].CompareToPreviousText,
                    ForeColor = ForeColor
                };
                // A positive change gets one colour and a negative one another. Zero or null keeps
                // the form's ForeColor, and so does the empty text a null value carries.
                if (newList[i].CompareToPrevious != null)
                {
                    if (0.0 < newList[i].CompareToPrevious)
                    {
                        compareToPrevious.ForeColor = Color.FromArgb(217, 63, 114);
                    }
                    else if (newList[i].CompareToPrevious < 0.0)
                    {
                        compareToPrevious.ForeColor = Color.FromArgb(53, 192, 156);
                    }
                }
                item.SubItems.Add(compareToPrevious);

                // 전년동일대비
                ListViewItem.ListViewSubItem compareToYear = new ListViewItem.ListViewSubItem()
                {
                    Text = newList[i].CompareToYearText,
                    ForeColor = ForeColor
                };
                if (newList[i].CompareToYear != null)
                {
                    if (0.0 < newList[i].CompareToYear)
                    {
                        compareToYear.ForeColor = Color.FromArgb(217, 63, 114);
                    }
                    else if (newList[i].CompareToYear < 0.0)
                    {
                        compareToYear.ForeColor = Color.FromArgb(53, 192, 156);
                    }
                }
                item.SubItems.Add(compareToYear);
                // The last two subitems fill the oil-equivalent and carbon columns, matching the
                // designer's column order.
                item.SubItems.Add(newList[i].ToeText);
                item.SubItems.Add(newList[i].CarbonEmissionText);
                ConsumptionTable.Items.Add(item);
            }

            // Columns 3 and 4 are the two comparison columns. Their headers follow the period
            // kind, and the year and custom views blank column 4, leaving one comparison label.
            if (Ranges.SelectedIndex == 0)
            {
                ConsumptionTable.Columns[3].Text = "전일대비";
                ConsumptionTable.Columns[4].Text = "전년동일대비";
            }
            else if (Ranges.SelectedIndex == 1)
            {
                ConsumptionTable.Columns[3].Text = "전월대비";
                ConsumptionTable.Columns[4].Text = "전년동월대비";
            }
            else if (Ranges.SelectedIndex == 2)
            {
                ConsumptionTable.Columns[3].Text = "전년대비";
                ConsumptionTable.Columns[4].Text = "";
            }
            else if (Ranges.SelectedIndex == 3)
            {
                ConsumptionTable.Columns[3].Text = "전년동기대비";
                ConsumptionTable.Columns[4].Text = "";
            }
        }

        /// <summary>
        /// 조회 버튼 클릭 Action
        /// </summary>
        private void Searching()
        {
            // The range is recalculated first so the view model gets the current picker and combo
            // values.
            CalculateDateRange();

            // With no building selected nothing is queried, and the previous table and _ViewModel
            // stay as they were.
            Building building = (Building)Buildings.SelectedItem;
            if (building != null)
            {
                // The combo index is cast straight to SearchPeriod, so the combo order and the
                // enum's numeric values have to line up.
                SearchPeriod range = (SearchPeriod)Ranges.SelectedIndex;

                ZeroEnergy.MeterType type;
                // Combo order maps to meter types. Any other index, including -1 when nothing is
                // selected, falls back to the power meter.
                switch (Meters.SelectedIndex)
                {
                    case 0: type = ZeroEnergy.MeterType.PowerMeter; break;
                    case 1: type = ZeroEnergy.MeterType.GasMeter; break;
                    case 2: type = ZeroEnergy.MeterType.Calorimeter; break;
                    case 3: type = ZeroEnergy.MeterType.WaterMeter; break;
                    default: type = ZeroEnergy.MeterType.PowerMeter; break;
                }

                _ViewModel = new ConsumptionAnalysisByMetersViewModel(building.BuildingId, type, range, _FromTime, _ToTime);
                _SearchedRangeIndex = Ranges.SelectedIndex;
                BindDataToTable();
            }
        }

        /// <summary>
        /// 파일로 내보내기
        /// </summary>
        private void Exporting()
        {
            if (_ViewModel == null)
            {
                return;
            }

            // SaveFileDialog
            ExportFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // A timestamp down to the second keeps default names distinct, and the dialog's
            // DefaultExt adds .csv.
            ExportFileDialog.FileName = string.Format("계측기별 소비량 분석 {0:yyyyMMddHHmmss}", DateTime.Now);

            if (ExportFileDialog.ShowDialog() == DialogResult.OK)
            {
                // append is false, so an existing file is overwritten. The text is written as
                // UTF-8.
                using (StreamWriter writer = new StreamWriter(ExportFileDialog.FileName, false, Encoding.UTF8))
                {
                    // 헤더
                    string unit = "kWh";
                    // The unit in the header comes from the first row. An empty result keeps kWh.
                    if (0 < _ViewModel.MeterAnalysis.Count)
                    {
                        unit = _ViewModel.MeterAnalysis[0].Unit;
                    }
                    // The title and the blank line carry trailing commas so every line has six
                    // fields, like the data rows.
                    writer.WriteLine(GetPageTitle());
                    writer.WriteLine(",,,,,");
                    // The header follows the period kind. Year and custom leave the fourth field
                    // empty but keep six fields so the data rows line up.
                    if (_SearchedRangeIndex == 0)
                    {
                        writer.WriteLine("계측기 이름,소비량(" + unit + "),전일대비(%),전년동일대비(%),석유환산톤(toe),탄소배출량(tCO₂)");
                    }
                    else if (_SearchedRangeIndex == 1)
                    {
                        writer.WriteLine("계측기 이름,소비량(" + unit + "),전월대비(%),전년동월대비(%),석유환산톤(toe),탄소배출량(tCO₂)");
                    }
                    else if (_SearchedRangeIndex == 2)
                    {
                        writer.WriteLine("계측기 이름,소비량(" + unit + "),전년대비(%),,석유환산톤(toe),탄소배출량(tCO₂)");
                    }
                    else if (_SearchedRangeIndex == 3)
                    {
                        writer.WriteLine("계측기 이름,소비량(" + unit + "),전년동기대비(%),,석유환산톤(toe),탄소배출량(tCO₂)");
                    }

                    // Rows hold raw numbers rather than the formatted display text, with no rank
                    // column. A null comparison formats as an empty field.
                    for (int i = 0; i < _ViewModel.MeterAnalysis.Count; i++)
                    {
                        StringBuilder builder = new StringBuilder();

                        builder.Append(_ViewModel.MeterAnalysis[i].Name + ",");
                        builder.Append(string.Format("{0},", _ViewModel.MeterAnalysis[i].Consumption));
                        builder.Append(string.Format("{0},", _ViewModel.MeterAnalysis[i].CompareToPrevious));
                        builder.Append(string.Format("{0},", _ViewModel.MeterAnalysis[i].CompareToYear));
                        builder.Append(string.Format("{0},", _ViewModel.MeterAnalysis[i].Toe));
                        builder.Append(string.Format("{0}", _ViewModel.MeterAnalysis[i].CarbonEmission));

                        writer.WriteLine(builder.ToString());
                    }
                }

                // Runs after the using block has closed the file, so the alarm log and the message
                // refer to a completed file.
                Program.AlarmManager.Report(this, AlarmSource.DataExport, AlarmLevel.Information, Translation.FileSave + " : '" + ExportFileDialog.FileName + "'");
                AppMessageBox.Show(Translation.FileSave, Translation.LogSource11, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 페이지 타이틀
        /// </summary>
        /// <returns></returns>
        private string GetPageTitle()
        {
            // Built from the range of the last CalculateDateRange call. For a custom range, one
            // second is subtracted from the exclusive end so the last shown day is the last
            // selected day, not the following midnight.
            string searchTerm;
            if (_SearchedRangeIndex == 0)
            {
                searchTerm = Helper.DateToString(_FromTime);
            }
            else if (_SearchedRangeIndex == 1)
            {
                searchTerm = Helper.YearAndMonthToString(_FromTime);
            }
            else if (_SearchedRangeIndex == 2)
            {
                searchTerm = Helper.YearToString(_FromTime);
            }
            else
            {
                searchTerm = Helper.DateToString(_FromTime, _ToTime.AddSeconds(-1));
            }
            // Trailing commas pad the title to six CSV fields.
            return PageTitle.Text + " (" + searchTerm + ")" + ",,,,,";
        }

        /// <summary>
        /// 자동 조회 설정
        /// </summary>
        private void AutoDateSet()
        {
            // Acts only between 00:00 and 00:09. At other times the user's selection is left
            // alone, and Searching just re-queries it.
            DateTime now = DateTime.Now;

            /// 설정 시간이 됐을 때
            if (now.Hour == 0 && now.Minute < 10)
            {
                /// 일별 검색일때
                if (Ranges.SelectedIndex == 0)
                {
                    if(Program.SettingsManager.Settings.AutoRefresh)
                    {
                        // The end picker is set first because its handler raises
                        // StartDatePicker.MaxDate to its value, which must reach today before the
                        // start picker can take today.
                        EndDatePicker.MaxDate = DateTime.Today;
                        EndDatePicker.Value = DateTime.Today;
                        StartDatePicker.Value = DateTime.Today;
                        // Setting the start picker raised EndDatePicker.MinDate through its
                        // handler, so it is reset to the lowest allowed date.
                        EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;
                    }
                }
                /// 월별 검색일때
                else if (Ranges.SelectedIndex == 1)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        int baseYear = Program.SettingsManager.Settings.BaseYear;
                        // Relies on the year list order: a year's index is year minus BaseYear,
                        // and a month's index is month minus one.
                        Years.SelectedIndex = DateTime.Today.Year - baseYear;
                        Monthes.SelectedIndex = DateTime.Today.Month - 1;
                    }
                }
                /// 년별 검색일때
                else if (Ranges.SelectedIndex == 2)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        int baseYear = Program.SettingsManager.Settings.BaseYear;
                        Years.SelectedIndex = DateTime.Today.Year - baseYear;
                    }
                }
                /// 기간 검색일때
                else if (Ranges.SelectedIndex == 3)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        // The range becomes yesterday through today, which CalculateDateRange
                        // turns into two full days.
                        EndDatePicker.MaxDate = DateTime.Today;
                        StartDatePicker.MaxDate = DateTime.Today;
                        StartDatePicker.Value = DateTime.Today.AddDays(-1);
                        EndDatePicker.Value = DateTime.Today;
                        EndDatePicker.MinDate = DateTime.Today;
                    }
                }
            }
        }

        #endregion

        #region Event Callbacks...

        private void ConsumptionAnalysisByMetersForm_Shown(object sender, EventArgs e)
        {
            // Setting Ranges here raises Ranges_SelectedIndexChanged, which sets up the visible
            // controls for the day view before the first search.
            Ranges.SelectedIndex = 0;
            Meters.SelectedIndex = 0;
            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Monthes.ComboBox.SelectedValue = DateTime.Today.Month;

            // A ListView sizes its rows to the small image height, so a 1×30 image list gives
            // 30-pixel rows.
            ConsumptionTable.SmallImageList = new ImageList() { ImageSize = new Size(1, 30) };

            Searching();
        }

        /// <summary>
        /// The refresh handler is removed so the main form stops calling into this form once it
        /// closes.
        /// </summary>
        private void ConsumptionAnalysisByMetersForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            StartDatePicker.ValueChanged -= StartDatePicker_ValueChanged;
            EndDatePicker.ValueChanged -= EndDatePicker_ValueChanged;
            (_Parent as MainForm).RaiseRefreshEvent -= MainForm_RaiseRefreshEvent;
        }

        /// <summary>
        /// A new start value becomes the end picker's minimum, and a new end value becomes the
        /// start picker's maximum, which keeps start no later than end.
        /// </summary>
        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            var item = sender as DateTimePicker;
            EndDatePicker.MinDate = item.Value;
        }

        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            var item = sender as DateTimePicker;
            StartDatePicker.MaxDate = item.Value;
        }

        /// <summary>
        /// Shows only the controls the chosen period needs. The day view resets the bounds a custom
        /// range may have left, so any past day up to today can be picked again.
        /// </summary>
        private void Ranges_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = sender as ToolStripComboBox;
            if (item.SelectedIndex == 0)
            {
                StartDatePicker.Visible = true;
                EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;
                StartDatePicker.MaxDate = DateTime.Today;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = false;
                Monthes.Visible = false;
            }
            else if (item.SelectedIndex == 1)
            {
                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = true;
            }
            else if (item.SelectedIndex == 2)
            {
                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = false;
            }
            else if (item.SelectedIndex == 3)
            {
                StartDatePicker.Visible = true;
                Wave.Visible = true;
                EndDatePicker.Visible = true;
                Years.Visible = false;
                Monthes.Visible = false;
            }
        }

        /// <summary>
        /// 건물 마우스 클릭
        /// </summary>
        private void Buildings_DropDown(object sender, EventArgs e)
        {
            // Widens the drop-down to fit the longest building name, adding the scroll bar width
            // when there are more items than MaxDropDownItems. It never shrinks below the current
            // DropDownWidth.
            var item = sender as ToolStripComboBox;
            int width = item.DropDownWidth;
            Graphics g = item.ComboBox.CreateGraphics();
            Font font = item.Font;
            int vertScrollBarWidth;

            if (item.Items.Count > item.MaxDropDownItems)
            {
                vertScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            }
            else
            {
                vertScrollBarWidth = 0;
            }

            foreach (Building i in item.Items)
            {
                int newWidth = (int)g.MeasureString(i.BuildingName, font).Width + vertScrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }

            g.Dispose();
            item.DropDownWidth = width;
        }

        /// <summary>
        /// 건물 변경 했을 때
        /// </summary>
        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resizes the combo to the selected name's measured width plus the scroll bar width
            // and 20 pixels of margin.
            var item = sender as ToolStripComboBox;
            Graphics g = item.ComboBox.CreateGraphics();
            Font font = item.Font;

            Building building = (Building)item.SelectedItem;
            if (building != null)
            {
                item.Width = (int)g.MeasureString(building.BuildingName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
            }
            g.Dispose();
        }

        /// <summary>
        /// 조회 버튼
        /// </summary>
        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        /// <summary>
        /// 내보내기 버튼
        /// </summary>
        private void Export_Click(object sender, EventArgs e)
        {
            Exporting();
        }

        /// <summary>
        /// 자동 갱신
        /// </summary>
        private void MainForm_RaiseRefreshEvent(object sender, EventArgs e)
        {
            // The refresh can arrive on another thread, so BeginInvoke queues the work on the UI
            // thread without waiting. Both paths reset the date controls before Searching
            // recomputes the range.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((Action)(() =>
                {
                    AutoDateSet();
                    Searching();
                }));
            }
            else
            {
                AutoDateSet();
                Searching();
            }
        }

        #endregion
    }
}
