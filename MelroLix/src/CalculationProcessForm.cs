/*
 * Shows, on three tabs, each step of a building's energy self-sufficiency calculation. The steps
 * cover primary energy generated, primary energy consumed, and the resulting ratio. On Load, the
 * form looks up which renewable sources the building has and hides the rows for absent ones. It
 * then fills the generation labels, then the consumption labels, then the ratio labels. Every
 * figure is also divided by the building's total floor area for the per-area value. The order
 * matters because generation stores _GenTotal, and both the consumption total and the ratio line
 * read it.
 */
using System;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class CalculationProcessForm : Form
    {
        /// <summary>
        /// May be null, since the constructor stores whatever it is given; every display method
        /// checks it before reading building data.
        /// </summary>
        private ZeroEnergy.EnergyIndependence _energyIndependence;
        private ZeroEnergy.RenewableEnergyAvailability _renewableEnergyAvailability;

        /// <summary>
        /// Set only by DisplayPrimaryEnergyGeneration. It stays 0 when that method's null checks
        /// fail, and the consumption total and the ratio formula then use that 0.
        /// </summary>
        private double _GenTotal;
        /// <summary>
        /// Set only by DisplayPrimaryEnergyConsumption; it includes _GenTotal, so it must be
        /// computed after generation.
        /// </summary>
        private double _ConTotal;

        public CalculationProcessForm(ZeroEnergy.EnergyIndependence ei)
        {
            InitializeComponent();

            _energyIndependence = ei;

            _GenTotal = 0;
            _ConTotal = 0;
        }


        /// <summary>
        /// Generation must run before consumption, because _ConTotal adds _GenTotal. Consumption
        /// must run before the ratio line, which prints both totals.
        /// </summary>
        private void CalculationProcessForm_Load(object sender, EventArgs e)
        {
            // Without an energy-independence record, availability is never loaded, so every row
            // keeps its designer visibility.
            if (_energyIndependence != null)
            {
                _renewableEnergyAvailability = ZeroEnergy.Core.GetRenewableEnergyAvailability(
                    _energyIndependence.BuildingId);

                ApplyRenewableEnergyVisibility();
            }

            DisplayPrimaryEnergyGeneration();
            DisplayPrimaryEnergyConsumption();

            DisplayEnergyIndependence();

        }

        /// <summary>
        /// Groups each source's caption and value labels so that each availability flag governs a
        /// whole block. Geothermal has two rows; the fuel cell has four, covering output, own fuel
        /// use, net output and heat.
        /// </summary>
        private void ApplyRenewableEnergyVisibility()
        {
            RenewableEnergyDisplay.SetVisible(
                _renewableEnergyAvailability.Geothermal,
                label7,
                GenGeothermal1,
                GenGeothermal2,
                label10,
                GenGeothermal3,
                GenGeothermal4);

            RenewableEnergyDisplay.SetVisible(
                _renewableEnergyAvailability.FuelCell,
                label13,
                GenFuelCell1,
                GenFuelCell2,
                label20,
                GenFuelCell3,
                GenFuelCell4,
                label62,
                GenFuelCell5,
                GenFuelCell6,
                label19,
                GenFuelCell7,
                GenFuelCell8);
        }


        /// <summary>
        /// Converts each generation source to primary energy, subtracts the energy each source uses
        /// itself, and sums the results into _GenTotal. Settings are read on every call.
        /// </summary>
        private void DisplayPrimaryEnergyGeneration()
        {
            if (_energyIndependence != null)
            {
                var building = ZeroEnergy.Core.GetBuilding(_energyIndependence.BuildingId, true);

                if (building != null && _energyIndependence.PrimaryEnergyGeneration != null &&
                    _energyIndependence.PrimaryEnergyGeneration.EnergyGeneration != null)
                {
                    ZeroEnergy.EnergyGeneration energyGeneration =
                        _energyIndependence.PrimaryEnergyGeneration.EnergyGeneration;

                    double powerFirstEnergyConversionFactor
                        = Program.SettingsManager.Settings.PowerFirstEnergyConversionFactor;
                    double fuelFirstEnergyConversionFactor
                        = Program.SettingsManager.Settings.FuelFirstEnergyConversionFactor;
                    double powerTcvToCalorie
                        = Program.SettingsManager.Settings.PowerTcvToCalorie;
                    double gasTcvToCalorie
                        = Program.SettingsManager.Settings.GasTcvToCalore;

                    // The per-area values below use plain double division, so a zero area shows
                    // Infinity or NaN instead of throwing.
                    double totalFloorArea = building.TotalFloorArea;

                    // A missing solar value counts as 0 and is scaled by the power conversion
                    // factor.
                    var solar = (energyGeneration.Solar ?? 0) * powerFirstEnergyConversionFactor;
                    GenSolar1.Text = String.Format("= {0:N3} × {1:N2}", (energyGeneration.Solar ?? 0), powerFirstEnergyConversionFactor);
                    GenSolar2.Text = String.Format("= {0:N3} (※단위면적당: {1:N3})", solar, solar / totalFloorArea);

                    // Geothermal is converted by dividing by PowerTcvToCalorie rather than by
                    // multiplying by a factor. For example, 2000 ÷ 1000 gives 2.0.
                    var geothermal = (energyGeneration.Geothermal ?? 0) / powerTcvToCalorie;
                    var geothermalConsumption = _energyIndependence.PrimaryEnergyGeneration.GeothermalConsumption ?? 0;

                    var helpfulGeothermal = 0d;

                    // The geothermal unit's own consumption is subtracted only when output is
                    // positive. For example, output 2.0 with consumption 0.5 and factor 2 gives a
                    // net of 1.0. Zero or negative output passes through unchanged.
                    if (geothermal > 0)
                        helpfulGeothermal = geothermal - (geothermalConsumption * powerFirstEnergyConversionFactor);
                    else
                        helpfulGeothermal = geothermal;

                    GenGeothermal1.Text = String.Format("= {0:N3} ÷ {1:N0}", (energyGeneration.Geothermal ?? 0), powerTcvToCalorie);
                    GenGeothermal2.Text = String.Format("= {0:N3}", geothermal);
                    GenGeothermal3.Text = String.Format("= {0:N3} - ({1:N3} × {2:N2})", geothermal, geothermalConsumption, powerFirstEnergyConversionFactor);
                    GenGeothermal4.Text = String.Format("= {0:N3} (※단위면적당: {1:N3})", helpfulGeothermal, helpfulGeothermal / totalFloorArea);

                    var fuelCellConsumption = _energyIndependence.PrimaryEnergyGeneration.FuelCellConsumption ?? 0;
                    var fuelCell = (energyGeneration.FuelCell ?? 0) * powerFirstEnergyConversionFactor;
                    // Gas used by the fuel cell becomes power-equivalent primary energy:
                    // consumption × fuel factor × gas calorie ÷ power calorie. For example, 1 ×
                    // 1.1 × 10000 ÷ 1000 gives 11.0.
                    var tmpFuelCell = fuelCellConsumption * fuelFirstEnergyConversionFactor * gasTcvToCalorie / powerTcvToCalorie;

                    var helpfulFuelCell = 0d;
                    // As with geothermal, the fuel deduction applies only to positive output. Here
                    // the net can go negative when the fuel term exceeds the output.
                    if (fuelCell > 0)
                        helpfulFuelCell = fuelCell - tmpFuelCell;
                    else
                        helpfulFuelCell = fuelCell;

                    // Fuel-cell heat is converted by the power calorie divisor alone, with no
                    // deduction, and is added to the total as its own term.
                    var helpfulFuelCellHeat = (energyGeneration.FuelCellHeat ?? 0) / powerTcvToCalorie;

                    GenFuelCell1.Text = String.Format("= {0:N3} × {1:N2}", (energyGeneration.FuelCell ?? 0), powerFirstEnergyConversionFactor);
                    GenFuelCell2.Text = String.Format("= {0:N3}", fuelCell);
                    GenFuelCell3.Text = String.Format("= {0} × {1:N1} × {2:N0} ÷ {3:N0}", fuelCellConsumption, fuelFirstEnergyConversionFactor, gasTcvToCalorie, powerTcvToCalorie);
                    GenFuelCell4.Text = String.Format("= {0:N3}", tmpFuelCell);
                    GenFuelCell5.Text = String.Format("= {0:N3} - {1:N3}", fuelCell, tmpFuelCell);
                    GenFuelCell6.Text = String.Format("= {0:N3} (※단위면적당: {1:N3})", helpfulFuelCell, helpfulFuelCell / totalFloorArea);
                    GenFuelCell7.Text = String.Format("= {0:N3} ÷ {1:N0}", (energyGeneration.FuelCellHeat ?? 0), powerTcvToCalorie);
                    GenFuelCell8.Text = String.Format("= {0:N3} (※단위면적당: {1:N3})", helpfulFuelCellHeat, helpfulFuelCellHeat / totalFloorArea);

                    // Sums the four net terms in the order shown in GenResult1, so the formula
                    // line and the total agree.
                    _GenTotal = solar + helpfulGeothermal + helpfulFuelCell + helpfulFuelCellHeat;

                    GenResult1.Text = String.Format("= {0:N3} + {1:N3} + {2:N3} + {3:N3}", solar, helpfulGeothermal, helpfulFuelCell, helpfulFuelCellHeat);
                    GenResult2.Text = String.Format("= {0:N3} (※단위면적당: {1:N3})", _GenTotal, _GenTotal / totalFloorArea);
                }
            }
        }

        /// <summary>
        /// Converts each purchased energy type to primary energy and sums them, together with
        /// _GenTotal, into _ConTotal. Its guard also requires the generation objects, so both
        /// totals are filled or both stay 0.
        /// </summary>
        private void DisplayPrimaryEnergyConsumption()
        {
            if (_energyIndependence != null)
            {
                var building = ZeroEnergy.Core.GetBuilding(_energyIndependence.BuildingId, true);

                if (building != null && _energyIndependence.PrimaryEnergyGeneration != null &&
                    _energyIndependence.PrimaryEnergyConsumption != null &&
                    _energyIndependence.PrimaryEnergyGeneration.EnergyGeneration != null &&
                    _energyIndependence.PrimaryEnergyConsumption.EnergyConsumption != null)
                {
                    ZeroEnergy.EnergyConsumption energyConsumption =
                        _energyIndependence.PrimaryEnergyConsumption.EnergyConsumption;

                    double powerFirstEnergyConversionFactor
                        = Program.SettingsManager.Settings.PowerFirstEnergyConversionFactor;
                    double fuelFirstEnergyConversionFactor
                        = Program.SettingsManager.Settings.FuelFirstEnergyConversionFactor;
                    double districtHeatingFirestEnergyConversionFactor
                        = Program.SettingsManager.Settings.DistrictHeatingFirstEnergyConversionFactor;
                    double districtCoolingFirstEnergyConversionFactor
                        = Program.SettingsManager.Settings.DistrictCoolingFirstEnergyConversionFactor;
                    double powerTcvToCalorie
                        = Program.SettingsManager.Settings.PowerTcvToCalorie;
                    double gasTcvToCalorie
                        = Program.SettingsManager.Settings.GasTcvToCalore;

                    double totalFloorArea = building.TotalFloorArea;

                    var power = (energyConsumption.Power ?? 0) * powerFirstEnergyConversionFactor;
                    ConPower1.Text = String.Format("= {0:N3} × {1:N2}", (energyConsumption.Power ?? 0), powerFirstEnergyConversionFactor);
                    ConPower2.Text = String.Format("= {0:N3} (※단위면적당: {1:N3})", power, power / totalFloorArea);

                    // Gas goes through two steps: first the fuel factor, then the gas-to-power
                    // calorie ratio. Only the second result enters the total.
                    var gas = (energyConsumption.Gas ?? 0) * fuelFirstEnergyConversionFactor;
                    var gasCalorie = gas * gasTcvToCalorie / powerTcvToCalorie;
                    ConGas1.Text = String.Format("= {0:N3} × {1:N1}", (energyConsumption.Gas ?? 0), fuelFirstEnergyConversionFactor);
                    ConGas2.Text = String.Format("= {0:N3}", gas);
                    ConGas3.Text = String.Format("= {0:N3} × {1:N0} ÷ {2:N0}", gas, gasTcvToCalorie, powerTcvToCalorie);
                    ConGas4.Text = String.Format("= {0:N3} (※단위면적당: {1:N3})", gasCalorie, gasCalorie / totalFloorArea);

                    // District heating and cooling apply their own factor and then divide by the
                    // power calorie value in a single expression.
                    var districtHeating = (energyConsumption.DistrictHeating ?? 0) * districtHeatingFirestEnergyConversionFactor / powerTcvToCalorie;
                    ConDist1.Text = String.Format("{0:N3} × {1} ÷ {2}", (energyConsumption.DistrictHeating ?? 0), districtHeatingFirestEnergyConversionFactor, powerTcvToCalorie);
                    ConDist2.Text = String.Format("{0} (※단위면적당: {1:N3})", districtHeating, districtHeating / totalFloorArea);

                    var districtCooling = (energyConsumption.DistrictCooling ?? 0) * districtCoolingFirstEnergyConversionFactor / powerTcvToCalorie;
                    ConDist3.Text = String.Format("{0:N3} × {1} ÷ {2}", (energyConsumption.DistrictCooling ?? 0), districtCoolingFirstEnergyConversionFactor, powerTcvToCalorie);
                    ConDist4.Text = String.Format("{0} (※단위면적당: {1:N3})", districtCooling, districtCooling / totalFloorArea);

                    // The generated total is added back into consumption, so _ConTotal is never
                    // less than _GenTotal when the other terms are non-negative.
                    _ConTotal = power + gasCalorie + districtHeating + districtCooling + _GenTotal;

                    ConResult1.Text = String.Format("= ({0:N3} + {1:N3} + {2:N3} + {3:N3} + {4:N3})", power, gasCalorie, districtHeating, districtCooling, _GenTotal);
                    ConResult2.Text = String.Format("= {0:N3} (※단위면적당: {1:N3})", _ConTotal, _ConTotal / totalFloorArea);
                }
            }
        }

        /// <summary>
        /// Result1 shows the quotient of the two totals. Result2 shows the ratio stored on the
        /// record, with null or a missing record giving 0, and it does not compute that ratio from
        /// the totals.
        /// </summary>
        private void DisplayEnergyIndependence()
        {
            Result1.Text = String.Format("= {0:N3} ÷ {1:N3} × 100", _GenTotal, _ConTotal);
            Result2.Text = String.Format("= {0:N1}", _energyIndependence != null ? (_energyIndependence.Ratio ?? 0) : 0);
        }
    }
}
