/*
 * Shows one indoor unit's recorded values of one point over the chosen period, from
 * IndoorUnitTrendViewModel. Points are chosen by their position in the unit's point list.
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
    public partial class IndoorUnitTrendForm : Form
    {
        /// <summary>
        /// Built by each search; the chart, the summary and the table show its results.
        /// </summary>
        private IndoorUnitTrendViewModel _viewModel;

        /// <summary>
        /// Fills the period, building and point lists once; the unit list is filled later, from
        /// Buildings_SelectedIndexChanged.
        /// </summary>
        public IndoorUnitTrendForm()
        {
            InitializeComponent();
            ChartHelper.PrepareAll(this);

            // Items follow SearchPeriod: Daily, Monthly, Yearly, Period.
            Periods.DataSource = Enum.GetValues(typeof(SearchPeriod));
            Buildings.DataSource = Core.GetBuildings(true);
            // Five entries with indexes 0 to 4; Searching passes the selected index to the view
            // model as the point to show.
            Points.DataSource = Enumerable.Range(0, 5).Select(i => "Points.Items" + (i == 0 ? string.Empty : i.ToString())).ToList();
        }

        /// <summary>
        /// Runs a first search with the default selections, once the lists are bound.
        /// </summary>
        private void IndoorUnitTrendForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        private void IndoorUnitTrendForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a Guid selection refreshes the unit list; otherwise the previous units stay.
            if (Buildings.SelectedValue is Guid buildingId)
                Items.DataSource = IndoorUnitTrendViewModel.GetIndoorUnits(buildingId);
        }

        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        private void Searching()
        {
            // Cleared before the checks, so a search with no building or unit leaves an empty
            // chart and summary.
            Chart.Series.Clear();
            Summary.Text = string.Empty;

            if (!(Buildings.SelectedValue is Guid buildingId && Items.SelectedValue is Guid itemId))
                return;

            var period = (SearchPeriod)Periods.SelectedItem;
            // The selected period turns the two picker values into the search range fromTime to
            // toTime.
            period.GetSearchRange(FromDate.Value, ToDate.Value, out DateTime fromTime, out DateTime toTime);
            UseWaitCursor = true;
            try
            {
                // If this throws, the finally block still restores the cursor, and _viewModel
                // keeps the earlier result.
                _viewModel = new IndoorUnitTrendViewModel(fromTime, toTime, itemId, Points.SelectedIndex);
            }
            finally
            {
                UseWaitCursor = false;
            }

            ChartHelper.AddSeries(Chart, Translation.Entries, _viewModel.PointValues);
            // Values use one decimal and the count none, joined by three spaces; an average of
            // 12.345 shows as 12.3.
            Summary.Text = string.Join("   ", new[]
            {
                $"{Translation.FirstValue}: {_viewModel.FirstValue:N1}",
                $"{Translation.LastValue}: {_viewModel.LastValue:N1}",
                $"{Translation.Average}: {_viewModel.Average:N1}",
                $"{Translation.Difference}: {_viewModel.Difference:N1}",
                $"{Translation.NumberOfValues}: {_viewModel.Count:N0}"
            });
            // Bound only when the chart holds a series; otherwise null empties the table.
            Table.DataSource = Chart.Series.Count > 0 ? _viewModel.PointValues : null;
            ChartHelper.Prepare(Chart);
        }
    }
}
