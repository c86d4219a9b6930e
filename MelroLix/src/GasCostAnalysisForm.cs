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

        private void Searching()
        {
            Chart.Series.Clear();
            Summary.Text = string.Empty;

            if (!(Buildings.SelectedValue is Guid buildingId))
                return;

            var period = (SearchPeriod)Periods.SelectedItem;
            period.GetSearchRange(FromDate.Value, ToDate.Value, out DateTime fromTime, out DateTime toTime);
            UseWaitCursor = true;
            try
            {
                _viewModel = new GasCostAnalysisViewModel(buildingId, fromTime, toTime);
            }
            finally
            {
                UseWaitCursor = false;
            }

            ChartHelper.AddSeries(Chart, Translation.GasCost, _viewModel.MonthlyCostPoints);
            ChartHelper.AddSeries(Chart, Translation.GasConsumption, _viewModel.MonthlyConsumptionPoints);
            Summary.Text = string.Join("   ", new[]
            {
                $"{Translation.SameMonthLastYear}: {_viewModel.SamePeriodLastYearCost:N1}",
                $"{Translation.Average}: {_viewModel.AverageAnnualCost:N1}",
                $"{Translation.Yoy}: {_viewModel.RateToLastYear:N1}"
            });
            Table.DataSource = Chart.Series.Count > 0 ? _viewModel.MonthlyCostPoints : null;
            ChartHelper.Prepare(Chart);
        }
    }
}
