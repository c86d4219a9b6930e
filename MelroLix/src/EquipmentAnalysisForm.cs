/*
 * Shows one piece of equipment's running time over the chosen period, with the period before and a
 * year before, from EquipmentAnalysisViewModel.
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
    public partial class EquipmentAnalysisForm : Form
    {
        /// <summary>
        /// Built by each search; the chart, the summary and the table show its results.
        /// </summary>
        private EquipmentAnalysisViewModel _viewModel;
        /// <summary>
        /// Kept so FormClosing can unsubscribe from the same MainForm.
        /// </summary>
        private Form _parent;

        public EquipmentAnalysisForm(Form parent)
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

        private void EquipmentAnalysisForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        private void EquipmentAnalysisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ((MainForm)_parent).RaiseRefreshEvent -= MainForm_RaiseRefreshEvent;
        }

        private void MainForm_RaiseRefreshEvent(object sender, EventArgs e)
        {
            Searching();
        }

        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Buildings.SelectedValue is Guid buildingId)
                Items.DataSource = EquipmentAnalysisViewModel.GetEquipments(buildingId);
        }

        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        private void Searching()
        {
            Chart.Series.Clear();
            Summary.Text = string.Empty;

            if (!(Buildings.SelectedValue is Guid buildingId && Items.SelectedValue is Guid itemId))
                return;

            var period = (SearchPeriod)Periods.SelectedItem;
            period.GetSearchRange(FromDate.Value, ToDate.Value, out DateTime fromTime, out DateTime toTime);
            UseWaitCursor = true;
            try
            {
                _viewModel = new EquipmentAnalysisViewModel(itemId, period, fromTime, toTime);
            }
            finally
            {
                UseWaitCursor = false;
            }

            ChartHelper.AddSeries(Chart, Translation.Time, _viewModel.UptimePoints);
            ChartHelper.AddSeries(Chart, Translation.PreviousMonth, _viewModel.PreviousPoints);
            ChartHelper.AddSeries(Chart, Translation.PreviousYear, _viewModel.PastPoints);
            Summary.Text = string.Join("   ", new[]
            {
                $"{Translation.Time}: {_viewModel.Uptime:N1}",
                $"{Translation.NumberOfValues}: {_viewModel.RunCount:N1}",
                $"{Translation.PreviousMonth}: {_viewModel.FirstComparison:N1}",
                $"{Translation.PreviousYear}: {_viewModel.SecondComparison:N1}"
            });
            Table.DataSource = Chart.Series.Count > 0 ? _viewModel.UptimePoints : null;
            ChartHelper.Prepare(Chart);
        }
    }
}
