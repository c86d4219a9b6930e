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
            // Runs right after InitializeComponent, so the designer's chart and the other controls
            // already exist when ChartHelper sets them up.
            ChartHelper.PrepareAll(this);

            // Items follow SearchPeriod: Daily, Monthly, Yearly, Period.
            Periods.DataSource = Enum.GetValues(typeof(SearchPeriod));
            Buildings.DataSource = Core.GetBuildings(true);
        }

        /// <summary>
        /// The first search waits until the form is on screen, so the constructor itself runs no
        /// query. Later searches come from the Search button and go through the same method.
        /// </summary>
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

        private void Searching()
        {
            // Chart and summary are cleared before any check. A search that stops early therefore
            // leaves both empty instead of showing the previous building's figures.
            Chart.Series.Clear();
            Summary.Text = string.Empty;

            // An empty building list, or a SelectedValue that is not a Guid, ends the search here.
            if (!(Buildings.SelectedValue is Guid buildingId))
                return;

            var period = (SearchPeriod)Periods.SelectedItem;
            // The chosen period and the two pickers become the query range through the out
            // parameters. The view model only ever sees fromTime and toTime.
            period.GetSearchRange(FromDate.Value, ToDate.Value, out DateTime fromTime, out DateTime toTime);
            UseWaitCursor = true;
            // The finally restores the cursor even when the view model's constructor throws. That
            // exception then leaves Searching before any series is added.
            try
            {
                _viewModel = new CostOverviewViewModel(buildingId, fromTime, toTime);
            }
            finally
            {
                UseWaitCursor = false;
            }

            ChartHelper.AddSeries(Chart, Translation.PowerCost, _viewModel.PowerCostPoints);
            ChartHelper.AddSeries(Chart, Translation.GasCost, _viewModel.GasCostPoints);
            ChartHelper.AddSeries(Chart, Translation.Cost, _viewModel.DistrictHeatingCostPoints);
            // N1 gives one decimal with the current culture's group separators; for example,
            // 12345.67 shows as 12,345.7 under an English culture.
            Summary.Text = string.Join("   ", new[]
            {
                $"{Translation.PowerCost}: {_viewModel.PowerRate:N1}",
                $"{Translation.GasCost}: {_viewModel.GasRate:N1}",
                $"{Translation.Cost}: {_viewModel.DistrictHeatingRate:N1}",
                $"{Translation.TotalCost}: {_viewModel.TotalRate:N1}"
            });
            // The table lists the power points only when at least one series is on the chart after
            // the three AddSeries calls; otherwise it is unbound.
            Table.DataSource = Chart.Series.Count > 0 ? _viewModel.PowerCostPoints : null;
            ChartHelper.Prepare(Chart);
        }
    }
}
