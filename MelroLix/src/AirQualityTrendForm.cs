/*
 * Shows one air-quality meter's recorded values of one sensor over the chosen period, from
 * AirQualityTrendViewModel. Sensors are chosen by their position in the meter's sensor list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MelroLix.ViewModels;
using MelroLix.ZeroEnergy;
using MelroLix;

namespace MelroLix.Pages
{
    public partial class AirQualityTrendForm : Form
    {
        /// <summary>
        /// Built by each search; the chart, the summary and the table show its results.
        /// </summary>
        private AirQualityTrendViewModel _viewModel;

        public AirQualityTrendForm()
        {
            InitializeComponent();
            // Searching needs both a building and a meter selected; Items is filled from the
            // chosen building in Buildings_SelectedIndexChanged.
            ChartHelper.PrepareAll(this);

            // Items follow SearchPeriod: Daily, Monthly, Yearly, Period.
            Periods.DataSource = Enum.GetValues(typeof(SearchPeriod));
            Buildings.DataSource = Core.GetBuildings(true);
            // Builds nine placeholder captions, "Sensors.Items", "Sensors.Items1" up to
            // "Sensors.Items8". Only Sensors.SelectedIndex (0 to 8) is passed to the view model;
            // the text itself is never read.
            Sensors.DataSource = Enumerable.Range(0, 9).Select(i => "Sensors.Items" + (i == 0 ? string.Empty : i.ToString())).ToList();
        }

        private void AirQualityTrendForm_Shown(object sender, EventArgs e)
        {
            // Runs a first search with the default selections once the form is visible.
            Searching();
        }

        private void AirQualityTrendForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items is refilled only when SelectedValue is a Guid; a null or other value leaves
            // the meter list as it was.
            if (Buildings.SelectedValue is Guid buildingId)
                Items.DataSource = AirQualityTrendViewModel.GetAirQualityMeters(buildingId);
        }

        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        private void Searching()
        {
            // The chart and summary are cleared before the selection check, so a search that
            // returns early leaves them empty rather than showing old results.
            Chart.Series.Clear();
            Summary.Text = string.Empty;

            if (!(Buildings.SelectedValue is Guid buildingId && Items.SelectedValue is Guid itemId))
                return;

            var period = (SearchPeriod)Periods.SelectedItem;
            // Turns the chosen period and the two picker dates into the fromTime and toTime the
            // view model queries.
            period.GetSearchRange(FromDate.Value, ToDate.Value, out DateTime fromTime, out DateTime toTime);
            UseWaitCursor = true;
            // The wait cursor covers only the view model's construction. The finally block clears
            // it even if the constructor throws; the exception then skips the chart and table
            // updates.
            try
            {
                _viewModel = new AirQualityTrendViewModel(fromTime, toTime, itemId, Sensors.SelectedIndex);
            }
            finally
            {
                UseWaitCursor = false;
            }

            ChartHelper.AddSeries(Chart, Translation.Entries, _viewModel.PointValues);
            Summary.Text = string.Join("   ", new[]
            {
                $"{Translation.FirstValue}: {_viewModel.FirstValue:N1}",
                $"{Translation.LastValue}: {_viewModel.LastValue:N1}",
                $"{Translation.Average}: {_viewModel.Average:N1}",
                $"{Translation.Difference}: {_viewModel.Difference:N1}",
                $"{Translation.NumberOfValues}: {_viewModel.Count:N0}"
            });
            // Table is bound only when AddSeries actually added a series; otherwise null empties
            // the grid.
            Table.DataSource = Chart.Series.Count > 0 ? _viewModel.PointValues : null;
            ChartHelper.Prepare(Chart);
        }
    }
}
