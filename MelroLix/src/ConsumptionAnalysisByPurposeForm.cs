/*
 * Shows a building's consumption for one purpose (lighting, cooling, ...) over the chosen period, with
 * the period before and a year before, from ConsumptionAnalysisByPurposeViewModel.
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
    public partial class ConsumptionAnalysisByPurposeForm : Form
    {
        /// <summary>
        /// Built by each search; the chart, the summary and the table show its results.
        /// </summary>
        private ConsumptionAnalysisByPurposeViewModel _viewModel;
        /// <summary>
        /// Kept so FormClosing can unsubscribe from the same MainForm.
        /// </summary>
        private Form _parent;

        public ConsumptionAnalysisByPurposeForm(Form parent)
        {
            InitializeComponent();
            ChartHelper.PrepareAll(this);

            // Items follow SearchPeriod: Daily, Monthly, Yearly, Period.
            Periods.DataSource = Enum.GetValues(typeof(SearchPeriod));
            Buildings.DataSource = Core.GetBuildings(true);
            Purposes.DataSource = Enum.GetValues(typeof(EnergyUse));

            // Attached last, so a refresh never reaches a half-built page.
            _parent = parent;
            ((MainForm)parent).RaiseRefreshEvent += MainForm_RaiseRefreshEvent;
        }

        private void ConsumptionAnalysisByPurposeForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        private void ConsumptionAnalysisByPurposeForm_FormClosing(object sender, FormClosingEventArgs e)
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

            var period = (SearchPeriod)Periods.SelectedItem;
            period.GetSearchRange(FromDate.Value, ToDate.Value, out DateTime fromTime, out DateTime toTime);
            UseWaitCursor = true;
            try
            {
                _viewModel = new ConsumptionAnalysisByPurposeViewModel(buildingId, period, (EnergyUse)Purposes.SelectedItem, fromTime, toTime);
            }
            finally
            {
                UseWaitCursor = false;
            }

            ChartHelper.AddSeries(Chart, Translation.Consumption, _viewModel.ConsumptionPoints);
            ChartHelper.AddSeries(Chart, Translation.PreviousMonth, _viewModel.PreviousPoints);
            ChartHelper.AddSeries(Chart, Translation.PreviousYear, _viewModel.PastPoints);
            Summary.Text = string.Join("   ", new[]
            {
                $"{Translation.PreviousMonth}: {_viewModel.FirstComparison:N1}",
                $"{Translation.PreviousYear}: {_viewModel.SecondComparison:N1}"
            });
            Table.DataSource = Chart.Series.Count > 0 ? _viewModel.ConsumptionPoints : null;
            ChartHelper.Prepare(Chart);
        }
    }
}
