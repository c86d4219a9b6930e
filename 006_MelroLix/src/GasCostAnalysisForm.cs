/*
 * Shows a building's monthly gas cost and consumption over the chosen period, with last year's cost
 * for the same period and the yearly average, from GasCostAnalysisViewModel.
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
    public partial class GasCostAnalysisForm : Form
    {
        /// <summary>
        /// Built by each search; the chart, the summary and the table show its results.
        /// </summary>
        private GasCostAnalysisViewModel _viewModel;

        public GasCostAnalysisForm()
        {
            InitializeComponent();
            ChartHelper.PrepareAll(this);

            // Items follow SearchPeriod: Daily, Monthly, Yearly, Period.
            Periods.DataSource = Enum.GetValues(typeof(SearchPeriod));
            Buildings.DataSource = Core.GetBuildings(true);
        }

        private void GasCostAnalysisForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        private void GasCostAnalysisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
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
                _viewModel = new GasCostAnalysisViewModel(buildingId, fromTime, toTime);
            }
            finally
            {
                UseWaitCursor = false;
            }

            AddSeries(Translation.GasCost, _viewModel.MonthlyCostPoints);
            AddSeries(Translation.GasConsumption, _viewModel.MonthlyConsumptionPoints);
            Summary.Text = string.Join("   ", new[]
            {
                $"{Translation.SameMonthLastYear}: {_viewModel.SamePeriodLastYearCost:N1}",
                $"{Translation.Average}: {_viewModel.AverageAnnualCost:N1}",
                $"{Translation.Yoy}: {_viewModel.RateToLastYear:N1}"
            });
            Table.DataSource = Chart.Series.Count > 0 ? _viewModel.MonthlyCostPoints : null;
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
