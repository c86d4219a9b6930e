/*
 * Shows a building's energy independence (renewable production against consumption) for the chosen
 * period, with the same period before and a year before, from EnergyIndependenceRateViewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MelroLix.ViewModels;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class EnergyIndependenceRateForm : Form
    {
        /// <summary>
        /// Built by each search; the chart, the summary and the table show its results.
        /// </summary>
        private EnergyIndependenceRateViewModel _viewModel;
        /// <summary>
        /// Kept so FormClosing can unsubscribe from the same MainForm.
        /// </summary>
        private Form _parent;

        public EnergyIndependenceRateForm(Form parent)
        {
            InitializeComponent();
            ChartHelper.PrepareAll(this);

            // Items follow SearchPeriod: Daily, Monthly, Yearly, Period.
            Periods.DataSource = Enum.GetValues(typeof(SearchPeriod));
            Buildings.DataSource = Core.GetBuildings(true);

            // Attached last, so a refresh never reaches a half-built page.
            _parent = parent;
            ((MainForm)parent).RaiseRefreshEvent += MainForm_RaiseRefreshEvent;
        }

        private void EnergyIndependenceRateForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        private void EnergyIndependenceRateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ((MainForm)_parent).RaiseRefreshEvent -= MainForm_RaiseRefreshEvent;
        }

        private void MainForm_RaiseRefreshEvent(object sender, EventArgs e)
        {
            Searching();
        }

        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        /// <summary>
        /// Turns the chosen period into a half-open range: the day, month or year holding FromDate,
        /// or FromDate to ToDate inclusive for Period.
        /// </summary>
        private void CalculateDateRange(out DateTime fromTime, out DateTime toTime)
        {
            var from = FromDate.Value.Date;
            switch ((SearchPeriod)Periods.SelectedItem)
            {
                case SearchPeriod.Daily:
                    fromTime = from;
                    toTime = from.AddDays(1);
                    break;
                case SearchPeriod.Monthly:
                    fromTime = new DateTime(from.Year, from.Month, 1);
                    toTime = fromTime.AddMonths(1);
                    break;
                case SearchPeriod.Yearly:
                    fromTime = new DateTime(from.Year, 1, 1);
                    toTime = fromTime.AddYears(1);
                    break;
                default:
                    fromTime = from;
                    toTime = ToDate.Value.Date.AddDays(1);
                    break;
            }
        }

        private void Searching()
        {
            Chart.Series.Clear();
            Summary.Text = string.Empty;

            if (!(Buildings.SelectedValue is Guid buildingId))
                return;

            CalculateDateRange(out DateTime fromTime, out DateTime toTime);
            var period = (SearchPeriod)Periods.SelectedItem;
            UseWaitCursor = true;
            try
            {
                _viewModel = new EnergyIndependenceRateViewModel(buildingId, period, fromTime, toTime);
            }
            finally
            {
                UseWaitCursor = false;
            }

            AddSeries(Translation.IndependenceRate, _viewModel.CurrentPoints);
            AddSeries(Translation.PreviousMonth, _viewModel.PreviousPoints);
            AddSeries(Translation.PreviousYear, _viewModel.PastPoints);
            Summary.Text = string.Join("   ", new[]
            {
                $"{Translation.TheDayBefore}: {_viewModel.DayOnDay:N1}",
                $"{Translation.SameDayLastYear}: {_viewModel.DayOnLastYear:N1}",
                $"{Translation.PreviousMonth}: {_viewModel.MonthOnMonth:N1}",
                $"{Translation.SameMonthLastYear}: {_viewModel.MonthOnLastYear:N1}",
                $"{Translation.Yoy}: {_viewModel.YearOnYear:N1}"
            });
            Table.DataSource = Chart.Series.Count > 0 ? _viewModel.CurrentPoints : null;
            ChartHelper.Prepare(Chart);
        }

        private void AddSeries(string name, List<DataValue> points)
        {
            if (points == null)
                return;

            var series = new Series(name + " (" + Chart.Series.Count + ")") { ChartType = SeriesChartType.Line, BorderWidth = 2 };
            Chart.Series.Add(series);
            series.Points.DataBind(points, "Name", "Value", null);
        }
    }
}
