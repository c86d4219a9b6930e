/*
 * Shows a building's water consumption for the day, month and year holding the chosen date, each
 * against the one before, from WaterConsumptionAnalysisViewModel.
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
    public partial class WaterConsumptionAnalysisForm : Form
    {
        /// <summary>
        /// Built by each search; the chart, the summary and the table show its results.
        /// </summary>
        private WaterConsumptionAnalysisViewModel _viewModel;
        /// <summary>
        /// Kept so FormClosing can unsubscribe from the same MainForm.
        /// </summary>
        private Form _parent;

        /// <summary>
        /// The parent must be a MainForm, because this constructor and FormClosing both cast it to
        /// subscribe and unsubscribe the same handler.
        /// </summary>
        public WaterConsumptionAnalysisForm(Form parent)
        {
            InitializeComponent();
            ChartHelper.PrepareAll(this);

            Buildings.DataSource = Core.GetBuildings(true);

            // Attached last, so a refresh never reaches a half-built page.
            _parent = parent;
            ((MainForm)parent).RaiseRefreshEvent += MainForm_RaiseRefreshEvent;
        }

        /// <summary>
        /// The first search runs once the form is visible, with the first bound building and the
        /// picker's default date, which is today.
        /// </summary>
        private void WaterConsumptionAnalysisForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        private void WaterConsumptionAnalysisForm_FormClosing(object sender, FormClosingEventArgs e)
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
        /// The chart and summary are cleared before the building check, so an early return leaves
        /// them empty instead of showing the last building's figures.
        /// </summary>
        private void Searching()
        {
            Chart.Series.Clear();
            Summary.Text = string.Empty;

            // A null or non-Guid value means no building is selected, so nothing is loaded.
            if (!(Buildings.SelectedValue is Guid buildingId))
                return;

            // The time of day is dropped, so the view model always receives midnight of the picked
            // date.
            var fromTime = FromDate.Value.Date;
            // The wait cursor covers only the view model's construction, and the finally block
            // resets it even if loading throws.
            UseWaitCursor = true;
            try
            {
                _viewModel = new WaterConsumptionAnalysisViewModel(buildingId, fromTime);
            }
            finally
            {
                UseWaitCursor = false;
            }

            ChartHelper.AddSeries(Chart, Translation.TheDay, _viewModel.ThisDayPoints);
            ChartHelper.AddSeries(Chart, Translation.TheDayBefore, _viewModel.LastDayPoints);
            ChartHelper.AddSeries(Chart, Translation.CurrentMonth, _viewModel.ThisMonthPoints);
            ChartHelper.AddSeries(Chart, Translation.PreviousMonth, _viewModel.LastMonthPoints);
            ChartHelper.AddSeries(Chart, Translation.CurrentYear, _viewModel.ThisYearPoints);
            ChartHelper.AddSeries(Chart, Translation.PreviousYear, _viewModel.LastYearPoints);
            // N1 rounds each comparison to one decimal, for example 12.345 becomes "12.3", and the
            // parts are joined with three spaces.
            Summary.Text = string.Join("   ", new[]
            {
                $"{Translation.TheDayBefore}: {_viewModel.DayOnDay:N1}",
                $"{Translation.SameDayLastYear}: {_viewModel.DayOnLastYear:N1}",
                $"{Translation.PreviousMonth}: {_viewModel.MonthOnMonth:N1}",
                $"{Translation.SameMonthLastYear}: {_viewModel.MonthOnLastYear:N1}",
                $"{Translation.Yoy}: {_viewModel.YearOnYear:N1}"
            });
            // Only the chosen day's points fill the grid; null empties it when the chart received
            // no series.
            Table.DataSource = Chart.Series.Count > 0 ? _viewModel.ThisDayPoints : null;
            ChartHelper.Prepare(Chart);
        }
    }
}
