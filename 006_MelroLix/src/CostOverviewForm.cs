/*
 * Shows a building's power, gas and district-heating costs over the chosen period, from
 * CostOverviewViewModel.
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
    public partial class CostOverviewForm : Form
    {
        /// <summary>
        /// Built by each search; the chart, the summary and the table show its results.
        /// </summary>
        private CostOverviewViewModel _viewModel;

        public CostOverviewForm()
        {
            InitializeComponent();
            ChartHelper.PrepareAll(this);

            // Items follow SearchPeriod: Daily, Monthly, Yearly, Period.
            Periods.DataSource = Enum.GetValues(typeof(SearchPeriod));
            Buildings.DataSource = Core.GetBuildings(true);
        }

        private void CostOverviewForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        private void CostOverviewForm_FormClosing(object sender, FormClosingEventArgs e)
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
                _viewModel = new CostOverviewViewModel(buildingId, fromTime, toTime);
            }
            finally
            {
                UseWaitCursor = false;
            }

            AddSeries(Translation.PowerCost, _viewModel.PowerCostPoints);
            AddSeries(Translation.GasCost, _viewModel.GasCostPoints);
            AddSeries(Translation.Cost, _viewModel.DistrictHeatingCostPoints);
            Summary.Text = string.Join("   ", new[]
            {
                $"{Translation.PowerCost}: {_viewModel.PowerRate:N1}",
                $"{Translation.GasCost}: {_viewModel.GasRate:N1}",
                $"{Translation.Cost}: {_viewModel.DistrictHeatingRate:N1}",
                $"{Translation.TotalCost}: {_viewModel.TotalRate:N1}"
            });
            Table.DataSource = Chart.Series.Count > 0 ? _viewModel.PowerCostPoints : null;
            ChartHelper.Prepare(Chart);
        }

        private void AddSeries(string name, List<DataValue> points)
        {
            if (points == null)
                return;

            var series = new Series(name + " (" + Chart.Series.Count + ")") { ChartType = SeriesChartType.Line, BorderWidth = 2, MarkerStyle = MarkerStyle.Circle, MarkerSize = 6 };
            Chart.Series.Add(series);
            series.Points.DataBind(points, "Name", "Value", null);
        }
    }
}
