/*
 * A small always-on-top board with the building's power, gas, water, carbon and generation of the
 * chosen day against the day before, from CompactDashboardViewModel. The settings may give it a background image.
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
    public partial class CompactDashboardForm : Form
    {
        /// <summary>
        /// Built by each search; the chart, the summary and the table show its results.
        /// </summary>
        private CompactDashboardViewModel _viewModel;

        public CompactDashboardForm()
        {
            InitializeComponent();
            ChartHelper.PrepareAll(this);

            // With DisplayMember BuildingName and ValueMember BuildingId, SelectedValue is the
            // chosen building's Guid.
            Buildings.DataSource = Core.GetBuildings(true);
        }

        /// <summary>
        /// The first search runs once the form is visible, for the building that is selected first.
        /// </summary>
        private void CompactDashboardForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        private void CompactDashboardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        private void Searching()
        {
            // The chart and the summary are cleared first, so they stay empty when no building is
            // selected.
            Chart.Series.Clear();
            Summary.Text = string.Empty;

            // Without a selected building, for example when the list is empty and SelectedValue is
            // null, nothing is loaded.
            if (!(Buildings.SelectedValue is Guid buildingId))
                return;

            // Only the date part of the picker value is used, so the day starts at midnight.
            var fromTime = FromDate.Value.Date;
            UseWaitCursor = true;
            try
            {
                // The view model loads all the figures in its constructor; the finally block
                // restores the cursor even if that load throws.
                _viewModel = new CompactDashboardViewModel(buildingId, fromTime);
            }
            finally
            {
                UseWaitCursor = false;
            }

            ChartHelper.AddSeries(Chart, Translation.Power, _viewModel.PowerPoints);
            ChartHelper.AddSeries(Chart, Translation.Gas, _viewModel.GasPoints);
            ChartHelper.AddSeries(Chart, Translation.CubicMeter, _viewModel.WaterPoints);
            ChartHelper.AddSeries(Chart, Translation.Production, _viewModel.GenerationPoints);
            Summary.Text = string.Join("   ", new[]
            {
                $"{Translation.Power}: {_viewModel.PowerValue:N1}",
                $"{Translation.Gas}: {_viewModel.GasValue:N1}",
                $"{Translation.CubicMeter}: {_viewModel.WaterValue:N1}",
                $"{Translation.CarbonEmission}: {_viewModel.CarbonValue:N1}",
                $"{Translation.Production}: {_viewModel.GenerationValue:N1}"
            });
            // The table shows the power points when any series was added, and is cleared
            // otherwise.
            Table.DataSource = Chart.Series.Count > 0 ? _viewModel.PowerPoints : null;
            ChartHelper.Prepare(Chart);
        }
    }
}
