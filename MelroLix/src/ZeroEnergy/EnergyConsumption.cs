/*
 * Holds one building's energy figures for a chosen period and derives kWh totals, carbon
 * emissions, tonnes of oil equivalent, and per-area and per-person intensities from them. Each
 * constructor fills the raw quantities once, either as whole-period totals or for a single use, by
 * querying Core for the building and period. The getters recompute every derived figure on each
 * read from those stored values. Gas and heat stay in their own units and go through Core
 * converters only when a kWh figure is needed. The intensity getters also fetch the building
 * through the stored id on every read.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace MelroLix.ZeroEnergy
{
    public class EnergyConsumption
    {
        /// <summary>
        /// Building id used only by PerUnitArea and PerPerson to look up floor area and head count;
        /// the parameterless constructor never assigns it.
        /// </summary>
        private Guid _buildingId;
        #region Properties
        #region Consumption
        /// <summary>
        /// Added straight into the kWh totals without conversion, unlike gas and the heat
        /// quantities.
        /// </summary>
        public double? Power { get; }
        /// <summary>
        /// Kept in gas units; totals use GasToKwh, while emissions and toe pass this raw value to
        /// the gas-specific Core factors.
        /// </summary>
        public double? Gas { get; }
        public double? GasToKwh { get => Core.GasToPower(Gas); }
        public double? DistrictHeating { get; }
        /// <summary>
        /// The district heat quantities are stored in calorie units and turned into kWh through
        /// Core.CalorieToPower on every read.
        /// </summary>
        public double? DistrictHeatingToKwh { get => Core.CalorieToPower(DistrictHeating); }
        public double? DistrictCooling { get; }
        public double? DistrictCoolingToKwh { get => Core.CalorieToPower(DistrictCooling); }
        public double? DistrictHeatingAndCooling
        {
            get
            {
                // Null only when both parts are missing; otherwise a missing part counts as zero,
                // so heating 100 with cooling null gives 100.
                if (DistrictHeating is not null || DistrictCooling is not null)
                    return DistrictHeating.GetValueOrDefault() + DistrictCooling.GetValueOrDefault();
                else
                    return null;
            }
        }
        /// <summary>
        /// Converts the combined heat quantity in one call rather than adding the two separately
        /// converted values; ConsumptionTotal relies on this combined figure.
        /// </summary>
        public double? DistrictHeatingAndCoolingToKwh { get => Core.CalorieToPower(DistrictHeatingAndCooling); }
        #endregion
        #region Generation
        /// <summary>
        /// Solar and FuelCell are added to the generation total as kWh directly, while Geothermal
        /// and FuelCellHeat are heat quantities converted through CalorieToPower.
        /// </summary>
        public double? Solar { get; }
        public double? Geothermal { get; }
        public double? GeothermalToKwh { get => Core.CalorieToPower(Geothermal); }
        public double? FuelCell { get; }
        public double? FuelCellHeat { get; }
        public double? FuelCellHeatToKwh { get => Core.CalorieToPower(FuelCellHeat); }
        #endregion
        #region Total
        public double? ConsumptionTotal
        {
            get
            {
                // Null only when no consumption source has data; otherwise the missing sources
                // count as zero, so Power 40 with gas and district heat null gives 40.
                if (Power is not null || Gas is not null || DistrictHeatingAndCooling is not null)
                    return Power.GetValueOrDefault() + GasToKwh.GetValueOrDefault() + DistrictHeatingAndCoolingToKwh.GetValueOrDefault();
                else
                    return null;
            }
        }
        public double? GenerationTotal
        {
            get
            {
                // Same null rule as ConsumptionTotal, applied to the four generation sources; the
                // heat-based ones enter in their converted kWh form.
                if (Solar is not null || Geothermal is not null || FuelCell is not null || FuelCellHeat is not null)
                    return Solar.GetValueOrDefault() + GeothermalToKwh.GetValueOrDefault() + FuelCell.GetValueOrDefault() + FuelCellHeatToKwh.GetValueOrDefault();
                else
                    return null;
            }
        }
        public double? Total
        {
            get
            {
                var consumption = ConsumptionTotal;
                var generation = GenerationTotal;
                // Adds consumption and generation together and is null only when both are null;
                // for example, consumption 120 with no generation data gives 120.
                return (consumption is null && generation is null) ? null : consumption.GetValueOrDefault() + generation.GetValueOrDefault();
            }
        }
        #endregion
        #region Carbon Emissions
        /// <summary>
        /// Never null: each source's emission is taken as zero when absent, so a period with no
        /// data yields 0. Gas uses its own factor on the raw gas quantity, and every other source,
        /// generation included, goes through the power factor on its kWh value.
        /// </summary>
        public double? CarbonEmissions
        {
            get
            {
                var emissionPower = Core.PowerToCarbonEmissions(Power);
                var emissionGas = Core.GasToCarbonEmissions(Gas);
                var emissionDistrictHeating = Core.PowerToCarbonEmissions(DistrictHeatingToKwh);
                var emissionDistrictCooling = Core.PowerToCarbonEmissions(DistrictCoolingToKwh);
                var emissionSolar = Core.PowerToCarbonEmissions(Solar);
                var emissionGeothermal = Core.PowerToCarbonEmissions(GeothermalToKwh);
                var emissionFuelCell = Core.PowerToCarbonEmissions(FuelCell);
                var emissionFuelCellHeat = Core.PowerToCarbonEmissions(FuelCellHeatToKwh);
                return emissionPower.GetValueOrDefault() +
                    emissionGas.GetValueOrDefault() +
                    emissionDistrictHeating.GetValueOrDefault() +
                    emissionDistrictCooling.GetValueOrDefault() +
                    emissionSolar.GetValueOrDefault() +
                    emissionGeothermal.GetValueOrDefault() +
                    emissionFuelCell.GetValueOrDefault() +
                    emissionFuelCellHeat.GetValueOrDefault();
            }
        }
        #endregion
        #region Fossil Energy Consumption
        /// <summary>
        /// Follows the same pattern as CarbonEmissions, so it is never null and is 0 when nothing
        /// is recorded. The locals named emission here hold toe values, not emissions.
        /// </summary>
        public double? Toe
        {
            get
            {
                var toePower = Core.PowerToToe(Power);
                var toeGas = Core.GasToToe(Gas);
                var emissionDistrictHeating = Core.PowerToToe(DistrictHeatingToKwh);
                var emissionDistrictCooling = Core.PowerToToe(DistrictCoolingToKwh);
                var emissionSolar = Core.PowerToToe(Solar);
                var emissionGeothermal = Core.PowerToToe(GeothermalToKwh);
                var emissionFuelCell = Core.PowerToToe(FuelCell);
                var emissionFuelCellHeat = Core.PowerToToe(FuelCellHeatToKwh);
                return toePower.GetValueOrDefault() +
                    toeGas.GetValueOrDefault() +
                    emissionDistrictHeating.GetValueOrDefault() +
                    emissionDistrictCooling.GetValueOrDefault() +
                    emissionSolar.GetValueOrDefault() +
                    emissionGeothermal.GetValueOrDefault() +
                    emissionFuelCell.GetValueOrDefault() +
                    emissionFuelCellHeat.GetValueOrDefault();
            }
        }
        #endregion
        #region Intensities Regarding Floor Area or People
        /// <summary>
        /// Looks the building up again on every read. Null only when no building is found; a null
        /// Total counts as 0. Because this is floating-point division, a zero floor area gives
        /// infinity or NaN rather than an exception.
        /// </summary>
        public double? PerUnitArea
        {
            get
            {
                var building = Core.GetBuilding(_buildingId, true);
                return building is null ? null : Total.GetValueOrDefault() / building.TotalFloorArea;
            }
        }
        /// <summary>
        /// Same lookup and null rule as PerUnitArea, dividing by the building's People instead; a
        /// zero head count also gives infinity or NaN.
        /// </summary>
        public double? PerPerson
        {
            get
            {
                var building = Core.GetBuilding(_buildingId, true);
                return building is null ? null : Total.GetValueOrDefault() / building.People;
            }
        }
        #endregion
        #endregion
        #region Constructors
        /// <summary>
        /// Fills every source with a random sample and sets no building id, so the intensity
        /// getters look up an id that no constructor supplied.
        /// </summary>
        public EnergyConsumption()
        {
            var consumptions = new double[8];
            for (int i = 0; i < consumptions.Length; i++)
            {
                // In .NET Framework, a new Random() is seeded from the system tick count, and the
                // 5 ms pause between draws aims to give each instance a different seed. The loop
                // therefore blocks the calling thread for about 40 ms.
                var random = new Random();
                consumptions[i] = random.NextDouble();
                Thread.Sleep(5);
            }
            // Scaling gives these ranges: Power [0, 50), Gas [0, 2), Solar [0, 10), Geothermal [0,
            // 5), FuelCell and FuelCellHeat [0, 1), and each district quantity [0, 6000).
            Power = consumptions[0] * 50;
            Gas = consumptions[1] * 2;
            Solar = consumptions[2] * 10;
            Geothermal = consumptions[3] * 5;
            FuelCell = consumptions[4];
            FuelCellHeat = consumptions[5];
            DistrictHeating = consumptions[6] * 6000;
            DistrictCooling = consumptions[7] * 6000;
        }
        /// <summary>
        /// Stores the given raw quantities as they are, with no conversion or checks; gas and heat
        /// are expected in their own units, because the ToKwh getters convert them later.
        /// </summary>
        internal EnergyConsumption(Guid buildingId, double? power, double? gas, double? districtHeating, double? districtCooling, double? solar, double? geothermal, double? fuelCell, double? fuelCellHeat)
        {
            _buildingId = buildingId;
            this.Power = power;
            this.Gas = gas;
            this.DistrictHeating = districtHeating;
            this.DistrictCooling = districtCooling;
            this.Solar = solar;
            this.Geothermal = geothermal;
            this.FuelCell = fuelCell;
            this.FuelCellHeat = fuelCellHeat;
        }
        #region Omni
        // 날짜
        public EnergyConsumption(Guid buildingId, DateTime time, bool includeGeneration = false)
        {
            // Generation sources stay null unless includeGeneration is set, in which case
            // GenerationTotal is null and Total equals ConsumptionTotal.
            _buildingId = buildingId;
            this.Power = Core.PowerTotalConsumption(buildingId, time);
            this.Gas = Core.GasTotalConsumption(buildingId, time);
            this.DistrictHeating = Core.DistrictHeatingConsumption(buildingId, time);
            this.DistrictCooling = Core.DistrictCoolingConsumption(buildingId, time);
            if (includeGeneration)
            {
                this.Solar = Core.SolarTotalGeneration(buildingId, time);
                this.Geothermal = Core.GeothermalTotalCalories(buildingId, time);
                this.FuelCell = Core.FuelCellTotalGeneration(buildingId, time);
                this.FuelCellHeat = Core.FuelCellTotalCalories(buildingId, time);
            }
        }
        //날짜 + 용도
        public EnergyConsumption(Guid buildingId, DateTime time, EnergyUse purpose)
        {
            // Generation is never filled here. District heating and cooling stay null unless the
            // seasonal branch below sets one of them, so other purposes carry only
            // purpose-specific power and gas.
            _buildingId = buildingId;

            this.Power = Core.PowerConsumption(buildingId, time, purpose);
            this.Gas = Core.GasConsumption(buildingId, time, purpose);

            // The season is decided from the month of time alone.
            bool isCoolingSeason = Core.IsCoolingSeason(buildingId, time.Month);
            // In a cooling-season month, a Cooling query also absorbs the shared CoolingAndHeating
            // use. For example, cooling power null plus shared power 30 gives Power 30, because
            // GetValueOrDefault treats the missing part as 0. Outside the season, Cooling keeps
            // only its own figure and DistrictCooling stays null.
            if (purpose == EnergyUse.Cooling && isCoolingSeason)
            {
                var cooling = Core.PowerConsumption(buildingId, time, EnergyUse.CoolingAndHeating);
                var cooling_gas = Core.GasConsumption(buildingId, time, EnergyUse.CoolingAndHeating);
                if (cooling.HasValue)
                    Power = Power.GetValueOrDefault() + cooling;
                if (cooling_gas.HasValue)
                    Gas = Gas.GetValueOrDefault() + cooling_gas;
                this.DistrictCooling = Core.DistrictCoolingConsumption(buildingId, time);

            }
            else if (purpose == EnergyUse.Heating && isCoolingSeason == false)
            {
                var heating = Core.PowerConsumption(buildingId, time, EnergyUse.CoolingAndHeating);
                var heating_gas = Core.GasConsumption(buildingId, time, EnergyUse.CoolingAndHeating);
                if (heating.HasValue)
                    Power = Power.GetValueOrDefault() + heating;
                if (heating_gas.HasValue)
                    Gas = Gas.GetValueOrDefault() + heating_gas;
                this.DistrictHeating = Core.DistrictHeatingConsumption(buildingId, time);
            }
        }

        //시작날짜-종류날짜
        public EnergyConsumption(Guid buildingId, DateTime fromTime, DateTime toTime, 

            EnergyUse purpose)
        {
            _buildingId = buildingId;

            this.Power = Core.PowerConsumption(buildingId, fromTime, toTime, purpose);
            this.Gas = Core.GasConsumption(buildingId, fromTime, toTime, purpose);

            // The season is decided from fromTime's month only, so a range that crosses seasons is
            // classified entirely by its start month.
            bool isCoolingSeason = Core.IsCoolingSeason(buildingId, fromTime.Month);
            if (purpose == EnergyUse.Cooling && isCoolingSeason)
            {
                var cooling = Core.PowerConsumption(buildingId, fromTime, toTime, EnergyUse.CoolingAndHeating);
                var cooling_gas = Core.GasConsumption(buildingId, fromTime, toTime, EnergyUse.CoolingAndHeating);
                if (cooling.HasValue)
                    Power = Power.GetValueOrDefault() + cooling;
                if (cooling_gas.HasValue)
                    Gas = Gas.GetValueOrDefault() + cooling_gas;
                this.DistrictCooling = Core.DistrictCoolingConsumption(buildingId, fromTime, toTime);

            }
            else if (purpose == EnergyUse.Heating && isCoolingSeason == false)
            {
                var heating = Core.PowerConsumption(buildingId, fromTime, toTime, EnergyUse.CoolingAndHeating);
                var heating_gas = Core.GasConsumption(buildingId, fromTime, toTime, EnergyUse.CoolingAndHeating);
                if (heating.HasValue)
                    Power = Power.GetValueOrDefault() + heating;
                if (heating_gas.HasValue)
                    Gas = Gas.GetValueOrDefault() + heating_gas;
                this.DistrictHeating = Core.DistrictHeatingConsumption(buildingId, fromTime, toTime);
            }
        }


        // 연도-월-날짜
        public EnergyConsumption(Guid buildingId, int year, int month, int day, bool includeGeneration = false)
        {
            // Same as the DateTime constructor but addressed by year, month and day; generation
            // stays null unless includeGeneration is set.
            _buildingId = buildingId;
            this.Power = Core.PowerTotalConsumption(buildingId, year, month, day);
            this.Gas = Core.GasTotalConsumption(buildingId, year, month, day);
            this.DistrictHeating = Core.DistrictHeatingConsumption(buildingId, year, month, day);
            this.DistrictCooling = Core.DistrictCoolingConsumption(buildingId, year, month, day);
            if (includeGeneration)
            {
                this.Solar = Core.SolarTotalGeneration(buildingId, year, month, day);
                this.Geothermal = Core.GeothermalTotalCalories(buildingId, year, month, day);
                this.FuelCell = Core.FuelCellTotalGeneration(buildingId, year, month, day);
                this.FuelCellHeat = Core.FuelCellTotalCalories(buildingId, year, month, day);
            }
        }
        public EnergyConsumption(Guid buildingId, int year, int month, int day, EnergyUse purpose)
        {
            _buildingId = buildingId;

            this.Power = Core.PowerConsumption(buildingId, year, month, day, purpose);
            this.Gas = Core.GasConsumption(buildingId, year, month, day, purpose);
            // Season is decided from the month argument; the branches below follow the same
            // absorb-shared-use rule as the other purpose constructors.
            bool isCoolingSeason = Core.IsCoolingSeason(buildingId, month);
            if (purpose == EnergyUse.Cooling && isCoolingSeason)
            {
                var cooling = Core.PowerConsumption(buildingId, year, month, day, EnergyUse.CoolingAndHeating);
                var cooling_gas = Core.GasConsumption(buildingId, year, month, day, EnergyUse.CoolingAndHeating);
                if (cooling.HasValue)
                    Power = Power.GetValueOrDefault() + cooling;
                if (cooling_gas.HasValue)
                    Gas = Gas.GetValueOrDefault() + cooling_gas;
                this.DistrictCooling = Core.DistrictCoolingConsumption(buildingId, year, month, day);
            }
            else if (purpose == EnergyUse.Heating && isCoolingSeason == false)
            {
                var heating = Core.PowerConsumption(buildingId, year, month, day, EnergyUse.CoolingAndHeating);
                var heating_gas = Core.GasConsumption(buildingId, year, month, day, EnergyUse.CoolingAndHeating);
                if (heating.HasValue)
                    Power = Power.GetValueOrDefault() + heating;
                if (heating_gas.HasValue)
                    Gas = Gas.GetValueOrDefault() + heating_gas;
                this.DistrictHeating = Core.DistrictHeatingConsumption(buildingId, year, month, day);
            }
        }
        // 연도-월
        public EnergyConsumption(Guid buildingId, int year, int month, bool includeGeneration = false)
        {
            // Whole-month totals; generation is filled only when includeGeneration is set.
            _buildingId = buildingId;
            this.Power = Core.PowerTotalConsumption(buildingId, year, month);
            this.Gas = Core.GasTotalConsumption(buildingId, year, month);
            this.DistrictHeating = Core.DistrictHeatingConsumption(buildingId, year, month);
            this.DistrictCooling = Core.DistrictCoolingConsumption(buildingId, year, month);
            if (includeGeneration)
            {
                this.Solar = Core.SolarTotalGeneration(buildingId, year, month);
                this.Geothermal = Core.GeothermalTotalCalories(buildingId, year, month);
                this.FuelCell = Core.FuelCellTotalGeneration(buildingId, year, month);
                this.FuelCellHeat = Core.FuelCellTotalCalories(buildingId, year, month);
            }
        }
        public EnergyConsumption(Guid buildingId, int year, int month, EnergyUse purpose)
        {
            _buildingId = buildingId;

            this.Power = Core.PowerConsumption(buildingId, year, month, purpose);
            this.Gas = Core.GasConsumption(buildingId, year, month, purpose);
            // The month argument alone picks the seasonal branch for the whole month.
            bool isCoolingSeason = Core.IsCoolingSeason(buildingId, month);
            if (purpose == EnergyUse.Cooling && isCoolingSeason)
            {
                var cooling = Core.PowerConsumption(buildingId, year, month, EnergyUse.CoolingAndHeating);
                var cooling_gas = Core.GasConsumption(buildingId, year, month, EnergyUse.CoolingAndHeating);
                if (cooling.HasValue)
                    Power = Power.GetValueOrDefault() + cooling;
                if (cooling_gas.HasValue)
                    Gas = Gas.GetValueOrDefault() + cooling_gas;
                this.DistrictCooling = Core.DistrictCoolingConsumption(buildingId, year, month);
            }
            else if (purpose == EnergyUse.Heating && isCoolingSeason == false)
            {
                var heating = Core.PowerConsumption(buildingId, year, month, EnergyUse.CoolingAndHeating);
                var heating_gas = Core.GasConsumption(buildingId, year, month, EnergyUse.CoolingAndHeating);
                if (heating.HasValue)
                    Power = Power.GetValueOrDefault() + heating;
                if (heating_gas.HasValue)
                    Gas = Gas.GetValueOrDefault() + heating_gas;
                this.DistrictHeating = Core.DistrictHeatingConsumption(buildingId, year, month);
            }
        }
        // 연도
        public EnergyConsumption(Guid buildingId, int year,bool includeGeneration = false)
        {
            // Whole-year totals come from single Core year queries, unlike the year-and-purpose
            // constructor below, which asks month by month.
            _buildingId = buildingId;
            this.Power = Core.PowerTotalConsumption(buildingId, year);
            this.Gas = Core.GasTotalConsumption(buildingId, year);
            this.DistrictHeating = Core.DistrictHeatingConsumption(buildingId, year);
            this.DistrictCooling = Core.DistrictCoolingConsumption(buildingId, year);
            if (includeGeneration)
            {
                this.Solar = Core.SolarTotalGeneration(buildingId, year);
                this.Geothermal = Core.GeothermalTotalCalories(buildingId, year);
                this.FuelCell = Core.FuelCellTotalGeneration(buildingId, year);
                this.FuelCellHeat = Core.FuelCellTotalCalories(buildingId, year);
            }
        }
        public EnergyConsumption(Guid buildingId, int year, EnergyUse purpose)
        {
            // Accumulates month by month so that each month's season can decide whether the shared
            // CoolingAndHeating use counts. Power and Gas start null and become non-null only
            // after some month returns a value.
            _buildingId = buildingId;
            for (int month = 1; month <= 12; month++)
            {
                var power = Core.PowerConsumption(buildingId, year, month, purpose);
                var gas = Core.GasConsumption(buildingId, year, month, purpose);
                if (power.HasValue)
                    Power = Power.GetValueOrDefault() + power;
                if (gas.HasValue)
                    Gas = Gas.GetValueOrDefault() + gas;
                
                bool isCoolingSeason = Core.IsCoolingSeason(buildingId, month);
                // For Cooling, only cooling-season months add the shared use and district cooling.
                // If, say, only months 6 to 9 are cooling season, the other eight months
                // contribute only their cooling-specific figures.
                if (purpose == EnergyUse.Cooling && isCoolingSeason)
                {
                    var cooling = Core.PowerConsumption(buildingId, year, month, EnergyUse.CoolingAndHeating);
                    var cooling_gas = Core.GasConsumption(buildingId, year, month, EnergyUse.CoolingAndHeating);
                    
                    if (cooling.HasValue)
                        Power = Power.GetValueOrDefault() + cooling;
                    if (cooling_gas.HasValue)
                        Gas = Gas.GetValueOrDefault() + cooling_gas;
                    // District cooling is summed across the qualifying months, starting from zero
                    // on the first one.
                    var districtCooling = Core.DistrictCoolingConsumption(buildingId, year, month);
                    if (districtCooling.HasValue)
                        this.DistrictCooling = DistrictCooling.GetValueOrDefault() + districtCooling;
                }

                else if (purpose == EnergyUse.Heating && isCoolingSeason == false)
                {
                    var heating = Core.PowerConsumption(buildingId, year, month, EnergyUse.CoolingAndHeating);
                    var heating_gas = Core.GasConsumption(buildingId, year, month, EnergyUse.CoolingAndHeating);
                   
                    if (heating.HasValue)
                        Power = Power.GetValueOrDefault() + heating;
                    if (heating_gas.HasValue)
                        Gas = Gas.GetValueOrDefault() + heating_gas;
                    // District heating is summed the same way, but only over months outside the
                    // cooling season.
                    var districtHeating = Core.DistrictHeatingConsumption(buildingId, year, month);
                    if (districtHeating.HasValue)
                        this.DistrictHeating = DistrictHeating.GetValueOrDefault() + districtHeating;
                }
            }
        }

        // 시작날짜 - 종료날짜
        public EnergyConsumption(Guid buildingId, DateTime fromTime, DateTime toTime, bool includeGeneration = false)
        {
            // Range totals over fromTime to toTime for every source; generation is filled only
            // when includeGeneration is set, otherwise Total reduces to ConsumptionTotal.
            _buildingId = buildingId;
            this.Power = Core.PowerTotalConsumption(buildingId, fromTime, toTime);
            this.Gas = Core.GasTotalConsumption(buildingId, fromTime, toTime);
            this.DistrictHeating = Core.DistrictHeatingConsumption(buildingId, fromTime, toTime);
            this.DistrictCooling = Core.DistrictCoolingConsumption(buildingId, fromTime, toTime);
            if (includeGeneration)
            {
                this.Solar = Core.SolarTotalGeneration(buildingId, fromTime, toTime);
                this.Geothermal = Core.GeothermalTotalCalories(buildingId, fromTime, toTime);
                this.FuelCell = Core.FuelCellTotalGeneration(buildingId, fromTime, toTime);
                this.FuelCellHeat = Core.FuelCellTotalCalories(buildingId, fromTime, toTime);
            }
        }
        #endregion

        
        #endregion
    }
}
