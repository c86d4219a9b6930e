/*
 * Shows a building's power cost and consumption over the chosen period under its rate plan, from
 * CostAnalysisViewModel.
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
    public partial class PowerCostAnalysisForm : Form
    {
        /// <summary>
        /// Built by each search; the chart, the summary and the table show its results.
        /// </summary>
        private CostAnalysisViewModel _viewModel;

        public PowerCostAnalysisForm()
        {
            // InitializeComponent must run first so the controls exist before
            // ChartHelper.PrepareAll and the data sources reach them.
            InitializeComponent();
            ChartHelper.PrepareAll(this);

            // Items follow SearchPeriod: Daily, Monthly, Yearly, Period.
            Periods.DataSource = Enum.GetValues(typeof(SearchPeriod));
            Buildings.DataSource = Core.GetBuildings(true);
        }

        /// <summary>
        /// The first search runs once the form is on screen, using whatever building, period and
        /// dates the controls hold then.
        /// </summary>
        private void PowerCostAnalysisForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        private void PowerCostAnalysisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        private void Searching()
        {
            // Clearing first means an early return below leaves an empty chart and summary, not
            // the last search's results.
            Chart.Series.Clear();
            Summary.Text = string.Empty;

            // SelectedValue is a Guid only while a building is selected; with none, for example an
            // empty list, the search stops here.
            if (!(Buildings.SelectedValue is Guid buildingId))
                return;

            var period = (SearchPeriod)Periods.SelectedItem;
            period.GetSearchRange(FromDate.Value, ToDate.Value, out DateTime fromTime, out DateTime toTime);
            UseWaitCursor = true;
            try
            {
                // If construction throws, finally still restores the cursor, and the chart stays
                // cleared.
                _viewModel = new CostAnalysisViewModel(buildingId, fromTime, toTime);
            }
            finally
            {
                UseWaitCursor = false;
            }

            ChartHelper.AddSeries(Chart, Translation.PowerCost, _viewModel.PowerCostPoints);
            ChartHelper.AddSeries(Chart, Translation.PowerConsumption, _viewModel.PowerConsumptionPoints);
            // N1 shows one decimal place, so 12.34 reads 12.3.
            Summary.Text = string.Join("   ", new[]
            {
                $"{Translation.PreviousYear}: {_viewModel.PowerComparison:N1}"
            });
            // Series were cleared above, so a count above zero means this search added one; the
            // table lists only the cost points.
            Table.DataSource = Chart.Series.Count > 0 ? _viewModel.PowerCostPoints : null;
            ChartHelper.Prepare(Chart);
        }
    }
}
