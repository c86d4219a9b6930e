/*
 * Builds month-by-month cost lines and primary-energy figures for a building. GasCost and
 * PowerCost split a date range into calendar-month periods clipped to the range ends. They add one
 * item per period, per top-level meter for gas, holding consumption and the Core unit rate for
 * that period's year and month. The items compute their own cost, and the parent classes sum them.
 * PrimaryEnergyConsumption takes an EnergyConsumption plus the geothermal and fuel cell systems'
 * own use, and in Calculate turns each source into primary energy, taking that own use off the
 * generated figures.
 */
using MelroLix.ZeroEnergy;
using Renmevik.Drivers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MelroLix.ZeroEnergy
{
    public class GasCost
    {
        /// <summary>
        /// Filled only by the constructors: periods in date order, and within each period one item
        /// per top-level gas meter in meter-list order.
        /// </summary>
        public List<GasCostItem> Items { get; }
        public double? TotalCost
        {
            get
            {
                // Items without a reading have a null Cost and drop out; items with a reading but
                // no rate count as 0. The total is null only when no item has a cost: readings of
                // 10 and null give the first item's cost, and two null readings give null.
                List<GasCostItem> items = Items.Where(w => w.Cost != null).ToList();
                if (items.Any())
                {
                    return items.Sum(s => s.Cost.Value);
                }
                else
                {
                    return null;
                }
            }
        }
        public double? TotalConsumption
        {
            get
            {
                double? total = 0;
                // Null when no item has a reading; otherwise missing readings count as 0, so
                // readings of 120, null and 80 total 200. Prices play no part here.
                if (Items.Any(a => a.Consumption.HasValue.Equals(true)))
                {
                    Items.ForEach(f => { total += f.Consumption ?? 0; });
                    return total;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Periods, meters, plan names and rates are handled as in the metered constructor, but
        /// each meter's consumption is a random value in [0, 342) instead of a reading.
        /// </summary>
        public GasCost(Guid buildingId, DateTime fromTime, DateTime toTime, bool demo)
        {
            Items = new List<GasCostItem>();
            //종료일은 전날까지로 처리
            toTime = toTime.AddDays(-1);

            // From here the adjusted end day is itself part of the range. s is the first day of
            // the current period and e will be its last day.
            DateTime s = fromTime;
            DateTime e;

            List<GasMeter> meters = Core.GetTopGasMeters(buildingId);

            // Counts the calendar months between start and adjusted end, and the loop runs diff +
            // 1 times. Example: a start on day 15 of one month and an end on day 1 two months
            // later move the end to the last day of the middle month, so diff = 1 and two periods
            // result.
            int diff = Math.Abs((fromTime.Month - toTime.Month) + 12 * (fromTime.Year - toTime.Year));

            Random random = new Random();

            for (int i = 0; i <= diff; i++)
            {
                // Days left after s in its month. From day 15 of a 31-day month this gives 16, so
                // e = s + 16 is day 31. From day 1 the period spans the whole month.
                int dayRemain = DateTime.DaysInMonth(s.Year, s.Month) - s.Day;
                // In the month of the adjusted end, the period stops there instead of at the
                // month's last day.
                if (toTime.Year == s.Year && toTime.Month == s.Month)
                {
                    e = toTime;
                }
                else
                {
                    e = s.AddDays(dayRemain);
                }

                meters.ForEach(f =>
                {
                    // One Random instance serves every meter and period of this call.
                    double? consumption = random.NextDouble() * 342;

                    // The yearly price supplies only the volume correction factor, which is 1 when
                    // no price exists. The unit rate comes from the separate year-and-month
                    // lookup.
                    GasPrice price = Core.GetGasPrice(f.GasMeterId, s.Year);
                    // The plan name is read from ratePlan directly, so every top-level meter needs
                    // a rate plan type that Core can resolve.
                    GasRatePlanType ratePlan = Core.GetGasRatePlanType(f.GasRatePlanTypeId);
                    double? rate = Core.GetGasRate(f.GasMeterId, s.Year, s.Month);
                    
                    // UnitCalories is the same settings value for every item; Cost multiplies it
                    // with consumption, correction factor and rate.
                    Items.Add(new GasCostItem
                    {
                        GasMeterId = f.GasMeterId,
                        MeterName = f.GasMeterName,
                        FromTime = s,
                        ToTime = e,
                        PricingPlan = ratePlan.GasRatePlanTypeName,
                        Consumption = consumption,
                        VolumeCorrectionFactor = price?.VolumeCorrectionFactor ?? 1,
                        UnitCalories = Program.SettingsManager.Settings.GasTcvToJoule,
                        UnitPrice = rate
                    });
                });

                // The next period starts the day after e, which is the first of the following
                // month.
                s = e.AddDays(1);
            }
        }
        /// <summary>
        /// 가스 사용량 비용
        /// </summary>
        public GasCost(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // Uses the same month splitting as the demo constructor, but each meter's consumption
            // is read for its period.
            Items = new List<GasCostItem>();
            //종료일은 전날까지로 처리
            toTime = toTime.AddDays(-1);

            DateTime s = fromTime;
            DateTime e;

            List<GasMeter> meters = Core.GetTopGasMeters(buildingId);

            int diff = Math.Abs((fromTime.Month - toTime.Month) + 12 * (fromTime.Year - toTime.Year));

            for (int i = 0; i <= diff; i++)
            {
                int dayRemain = DateTime.DaysInMonth(s.Year, s.Month) - s.Day;
                if (toTime.Year == s.Year && toTime.Month == s.Month)
                {
                    e = toTime;
                }
                else
                {
                    e = s.AddDays(dayRemain);
                }

                meters.ForEach(f =>
                {
                    // The end passed to Core.GasConsumption is the day after e, while the item
                    // records e itself as ToTime.
                    double? consumption = Core.GasConsumption(s, e.AddDays(1), f.GasMeterId);

                    GasPrice price = Core.GetGasPrice(f.GasMeterId, s.Year); 
                    GasRatePlanType ratePlan = Core.GetGasRatePlanType(f.GasRatePlanTypeId);
                    double? rate = Core.GetGasRate(f.GasMeterId, s.Year, s.Month);

                    Items.Add(new GasCostItem
                    {
                        GasMeterId = f.GasMeterId,
                        MeterName = f.GasMeterName,
                        FromTime = s,
                        ToTime = e,
                        PricingPlan = ratePlan.GasRatePlanTypeName,
                        Consumption = consumption,
                        VolumeCorrectionFactor = price?.VolumeCorrectionFactor ?? 1,
                        UnitCalories = Program.SettingsManager.Settings.GasTcvToJoule,
                        UnitPrice = rate
                    });
                });

                s = e.AddDays(1);
            }
        }
    }

    /// <summary>
    /// One meter's gas line for one period. GasCost sets every field, and Cost is derived from
    /// them.
    /// </summary>
    public class GasCostItem
    {
        public Guid GasMeterId { get; set; }
        public string MeterName { get; set; }
        public DateTime FromTime { get; set; }
        public DateTime ToTime { get; set; }
        public string PricingPlan { get; set; }
        public double? Consumption { get; set; }
        public double VolumeCorrectionFactor { get; set; }
        public double UnitCalories { get; set; }
        public double? UnitPrice { get; set; }
        public double? Cost
        {
            get
            {
                // Cost = reading × correction factor × UnitCalories × rate, e.g. 100 × 0.98 × 0.04
                // × 20 = 78.4. A reading with no rate gives 0, so it still counts toward
                // GasCost.TotalCost. Only a missing reading gives null.
                if (Consumption != null)
                {
                    if (UnitPrice != null)
                    {
                        return Consumption.Value * VolumeCorrectionFactor * UnitCalories * UnitPrice.Value;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// Building-wide power lines: one item per month period, not one per meter.
    /// </summary>
    public class PowerCost
    {
        public double? TotalCost
        {
            get
            {
                // Same rule as GasCost.TotalCost: readings without a cost are skipped, and the
                // total is null only when no item has a cost.
                List<PowerCostItem> items = Items.Where(w => w.Cost != null).ToList();
                if (items.Any())
                {
                    return items.Sum(s => s.Cost.Value);
                }
                else
                {
                    return null;
                }
            }
        }
        public double? TotalConsumption
        {
            get
            {
                double? total = 0;
                // Null when no period has a reading; otherwise missing readings count as 0.
                if (Items.Any(a => a.Consumption.HasValue.Equals(true)))
                {
                    Items.ForEach(f => { total += f.Consumption ?? 0; });
                    return total;
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// Initialised at declaration, so both constructors add straight into it.
        /// </summary>
        public List<PowerCostItem> Items { get; } = new List<PowerCostItem>();

        /// <summary>
        /// No meters are read: each month period gets one random consumption in [0, 12131) and the
        /// building's rate for that year and month.
        /// </summary>
        public PowerCost(Guid buildingId, DateTime fromTime, DateTime toTime, bool demo)
        {
            //종료일은 전날까지로 처리
            toTime = toTime.AddDays(-1);

            DateTime s = fromTime;
            DateTime e;

            // Same month count and period splitting as in GasCost: diff + 1 periods, the first
            // starting at fromTime and the last ending on the adjusted end.
            int diff = Math.Abs((fromTime.Month - toTime.Month) + 12 * (fromTime.Year - toTime.Year));

            Random random = new Random();

            for (int i = 0; i <= diff; i++)
            {
                int dayRemain = DateTime.DaysInMonth(s.Year, s.Month) - s.Day;
                if (toTime.Year == s.Year && toTime.Month == s.Month)
                {
                    e = toTime;
                }
                else
                {
                    e = s.AddDays(dayRemain);
                }

                double? consumption = random.NextDouble() * 12131;
                double? rate = Core.GetPowerRate(buildingId, s.Year, s.Month);
                Items.Add(new PowerCostItem
                {
                    FromTime = s,
                    ToTime = e,
                    Consumption = consumption,
                    UnitPrice = rate
                });
                s = e.AddDays(1);
            }
        }

        /// <summary>
        /// Each month's line sums the readings of the building's top-level power meters.
        /// </summary>
        public PowerCost(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            //종료일은 전날까지로 처리
            toTime = toTime.AddDays(-1);

            DateTime s = fromTime;
            DateTime e;

            List<PowerMeter> meters = Core.GetTopPowerMeters(buildingId);

            int diff = Math.Abs((fromTime.Month - toTime.Month) + 12 * (fromTime.Year - toTime.Year));

            for (int i = 0; i <= diff; i++)
            {
                int dayRemain = DateTime.DaysInMonth(s.Year, s.Month) - s.Day;
                if (toTime.Year == s.Year && toTime.Month == s.Month)
                {
                    e = toTime;
                }
                else
                {
                    e = s.AddDays(dayRemain);
                }

                // Starts null, so a building with no top-level meters produces a null reading,
                // which Cost and the totals treat as missing rather than zero.
                double? consumption = null;
                // The rate is looked up per building for the period's year and month, once for all
                // meters.
                double? rate = Core.GetPowerRate(buildingId, s.Year, s.Month);

                meters.ForEach(m =>
                {
                    // As for gas, the end bound given to Core is the day after e.
                    double? pw = Core.PowerConsumption(s, e.AddDays(1), m.PowerMeterId);
                    if (pw != null)
                    {
                        consumption = (consumption ?? 0) + pw;
                    }
                });

                Items.Add(new PowerCostItem
                {
                    FromTime = s,
                    ToTime = e,
                    Consumption = consumption,
                    UnitPrice = rate
                });

                s = e.AddDays(1);
            }
        }
    }

    public class PowerCostItem
    {
        public DateTime FromTime { get; set; }
        public DateTime ToTime { get; set; }
        public double? Consumption { get; set; }
        public double? UnitPrice { get; set; }
        public double? Cost
        {
            get
            {
                // Cost = reading × rate, e.g. 500 × 0.12 = 60. A reading with no rate gives 0; no
                // reading gives null.
                if (Consumption != null)
                {
                    if (UnitPrice != null)
                    {
                        return Consumption.Value * UnitPrice.Value;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// All figures start null, and Calculate fills them from the wrapped EnergyConsumption. A
    /// source whose consumption figure is null keeps a null result.
    /// </summary>
    public class PrimaryEnergyConsumption
    {
        private double? _Power;
        public double? Power { get { return _Power; } }

        private double? _Gas;
        public double? Gas { get { return _Gas; } }

        private double? _DistrictHeating;
        public double? DistrictHeating { get { return _DistrictHeating; } }

        private double? _DistrictCooling;
        public double? DistrictCooling { get { return _DistrictCooling; } }

        public double? DistrictHeatingAndCooling
        {
            get
            {
                // Null only when both parts are null; otherwise a missing part counts as 0.
                if (_DistrictHeating == null && _DistrictCooling == null)
                {
                    return null;
                }

                return (_DistrictHeating ?? 0) + (_DistrictCooling ?? 0);
            }
        }

        private double? _Solar;
        public double? Solar { get { return _Solar; } }

        private double? _Geothermal;
        public double? Geothermal { get { return _Geothermal; } }

        private double? _FuelCell;
        public double? FuelCell { get { return _FuelCell; } }

        public double? Total
        {
            get
            {
                // Null only when every source is null. Missing sources count as 0, and heating and
                // cooling enter as their combined figure.
                if (Power == null && Gas == null && DistrictHeatingAndCooling == null && Solar == null && Geothermal == null && FuelCell == null)
                {
                    return null;
                }
                else
                {
                    return (Power ?? 0) + (Gas ?? 0) + (DistrictHeatingAndCooling ?? 0) + (Solar ?? 0) + (Geothermal ?? 0) + (FuelCell ?? 0);
                }
            }
        }

        private EnergyConsumption _EnergyConsumption;
        public EnergyConsumption EnergyConsumption { get { return _EnergyConsumption; } }

        /// <summary>
        /// Own use of the geothermal and fuel cell systems for the same period, subtracted from
        /// their output in Calculate. Null is treated as 0 there.
        /// </summary>
        private double? _GeothermalConsumption;
        private double? _FuelCellConsumption;

        /// <summary>
        /// No own-use figures are set here, so Calculate subtracts nothing from geothermal or fuel
        /// cell output.
        /// </summary>
        public PrimaryEnergyConsumption()
        {
            _EnergyConsumption = new EnergyConsumption();
            Calculate();
        }

        internal PrimaryEnergyConsumption(EnergyConsumption energyConsumption, double? geothermalConsumption, double? fuelCellConsumption)
        {
            // Uses the given consumption and own-use figures as they are; Calculate is the only
            // step.
            _EnergyConsumption = energyConsumption;
            _GeothermalConsumption = geothermalConsumption;
            _FuelCellConsumption = fuelCellConsumption;

            Calculate();
        }

        public PrimaryEnergyConsumption(Guid buildingId, DateTime time, bool includeGeneration = false)
        {
            // Each public overload builds the EnergyConsumption for one period form and fetches
            // both own-use figures with the same period arguments, so all three cover the same
            // span before Calculate runs.
            _EnergyConsumption = new EnergyConsumption(buildingId, time, includeGeneration);
            _GeothermalConsumption = Core.GeothermalTotalConsumption(buildingId, time);
            _FuelCellConsumption = Core.FuelCellTotalConsumption(buildingId, time);
            Calculate();
        }

        public PrimaryEnergyConsumption(Guid buildingId, int year, int month, int day, bool includeGeneration = false)
        {
            _EnergyConsumption = new EnergyConsumption(buildingId, year, month, day, includeGeneration);
            _GeothermalConsumption = Core.GeothermalTotalConsumption(buildingId, year, month, day);
            _FuelCellConsumption = Core.FuelCellTotalConsumption(buildingId, year, month, day);
            Calculate();
        }

        public PrimaryEnergyConsumption(Guid buildingId, int year, int month, bool includeGeneration = false)
        {
            _EnergyConsumption = new EnergyConsumption(buildingId, year, month, includeGeneration);
            _GeothermalConsumption = Core.GeothermalTotalConsumption(buildingId, year, month);
            _FuelCellConsumption = Core.FuelCellTotalConsumption(buildingId, year, month);
            Calculate();
        }

        public PrimaryEnergyConsumption(Guid buildingId, int year, bool includeGeneration = false)
        {
            _EnergyConsumption = new EnergyConsumption(buildingId, year, includeGeneration);
            _GeothermalConsumption = Core.GeothermalTotalConsumption(buildingId, year);
            _FuelCellConsumption = Core.FuelCellTotalConsumption(buildingId, year);
            
            Calculate();
        }

        public PrimaryEnergyConsumption(Guid buildingId, DateTime fromTime, DateTime toTime, bool includeGeneration = false)
        {
            _EnergyConsumption = new EnergyConsumption(buildingId, fromTime, toTime, includeGeneration);
            _GeothermalConsumption = Core.GeothermalTotalConsumption(buildingId, fromTime, toTime);
            _FuelCellConsumption = Core.FuelCellTotalConsumption(buildingId, fromTime, toTime);

            Calculate();
        }

        private void CalculateOld(Guid buildingId, EnergyConsumption _EnergyConsumption)
        {
            // Works like Calculate but divides each result by the building's total floor area,
            // giving per-area values in the same fields. When the building is not found, the area
            // stays 0.
            Building building = Core.GetBuilding(buildingId, true);
            double buildingTotalFloorArea = 0.0;    // 건물의 연면적 (단위: m2)
            if (building != null)
            {
                buildingTotalFloorArea = building.TotalFloorArea;
            }

            if (_EnergyConsumption != null)
            {
                if (_EnergyConsumption.Power != null)
                {
                    _Power = Core.PowerToPrimaryEnergy(_EnergyConsumption.Power.Value) / buildingTotalFloorArea;
                }

                if (_EnergyConsumption.Gas != null)
                {
                    double gas_primary_energy = Core.GasToPower(Core.FuelToPrimaryEnergy(_EnergyConsumption.Gas.Value));
                    _Gas = gas_primary_energy / buildingTotalFloorArea;
                }

                if (_EnergyConsumption.DistrictHeating != null)
                {
                    double district_heating = Core.CalorieToPower(Core.DistrictHeatingPrimaryEnergy(_EnergyConsumption.DistrictHeating.Value));
                    _DistrictHeating = district_heating / buildingTotalFloorArea;
                }

                if (_EnergyConsumption.DistrictCooling != null)
                {
                    double district_cooling = Core.CalorieToPower(Core.DistrictCoolingPrimaryEnergy(_EnergyConsumption.DistrictCooling.Value));
                    _DistrictCooling = district_cooling / buildingTotalFloorArea;
                }

                if (_EnergyConsumption.Solar != null)
                {
                    _Solar = Core.PowerToPrimaryEnergy(_EnergyConsumption.Solar.Value) / buildingTotalFloorArea;
                }

                if (_EnergyConsumption.GeothermalToKwh != null)
                {
                    _Geothermal = _EnergyConsumption.GeothermalToKwh.Value / buildingTotalFloorArea;
                }

                if (_EnergyConsumption.FuelCell != null)
                {
                    _FuelCell += Core.PowerToPrimaryEnergy(_EnergyConsumption.FuelCell.Value);
                }

                if (_EnergyConsumption.FuelCellHeatToKwh != null)
                {
                    _FuelCell += Core.PowerToPrimaryEnergy(_EnergyConsumption.FuelCellHeatToKwh.Value);
                }

                _FuelCell /= buildingTotalFloorArea;
            }
        }

        private void Calculate()
        {
            // Converts each non-null consumption figure with its matching Core factor. It must run
            // only once per instance: FuelCell builds on its earlier value, so a second run would
            // add the fuel cell figures again.
            if (_EnergyConsumption != null)
            {
                if (_EnergyConsumption.Power != null)
                {
                    _Power = Core.PowerToPrimaryEnergy(_EnergyConsumption.Power.Value);
                }

                if (_EnergyConsumption.Gas != null)
                {
                    // Gas is converted in two steps: fuel to primary energy first, then
                    // Core.GasToPower on that result.
                    double gas_primary_energy = Core.FuelToPrimaryEnergy(_EnergyConsumption.Gas.Value);
                    _Gas = Core.GasToPower(gas_primary_energy);
                }

                if (_EnergyConsumption.DistrictHeating != null)
                {
                    // District heating and cooling each use their own primary-energy factor, then
                    // are converted from calories to kWh.
                    double district_heating = Core.CalorieToPower(Core.DistrictHeatingPrimaryEnergy(_EnergyConsumption.DistrictHeating.Value));
                    _DistrictHeating = district_heating;
                }

                if (_EnergyConsumption.DistrictCooling != null)
                {
                    double district_cooling = Core.CalorieToPower(Core.DistrictCoolingPrimaryEnergy(_EnergyConsumption.DistrictCooling.Value));
                    _DistrictCooling = district_cooling;
                }

                if (_EnergyConsumption.Solar != null)
                {
                    _Solar = Core.PowerToPrimaryEnergy(_EnergyConsumption.Solar.Value);
                }

                // 자발열량 차감
                // 지열 자발 열량 차감
                if (_EnergyConsumption.GeothermalToKwh != null)
                {
                    // Geothermal output in kWh, b, is reduced by the primary energy of the
                    // system's own power use, a: b = 100 and a = 30 give 70. When b is 0 nothing
                    // is subtracted, so an idle system reports exactly 0.
                    double b = _EnergyConsumption.GeothermalToKwh.Value;
                    if (b != 0)
                    {
                        double a = Core.PowerToPrimaryEnergy(_GeothermalConsumption ?? 0);
                        _Geothermal = b - a;
                    }
                    else
                    {
                        _Geothermal = b;
                    }
                }

                // 연료전지 자발 열량 차감하고, 전기로 변환
                if (_EnergyConsumption.FuelCell != null)
                {
                    // Fuel cell power output in primary energy, minus the fuel-to-primary-energy
                    // value of the cell's own consumption. As with geothermal, a zero output skips
                    // the subtraction.
                    double b = Core.PowerToPrimaryEnergy(_EnergyConsumption.FuelCell.Value);
                    if (b != 0)
                    {
                        double a = Core.FuelToPrimaryEnergy(_FuelCellConsumption ?? 0);
                        _FuelCell = (_FuelCell ?? 0) + (b - a);
                    }
                    else
                    {
                        _FuelCell = (_FuelCell ?? 0) + b;
                    }
                }

                // 연료전지 열병합 열량 차감하고, 전기로 변환
                if (_EnergyConsumption.FuelCellHeatToKwh != null)
                {
                    // Fuel cell heat is added in full, with no own-use deduction, on top of the
                    // power part, so FuelCell reports one combined figure.
                    double b = Core.PowerToPrimaryEnergy(_EnergyConsumption.FuelCellHeatToKwh.Value);
                    _FuelCell = (_FuelCell ?? 0) + b;
                }
            }
        }
    }
}
