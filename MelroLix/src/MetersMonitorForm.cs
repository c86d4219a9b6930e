/*
 * Lists every enabled meter of the selected building with its present value as the field devices
 * deliver it (through the data links), and whether it is linked to a device point at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class MetersMonitorForm : Form
    {
        public MetersMonitorForm()
        {
            InitializeComponent();
            ItemTable.AutoGenerateColumns = false;
            Buildings.DataSource = Core.GetBuildings(true);
        }

        private void MetersMonitorForm_Shown(object sender, EventArgs e)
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
            // With no building selected it returns without touching the grid, so the earlier rows
            // stay visible.
            if (!(Buildings.SelectedValue is Guid buildingId))
                return;

            // Each kind adds rows with the same four property names, Name, Kind, Value and Linked,
            // which the grid's columns read; rows come in the order power, gas, heat, water, air
            // quality.
            var rows = new List<object>();
            rows.AddRange(Core.GetPowerMeters(buildingId, true).Select(s => new { Name = s.PowerMeterName, Kind = Translation.PowerMeter, Value = s.ActiveEnergy, Linked = s.IsLinked }));
            rows.AddRange(Core.GetGasMeters(buildingId, true).Select(s => new { Name = s.GasMeterName, Kind = Translation.GasMeter, Value = s.PresentValue, Linked = s.IsLinked }));
            rows.AddRange(Core.GetCalorimeters(buildingId, true).Select(s => new { Name = s.CalorimeterName, Kind = Translation.UnitHeat, Value = s.PresentValue, Linked = s.IsLinked }));
            rows.AddRange(Core.GetWaterMeters(buildingId, true).Select(s => new { Name = s.WaterMeterName, Kind = Translation.CubicMeter, Value = s.PresentValue, Linked = s.IsLinked }));
            // Air quality meters show their carbon dioxide reading as the value, under the fixed
            // kind text "CO2".
            rows.AddRange(Core.GetAirQualityMeters(buildingId, true).Select(s => new { Name = s.AirQualityMeterName, Kind = "CO2", Value = s.CarbonDioxide, Linked = s.IsLinked }));

            // A new list is bound on every search, replacing all earlier rows instead of merging
            // with them.
            ItemTable.DataSource = rows;
        }
    }
}
