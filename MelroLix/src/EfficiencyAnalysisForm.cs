/*
 * Shows the energy efficiency of one analyzer for a day, month, year or date range, with input and
 * output heat, two period comparisons and two trend charts. The constructor builds the controls
 * and loads buildings and analyzers once. Searching is the central path: CalculateDateRange fills
 * _FromTime and _ToTime, a new view model is built for the selected analyzer, and
 * BindDataToControl and BindDataToChart copy its results onto the screen. Exporting and
 * GetPageTitle later read that same view model and date range, so an export always reflects the
 * last search. The parent MainForm's refresh event runs AutoDateSet and then Searching, which
 * moves the screen to the current day just after midnight.
 */
using MelroLix.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MelroLix
{
	public class EfficiencyAnalysisForm : Form
	{
		/// <summary>
		/// Year choices from BaseYear to BaseYear + 100, in order. AutoDateSet relies on that
		/// order, because it takes a year's list index to be year minus BaseYear.
		/// </summary>
		private List<CustomValue> _YearsDataSource;
		/// <summary>
		/// Month choices 1 to 12, so a month's list index is always its number minus one.
		/// </summary>
		private List<CustomValue> _MonthesDataSource;

		private DateTimePicker StartDatePicker, EndDatePicker;
		/// <summary>
		/// The searched span, start inclusive and end exclusive. CalculateDateRange sets it, and
		/// both chart and export titles read it.
		/// </summary>
		private DateTime _FromTime, _ToTime;
		// Ranges index used by the last search, read by Exporting and GetPageTitle.
		private int _searchedRangeIndex;

		/// <summary>
		/// Replaced on every search that has both a building and an analyzer. Export reads the
		/// latest one.
		/// </summary>
		private ViewModels.EfficiencyAnalysisViewModel _ViewModel;

		/// <summary>
		/// Kept so FormClosing can unsubscribe from the same MainForm that the constructor
		/// subscribed to.
		/// </summary>
		private Form _Parent;

		private IContainer components = null;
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
		private ToolStripComboBox Analyzers;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripLabel toolStripLabel6;
		private ToolStripLabel Wave;
		private ToolStripComboBox Years;
		private ToolStripComboBox Monthes;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton Search;
		private ToolStripButton Export;
		private SaveFileDialog ExportFileDialog;
		private Chart TrendChart;
		private FlowLayoutPanel flowLayoutPanel2;
		private Panel panel8;
		private ComparisonTable CaloriesComparisonTable;
		private ValueLabel Efficiency;
		private Label AnalyzerName;
		private Panel panel1;
		private ListView InputEnergies;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader5;
		private ValueLabel TotalInputCalories;
		private Label label4;
		private Panel panel3;
		private ListView OutputEnergies;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private ValueLabel TotalOutputCalories;
		private Label label1;
		private ToolStripLabel Alert;


		/// <summary>
		/// The parent must be a MainForm, or the cast below throws. InitializeDatePicker must run
		/// after InitializeComponent, because it inserts the pickers at fixed positions in the
		/// designer's tool strip. InitializeAnalyzers must follow InitializeBuildings, because it
		/// reads the selected building.
		/// </summary>
		public EfficiencyAnalysisForm(Form parent)
		{
			InitializeComponent();

			// 차트 가독성을 높이기 위한 조작
			TrendChart.Customize += TrendChart_Customize;
			ChartHelper.PrepareAll(this);

			InitializeDatePicker();
			InitializeYearAndMonth();
			InitializeBuildings();
			InitializeAnalyzers();
			InitializeTables();
			_Parent = parent;
			MainForm parentForm = (MainForm)parent;
			parentForm.RaiseRefreshEvent += MainForm_RaiseRefreshEvent;
		}

		/// <summary>
		/// Form.Shown 이벤트에서는 UI의 작업을 모두 마친 후에 차트를 로딩할 수 있다.
		/// </summary>
		private void EfficiencyAnalysisForm_Shown(object sender, EventArgs e)
		{
			// Setting index 0 raises Ranges_SelectedIndexChanged, which shows the daily controls.
			// The year and month are preset so that switching to monthly or yearly mode starts at
			// today.
			Ranges.SelectedIndex = 0;
			Years.ComboBox.SelectedValue = DateTime.Today.Year;
			Monthes.ComboBox.SelectedValue = DateTime.Today.Month;
			Searching();
		}

		private void EfficiencyAnalysisForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// MainForm outlives this form. Without this unsubscription, its refresh event would
			// keep the closed form alive and still call Searching on it.
			StartDatePicker.ValueChanged -= StartDatePicker_ValueChanged;
			EndDatePicker.ValueChanged -= EndDatePicker_ValueChanged;
			MainForm parentForm = (MainForm)_Parent;
			parentForm.RaiseRefreshEvent -= MainForm_RaiseRefreshEvent;
		}

		private void StartDatePicker_ValueChanged(object sender, EventArgs e)
		{
			DateTimePicker fromDT = sender as DateTimePicker;
			// Keeps the end date from going earlier than the start date.
			// EndDatePicker_ValueChanged mirrors this, so the two pickers bound each other.
			EndDatePicker.MinDate = fromDT.Value;
		}

		private void EndDatePicker_ValueChanged(object sender, EventArgs e)
		{
			DateTimePicker toDT = sender as DateTimePicker;
			// Lowers the latest start date allowed to the chosen end date.
			StartDatePicker.MaxDate = toDT.Value;
		}

		private void Ranges_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The indexes 0 to 3 mean daily, monthly, yearly and date range. Other code casts the
			// same index to SearchPeriod, so the item order must not change.
			ToolStripComboBox ranges = sender as ToolStripComboBox;

			// 일별
			if (ranges.SelectedIndex == 0)
			{
				StartDatePicker.Visible = true;
				// Daily mode uses only the start picker. Bounds left over from range mode are
				// reset, so an old end date no longer limits the start date.
				EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;
				StartDatePicker.MaxDate = DateTime.Today;
				Wave.Visible = false;
				EndDatePicker.Visible = false;
				Years.Visible = false;
				Monthes.Visible = false;
			}
			// 월별
			else if (ranges.SelectedIndex == 1)
			{
				StartDatePicker.Visible = false;
				Wave.Visible = false;
				EndDatePicker.Visible = false;
				Years.Visible = true;
				Monthes.Visible = true;
			}
			// 년별
			else if (ranges.SelectedIndex == 2)
			{
				StartDatePicker.Visible = false;
				Wave.Visible = false;
				EndDatePicker.Visible = false;
				Years.Visible = true;
				Monthes.Visible = false;
			}
			//기간
			else if (ranges.SelectedIndex == 3)
			{
				StartDatePicker.Visible = true;
				Wave.Visible = true;
				EndDatePicker.Visible = true;
				Years.Visible = false;
				Monthes.Visible = false;
			}
		}

		/// <summary>
		/// 선택항목이 너무 길면 선택란의 길이를 항목의 길이에 맞게 늘림
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Buildings_DropDown(object sender, EventArgs e)
		{
			// Widens the drop-down list, never the box itself, to fit the widest building name.
			// The width never shrinks below its current value. The scroll bar width is added only
			// when the list will scroll. For example, with the default 180 px, a 210 px name and
			// more items than MaxDropDownItems, the width becomes 210 plus the scroll bar width.
			ToolStripComboBox buildings = sender as ToolStripComboBox;
			int width = buildings.DropDownWidth;
			Graphics g = buildings.ComboBox.CreateGraphics();
			Font font = buildings.Font;
			int vertScrollBarWidth;
			if (buildings.Items.Count > buildings.MaxDropDownItems)
			{
				vertScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
			}
			else
			{
				vertScrollBarWidth = 0;
			}
			int newWidth;
			// Every item must be a Building, or this cast throws.
			foreach (Building s in ((ToolStripComboBox)sender).Items)
			{
				newWidth = (int)g.MeasureString(s.BuildingName, font).Width + vertScrollBarWidth;
				if (width < newWidth)
				{
					width = newWidth;
				}
			}
			g.Dispose();
			buildings.DropDownWidth = width;
		}

		private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
		{
			ToolStripComboBox comboBox = sender as ToolStripComboBox;

			// Resizes the box to fit the selected name, plus a scroll bar width and 20 px of
			// padding. Unlike the drop-down width, this can shrink the box.
			Graphics g = comboBox.ComboBox.CreateGraphics();
			Font font = comboBox.Font;

			Building building = (Building)comboBox.SelectedItem;
			if (building != null)
			{
				comboBox.Width = (int)g.MeasureString(building.BuildingName, font).Width +
					SystemInformation.VerticalScrollBarWidth + 20;
			};
			g.Dispose();
		}

		/// <summary>
		/// 선택항목이 너무 길면 선택란의 길이를 항목의 길이에 맞게 늘림
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Analyzers_DropDown(object sender, EventArgs e)
		{
			// Same sizing rule as Buildings_DropDown, applied to analyzer names.
			ToolStripComboBox analyzers = sender as ToolStripComboBox;
			int width = analyzers.DropDownWidth;
			Graphics g = analyzers.ComboBox.CreateGraphics();
			Font font = analyzers.Font;
			int vertScrollBarWidth;
			if (analyzers.Items.Count > analyzers.MaxDropDownItems)
			{
				vertScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
			}
			else
			{
				vertScrollBarWidth = 0;
			}
			int newWidth;
			foreach (EfficiencyAnalyzer s in analyzers.Items)
			{
				newWidth = (int)g.MeasureString(s.EfficiencyAnalyzerName, font).Width + vertScrollBarWidth;
				if (width < newWidth)
				{
					width = newWidth;
				}
			}
			g.Dispose();
			analyzers.DropDownWidth = width;
		}

		private void Analyzers_SelectedIndexChanged(object sender, EventArgs e)
		{
			ToolStripComboBox comboBox = sender as ToolStripComboBox;

			// Same sizing rule as Buildings_SelectedIndexChanged, applied to the selected
			// analyzer.
			Graphics g = comboBox.ComboBox.CreateGraphics();
			Font font = comboBox.Font;

			EfficiencyAnalyzer io = (EfficiencyAnalyzer)comboBox.SelectedItem;
			if (io != null)
			{
				comboBox.Width = (int)g.MeasureString(io.EfficiencyAnalyzerName, font).Width +
					SystemInformation.VerticalScrollBarWidth + 20;
			};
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

		private void TrendChart_Customize(object sender, EventArgs e)
		{
			// 퍼센트 고정
			Axis y1 = TrendChart.ChartAreas["ChartArea1"].AxisY;
			// The efficiency area's Y axis is pinned to 0 to 100 each time the chart customizes
			// itself, so automatic scaling never changes the percent range.
			y1.Minimum = 0;
			y1.Maximum = 100;
		}

		private void TrendChart_MouseMove(object sender, MouseEventArgs e)
		{
			var pos = e.Location;
			TrendChart.HitTest(pos.X, pos.Y);
			// 마우스를 이동하여 X 축을 조작하면 진한 선으로 표시됨
			TrendChart.ChartAreas[0].CursorX.SetCursorPixelPosition(pos, true);
			// Both chart areas get a cursor at the same mouse position, which lines up the
			// efficiency trend with the energy trend.
			TrendChart.ChartAreas[1].CursorX.SetCursorPixelPosition(pos, true);
		}

		private void MainForm_RaiseRefreshEvent(object sender, EventArgs e)
		{
			// The refresh event may be raised off the UI thread. BeginInvoke queues the work onto
			// this form's thread without waiting for it.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new Action(delegate ()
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

		/// <summary>
		/// The pickers are hosted in the tool strip, not placed on the form, and both start at
		/// today with today as the latest allowed date.
		/// </summary>
		private void InitializeDatePicker()
		{
			// 날짜선택기 초기화
			StartDatePicker = new DateTimePicker
			{
				Name = "StartDatePicker",
				Value = DateTime.Today,
				Width = 170
			};
			StartDatePicker.ValueChanged += StartDatePicker_ValueChanged;
			EndDatePicker = new DateTimePicker
			{
				Name = "EndDatePicker",
				Value = DateTime.Today,
				Width = 170
			};
			EndDatePicker.ValueChanged += EndDatePicker_ValueChanged;

			StartDatePicker.MaxDate = DateTime.Today;
			EndDatePicker.MaxDate = DateTime.Today;

			// 툴 스트립에 연결하여 폼 디자인이 자유롭도록 조치한다.
			SearchToolStrip.Items.Insert(10, new ToolStripControlHost(StartDatePicker));
			SearchToolStrip.Items.Insert(12, new ToolStripControlHost(EndDatePicker));

		}

		private void InitializeYearAndMonth()
		{
			// Gives 101 years, from BaseYear to BaseYear + 100. The year that Shown selects must
			// fall inside this span.
			int min = Program.SettingsManager.Settings.BaseYear;
			int max = min + 100;

			_YearsDataSource = new List<CustomValue>();
			for (int year = min; year <= max; year++)
			{
				_YearsDataSource.Add(new CustomValue() { Name = Helper.YearToString(year), Value = year });
			}

			_MonthesDataSource = new List<CustomValue>();
			for (int month = 1; month <= 12; month++)
			{
				_MonthesDataSource.Add(new CustomValue() { Name = Helper.MonthToShortString(month), Value = month });
			}

			// DisplayMember and ValueMember are set before DataSource, so that SelectedValue
			// matches CustomValue.Value as soon as the list binds.
			Years.ComboBox.DisplayMember = "Name";
			Years.ComboBox.ValueMember = "Value";
			Years.ComboBox.DataSource = _YearsDataSource;
			Monthes.ComboBox.DisplayMember = "Name";
			Monthes.ComboBox.ValueMember = "Value";
			Monthes.ComboBox.DataSource = _MonthesDataSource;
		}

		/// <summary>
		/// 건물 초기화
		/// </summary>
		private void InitializeBuildings()
		{
			// 건물을 기준으로 분석기를 검색하기 때문에 건물 목록은 충분히 보여져야 한다.
			Buildings.ComboBox.DataSource = ViewModels.EfficiencyAnalysisViewModel.Buildings;
			Buildings.ComboBox.DisplayMember = "BuildingName";
			Buildings.ComboBox.ValueMember = "BuildingId";
			// A saved building id is preselected. When none is saved, the combo box keeps its
			// default selection.
			if (Program.SettingsManager.Settings.BuildingId != Guid.Empty)
			{
				Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
			}
		}

		/// <summary>
		/// 분석기 초기화
		/// </summary>
		private void InitializeAnalyzers()
		{
			// Analyzers load once, for the building selected at construction. Search is disabled
			// when there is no building. When the building has no analyzers, Search is disabled
			// and Alert is shown.
			Building building = (Building)Buildings.SelectedItem;
			if (building != null)
			{
				Analyzers.ComboBox.DataSource = ViewModels.EfficiencyAnalysisViewModel.GetEfficiencyAnalyzers(building.BuildingId);
				Analyzers.ComboBox.DisplayMember = "EfficiencyAnalyzerName";
				Analyzers.ComboBox.ValueMember = "EfficiencyAnalyzerId";

				if (Analyzers.Items.Count > 0)
				{
					Search.Enabled = true;
					Alert.Visible = false;
				}
				else
				{
					Search.Enabled = false;
					Alert.Visible = true;
				}
			}
			else
			{
				Search.Enabled = false;
			}
		}

		/// <summary>
		/// 테이블 초기화
		/// </summary>
		private void InitializeTables()
		{
			// 행의 높이를 조절하기 위한 수작업
			ImageList imgList = new ImageList
			{
				ImageSize = new Size(1, 32)
			};
			InputEnergies.SmallImageList = imgList;
			OutputEnergies.SmallImageList = imgList;
		}

		#region BindDataToControl ----------------------------------------------------------

		/// <summary>
		/// 차트 데이터 초기화
		/// </summary>
		private void ClearChartData()
		{
			foreach (Series series in TrendChart.Series)
			{
				series.Points.Clear();
			}
		}

		/// <summary>
		/// 선택영역의 시간을 구함
		/// </summary>
		private void CalculateDateRange()
		{
			// Every branch gives a span whose end is exclusive. Daily covers one day from
			// midnight. Monthly starts on the 1st and runs for one month. Yearly starts on January
			// 1 and runs for one year. Range mode adds a day to the end date, so choosing the same
			// day for start and end covers exactly one day.
			if (Ranges.SelectedIndex == 0)
			{
				_FromTime = StartDatePicker.Value.Date;
				_ToTime = _FromTime.AddDays(1);
			}
			else if (Ranges.SelectedIndex == 1)
			{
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
				_FromTime = StartDatePicker.Value.Date;
				_ToTime = EndDatePicker.Value.Date;
				_ToTime = _ToTime.AddDays(1);
			}
		}

		private void BindDataToControl()
		{
			AnalyzerName.Text = _ViewModel.EfficiencyAnalysis.AnalyzerName;
			Efficiency.ActualValue = _ViewModel.EfficiencyAnalysis.Efficiency;
			// An efficiency below the analyzer's lower limit is shown in ThemeStyle.Level5; any
			// other value uses Level1.
			if (Efficiency.ActualValue < _ViewModel.EfficiencyAnalysis.LowerLimit)
			{
				Efficiency.ForeColor = ThemeStyle.Level5;
			}
			else
			{
				Efficiency.ForeColor = ThemeStyle.Level1;
			}
			// The comparison table reads the range index as a SearchPeriod, which is the same
			// mapping that Searching and CalculateDateRange use.
			CaloriesComparisonTable.Period = (SearchPeriod)Ranges.SelectedIndex;
			CaloriesComparisonTable.PreviousValue = _ViewModel.FirstComparison;
			CaloriesComparisonTable.PastValue = _ViewModel.SecondComparison;
			TotalInputCalories.ActualValue = _ViewModel.EfficiencyAnalysis.TotalInputCalories;
			TotalOutputCalories.ActualValue = _ViewModel.EfficiencyAnalysis.TotalOutputCalories;

			// 도식화된 리스트에 리스트 갱신
			InputEnergies.Items.Clear();
			_ViewModel.EfficiencyAnalysis.InputItems.ForEach(delegate (ZeroEnergy.InputEnergyMeter input)
			{
				ListViewItem item = new ListViewItem(input.Name);
				// Power meters show consumption in kWh, and every other energy type shows it in
				// cubic meters. Heat is shown in kcal either way.
				if (input.Energy == ZeroEnergy.Energy.Power)
				{
					item.SubItems.Add($"{input.Consumption:N1}kWh");
					item.SubItems.Add($"{input.Calories:N1}kcal");
				}
				else
				{
					item.SubItems.Add($"{input.Consumption:N1}㎥");
					item.SubItems.Add($"{input.Calories:N1}kcal");
				}
				InputEnergies.Items.Add(item);
			});

			OutputEnergies.Items.Clear();
			_ViewModel.EfficiencyAnalysis.OutputItems.ForEach(delegate (ZeroEnergy.OutputEnergyMeter output)
			{
				ListViewItem item = new ListViewItem(output.Name);
				item.SubItems.Add($"{output.Calories:N1}kcal");
				OutputEnergies.Items.Add(item);
			});
		}

		private void BindDataToChart()
		{
			string titleText;
			if (Ranges.SelectedIndex == 0)
			{
				titleText = Helper.DateToString(_FromTime);
			}
			else if (Ranges.SelectedIndex == 1)
			{
				titleText = Helper.YearAndMonthToString(_FromTime);
			}
			else if (Ranges.SelectedIndex == 2)
			{
				titleText = Helper.YearToString(_FromTime);
			}
			else
			{
				// The end is exclusive, so one second is taken off to show the last chosen day as
				// the end of the range.
				titleText = Helper.DateToString(_FromTime, _ToTime.AddSeconds(-1));
			}
			TrendChart.Titles[0].Text = "효율 추이 (" + titleText + ")";
			TrendChart.Titles[1].Text = "투입 대비 출력 에너지 추이 (" + titleText + ")";

			// Series 0 plots in the efficiency area, and series 1 and 2 plot in the energy area.
			// Each point's X value is its Name and its Y value is its Value.
			TrendChart.Series[0].Points.DataBind(_ViewModel.EfficiencyPoints, "Name", "Value", null);
			TrendChart.Series[1].Points.DataBind(_ViewModel.InputEnergyPoints, "Name", "Value", null);
			TrendChart.Series[2].Points.DataBind(_ViewModel.OutputEnergyPoints, "Name", "Value", null);
			// Moves the dashed lower-limit line to this analyzer's threshold.
			TrendChart.Annotations[0].Y = _ViewModel.EfficiencyAnalysis.LowerLimit;

			// 차트 갱신
			ChartHelper.SafeUpdate(TrendChart);
		}
		#endregion

		#region Actions --------------------------------------------------------------------

		/// <summary>
		/// The chart is cleared before anything else. When no building or analyzer is selected, the
		/// chart stays empty while the labels and lists keep their previous values.
		/// </summary>
		private void Searching()
		{
			// 차트 데이터 초기화
			ClearChartData();
			// 날짜 범위 계산
			CalculateDateRange();
			_searchedRangeIndex = Ranges.SelectedIndex;

			// 컨트롤 간 연결을 위한 작업 및 데이터 가져오기
			Building building = (Building)Buildings.SelectedItem;
			EfficiencyAnalyzer efficiencyAnalyzer = (EfficiencyAnalyzer)Analyzers.SelectedItem;
			if ((building != null) && (efficiencyAnalyzer != null))
			{
				SearchPeriod searchPeriod = (SearchPeriod)Ranges.SelectedIndex;
				// The view model gets the analyzer, the period and the span from
				// CalculateDateRange, which must already have run.
				_ViewModel = new ViewModels.EfficiencyAnalysisViewModel(efficiencyAnalyzer.EfficiencyAnalyzerId, searchPeriod, _FromTime, _ToTime);
				BindDataToControl();
				BindDataToChart();
			}
		}

		private void Exporting()
		{
			// Writes a CSV file of three comma-separated columns. The trailing commas pad each row
			// to the same width. The file uses the view model and the range of the last search.
			if (_ViewModel == null)
			{
				return;
			}
			ExportFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			ExportFileDialog.FileName = $"에너지 효율 분석 {DateTime.Now:yyyyMMddHHmmss}";
			if (ExportFileDialog.ShowDialog() == DialogResult.OK)
			{
				using (System.IO.StreamWriter sw = new System.IO.StreamWriter(ExportFileDialog.FileName, false, Encoding.UTF8))
				{
					sw.WriteLine(GetPageTitle());
					sw.WriteLine($",,");
					sw.WriteLine($"{_ViewModel.EfficiencyAnalysis.AnalyzerName},,");
					sw.WriteLine($"효율(%),{_ViewModel.EfficiencyAnalysis.Efficiency},");

					// The daily, monthly and range modes each write two comparison rows; the
					// yearly mode writes only one.
					if (_searchedRangeIndex == 0)
					{
						sw.WriteLine($"{Translation.UserControl1}(%),{_ViewModel.FirstComparison},");
						sw.WriteLine($"{Translation.UserControl2}(%),{_ViewModel.SecondComparison},");
					}
					else if (_searchedRangeIndex == 1)
					{
						sw.WriteLine($"{Translation.UserControl3}(%),{_ViewModel.FirstComparison},");
						sw.WriteLine($"{Translation.UserControl4}(%),{_ViewModel.SecondComparison},");
					}
					else if (_searchedRangeIndex == 2)
					{
						sw.WriteLine($"{Translation.UserControl5}(%),{_ViewModel.FirstComparison},");
					}
					else if (_searchedRangeIndex == 3)
					{
						sw.WriteLine($"{Translation.UserControl6}(%),{_ViewModel.FirstComparison},");
						sw.WriteLine($"{Translation.UserControl7}(%),{_ViewModel.SecondComparison},");
					}
					sw.WriteLine($",,");

					sw.WriteLine($"투입된 에너지,,");
					sw.WriteLine($"열량(kcal),{_ViewModel.EfficiencyAnalysis.TotalInputCalories},");
					sw.WriteLine($"항목별 열량,,");
					_ViewModel.EfficiencyAnalysis.InputItems.ForEach(delegate (ZeroEnergy.InputEnergyMeter input)
					{
						sw.WriteLine($"{input.Name},{input.Calories},");
					});
					sw.WriteLine($",,");

					sw.WriteLine($"출력된 에너지,,");
					sw.WriteLine($"열량(kcal),{_ViewModel.EfficiencyAnalysis.TotalOutputCalories},");
					sw.WriteLine($"항목별 열량,,");
					_ViewModel.EfficiencyAnalysis.OutputItems.ForEach(delegate (ZeroEnergy.OutputEnergyMeter output)
					{
						sw.WriteLine($"{output.Name},{output.Calories},");
					});
					sw.WriteLine($",,");

					sw.WriteLine($"효율 추이,,");
					if (_searchedRangeIndex == 0)
					{
						sw.WriteLine($"{Translation.Time},효율(%),");
					}
					else if (_searchedRangeIndex == 1)
					{
						sw.WriteLine($"{Translation.Day},효율(%),");
					}
					else if (_searchedRangeIndex == 2)
					{
						sw.WriteLine($"{Translation.Month},효율(%),");
					}
					else if (_searchedRangeIndex == 3)
					{
						sw.WriteLine($"{Translation.Time},효율(%),");
					}
					_ViewModel.EfficiencyPoints.ForEach(delegate (DataValue point)
					{
						sw.WriteLine($"{point.Name},{point.Value},");
					});
					sw.WriteLine($",,");

					sw.WriteLine($"투입 대비 출력 에너지 추이,,");
					if (_searchedRangeIndex == 0)
					{
						sw.WriteLine($"{Translation.Time},투입(kcal),출력(kcal)");
					}
					else if (_searchedRangeIndex == 1)
					{
						sw.WriteLine($"{Translation.Day},투입(kcal),출력(kcal)");
					}
					else if (_searchedRangeIndex == 2)
					{
						sw.WriteLine($"{Translation.Month},투입(kcal),출력(kcal)");
					}
					else if (_searchedRangeIndex == 3)
					{
						sw.WriteLine($"{Translation.Time},투입(kcal),출력(kcal)");
					}
					// Input and output trend points are paired by index. OutputEnergyPoints must
					// have at least as many points as InputEnergyPoints.
					for (int i = 0; i < _ViewModel.InputEnergyPoints.Count; i++)
					{
						var input = _ViewModel.InputEnergyPoints[i];
						var output = _ViewModel.OutputEnergyPoints[i];
						sw.WriteLine($"{input.Name},{input.Value},{output.Value}");
					}
				}

				// The alarm and the message run only after the using block has closed the file, so
				// the report comes after the data is written.
				Program.AlarmManager.Report(this, AlarmSource.DataExport, AlarmLevel.Information, Translation.FileSave + " : '" + ExportFileDialog.FileName + "'");
				AppMessageBox.Show(Translation.FileSave, Translation.LogSource11, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// 출력양식 상의 Title 가져오기
		/// </summary>
		/// <returns></returns>
		private string GetPageTitle()
		{
			// Uses the same title rule as BindDataToChart. The ten trailing commas pad the first
			// CSV row.
			string titleText;
			if (_searchedRangeIndex == 0)
			{
				titleText = Helper.DateToString(_FromTime);
			}
			else if (_searchedRangeIndex == 1)
			{
				titleText = Helper.YearAndMonthToString(_FromTime);
			}
			else if (_searchedRangeIndex == 2)
			{
				titleText = Helper.YearToString(_FromTime);
			}
			else
			{
				titleText = Helper.DateToString(_FromTime, _ToTime.AddSeconds(-1));
			}
			return PageTitle.Text + $" ({titleText}),,,,,,,,,,";
		}

		/// <summary>
		/// 화면 갱신시 날짜를 자동으로 계신하여 당일로 맞추어 줌.
		/// </summary>
		private void AutoDateSet()
		{
			// Acts only between 00:00 and 00:09, and only when AutoRefresh is on. At any other
			// time the refresh just searches the current selection again.
			DateTime now = DateTime.Now;
			if (now.Hour == 0 && now.Minute < 10) // 자정을 감지하고 10분 이내의 경우
			{
				if (Ranges.SelectedIndex == 0) // 일별
				{
					if (Program.SettingsManager.Settings.AutoRefresh)
					{
						// The end date is set first. Its ValueChanged handler raises the start
						// picker's MaxDate to today before the start date moves to today. The end
						// picker's lower bound is then reset, just as when daily mode is first
						// selected.
						EndDatePicker.MaxDate = DateTime.Today;
						EndDatePicker.Value = DateTime.Today;
						StartDatePicker.Value = DateTime.Today;
						EndDatePicker.MinDate = DateTimePicker.MinimumDateTime;
					}
				}
				else if (Ranges.SelectedIndex == 1) // 월별 -> 월별
				{
					if (Program.SettingsManager.Settings.AutoRefresh)
					{
						int min = Program.SettingsManager.Settings.BaseYear;

						// For example, with BaseYear B, the current year B + 5 sits at list index
						// 5, and month 3 sits at index 2.
						Years.SelectedIndex = DateTime.Today.Year - min;
						Monthes.SelectedIndex = DateTime.Today.Month - 1; // 1월부터 선택
					}
				}
				else if (Ranges.SelectedIndex == 2) // 년별 -> 년별
				{
					if (Program.SettingsManager.Settings.AutoRefresh)
					{
						Years.SelectedIndex = DateTime.Today.Year - Program.SettingsManager.Settings.BaseYear;
					}
				}
				else if (Ranges.SelectedIndex == 3) // 기간
				{
					if (Program.SettingsManager.Settings.AutoRefresh)
					{
						// Range mode moves to yesterday through today. Its minimum end date is set
						// to today.
						EndDatePicker.MaxDate = DateTime.Today;
						EndDatePicker.Value = DateTime.Today;
						StartDatePicker.Value = DateTime.Today.AddDays(-1);
						EndDatePicker.MinDate = DateTime.Today;
					}
				}
			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			// Only the designer's component container is disposed here.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the designer layout: the tool strip with its item order, the two chart areas with
		/// three series and a lower-limit line on the efficiency axis, the left summary panels, and
		/// the event wiring for the combo boxes, buttons, chart mouse moves, Shown and FormClosing.
		/// The order of the Ranges items fixes the range indexes used throughout the form.
		/// </summary>
		private void InitializeComponent()
		{
			LineAnnotation lowerLimitAnnotation = new LineAnnotation();
			ChartArea chartArea1 = new ChartArea();
			ChartArea chartArea2 = new ChartArea();
			Legend legend1 = new Legend();
			Legend legend2 = new Legend();
			Series series1 = new Series();
			Series series2 = new Series();
			Series series3 = new Series();
			Title title1 = new Title();
			Title title2 = new Title();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(EfficiencyAnalysisForm));
			tableLayoutPanel1 = new TableLayoutPanel();
			PageTitle = new Label();
			panel2 = new Panel();
			tableLayoutPanel2 = new TableLayoutPanel();
			TrendChart = new Chart();
			flowLayoutPanel2 = new FlowLayoutPanel();
			panel8 = new Panel();
			AnalyzerName = new Label();
			panel1 = new Panel();
			InputEnergies = new ListView();
			columnHeader1 = new ColumnHeader();
			columnHeader2 = new ColumnHeader();
			columnHeader5 = new ColumnHeader();
			label4 = new Label();
			panel3 = new Panel();
			OutputEnergies = new ListView();
			columnHeader3 = new ColumnHeader();
			columnHeader4 = new ColumnHeader();
			label1 = new Label();
			SearchToolStrip = new ToolStrip();
			toolStripLabel2 = new ToolStripLabel();
			Ranges = new ToolStripComboBox();
			toolStripSeparator4 = new ToolStripSeparator();
			toolStripLabel1 = new ToolStripLabel();
			Buildings = new ToolStripComboBox();
			toolStripSeparator3 = new ToolStripSeparator();
			toolStripLabel3 = new ToolStripLabel();
			Analyzers = new ToolStripComboBox();
			toolStripSeparator2 = new ToolStripSeparator();
			toolStripLabel6 = new ToolStripLabel();
			Wave = new ToolStripLabel();
			Years = new ToolStripComboBox();
			Monthes = new ToolStripComboBox();
			toolStripSeparator1 = new ToolStripSeparator();
			Search = new ToolStripButton();
			Export = new ToolStripButton();
			Alert = new ToolStripLabel();
			ExportFileDialog = new SaveFileDialog();
			CaloriesComparisonTable = new ComparisonTable();
			Efficiency = new ValueLabel();
			TotalInputCalories = new ValueLabel();
			TotalOutputCalories = new ValueLabel();
			tableLayoutPanel1.SuspendLayout();
			panel2.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			((ISupportInitialize)TrendChart).BeginInit();
			flowLayoutPanel2.SuspendLayout();
			panel8.SuspendLayout();
			panel1.SuspendLayout();
			panel3.SuspendLayout();
			SearchToolStrip.SuspendLayout();
			SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			tableLayoutPanel1.ColumnCount = 1;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.Controls.Add(PageTitle, 0, 0);
			tableLayoutPanel1.Controls.Add(panel2, 0, 1);
			tableLayoutPanel1.Location = new Point(12, 12);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 2;
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tableLayoutPanel1.Size = new Size(1369, 932);
			tableLayoutPanel1.TabIndex = 2;
			// 
			// PageTitle
			// 
			PageTitle.Anchor = AnchorStyles.Left;
			PageTitle.Font = new Font("맑은 고딕", 15.75F, FontStyle.Bold);
			PageTitle.Image = Resources.icons8_combo_chart_24;
			PageTitle.ImageAlign = ContentAlignment.MiddleLeft;
			PageTitle.ImeMode = ImeMode.NoControl;
			PageTitle.Location = new Point(3, 0);
			PageTitle.Name = "PageTitle";
			PageTitle.Size = new Size(197, 30);
			PageTitle.TabIndex = 0;
			PageTitle.Text = "에너지 효율 분석";
			PageTitle.TextAlign = ContentAlignment.MiddleRight;
			// 
			// panel2
			// 
			panel2.Controls.Add(tableLayoutPanel2);
			panel2.Controls.Add(SearchToolStrip);
			panel2.Dock = DockStyle.Fill;
			panel2.Location = new Point(3, 40);
			panel2.Margin = new Padding(3, 10, 3, 3);
			panel2.Name = "panel2";
			panel2.Size = new Size(1363, 889);
			panel2.TabIndex = 1;
			// 
			// tableLayoutPanel2
			// 
			tableLayoutPanel2.ColumnCount = 2;
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel2.Controls.Add(TrendChart, 0, 0);
			tableLayoutPanel2.Controls.Add(flowLayoutPanel2, 0, 0);
			tableLayoutPanel2.Dock = DockStyle.Fill;
			tableLayoutPanel2.Location = new Point(0, 43);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			tableLayoutPanel2.RowCount = 1;
			tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel2.Size = new Size(1363, 846);
			tableLayoutPanel2.TabIndex = 15;
			// 
			// TrendChart
			// 
			lowerLimitAnnotation.AxisXName = "ChartArea1\\rX";
			lowerLimitAnnotation.ClipToChartArea = "ChartArea1";
			lowerLimitAnnotation.Height = 0D;
			lowerLimitAnnotation.IsInfinitive = true;
			lowerLimitAnnotation.LineColor = Color.Firebrick;
			lowerLimitAnnotation.LineDashStyle = ChartDashStyle.Dash;
			lowerLimitAnnotation.Name = "LowerLimitAnnotation";
			lowerLimitAnnotation.ToolTip = "이상 감지 하한선";
			lowerLimitAnnotation.X = 0D;
			lowerLimitAnnotation.YAxisName = "ChartArea1\\rY";
			TrendChart.Annotations.Add(lowerLimitAnnotation);
			TrendChart.BorderlineColor = SystemColors.ControlLight;
			TrendChart.BorderlineDashStyle = ChartDashStyle.Solid;
			chartArea1.AxisX.IsLabelAutoFit = false;
			chartArea1.AxisX.LabelStyle.Font = new Font("맑은 고딕", 9.75F);
			chartArea1.AxisX.MajorGrid.LineColor = Color.LightGray;
			chartArea1.AxisX.TitleFont = new Font("맑은 고딕", 9.75F);
			chartArea1.AxisY.IsLabelAutoFit = false;
			chartArea1.AxisY.LabelStyle.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisY.LabelStyle.Format = "{N1}";
			chartArea1.AxisY.MajorGrid.LineColor = Color.LightGray;
			chartArea1.AxisY.Title = "효율 (%)";
			chartArea1.AxisY.TitleFont = new Font("맑은 고딕", 9.75F);
			chartArea1.Name = "ChartArea1";
			chartArea2.AxisX.IsStartedFromZero = false;
			chartArea2.AxisX.LabelStyle.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
			chartArea2.AxisX.MajorGrid.LineColor = Color.LightGray;
			chartArea2.AxisX.Title = "시간";
			chartArea2.AxisX.TitleFont = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
			chartArea2.AxisY.LabelStyle.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
			chartArea2.AxisY.LabelStyle.Format = "{N1}";
			chartArea2.AxisY.MajorGrid.LineColor = Color.LightGray;
			chartArea2.AxisY.Title = "열량 (kcal)";
			chartArea2.AxisY.TitleFont = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
			chartArea2.Name = "ChartArea2";
			TrendChart.ChartAreas.Add(chartArea1);
			TrendChart.ChartAreas.Add(chartArea2);
			TrendChart.Dock = DockStyle.Fill;
			legend1.Alignment = StringAlignment.Center;
			legend1.DockedToChartArea = "ChartArea1";
			legend1.Docking = Docking.Bottom;
			legend1.Font = new Font("맑은 고딕", 9.75F);
			legend1.IsDockedInsideChartArea = false;
			legend1.IsTextAutoFit = false;
			legend1.Name = "Legend1";
			legend2.Alignment = StringAlignment.Center;
			legend2.DockedToChartArea = "ChartArea2";
			legend2.Docking = Docking.Bottom;
			legend2.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			legend2.IsDockedInsideChartArea = false;
			legend2.IsTextAutoFit = false;
			legend2.LegendItemOrder = LegendItemOrder.ReversedSeriesOrder;
			legend2.Name = "Legend2";
			TrendChart.Legends.Add(legend1);
			TrendChart.Legends.Add(legend2);
			TrendChart.Location = new Point(419, 0);
			TrendChart.Margin = new Padding(0);
			TrendChart.Name = "TrendChart";
			series1.ChartArea = "ChartArea1";
			series1.Color = Color.FromArgb(53, 192, 156);
			series1.Font = new Font("Consolas", 9.75F, FontStyle.Bold);
			series1.IsValueShownAsLabel = true;
			series1.LabelFormat = "{N1}";
			series1.Legend = "Legend1";
			series1.Name = "효율";
			series1.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}%";
			series1.XValueType = ChartValueType.String;
			series2.BorderWidth = 2;
			series2.ChartArea = "ChartArea2";
			series2.Color = Color.FromArgb(22, 98, 112);
			series2.Font = new Font("Consolas", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			series2.LabelFormat = "{N1}";
			series2.Legend = "Legend2";
			series2.MarkerSize = 9;
			series2.Name = "투입한 에너지";
			series2.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kcal";
			series2.XValueType = ChartValueType.String;
			series2.YValuesPerPoint = 2;
			series3.BorderDashStyle = ChartDashStyle.Dot;
			series3.BorderWidth = 2;
			series3.ChartArea = "ChartArea2";
			series3.Color = Color.FromArgb(143, 208, 72);
			series3.EmptyPointStyle.Color = Color.Transparent;
			series3.Font = new Font("Consolas", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			series3.IsValueShownAsLabel = true;
			series3.LabelFormat = "{N1}";
			series3.Legend = "Legend2";
			series3.MarkerSize = 9;
			series3.Name = "실제 사용한 에너지";
			series3.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kcal";
			series3.XValueType = ChartValueType.String;
			TrendChart.Series.Add(series1);
			TrendChart.Series.Add(series2);
			TrendChart.Series.Add(series3);
			TrendChart.Size = new Size(944, 846);
			TrendChart.TabIndex = 4;
			TrendChart.Text = "chart1";
			title1.DockedToChartArea = "ChartArea1";
			title1.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			title1.IsDockedInsideChartArea = false;
			title1.Name = "Title1";
			title1.Text = "효율 추이";
			title2.DockedToChartArea = "ChartArea2";
			title2.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold);
			title2.IsDockedInsideChartArea = false;
			title2.Name = "Title2";
			title2.Text = "투입 대비 실제 사용한 에너지 추이";
			TrendChart.Titles.Add(title1);
			TrendChart.Titles.Add(title2);
			TrendChart.MouseMove += TrendChart_MouseMove;
			// 
			// flowLayoutPanel2
			// 
			flowLayoutPanel2.AutoScroll = true;
			flowLayoutPanel2.Controls.Add(panel8);
			flowLayoutPanel2.Controls.Add(panel1);
			flowLayoutPanel2.Controls.Add(panel3);
			flowLayoutPanel2.Dock = DockStyle.Fill;
			flowLayoutPanel2.FlowDirection = FlowDirection.TopDown;
			flowLayoutPanel2.Location = new Point(0, 0);
			flowLayoutPanel2.Margin = new Padding(0);
			flowLayoutPanel2.Name = "flowLayoutPanel2";
			flowLayoutPanel2.Size = new Size(419, 846);
			flowLayoutPanel2.TabIndex = 0;
			flowLayoutPanel2.WrapContents = false;
			// 
			// panel8
			// 
			panel8.BackColor = Color.FromArgb(42, 63, 84);
			panel8.Controls.Add(CaloriesComparisonTable);
			panel8.Controls.Add(Efficiency);
			panel8.Controls.Add(AnalyzerName);
			panel8.Location = new Point(0, 0);
			panel8.Margin = new Padding(0, 0, 3, 3);
			panel8.Name = "panel8";
			panel8.Size = new Size(413, 233);
			panel8.TabIndex = 7;
			// 
			// AnalyzerName
			// 
			AnalyzerName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			AnalyzerName.BackColor = Color.Transparent;
			AnalyzerName.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold);
			AnalyzerName.ForeColor = Color.White;
			AnalyzerName.ImeMode = ImeMode.NoControl;
			AnalyzerName.Location = new Point(5, 5);
			AnalyzerName.Margin = new Padding(5, 5, 5, 0);
			AnalyzerName.Name = "AnalyzerName";
			AnalyzerName.Size = new Size(403, 28);
			AnalyzerName.TabIndex = 0;
			AnalyzerName.Text = "###";
			AnalyzerName.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// panel1
			// 
			panel1.BackColor = Color.FromArgb(42, 63, 84);
			panel1.Controls.Add(InputEnergies);
			panel1.Controls.Add(TotalInputCalories);
			panel1.Controls.Add(label4);
			panel1.Location = new Point(0, 239);
			panel1.Margin = new Padding(0, 3, 3, 3);
			panel1.Name = "panel1";
			panel1.Size = new Size(413, 300);
			panel1.TabIndex = 8;
			// 
			// InputEnergies
			// 
			InputEnergies.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			InputEnergies.BackColor = Color.FromArgb(42, 63, 84);
			InputEnergies.BorderStyle = BorderStyle.None;
			InputEnergies.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2, columnHeader5 });
			InputEnergies.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
			InputEnergies.ForeColor = Color.LightGray;
			InputEnergies.FullRowSelect = true;
			InputEnergies.HeaderStyle = ColumnHeaderStyle.None;
			InputEnergies.HideSelection = false;
			InputEnergies.Location = new Point(5, 106);
			InputEnergies.MultiSelect = false;
			InputEnergies.Name = "InputEnergies";
			InputEnergies.Size = new Size(403, 189);
			InputEnergies.TabIndex = 9;
			InputEnergies.UseCompatibleStateImageBehavior = false;
			InputEnergies.View = View.Details;
			// 
			// columnHeader1
			// 
			columnHeader1.Text = "이름";
			columnHeader1.Width = 193;
			// 
			// columnHeader2
			// 
			columnHeader2.Text = "열량";
			columnHeader2.TextAlign = HorizontalAlignment.Right;
			columnHeader2.Width = 115;
			// 
			// columnHeader5
			// 
			columnHeader5.Text = "소비량";
			columnHeader5.TextAlign = HorizontalAlignment.Right;
			columnHeader5.Width = 95;
			// 
			// label4
			// 
			label4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			label4.BackColor = Color.Transparent;
			label4.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold);
			label4.ForeColor = Color.White;
			label4.ImeMode = ImeMode.NoControl;
			label4.Location = new Point(5, 5);
			label4.Margin = new Padding(5, 5, 5, 0);
			label4.Name = "label4";
			label4.Size = new Size(403, 28);
			label4.TabIndex = 0;
			label4.Text = "투입한 에너지";
			label4.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// panel3
			// 
			panel3.BackColor = Color.FromArgb(42, 63, 84);
			panel3.Controls.Add(OutputEnergies);
			panel3.Controls.Add(TotalOutputCalories);
			panel3.Controls.Add(label1);
			panel3.Location = new Point(0, 545);
			panel3.Margin = new Padding(0, 3, 3, 0);
			panel3.Name = "panel3";
			panel3.Size = new Size(413, 300);
			panel3.TabIndex = 9;
			// 
			// OutputEnergies
			// 
			OutputEnergies.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			OutputEnergies.BackColor = Color.FromArgb(42, 63, 84);
			OutputEnergies.BorderStyle = BorderStyle.None;
			OutputEnergies.Columns.AddRange(new ColumnHeader[] { columnHeader3, columnHeader4 });
			OutputEnergies.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
			OutputEnergies.ForeColor = Color.LightGray;
			OutputEnergies.FullRowSelect = true;
			OutputEnergies.HeaderStyle = ColumnHeaderStyle.None;
			OutputEnergies.HideSelection = false;
			OutputEnergies.Location = new Point(5, 106);
			OutputEnergies.MultiSelect = false;
			OutputEnergies.Name = "OutputEnergies";
			OutputEnergies.Size = new Size(403, 189);
			OutputEnergies.TabIndex = 8;
			OutputEnergies.UseCompatibleStateImageBehavior = false;
			OutputEnergies.View = View.Details;
			// 
			// columnHeader3
			// 
			columnHeader3.Text = "이름";
			columnHeader3.Width = 193;
			// 
			// columnHeader4
			// 
			columnHeader4.Text = "값";
			columnHeader4.TextAlign = HorizontalAlignment.Right;
			columnHeader4.Width = 210;
			// 
			// label1
			// 
			label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			label1.BackColor = Color.Transparent;
			label1.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold);
			label1.ForeColor = Color.White;
			label1.ImeMode = ImeMode.NoControl;
			label1.Location = new Point(5, 5);
			label1.Margin = new Padding(5, 5, 5, 0);
			label1.Name = "label1";
			label1.Size = new Size(403, 28);
			label1.TabIndex = 0;
			label1.Text = "실제 사용한 에너지";
			label1.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// SearchToolStrip
			// 
			SearchToolStrip.AllowMerge = false;
			SearchToolStrip.GripStyle = ToolStripGripStyle.Hidden;
			SearchToolStrip.Items.AddRange(new ToolStripItem[] {
				toolStripLabel2,
				Ranges,
				toolStripSeparator4,
				toolStripLabel1,
				Buildings,
				toolStripSeparator3,
				toolStripLabel3,
				Analyzers,
				toolStripSeparator2,
				toolStripLabel6,
				Wave,
				Years,
				Monthes,
				toolStripSeparator1,
				Search,
				Export,
				Alert });
			SearchToolStrip.Location = new Point(0, 0);
			SearchToolStrip.Name = "SearchToolStrip";
			SearchToolStrip.Padding = new Padding(15, 10, 15, 10);
			SearchToolStrip.Size = new Size(1363, 43);
			SearchToolStrip.TabIndex = 0;
			// 
			// toolStripLabel2
			// 
			toolStripLabel2.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
			toolStripLabel2.Margin = new Padding(3, 1, 3, 2);
			toolStripLabel2.Name = "toolStripLabel2";
			toolStripLabel2.Size = new Size(31, 20);
			toolStripLabel2.Text = "구분";
			// 
			// Ranges
			// 
			Ranges.AutoSize = false;
			Ranges.DropDownStyle = ComboBoxStyle.DropDownList;
			Ranges.Items.AddRange(new object[] { "일별", "월별", "년별", "기간" });
			Ranges.Name = "Ranges";
			Ranges.Size = new Size(63, 23);
			Ranges.SelectedIndexChanged += Ranges_SelectedIndexChanged;
			// 
			// toolStripSeparator4
			// 
			toolStripSeparator4.Margin = new Padding(3, 0, 3, 0);
			toolStripSeparator4.Name = "toolStripSeparator4";
			toolStripSeparator4.Size = new Size(6, 23);
			// 
			// toolStripLabel1
			// 
			toolStripLabel1.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
			toolStripLabel1.Margin = new Padding(3, 1, 3, 2);
			toolStripLabel1.Name = "toolStripLabel1";
			toolStripLabel1.Size = new Size(31, 20);
			toolStripLabel1.Text = "건물";
			// 
			// Buildings
			// 
			Buildings.AutoSize = false;
			Buildings.DropDownStyle = ComboBoxStyle.DropDownList;
			Buildings.Margin = new Padding(3, 0, 3, 0);
			Buildings.Name = "Buildings";
			Buildings.Size = new Size(180, 23);
			Buildings.DropDown += Buildings_DropDown;
			Buildings.SelectedIndexChanged += Buildings_SelectedIndexChanged;
			// 
			// toolStripSeparator3
			// 
			toolStripSeparator3.Margin = new Padding(3, 0, 3, 0);
			toolStripSeparator3.Name = "toolStripSeparator3";
			toolStripSeparator3.Size = new Size(6, 23);
			// 
			// toolStripLabel3
			// 
			toolStripLabel3.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
			toolStripLabel3.Margin = new Padding(3, 1, 3, 2);
			toolStripLabel3.Name = "toolStripLabel3";
			toolStripLabel3.Size = new Size(43, 20);
			toolStripLabel3.Text = "분석기";
			// 
			// Analyzers
			// 
			Analyzers.AutoSize = false;
			Analyzers.DropDownStyle = ComboBoxStyle.DropDownList;
			Analyzers.DropDownWidth = 140;
			Analyzers.Margin = new Padding(3, 0, 3, 0);
			Analyzers.Name = "Analyzers";
			Analyzers.Size = new Size(140, 23);
			Analyzers.DropDown += Analyzers_DropDown;
			Analyzers.SelectedIndexChanged += Analyzers_SelectedIndexChanged;
			// 
			// toolStripSeparator2
			// 
			toolStripSeparator2.Margin = new Padding(3, 0, 3, 0);
			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new Size(6, 23);
			// 
			// toolStripLabel6
			// 
			toolStripLabel6.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
			toolStripLabel6.Margin = new Padding(3, 1, 3, 2);
			toolStripLabel6.Name = "toolStripLabel6";
			toolStripLabel6.Size = new Size(31, 20);
			toolStripLabel6.Text = "날짜";
			// 
			// Wave
			// 
			Wave.Margin = new Padding(3, 1, 3, 2);
			Wave.Name = "Wave";
			Wave.Size = new Size(15, 20);
			Wave.Text = "~";
			// 
			// Years
			// 
			Years.AutoSize = false;
			Years.DropDownStyle = ComboBoxStyle.DropDownList;
			Years.Margin = new Padding(3, 0, 3, 0);
			Years.Name = "Years";
			Years.Size = new Size(63, 23);
			// 
			// Monthes
			// 
			Monthes.AutoSize = false;
			Monthes.DropDownStyle = ComboBoxStyle.DropDownList;
			Monthes.Margin = new Padding(3, 0, 3, 0);
			Monthes.Name = "Monthes";
			Monthes.Size = new Size(56, 23);
			// 
			// toolStripSeparator1
			// 
			toolStripSeparator1.Margin = new Padding(3, 0, 3, 0);
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new Size(6, 23);
			// 
			// Search
			// 
			Search.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
			Search.Image = Resources.Search_glyph71GrayNoHalo_16x;
			Search.ImageTransparentColor = Color.Magenta;
			Search.Margin = new Padding(3, 1, 3, 2);
			Search.Name = "Search";
			Search.Size = new Size(51, 20);
			Search.Text = "조회";
			Search.Click += Search_Click;
			// 
			// Export
			// 
			Export.Alignment = ToolStripItemAlignment.Right;
			Export.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
			Export.Image = Resources.ASX_TransferDownload_blue_16x;
			Export.ImageTransparentColor = Color.Magenta;
			Export.Margin = new Padding(3, 1, 3, 2);
			Export.Name = "Export";
			Export.Size = new Size(75, 20);
			Export.Text = "내보내기";
			Export.Click += Export_Click;
			// 
			// Alert
			// 
			Alert.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
			Alert.ForeColor = Color.Maroon;
			Alert.Image = Resources.StatusWarning_16x;
			Alert.LinkColor = Color.Maroon;
			Alert.Margin = new Padding(3, 1, 3, 2);
			Alert.Name = "Alert";
			Alert.Size = new Size(166, 20);
			Alert.Text = "등록된 분석기가 없습니다.";
			Alert.Visible = false;
			Alert.VisitedLinkColor = Color.Maroon;
			// 
			// ExportFileDialog
			// 
			ExportFileDialog.DefaultExt = "csv";
			ExportFileDialog.Filter = "CSV (쉼표로 분리) (*.csv)|*.csv";
			// 
			// CaloriesComparisonTable
			// 
			CaloriesComparisonTable.DecreaseColor = Color.FromArgb(53, 192, 156);
			CaloriesComparisonTable.ForeColor = SystemColors.ControlLight;
			CaloriesComparisonTable.IncreaseColor = Color.FromArgb(217, 63, 114);
			CaloriesComparisonTable.Location = new Point(101, 41);
			CaloriesComparisonTable.Margin = new Padding(3, 5, 3, 5);
			CaloriesComparisonTable.Name = "CaloriesComparisonTable";
			CaloriesComparisonTable.PastValue = null;
			CaloriesComparisonTable.Period = SearchPeriod.Daily;
			CaloriesComparisonTable.PreviousValue = null;
			CaloriesComparisonTable.Size = new Size(211, 65);
			CaloriesComparisonTable.TabIndex = 7;
			// 
			// Efficiency
			// 
			Efficiency.ActualValue = null;
			Efficiency.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Efficiency.Font = new Font("Consolas", 56.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			Efficiency.ForeColor = Color.White;
			Efficiency.Location = new Point(5, 103);
			Efficiency.Margin = new Padding(4);
			Efficiency.Name = "Efficiency";
			Efficiency.Size = new Size(403, 87);
			Efficiency.StringFormat = "N1";
			Efficiency.TabIndex = 5;
			Efficiency.TextAlign = ContentAlignment.MiddleCenter;
			Efficiency.Unit = "%";
			// 
			// TotalInputCalories
			// 
			TotalInputCalories.ActualValue = null;
			TotalInputCalories.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			TotalInputCalories.Font = new Font("Consolas", 21.75F, FontStyle.Bold);
			TotalInputCalories.ForeColor = Color.White;
			TotalInputCalories.Location = new Point(5, 47);
			TotalInputCalories.Margin = new Padding(4);
			TotalInputCalories.Name = "TotalInputCalories";
			TotalInputCalories.Size = new Size(403, 37);
			TotalInputCalories.StringFormat = "N1";
			TotalInputCalories.TabIndex = 6;
			TotalInputCalories.TextAlign = ContentAlignment.MiddleCenter;
			TotalInputCalories.Unit = "kcal";
			// 
			// TotalOutputCalories
			// 
			TotalOutputCalories.ActualValue = null;
			TotalOutputCalories.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			TotalOutputCalories.Font = new Font("Consolas", 21.75F, FontStyle.Bold);
			TotalOutputCalories.ForeColor = Color.White;
			TotalOutputCalories.Location = new Point(5, 47);
			TotalOutputCalories.Margin = new Padding(4);
			TotalOutputCalories.Name = "TotalOutputCalories";
			TotalOutputCalories.Size = new Size(403, 37);
			TotalOutputCalories.StringFormat = "N1";
			TotalOutputCalories.TabIndex = 6;
			TotalOutputCalories.TextAlign = ContentAlignment.MiddleCenter;
			TotalOutputCalories.Unit = "kcal";
			// 
			// EfficiencyAnalysisForm
			// 
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(1393, 956);
			Controls.Add(tableLayoutPanel1);
			Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
			Icon = ((Icon)(resources.GetObject("$this.Icon")));
			Margin = new Padding(3, 4, 3, 4);
			Name = "EfficiencyAnalysisForm";
			Text = "에너지 효율 분석";
			FormClosing += EfficiencyAnalysisForm_FormClosing;
			Shown += EfficiencyAnalysisForm_Shown;
			tableLayoutPanel1.ResumeLayout(false);
			panel2.ResumeLayout(false);
			panel2.PerformLayout();
			tableLayoutPanel2.ResumeLayout(false);
			((ISupportInitialize)TrendChart).EndInit();
			flowLayoutPanel2.ResumeLayout(false);
			panel8.ResumeLayout(false);
			panel1.ResumeLayout(false);
			panel3.ResumeLayout(false);
			SearchToolStrip.ResumeLayout(false);
			SearchToolStrip.PerformLayout();
			ResumeLayout(false);
		}
	}

}
