/*
 * Turns one building's raw generation readings for a period into primary-energy figures, with
 * geothermal and fuel-cell output reduced by the energy those systems consumed. Each public
 * constructor loads an EnergyGeneration and the two consumption totals from Core for the same
 * building and period: an instant, a day, a month, a year or a from/to range. It then calls
 * Calculate, which fills the read-only source fields, and Total sums whichever sources are
 * present. All values are fixed once construction ends, and nothing recalculates them later.
 */
using System;

namespace MelroLix.ZeroEnergy
{
	public class PrimaryEnergyGeneration
    {
        #region Private Fields

        /// <summary>
        /// Source fields are filled only by Calculate and stay null when the matching
        /// EnergyGeneration value is null, so null means no reading rather than zero.
        /// </summary>
        private double? _Solar;
        private double? _Geothermal;
        /// <summary>
        /// The consumption totals are raw inputs that the constructors set before Calculate runs.
        /// Calculate converts them only while subtracting, and their properties return the
        /// unconverted values.
        /// </summary>
        private double? _GeothermalConsumption;
        private double? _FuelCell;
        private double? _FuelCellHeat;
        private double? _FuelCellConsumption;

        #endregion


        public double? Solar
        {
            get { return _Solar; }
        }

        public double? Geothermal
        {
            get { return _Geothermal; }
        }

        public double? GeothermalConsumption
        {
            get { return _GeothermalConsumption; }
        }

        public double? FuelCell
        {
            get { return _FuelCell; }
        }

        public double? FuelCellHeat
        {
            get { return _FuelCellHeat; }
        }

        public double? FuelCellConsumption
        {
            get { return _FuelCellConsumption; }
        }

        public double? Total
        {
            get
            {
                // Total is null only when all four sources are null; otherwise missing sources
                // count as zero. Example: Solar 10, FuelCell 4, Geothermal and FuelCellHeat null
                // gives 14. The consumption properties are not added because Geothermal and
                // FuelCell already have them subtracted.
                if (this.Solar == null && this.Geothermal == null && this.FuelCell == null && FuelCellHeat == null)
                {
                    return null;
                }
                else
                {
                    return (this.Solar ?? 0.0) + (this.Geothermal ?? 0.0) + (this.FuelCell ?? 0.0) + (FuelCellHeat ?? 0.0);
                }
            }
        }

        private EnergyGeneration _EnergyGeneration;


        public EnergyGeneration EnergyGeneration { get { return _EnergyGeneration; } }

        #region Constructors

        /// <summary>
        /// Both consumption totals stay null, and Calculate treats null as zero, so the geothermal
        /// and fuel-cell figures come out without any consumption subtracted.
        /// </summary>
        public PrimaryEnergyGeneration()
        {
            _EnergyGeneration = new EnergyGeneration();
            Calculate();
        }

        /// <summary>
        /// Takes already loaded values and makes no Core call. A null energyGeneration is accepted:
        /// Calculate then sets nothing, and Total is null.
        /// </summary>
        internal PrimaryEnergyGeneration(EnergyGeneration energyGeneration, double? geothermalConsumption, double? fuelCellConsumption)
        {
            _EnergyGeneration = energyGeneration;
            _GeothermalConsumption = geothermalConsumption;
            _FuelCellConsumption = fuelCellConsumption;
            Calculate();
        }

        /// <summary>
        /// Every period constructor assigns both consumption fields before calling Calculate,
        /// because Calculate reads them; calling it earlier would subtract zero.
        /// </summary>
        public PrimaryEnergyGeneration(Guid buildingId, DateTime time)
        {
            _EnergyGeneration = new EnergyGeneration(buildingId, time);
            _GeothermalConsumption = Core.GeothermalTotalConsumption(buildingId, time);
            _FuelCellConsumption = Core.FuelCellTotalConsumption(buildingId, time);
            Calculate();
        }

        public PrimaryEnergyGeneration(Guid buildingId, int year, int month, int day)
        {
            _EnergyGeneration = new EnergyGeneration(buildingId, year, month, day);

            _GeothermalConsumption = Core.GeothermalTotalConsumption(buildingId, year, month, day);
            _FuelCellConsumption = Core.FuelCellTotalConsumption(buildingId, year, month, day);
            Calculate();
        }

        public PrimaryEnergyGeneration(Guid buildingId, int year, int month)
        {
            _EnergyGeneration = new EnergyGeneration(buildingId, year, month);

            _GeothermalConsumption = Core.GeothermalTotalConsumption(buildingId, year, month);
            _FuelCellConsumption = Core.FuelCellTotalConsumption(buildingId, year, month);
            Calculate();
        }

