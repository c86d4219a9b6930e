/*
 * Builds a fresh ConsumptionAnalysisByEnergyViewModel for one building over a day, month or year,
 * and copies its electricity, gas and district heating figures into value labels, rate labels and
 * a three-area bar chart. The toolbar supplies the inputs: Ranges picks the period kind, which
 * decides whether the date picker or the year and month combos are shown, and CalculateDateRange
 * turns those into the half-open range _fromTime to _toTime. Searching is the only path that
 * rebuilds _viewModel, and it binds the labels before the chart. It runs when the form is first
 * shown, on the search button and on the main form's refresh event. Export and the prediction
 * model dialog read whatever _viewModel the last search left.
 */
using MelroLix.ViewModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class ConsumptionAnalysisByEnergyForm : Form
    {
        /// <summary>
        /// Created in code rather than by the designer and hosted in SearchToolStrip through a
        /// ToolStripControlHost; it supplies the date for the daily range.
        /// </summary>
        private DateTimePicker DatePicker;

        /// <summary>
        /// Year list bound to Years; entry i holds BaseYear + i, which AutoDateSet relies on when
        /// it selects by index.
        /// </summary>
        private List<CustomValue> _yearsDataSource;
        /// <summary>
        /// Month list bound to Monthes; entry i holds month i + 1.
        /// </summary>
        private List<CustomValue> _monthesDataSource;

        /// <summary>
        /// Inclusive start of the searched period, set by CalculateDateRange and read by Searching
        /// and GetPageTitle.
        /// </summary>
        private DateTime _fromTime;
        /// <summary>
        /// Exclusive end of the searched period: the start plus one day, month or year.
        /// </summary>
        private DateTime _toTime;
        // Ranges index used by the search that built _viewModel, read by GetPageTitle.
        private int _searchedRangeIndex;

        /// <summary>
        /// Replaced on every search; stays null until a search runs with a building selected, and
        /// export and the prediction dialog read it as the last search left it.
        /// </summary>
        private ConsumptionAnalysisByEnergyViewModel _viewModel;

        /// <summary>
        /// Kept so FormClosing can detach from the same MainForm event the constructor attached to.
        /// </summary>
        private Form _parent;

        /// <summary>
        /// The parent must be a MainForm, because it is cast to reach RaiseRefreshEvent.
        /// </summary>
        public ConsumptionAnalysisByEnergyForm(Form parent)
        {
            // Designer controls must exist first, because every step below adds to or binds
            // SearchToolStrip, the combos or the chart.
            InitializeComponent();
            // Applies shared chart preparation to this form's charts before any data is bound.
            ChartHelper.PrepareAll(this);
            // Appended to the end of the strip, so the DatePicker insert at index 7 that follows
            // still lands between the date label and Years.
            InitializePredictionModelButton();
            // Inserted before the year and month combos so all date inputs sit together after the
            // date label.
            InitializeDatePicker();
            // Binding the lists here lets the Shown handler select the current year and month by
            // value.
            InitializeYearAndMonth();
            // Buildings are bound last; the saved building becomes the one Searching uses on first
            // show.
            InitializeBuildings();
            // The subscription is removed in FormClosing, so the main form stops calling into this
            // form once it closes.
            _parent = parent;
            ((MainForm)parent).RaiseRefreshEvent += MainForm_RaiseRefreshEvent;
        }

        /// <summary>
        /// First search happens here rather than in the constructor, once every combo has a
        /// selection.
        /// </summary>
        private void ConsumptionAnalysisByEnergyForm_Shown(object sender, EventArgs e)
        {
            // Choosing index 0 raises Ranges_SelectedIndexChanged, which shows the date picker and
            // hides the year and month combos.
            Ranges.SelectedIndex = 0;
            // Selection is by value, so the current year must fall inside the BaseYear to BaseYear
            // + 100 list built in InitializeYearAndMonth.
            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Monthes.ComboBox.SelectedValue = DateTime.Today.Month;
            // With daily range and today's date selected, the form opens on today's figures.
            Searching();
        }

        /// <summary>
        /// Detaches the refresh handler so the main form no longer holds this form or triggers
        /// searches on it.
        /// </summary>
        private void ConsumptionAnalysisByEnergyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ((MainForm)_parent).RaiseRefreshEvent -= MainForm_RaiseRefreshEvent;
        }

        /// <summary>
        /// Only toggles which date inputs are visible; the period itself is computed later by
        /// CalculateDateRange when a search runs.
        /// </summary>
        private void Ranges_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Wired only to Ranges in the designer, so the cast yields that combo.
            var sg = sender as ToolStripComboBox;
            if (sg.SelectedIndex == 0)
            {
                // Daily range: only the date picker is used.
                DatePicker.Visible = true;
                // Reapplied on each switch so the picker's upper limit tracks the current day.
                DatePicker.MaxDate = DateTime.Today;
                Years.Visible = false;
                Monthes.Visible = false;
            }
            else if (sg.SelectedIndex == 1)
            {
                // Monthly range needs both the year and the month combos.
                DatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = true;
            }
            else if (sg.SelectedIndex == 2)
            {
                // Yearly range needs only the year combo.
                DatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = false;
            }
            else if (sg.SelectedIndex == 3)
            {
                // Same inputs as the daily range.
                DatePicker.Visible = true;
                Years.Visible = false;
                Monthes.Visible = false;
            }
        }

        /// <summary>
        /// Widens the drop-down list to fit the longest building name when it opens; the width only
        /// grows, never shrinks.
        /// </summary>
        private void Buildings_DropDown(object sender, EventArgs e)
        {
            // Wired only to Buildings, whose items are Building objects.
            var sg = sender as ToolStripComboBox;

            int width = sg.DropDownWidth;
            Graphics g = sg.ComboBox.CreateGraphics();
            Font font = sg.Font;
            int vertScrollBarWidth;

            // Room for a vertical scroll bar is added only when there are more items than the list
            // shows at once.
            if (sg.Items.Count > sg.MaxDropDownItems)
                vertScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            else
                vertScrollBarWidth = 0;

            int newWidth;
            // Measures every name with the combo's font and keeps the largest width.
            foreach (Building s in sg.Items)
            {
                // Example: a name 180 px wide in a list that scrolls gives 180 plus the system
                // scroll bar width.
                newWidth = (int)g.MeasureString(s.BuildingName, font).Width + vertScrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            g.Dispose();
            // Applied once after the loop so the list opens at its final width.
            sg.DropDownWidth = width;
        }

        /// <summary>
        /// Resizes the combo itself to fit the selected building's name.
        /// </summary>
        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            var sg = sender as ToolStripComboBox;
            Graphics g = sg.ComboBox.CreateGraphics();
            Font font = sg.Font;

            // A null selection, as while the data source is still being bound, leaves the width
            // unchanged.
            var selectedBuilding = (Building)sg.SelectedItem;
            if (selectedBuilding != null)
            {
                // The name width plus scroll bar width plus 20 px leaves room for the drop-down
                // arrow and padding.
                sg.Width = (int)g.MeasureString(selectedBuilding.BuildingName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
            }
            g.Dispose();
        }

        /// <summary>
        /// Reruns the full search with the current toolbar inputs.
        /// </summary>
        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        /// <summary>
        /// Exports the figures of the last search, not of the current toolbar inputs.
        /// </summary>
        private void Export_Click(object sender, EventArgs e)
        {
            Exporting();
        }

        /// <summary>
        /// The dialog receives the current _viewModel, so it shows the prediction model of the last
        /// search.
        /// </summary>
        private void ShowPredictionModel_Click(object sender, EventArgs e)
        {
            using (var form = new EnergyPredictionModelForm(_viewModel))
            {
                // Modal with this form as owner; the using block disposes the dialog once it
                // closes.
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// May be raised off the UI thread, so the work is marshalled onto it before any control is
        /// touched.
        /// </summary>
        private void MainForm_RaiseRefreshEvent(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Both steps run together so the date inputs are moved before the search reads
                // them.
                Delegate method = new Action(() => {
                    AutoDateSet();
                    Searching();
                });

                // BeginInvoke queues the work on the UI thread without blocking the thread that
                // raised the event.
                this.BeginInvoke(method);
            }
            else
            {
                // Already on the UI thread: same two steps, run directly.
                AutoDateSet();
                Searching();
            }
        }

        /// <summary>
        /// Adds a right-aligned button that opens the prediction model dialog for the current
        /// results.
        /// </summary>
        private void InitializePredictionModelButton()
        {
            var btnShowPredictionModel = new ToolStripButton
            {
                Alignment = ToolStripItemAlignment.Right,
                Font = new Font("맑은 고딕", 9.0f, FontStyle.Bold),
                Image = global::MelroLix.Properties.Resources.icons8_calculator_16,
                ImageTransparentColor = Color.Magenta,
                Margin = new System.Windows.Forms.Padding(3, 1, 3, 2),
                Name = "ShowPredictionModel",
                Text = "예측모델 보기",
                ToolTipText = "에너지소비량 예측모델과 예측식을 확인합니다."
            };
            // Wired by hand because the button is not created by the designer.
            btnShowPredictionModel.Click += this.ShowPredictionModel_Click;
            // Add appends to the end of the strip, so designer item positions stay unchanged.
            SearchToolStrip.Items.Add(btnShowPredictionModel);
        }

        /// <summary>
        /// Creates the date picker for the daily range and puts it on the toolbar.
        /// </summary>
        private void InitializeDatePicker()
        {
            DatePicker = new DateTimePicker
            {
                Name = "DatePicker",
                Value = DateTime.Today,
                Width = 170
            };
            // Users cannot pick a future date.
            DatePicker.MaxDate = DateTime.Today;
            // Index 7 is the slot right after the date label, which pushes Years and the items
            // after it one place to the right.
            SearchToolStrip.Items.Insert(7, new ToolStripControlHost(DatePicker));
        }

        /// <summary>
        /// Builds the year and month lists shown in the Years and Monthes combos.
        /// </summary>
        private void InitializeYearAndMonth()
        {
            var baseYear = Program.SettingsManager.Settings.BaseYear;
            // Gives 101 entries, BaseYear through BaseYear + 100; with BaseYear 2015 the list ends
            // at 2115.
            var currentYear = baseYear + 100;
            _yearsDataSource = new List<CustomValue>();
            // Inclusive loop, so the entry index always equals year minus BaseYear.
            for (int i = baseYear; i <= currentYear; i++)
            {
                _yearsDataSource.Add(new CustomValue() { Name = Helper.YearToString(i), Value = i });
            }
            _monthesDataSource = new List<CustomValue>();
            // Months 1 to 12; the index is the month minus 1.
            for (int i = 1; i <= 12; i++)
            {
                _monthesDataSource.Add(new CustomValue() { Name = Helper.MonthToShortString(i), Value = i });
            }
            // DisplayMember shows the formatted text, and ValueMember lets SelectedValue be set
            // with a plain int year or month.
            Years.ComboBox.DataSource = _yearsDataSource;
            Years.ComboBox.DisplayMember = "Name";
            Years.ComboBox.ValueMember = "Value";
            Monthes.ComboBox.DataSource = _monthesDataSource;
            Monthes.ComboBox.DisplayMember = "Name";
            Monthes.ComboBox.ValueMember = "Value";
        }

        /// <summary>
        /// Binds the building list and preselects the building saved in settings.
        /// </summary>
        private void InitializeBuildings()
        {
            // The list comes from a static property of ConsumptionAnalysisViewModel, not from this
            // form's view model.
            Buildings.ComboBox.DataSource = ConsumptionAnalysisViewModel.Buildings;
            Buildings.ComboBox.DisplayMember = "BuildingName";
            // ValueMember BuildingId lets the saved Guid select its building directly.
            Buildings.ComboBox.ValueMember = "BuildingId";

            // When settings hold Guid.Empty, the combo keeps the selection that binding gave it.
            if (Program.SettingsManager.Settings.BuildingId != Guid.Empty)
            {
                Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
            }
        }

        /// <summary>
        /// Turns the toolbar inputs into the half-open range [_fromTime, _toTime) for the chosen
        /// period kind.
        /// </summary>
        private void CalculateDateRange()
        {
            if (Ranges.SelectedIndex == 0)
            {
                // Date keeps only the day part, so the daily range runs from midnight to the next
                // midnight.
                _fromTime = DatePicker.Value.Date;
                _toTime = _fromTime.AddDays(1);
            }
            else if (Ranges.SelectedIndex == 1)
            {
                // Year and month come from the selected list items; choosing month 12 ends the
                // range on the first of January of the next year, because AddMonths rolls the
                // year.
                _fromTime = new DateTime(((CustomValue)Years.SelectedItem).Value, ((CustomValue)Monthes.SelectedItem).Value, 1);
                _toTime = _fromTime.AddMonths(1);
            }
            else if (Ranges.SelectedIndex == 2)
            {
                // The yearly range starts on the first of January and ends on the same day one
                // year later.
                _fromTime = new DateTime(((CustomValue)Years.SelectedItem).Value, 1, 1);
                _toTime = _fromTime.AddYears(1);
            }
        }

        /// <summary>
        /// Sets the row captions for the period kind, then copies every figure of _viewModel into
        /// the value and rate labels.
        /// </summary>
        private void BindDataToControl()
        {
            // Daily captions for the same day last year and the previous day.
            if (Ranges.SelectedIndex == 0)
            {
                PowerPerYearTitle.Text = "전년동일";
                PowerPerLastTitle.Text = "전일";

                GasPerYearTitle.Text = "전년동일";
                GasPerLastTitle.Text = "전일";

                DistrictHeatingAndCoolingPerYearTitle.Text = "전년동일";
                DistrictHeatingAndCoolingPerLastTitle.Text = "전일";
            }
            else if (Ranges.SelectedIndex == 1)
            {
                // Monthly captions for the same month last year and the previous month.
                PowerPerYearTitle.Text = "전년동월";
                PowerPerLastTitle.Text = "전월";

                GasPerYearTitle.Text = "전년동월";
                GasPerLastTitle.Text = "전월";

                DistrictHeatingAndCoolingPerYearTitle.Text = "전년동월";
                DistrictHeatingAndCoolingPerLastTitle.Text = "전월";
            }
            else if (Ranges.SelectedIndex == 2)
            {
                // In the yearly range the previous-period row already compares with the prior
                // year, so the year-comparison caption becomes a dash.
                PowerPerYearTitle.Text = "-";
                PowerPerLastTitle.Text = "전년";

                GasPerYearTitle.Text = "-";
                GasPerLastTitle.Text = "전년";

                DistrictHeatingAndCoolingPerYearTitle.Text = "-";
                DistrictHeatingAndCoolingPerLastTitle.Text = "전년";
            }

            // Each energy fills the same four rows: the current value, then previous period, plan
            // and forecast, each with its own rate.
            Power.ActualValue = _viewModel.Power;
            PowerPerLast.ActualValue = _viewModel.PowerPerLast;
            PowerPerLastRate.Value = _viewModel.PowerPerLastRate;
            PowerPerPlan.ActualValue = _viewModel.PowerPerPlan;
            PowerPerPlanRate.Value = _viewModel.PowerPerPlanRate;
            ExpectedPower.ActualValue = _viewModel.ExpectedPower;
            PowerPerExpectRate.Value = _viewModel.PowerPerExpectRate;

            Gas.ActualValue = _viewModel.Gas;
            GasPerLast.ActualValue = _viewModel.GasPerLast;
            GasPerLastRate.Value = _viewModel.GasPerLastRate;
            GasPerPlan.ActualValue = _viewModel.GasPerPlan;
            GasPerPlanRate.Value = _viewModel.GasPerPlanRate;
            ExpectedGas.ActualValue = _viewModel.ExpectedGas;
            GasPerExpectRate.Value = _viewModel.GasPerExpectRate;

            DistrictHeatingAndCooling.ActualValue = _viewModel.DistrictHeatingAndCooling;
            DistrictHeatingAndCoolingPerLast.ActualValue = _viewModel.DistrictHeatingAndCoolingPerLast;
            DistrictHeatingAndCoolingPerLastRate.Value = _viewModel.DistrictHeatingAndCoolingPerLastRate;
            DistrictHeatingAndCoolingPerPlan.ActualValue = _viewModel.DistrictHeatingAndCoolingPerPlan;
            DistrictHeatingAndCoolingPerPlanRate.Value = _viewModel.DistrictHeatingAndCoolingPerPlanRate;
            ExpectedDistrictHeatingAndCooling.ActualValue = _viewModel.ExpectedDistrictHeatingAndCooling;
            DistrictHeatingAndCoolingPerExpectRate.Value = _viewModel.DistrictHeatingAndCoolingPerExpectRate;

            // The year-comparison row gets values only for the daily and monthly ranges.
            if (Ranges.SelectedIndex < 2)
            {
                PowerPerYear.ActualValue = _viewModel.PowerPerYear;
                PowerPerYearRate.Value = _viewModel.PowerPerYearRate;

                GasPerYear.ActualValue = _viewModel.GasPerYear;
                GasPerYearRate.Value = _viewModel.GasPerYearRate;

                DistrictHeatingAndCoolingPerYear.ActualValue = _viewModel.DistrictHeatingAndCoolingPerYear;
                DistrictHeatingAndCoolingPerYearRate.Value = _viewModel.DistrictHeatingAndCoolingPerYearRate;
            }
            else
            {
                // Nulling clears what an earlier daily or monthly search left in these labels.
                PowerPerYear.ActualValue = null;
                PowerPerYearRate.Value = null;

                GasPerYear.ActualValue = null;
                GasPerYearRate.Value = null;

                DistrictHeatingAndCoolingPerYear.ActualValue = null;
                DistrictHeatingAndCoolingPerYearRate.Value = null;
            }
        }

        /// <summary>
        /// Writes titles, axis labels and point values into the three series, one per energy.
        /// </summary>
        private void BindDataToChart()
        {
            // Title3 is the footnote below the chart, so only titles 1, 2 and 4 get savings text.
            SetPredictionTitle("Title1", "전력 소비량", _viewModel.PowerSavings, "kWh");
            SetPredictionTitle("Title2", "가스 소비량", _viewModel.GasSavings, "㎥");
            SetPredictionTitle("Title4", "지역냉난방 소비량", _viewModel.DistrictHeatingAndCoolingSavings, "kcal");

            // Points 0 to 2 are year comparison, previous period and current period; points 3 and
            // 4 keep their designer labels for plan and forecast.
            if (Ranges.SelectedIndex == 0)
            {
                TrendChart.Series[0].Points[0].AxisLabel = "전년동일";
                TrendChart.Series[0].Points[1].AxisLabel = "전일";
                TrendChart.Series[0].Points[2].AxisLabel = "당일";
                TrendChart.Series[1].Points[0].AxisLabel = "전년동일";
                TrendChart.Series[1].Points[1].AxisLabel = "전일";
                TrendChart.Series[1].Points[2].AxisLabel = "당일";
                TrendChart.Series[2].Points[0].AxisLabel = "전년동일";
                TrendChart.Series[2].Points[1].AxisLabel = "전일";
                TrendChart.Series[2].Points[2].AxisLabel = "당일";
            }
            else if (Ranges.SelectedIndex == 1)
            {
                TrendChart.Series[0].Points[0].AxisLabel = "전년동월";
                TrendChart.Series[0].Points[1].AxisLabel = "전월";
                TrendChart.Series[0].Points[2].AxisLabel = "당월";
                TrendChart.Series[1].Points[0].AxisLabel = "전년동월";
                TrendChart.Series[1].Points[1].AxisLabel = "전월";
                TrendChart.Series[1].Points[2].AxisLabel = "당월";
                TrendChart.Series[2].Points[0].AxisLabel = "전년동월";
                TrendChart.Series[2].Points[1].AxisLabel = "전월";
                TrendChart.Series[2].Points[2].AxisLabel = "당월";
            }
            else if (Ranges.SelectedIndex == 2)
            {
                TrendChart.Series[0].Points[0].AxisLabel = "-";
                TrendChart.Series[0].Points[1].AxisLabel = "전년";
                TrendChart.Series[0].Points[2].AxisLabel = "금년";
                TrendChart.Series[1].Points[0].AxisLabel = "-";
                TrendChart.Series[1].Points[1].AxisLabel = "전년";
                TrendChart.Series[1].Points[2].AxisLabel = "금년";
                TrendChart.Series[2].Points[0].AxisLabel = "-";
                TrendChart.Series[2].Points[1].AxisLabel = "전년";
                TrendChart.Series[2].Points[2].AxisLabel = "금년";
            }

            // Relies on the designer giving each series exactly five points in this order: year
            // comparison, previous period, current, plan, forecast.
            TrendChart.Series[0].Points[0].SetValueY(_viewModel.PowerPerYear);
            TrendChart.Series[0].Points[1].SetValueY(_viewModel.PowerPerLast);
            TrendChart.Series[0].Points[2].SetValueY(_viewModel.Power);
            TrendChart.Series[0].Points[3].SetValueY(_viewModel.PowerPerPlan);
            TrendChart.Series[0].Points[4].SetValueY(_viewModel.ExpectedPower);

            // A point without a value is marked empty so no bar is drawn for it.
            TrendChart.Series[0].Points[0].IsEmpty = !_viewModel.PowerPerYear.HasValue;
            if (_viewModel.PowerPerLast.HasValue)
                TrendChart.Series[0].Points[1].IsEmpty = false;
            else
                TrendChart.Series[0].Points[1].IsEmpty = true;
            if (_viewModel.Power.HasValue)
                TrendChart.Series[0].Points[2].IsEmpty = false;
            else
                TrendChart.Series[0].Points[2].IsEmpty = true;
            if (_viewModel.PowerPerPlan.HasValue)
                TrendChart.Series[0].Points[3].IsEmpty = false;
            else
                TrendChart.Series[0].Points[3].IsEmpty = true;
            if (_viewModel.ExpectedPower.HasValue)
                TrendChart.Series[0].Points[4].IsEmpty = false;
            else
                TrendChart.Series[0].Points[4].IsEmpty = true;

            TrendChart.Series[1].Points[0].SetValueY(_viewModel.GasPerYear);
            TrendChart.Series[1].Points[1].SetValueY(_viewModel.GasPerLast);
            TrendChart.Series[1].Points[2].SetValueY(_viewModel.Gas);
            TrendChart.Series[1].Points[3].SetValueY(_viewModel.GasPerPlan);
            TrendChart.Series[1].Points[4].SetValueY(_viewModel.ExpectedGas);

            TrendChart.Series[1].Points[0].IsEmpty = !_viewModel.GasPerYear.HasValue;
            if (_viewModel.GasPerLast.HasValue)
                TrendChart.Series[1].Points[1].IsEmpty = false;
            else
                TrendChart.Series[1].Points[1].IsEmpty = true;
            if (_viewModel.Gas.HasValue)
                TrendChart.Series[1].Points[2].IsEmpty = false;
            else
                TrendChart.Series[1].Points[2].IsEmpty = true;
            if (_viewModel.GasPerPlan.HasValue)
                TrendChart.Series[1].Points[3].IsEmpty = false;
            else
                TrendChart.Series[1].Points[3].IsEmpty = true;
            if (_viewModel.ExpectedGas.HasValue)
                TrendChart.Series[1].Points[4].IsEmpty = false;
            else
                TrendChart.Series[1].Points[4].IsEmpty = true;

            TrendChart.Series[2].Points[0].SetValueY(_viewModel.DistrictHeatingAndCoolingPerYear);
            TrendChart.Series[2].Points[1].SetValueY(_viewModel.DistrictHeatingAndCoolingPerLast);
            TrendChart.Series[2].Points[2].SetValueY(_viewModel.DistrictHeatingAndCooling);
            TrendChart.Series[2].Points[3].SetValueY(_viewModel.DistrictHeatingAndCoolingPerPlan);
            TrendChart.Series[2].Points[4].SetValueY(_viewModel.ExpectedDistrictHeatingAndCooling);

            TrendChart.Series[2].Points[0].IsEmpty = !_viewModel.DistrictHeatingAndCoolingPerYear.HasValue;
            if (_viewModel.DistrictHeatingAndCoolingPerLast.HasValue)
                TrendChart.Series[2].Points[1].IsEmpty = false;
            else
                TrendChart.Series[2].Points[1].IsEmpty = true;
            if (_viewModel.DistrictHeatingAndCooling.HasValue)
                TrendChart.Series[2].Points[2].IsEmpty = false;
            else
                TrendChart.Series[2].Points[2].IsEmpty = true;
            if (_viewModel.DistrictHeatingAndCoolingPerPlan.HasValue)
                TrendChart.Series[2].Points[3].IsEmpty = false;
            else
                TrendChart.Series[2].Points[3].IsEmpty = true;
            if (_viewModel.ExpectedDistrictHeatingAndCooling.HasValue)
                TrendChart.Series[2].Points[4].IsEmpty = false;
            else
                TrendChart.Series[2].Points[4].IsEmpty = true;

            // The range alone finally decides point 0's emptiness, overriding the value checks
            // above: hidden in the yearly range, shown otherwise.
            if (Ranges.SelectedIndex == 2)
            {
                TrendChart.Series[0].Points[0].IsEmpty = true;
                TrendChart.Series[1].Points[0].IsEmpty = true;
                TrendChart.Series[2].Points[0].IsEmpty = true;
            }
            else
            {
                TrendChart.Series[0].Points[0].IsEmpty = false;
                TrendChart.Series[1].Points[0].IsEmpty = false;
                TrendChart.Series[2].Points[0].IsEmpty = false;
            }

            // Resets the axis ranges so the scale is recomputed from the new values rather than
            // the ones from the last search.
            TrendChart.ResetAutoValues();
            // Redraws the chart through the shared helper after all points are set.
            ChartHelper.SafeUpdate(TrendChart);
        }

        /// <summary>
        /// The single search path: compute the range, rebuild the view model, then bind labels and
        /// chart.
        /// </summary>
        private void Searching()
        {
            // Runs first because the view model is built from _fromTime and _toTime.
            CalculateDateRange();
            var building = (Building)Buildings.SelectedItem;
            // Without a selected building nothing is rebuilt, and labels, chart and _viewModel
            // keep their previous state.
            if (building != null)
            {
                // The combo index is cast straight to SearchPeriod, so the Ranges item order must
                // match that enum's numbering.
                var rangeType = (SearchPeriod)Ranges.SelectedIndex;

                // A new view model for each search; its constructor receives the building, period
                // kind and range.
                _viewModel = new ConsumptionAnalysisByEnergyViewModel(building.BuildingId, rangeType, _fromTime, _toTime);
                _searchedRangeIndex = Ranges.SelectedIndex;

                BindDataToControl();
                BindDataToChart();
            }
        }

        /// <summary>
        /// Appends the savings against the forecast to a chart title when there is a value;
        /// otherwise the plain title is used.
        /// </summary>
        private void SetPredictionTitle(string titleName, string title, double? savings, string unit)
        {
            // N3 gives three decimals with group separators, so savings of 1234.5 show as
            // 1,234.500 followed by the unit under a comma-grouping culture.
            TrendChart.Titles[titleName].Text = savings.HasValue
                    ? $"{title} (예상 대비 절감량: {savings:N3}{unit})"
                    : title;
        }

        /// <summary>
        /// Writes the last search's figures as two-column label,value CSV rows, then reports and
        /// confirms the save.
        /// </summary>
        private void Exporting()
        {
            if (_viewModel == null)
            {
                return;
            }
            ExportFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // The timestamp down to the second gives each export its own default name.
            ExportFileDialog.FileName = $"에너지원별 소비량 분석 {DateTime.Now:yyyyMMddHHmmss}";
            if (ExportFileDialog.ShowDialog() == DialogResult.OK)
            {
                // false overwrites an existing file; Encoding.UTF8 makes StreamWriter write a
                // byte-order mark before the text.
                using (StreamWriter sw = new StreamWriter(ExportFileDialog.FileName, false, Encoding.UTF8))
                {
                    // The header row is the page title with the period, ending in a comma to keep
                    // two columns.
                    sw.WriteLine(GetPageTitle());
                    // A lone comma row separates the energy blocks.
                    sw.WriteLine($",");
                    sw.WriteLine($"전력 소비량,");
                    // A null figure interpolates as an empty string, leaving the value cell blank.
                    sw.WriteLine($"당일(kWh),{_viewModel.Power}");
                    sw.WriteLine($"전년동일(kWh),{_viewModel.PowerPerYear}");
                    sw.WriteLine($"전년동일 대비 증감량(%),{_viewModel.PowerPerYearRate}");
                    sw.WriteLine($"전일(kWh),{_viewModel.PowerPerLast}");
                    sw.WriteLine($"전일 대비 증감량(%),{_viewModel.PowerPerLastRate}");
                    sw.WriteLine($"절감목표(kWh),{_viewModel.PowerPerPlan}");
                    sw.WriteLine($"절감목표 대비 증감량(%),{_viewModel.PowerPerPlanRate}");
                    sw.WriteLine($"통계예상(kWh),{_viewModel.ExpectedPower}");
                    sw.WriteLine($"예측 정확도(%),{_viewModel.PowerPerExpectRate}");
                    sw.WriteLine($"예상 대비 절감량(kWh),{_viewModel.PowerSavings}");
                    sw.WriteLine("예측모델," + _viewModel.PowerPredictionModel);
                    sw.WriteLine($"학습 표본 수,{_viewModel.PowerPredictionSampleCount}");
                    sw.WriteLine($",");
                    sw.WriteLine($"가스 소비량,");
                    sw.WriteLine($"당일(㎥),{_viewModel.Gas}");
                    sw.WriteLine($"전년동일(㎥),{_viewModel.GasPerYear}");
                    sw.WriteLine($"전년동일 대비 증감량(%),{_viewModel.GasPerYearRate}");
                    sw.WriteLine($"전일(㎥),{_viewModel.GasPerLast}");
                    sw.WriteLine($"전일 대비 증감량(%),{_viewModel.GasPerLastRate}");
                    sw.WriteLine($"절감목표(㎥),{_viewModel.GasPerPlan}");
                    sw.WriteLine($"절감목표 대비 증감량(%),{_viewModel.GasPerPlanRate}");
                    sw.WriteLine($"통계예상(㎥),{_viewModel.ExpectedGas}");
                    sw.WriteLine($"예측 정확도(%),{_viewModel.GasPerExpectRate}");
                    sw.WriteLine($"예상 대비 절감량(㎥),{_viewModel.GasSavings}");
                    sw.WriteLine("예측모델," + _viewModel.GasPredictionModel);
                    sw.WriteLine($"학습 표본 수,{_viewModel.GasPredictionSampleCount}");
                    sw.WriteLine($",");
                    sw.WriteLine($"지역냉난방 소비량,");
                    sw.WriteLine($"현재 소비량(kcal),{_viewModel.DistrictHeatingAndCooling}");
                    sw.WriteLine($"과거 동일기간(kcal),{_viewModel.DistrictHeatingAndCoolingPerYear}");
                    sw.WriteLine($"직전 기간(kcal),{_viewModel.DistrictHeatingAndCoolingPerLast}");
                    sw.WriteLine($"절감목표(kcal),{_viewModel.DistrictHeatingAndCoolingPerPlan}");
                    sw.WriteLine($"통계예상(kcal),{_viewModel.ExpectedDistrictHeatingAndCooling}");
                    sw.WriteLine($"예측 정확도(%),{_viewModel.DistrictHeatingAndCoolingPerExpectRate}");
                    sw.WriteLine($"예상 대비 절감량(kcal),{_viewModel.DistrictHeatingAndCoolingSavings}");
                    sw.WriteLine("예측모델," + _viewModel.DistrictHeatingAndCoolingPredictionModel);
                    sw.WriteLine($"학습 표본 수,{_viewModel.DistrictHeatingAndCoolingPredictionSampleCount}");
                }

                // Runs only after the using block has flushed and closed the file, and only when
                // the dialog returned OK.
                Program.AlarmManager.Report(this, AlarmSource.DataExport, AlarmLevel.Information, Translation.FileSave + " : '" + ExportFileDialog.FileName + "'");
                AppMessageBox.Show(Translation.FileSave, Translation.LogSource11, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Builds the CSV header from the page title and the searched period, formatted for the
        /// period kind.
        /// </summary>
        private string GetPageTitle()
        {
            string range;

            // The period text is built from _fromTime, so it matches the last search rather than
            // the current toolbar inputs.
            if (_searchedRangeIndex == 0)
                range = Helper.DateToString(_fromTime);
            else if (_searchedRangeIndex == 1)
                range = Helper.YearAndMonthToString(_fromTime);
            else if (_searchedRangeIndex == 2)
                range = Helper.YearToString(_fromTime);
            else
                range = Helper.DateToString(_fromTime, _toTime.AddSeconds(-1));

            // The trailing comma gives the header row the same two columns as the data rows.
            return $"{PageTitle.Text} ({range}),";
        }

        /// <summary>
        /// Moves the date inputs to today when a refresh arrives in the first ten minutes after
        /// midnight, so the view rolls over to the new period.
        /// </summary>
        private void AutoDateSet()
        {
            var now = DateTime.Now;
            // Outside 00:00 to 00:09 the inputs are left as the user set them.
            if (now.Hour == 0 && now.Minute < 10)
            {
                if (Ranges.SelectedIndex == 0)
                {
                    // Each branch moves the inputs only when AutoRefresh is on in settings.
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        DatePicker.MaxDate = DateTime.Today;
                        DatePicker.Value = DateTime.Today;
                    }

                }
                else if (Ranges.SelectedIndex == 1)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        var startYear = Program.SettingsManager.Settings.BaseYear;
                        // The index works only because the year list starts at BaseYear with one
                        // entry per year: BaseYear 2015 and year 2024 give index 9.
                        Years.SelectedIndex = DateTime.Today.Year - startYear;
                        // Months are stored 1 to 12 at indexes 0 to 11, hence the minus 1.
                        Monthes.SelectedIndex = DateTime.Today.Month - 1;
                    }
                }
                else if (Ranges.SelectedIndex == 2)
                {
                    if (Program.SettingsManager.Settings.AutoRefresh)
                    {
                        // Same index rule as the monthly branch, for the year alone.
                        Years.SelectedIndex = DateTime.Today.Year - Program.SettingsManager.Settings.BaseYear;
                    }
                }
            }
        }
    }
}
