/*
 * The start page: the building's energy independence rate today, this month and this year, and its
 * monthly consumption and cost, from HomeViewModel.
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
    public partial class HomeForm : Form
    {
        /// <summary>
        /// Built by each search; the chart, the summary and the table show its results.
        /// </summary>
        private HomeViewModel _viewModel;
        /// <summary>
        /// Kept so FormClosing can unsubscribe from the same MainForm.
        /// </summary>
        private Form _parent;

        public HomeForm(Form parent)
        {
            InitializeComponent();
            ChartHelper.PrepareAll(this);

            Buildings.DataSource = Core.GetBuildings(true);

            // Attached last, so a refresh never reaches a half-built page.
            _parent = parent;
            ((MainForm)parent).RaiseRefreshEvent += MainForm_RaiseRefreshEvent;
        }

        private void HomeForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        private void HomeForm_FormClosing(object sender, FormClosingEventArgs e)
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

        private void Searching()
        {
            Chart.Series.Clear();
            Summary.Text = string.Empty;

            if (!(Buildings.SelectedValue is Guid buildingId))
                return;

            UseWaitCursor = true;
            try
            {
                _viewModel = new HomeViewModel(buildingId);
            }
            finally
            {
                UseWaitCursor = false;
            }

            Summary.Text = string.Format("{0}  {1} {2:N1}%  {3} {4:N1}%  {5} {6:N1}%", Translation.EnergyIndependenceRate,
                Translation.Day, _viewModel.Today.EnergyIndependence.Ratio ?? 0, Translation.Month, _viewModel.ThisMonth.EnergyIndependence.Ratio ?? 0,
                Translation.Year, _viewModel.ThisYear.EnergyIndependence.Ratio ?? 0);
            ChartHelper.AddSeries(Chart, Translation.Consumption, _viewModel.ConsumptionPoints);
            ChartHelper.AddSeries(Chart, Translation.Cost, _viewModel.CostPoints);
            Table.DataSource = Chart.Series.Count > 0 ? _viewModel.ConsumptionPoints : null;
            ChartHelper.Prepare(Chart);
        }
    }
}
