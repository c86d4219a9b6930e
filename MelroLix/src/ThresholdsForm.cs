/*
 * Shows where the selected building stands against its thresholds: this month's power and gas use
 * against the month's upper limits (EnergyThreshold), and each air-quality meter's present readings
 * against its limits of this year (AirQualityThreshold), the same comparisons RecordManager alarms on.
 * MainForm refreshes it on its countdown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class ThresholdsForm : Form
    {
        /// <summary>
        /// Kept so the closing handler unsubscribes from the same MainForm it joined. Both casts
        /// throw if the parent is not a MainForm.
        /// </summary>
        private Form _parent;

        public ThresholdsForm(Form parent)
        {
            InitializeComponent();
            // Without this, the grid would also generate columns for the row's other public
            // properties, such as Exceeded, beside the three designer columns bound by
            // DataPropertyName.
            ItemTable.AutoGenerateColumns = false;
            Buildings.DataSource = Core.GetBuildings(true);

            _parent = parent;
            ((MainForm)parent).RaiseRefreshEvent += MainForm_RaiseRefreshEvent;
            // Unsubscribing on close stops MainForm's refresh from calling Searching on a closed
            // form and holding a reference to it.
            FormClosing += (s, e) => ((MainForm)_parent).RaiseRefreshEvent -= MainForm_RaiseRefreshEvent;
        }

        private void ThresholdsForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        private void MainForm_RaiseRefreshEvent(object sender, EventArgs e)
        {
            Searching();
        }

        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            Searching();
        }

        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        private void Searching()
        {
            // SelectedValue is the BuildingId column set as ValueMember. It is null with no
            // selection or an empty list, and then the table keeps its old contents.
            if (!(Buildings.SelectedValue is Guid buildingId))
                return;

            var today = DateTime.Today;
            var rows = new List<ThresholdRow>();

            // With no threshold set for this month, the limit is null, so the row shows no limit
            // and is never marked.
            var powerLimit = Core.GetEnergyThreshold(buildingId, Energy.Power, today.Year, today.Month);
            rows.Add(new ThresholdRow(Translation.PowerConsumption, powerLimit?.UpperLimit, Core.PowerTotalConsumption(buildingId, today.Year, today.Month)));
            var gasLimit = Core.GetEnergyThreshold(buildingId, Energy.Gas, today.Year, today.Month);
            rows.Add(new ThresholdRow(Translation.GasConsumption, gasLimit?.UpperLimit, Core.GasTotalConsumption(buildingId, today.Year, today.Month)));

            foreach (var meter in Core.GetAirQualityMeters(buildingId, true))
            {
                var limit = Core.GetAirQualityThreshold(meter.AirQualityMeterId, today.Year);
                // Each meter adds five rows. The dust rows compare against the bad boundaries
                // rather than an upper limit.
                rows.Add(new ThresholdRow(meter.AirQualityMeterName + " CO2", limit?.CarbonDioxideUpperLimit, meter.CarbonDioxide));
                rows.Add(new ThresholdRow(meter.AirQualityMeterName + " PM10", limit?.FineDustBadLimit, meter.ParticulateMatterTen));
                rows.Add(new ThresholdRow(meter.AirQualityMeterName + " PM2.5", limit?.UltraFineDustBadLimit, meter.ParticulateMatterTwoPointFive));
                rows.Add(new ThresholdRow(meter.AirQualityMeterName + " HCHO", limit?.HchoUpperLimit, meter.Formaldehyde));
                rows.Add(new ThresholdRow(meter.AirQualityMeterName + " TVOC", limit?.TvocUpperLimit, meter.TotalVolatileOrganicCompounds));
            }

            // The rows must be bound before colouring, because grid rows exist only after binding.
            // Row i of the grid then matches rows[i], since binding a list keeps its order.
            ItemTable.DataSource = rows;

            // A value above its limit is marked, as RecordManager would warn of it.
            for (int i = 0; i < rows.Count; i++)
            {
                if (rows[i].Exceeded)
                    ItemTable.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
            }
        }

        private class ThresholdRow
        {
            public ThresholdRow(string name, double? limit, double? value)
            {
                Name = name;
                Limit = limit;
                Value = value;
            }

            public string Name { get; }
            public double? Limit { get; }
            public double? Value { get; }
            /// <summary>
            /// The comparison is strict: with limit 1000, a value of 1000 is not exceeded but
            /// 1000.5 is. A missing limit or reading never counts as exceeded.
            /// </summary>
            public bool Exceeded => Limit.HasValue && Value.HasValue && Limit.Value < Value.Value;
        }
    }
}
