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
        /// Shows each step of the last search's calculation.
        /// </summary>
        private void Calculation_Click(object sender, EventArgs e)
        {
            using (var form = new CalculationProcessForm(_viewModel?.EnergyIndependence))
                form.ShowDialog(this);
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
                _viewModel = new EnergyIndependenceRateViewModel(buildingId, period, fromTime, toTime);
            }
            finally
            {
                UseWaitCursor = false;
            }

            ChartHelper.AddSeries(Chart, Translation.IndependenceRate, _viewModel.CurrentPoints);
            ChartHelper.AddSeries(Chart, Translation.PreviousMonth, _viewModel.PreviousPoints);
            ChartHelper.AddSeries(Chart, Translation.PreviousYear, _viewModel.PastPoints);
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
    }
}
