/*
 * Shows one air-quality meter's readings next to the building's energy use for the chosen period,
 * from AirQualityAnalysisViewModel: one chart line per sensor.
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
    public partial class AirQualityAnalysisForm : Form
    {
        /// <summary>
        /// Built by each search; the chart, the summary and the table show its results.
        /// </summary>
        private AirQualityAnalysisViewModel _viewModel;
        /// <summary>
        /// Kept so FormClosing can unsubscribe from the same MainForm.
        /// </summary>
        private Form _parent;

        /// <summary>
        /// The parent must be a MainForm, because both this constructor and FormClosing cast it to
        /// subscribe and unsubscribe.
        /// </summary>
        public AirQualityAnalysisForm(Form parent)
        {
            InitializeComponent();
            ChartHelper.PrepareAll(this);

            // Items follow SearchPeriod: Daily, Monthly, Yearly, Period.
            Periods.DataSource = Enum.GetValues(typeof(SearchPeriod));
            // Items stays empty until Buildings_SelectedIndexChanged runs for a selected building.
            Buildings.DataSource = Core.GetBuildings(true);

            // Attached last, so a refresh never reaches a half-built page.
            _parent = parent;
            ((MainForm)parent).RaiseRefreshEvent += MainForm_RaiseRefreshEvent;
        }

        private void AirQualityAnalysisForm_Shown(object sender, EventArgs e)
        {
            // Runs the first search once the page is visible, using whatever building, meter and
            // period are selected by then.
            Searching();
        }

        private void AirQualityAnalysisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ((MainForm)_parent).RaiseRefreshEvent -= MainForm_RaiseRefreshEvent;
        }

        private void MainForm_RaiseRefreshEvent(object sender, EventArgs e)
        {
            Searching();
        }

        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items is reloaded only when the selected value is a Guid; otherwise the previous
            // meter list stays.
            if (Buildings.SelectedValue is Guid buildingId)
                Items.DataSource = AirQualityAnalysisViewModel.GetAirQualityMeters(buildingId);
        }

        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        private void Searching()
        {
            // Old series and the summary are cleared first, so a search that returns early leaves
            // an empty chart instead of stale data.
            Chart.Series.Clear();
            Summary.Text = string.Empty;

            // A building and a meter must both be selected as Guids before any data is loaded.
            if (!(Buildings.SelectedValue is Guid buildingId && Items.SelectedValue is Guid itemId))
                return;

            // This assumes Periods has a selection, which it has once its enum list is bound.
            var period = (SearchPeriod)Periods.SelectedItem;
            // The period and the two pickers are turned into the fromTime and toTime range passed
            // to the view model.
            period.GetSearchRange(FromDate.Value, ToDate.Value, out DateTime fromTime, out DateTime toTime);
            // The wait cursor covers only the view model construction, where the data is loaded.
            UseWaitCursor = true;
            try
            {
                _viewModel = new AirQualityAnalysisViewModel(itemId, period, fromTime, toTime);
            }
            finally
            {
                // This runs even if loading throws; the exception then leaves Searching with the
                // chart already cleared.
                UseWaitCursor = false;
            }

            // The energy series is added first under a translated name, and the sensor series
            // follow under fixed names.
            ChartHelper.AddSeries(Chart, Translation.EnergyConsumption, _viewModel.EnergyConsumptionPoints);
            ChartHelper.AddSeries(Chart, "TemperaturePoints", _viewModel.TemperaturePoints);
            ChartHelper.AddSeries(Chart, "RelativeHumidityPoints", _viewModel.RelativeHumidityPoints);
            ChartHelper.AddSeries(Chart, "CarbonDioxidePoints", _viewModel.CarbonDioxidePoints);
            ChartHelper.AddSeries(Chart, "CarbonMonoxidePoints", _viewModel.CarbonMonoxidePoints);
            ChartHelper.AddSeries(Chart, "ParticulateMatterTenPoints", _viewModel.ParticulateMatterTenPoints);
            ChartHelper.AddSeries(Chart, "ParticulateMatterTwoPointFivePoints", _viewModel.ParticulateMatterTwoPointFivePoints);
            ChartHelper.AddSeries(Chart, "ParticulateMatterOnePoints", _viewModel.ParticulateMatterOnePoints);
            ChartHelper.AddSeries(Chart, "FormaldehydePoints", _viewModel.FormaldehydePoints);
            ChartHelper.AddSeries(Chart, "TotalVolatileOrganicCompoundsPoints", _viewModel.TotalVolatileOrganicCompoundsPoints);
            // The table shows the energy points when the chart got any series; otherwise it is
            // unbound.
            Table.DataSource = Chart.Series.Count > 0 ? _viewModel.EnergyConsumptionPoints : null;
            // Prepare runs after every series has been added.
            ChartHelper.Prepare(Chart);
        }
    }
}