        public PrimaryEnergyGeneration(Guid buildingId, int year)
        {
            _EnergyGeneration = new EnergyGeneration(buildingId, year);

            _GeothermalConsumption = Core.GeothermalTotalConsumption(buildingId, year);
            _FuelCellConsumption = Core.FuelCellTotalConsumption(buildingId, year);
            Calculate();
        }

        /// <summary>
        /// fromTime and toTime are passed unchanged to all three queries, so the range bounds are
        /// whatever those overloads apply.
        /// </summary>
        public PrimaryEnergyGeneration(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            _EnergyGeneration = new EnergyGeneration(buildingId, fromTime, toTime);

            _GeothermalConsumption = Core.GeothermalTotalConsumption(buildingId, fromTime, toTime);
            _FuelCellConsumption = Core.FuelCellTotalConsumption(buildingId, fromTime, toTime);
            Calculate();
        }

        #endregion

        private void CalcuateOld(Guid buildingId)
        {
            var building = Core.GetBuilding(buildingId, true);
            double floorArea = 0.0;
            if(building != null)
            {
                floorArea = building.TotalFloorArea;
            }
            if (_EnergyGeneration != null)
            {
                if (_EnergyGeneration.Solar != null)
                {
                    _Solar = Core.PowerToPrimaryEnergy(_EnergyGeneration.Solar.Value) / floorArea;
                }

                if (_EnergyGeneration.GeothermalToKwh != null)
                {
                    var totalGeothermal = _EnergyGeneration.GeothermalToKwh.Value;

                    if (totalGeothermal != 0)
                    {
                        var consumptionGeothermal = Core.PowerToPrimaryEnergy(_GeothermalConsumption ?? 0.0);
                        _Geothermal = (totalGeothermal - consumptionGeothermal) / floorArea;
                    }
                    else
                    {
                        _Geothermal = totalGeothermal / floorArea;
                    }
                }

                if (_EnergyGeneration.FuelCell != null)
                {
                    var totalGeneration = Core.PowerToPrimaryEnergy(_EnergyGeneration.FuelCell.Value);

                    if (totalGeneration != 0)
                    {
                        var consumptionFuelCell = Core.FuelToPrimaryEnergy(_FuelCellConsumption ?? 0.0);
                        _FuelCell = (totalGeneration - consumptionFuelCell) / floorArea;
                    }
                    else
                    {
                        _FuelCell = totalGeneration / floorArea;
                    }
                }

                if (_EnergyGeneration.FuelCellHeatToKwh != null)
                {
                    _FuelCellHeat = _EnergyGeneration.FuelCellHeatToKwh.Value / floorArea;
                }
            }

        }

        /// <summary>
        /// Each source field is set only when its EnergyGeneration counterpart has a value, so an
        /// absent source keeps null. Solar and fuel-cell electricity pass through
        /// PowerToPrimaryEnergy, while the geothermal and fuel-cell heat ToKwh values are used
        /// without conversion.
        /// </summary>
        private void Calculate()
        {
            if (_EnergyGeneration != null)
            {
                if (_EnergyGeneration.Solar != null)
                {
                    _Solar = Core.PowerToPrimaryEnergy(_EnergyGeneration.Solar.Value);
                }

                if (_EnergyGeneration.GeothermalToKwh != null)
                {

                    var totalGeothermal = _EnergyGeneration.GeothermalToKwh.Value;

                    // Consumption is subtracted only when something was generated, so zero
                    // generation stays zero instead of going negative. For example, generation 0
                    // with consumption 5 yields 0, not -5. The generated value is used as is, and
                    // the consumed electricity goes through PowerToPrimaryEnergy.
                    if (totalGeothermal != 0)
                    {
                        var consumptionGeothermal = Core.PowerToPrimaryEnergy(_GeothermalConsumption ?? 0.0);
                        _Geothermal = totalGeothermal - consumptionGeothermal;
                    }
                    else
                    {
                        _Geothermal = totalGeothermal;
                    }
                }

                if (_EnergyGeneration.FuelCell != null)
                {
                    var totalGeneration = Core.PowerToPrimaryEnergy(_EnergyGeneration.FuelCell.Value);

                    // The same zero rule applies here, tested on the converted generation. The
                    // consumption here is fuel, so it goes through FuelToPrimaryEnergy instead.
                    if (totalGeneration != 0)
                    {
                        var consumptionFuelCell = Core.FuelToPrimaryEnergy(_FuelCellConsumption ?? 0.0);
                        _FuelCell = totalGeneration - consumptionFuelCell;
                    }
                    else
                    {
                        _FuelCell = totalGeneration;
                    }
                }

                // Fuel-cell heat has no consumption subtracted from it.
                if (_EnergyGeneration.FuelCellHeatToKwh != null)
                {
                    _FuelCellHeat = _EnergyGeneration.FuelCellHeatToKwh.Value;
                }
            }
        }

    }
}
