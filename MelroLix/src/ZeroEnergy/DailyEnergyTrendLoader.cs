/*
 * Turns one day of meter readings for one building into 96 fifteen-minute slots. The constructor
 * fetches the meter lists once. Each public Load method then fetches the day's records once per
 * kind, grouped by meter id. For every slot it asks the Calculate helpers for a value. Every
 * helper narrows each meter's records to the slot with RecordsInRange and sums the per-meter
 * Differnce results. The loader can be reused for several dates, because only the meter lists are
 * kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ZeroEnergy;

internal sealed class DailyEnergyTrendLoader
{
    private readonly Guid _buildingId;

    private readonly bool _includeGeneration;

    /// <summary>
    /// Holds every power meter of the building, child meters included; the per-purpose sums and the
    /// geothermal subset are drawn from this list, not from _powerMeters.
    /// </summary>
    private readonly List<PowerMeter> _allPowerMeters;

    private readonly List<GasMeter> _allGasMeters;

    /// <summary>
    /// Holds only meters with no ParentId, and the plain power total in Load and LoadIndependence
    /// is summed over these alone.
    /// </summary>
    private readonly List<PowerMeter> _powerMeters;

    private readonly List<GasMeter> _gasMeters;

    private readonly List<Calorimeter> _heatingMeters;

    private readonly List<Calorimeter> _coolingMeters;

    private readonly List<Solar> _solars;

    private readonly List<Geothermal> _geothermals;

    private readonly List<FuelCell> _fuelCells;

    public DailyEnergyTrendLoader(Guid buildingId, bool includeGeneration)
    {
        _buildingId = buildingId;
        _includeGeneration = includeGeneration;
        // Meter lists are read here, once per loader, while records are read on every Load call,
        // so meters added afterwards are not seen by this instance.
        _allPowerMeters = Core.GetPowerMeters(buildingId, true);
        _allGasMeters = Core.GetGasMeters(buildingId, true);
        _powerMeters = _allPowerMeters.Where(x => !x.ParentId.HasValue).ToList();
        _gasMeters = _allGasMeters.Where(x => !x.ParentId.HasValue).ToList();
        _heatingMeters = Core.GetCalorimetersForDistrictHeating(buildingId, true);
        _coolingMeters = Core.GetCalorimetersForDistrictCooling(buildingId, true);
        // Without generation the three lists are empty rather than null, so the generation
        // Calculate methods loop over nothing and return null, and the record loaders skip their
        // query.
        if (includeGeneration)
        {
            _solars = Core.GetSolars(buildingId, true);
            _geothermals = Core.GetGeothermals(buildingId, true);
            _fuelCells = Core.GetFuelCells(buildingId, true);
        }
        else
        {
            _solars = new List<Solar>();
            _geothermals = new List<Geothermal>();
            _fuelCells = new List<FuelCell>();
        }
    }

    /// <summary>
    /// Returns exactly 96 slots whatever the data; a slot where no meter of a kind had a record
    /// carries null for that kind rather than 0.
    /// </summary>
    public IReadOnlyList<EnergyConsumption> Load(DateTime date)
    {
        // Truncating to midnight makes any time of day select the same day, and the record window
        // runs from that midnight to the next.
        DateTime dayStart = date.Date;
        DateTime dayEnd = dayStart.AddDays(1.0);
        Dictionary<Guid, List<PowerRecord>> powerRecords = LoadPowerRecords(dayStart, dayEnd);
        Dictionary<Guid, List<GasRecord>> gasRecords = LoadGasRecords(dayStart, dayEnd);
        Dictionary<Guid, List<CalorieRecord>> calorieRecords = LoadCalorieRecords(dayStart, dayEnd);
        Dictionary<Guid, List<SolarRecord>> solarRecords = LoadSolarRecords(dayStart, dayEnd);
        Dictionary<Guid, List<GeothermalRecord>> geothermalRecords = LoadGeothermalRecords(dayStart, dayEnd);
        Dictionary<Guid, List<FuelCellRecord>> fuelCellRecords = LoadFuelCellRecords(dayStart, dayEnd);
        List<EnergyConsumption> list = new List<EnergyConsumption>(Helper.DailyTrendPointCount);
        for (int i = 0; i < Helper.DailyTrendPointCount; i++)
        {
            // The slot end is always its start plus 15 minutes, independent of how
            // Helper.DailyTrendTime places the start.
            DateTime fromTime = Helper.DailyTrendTime(dayStart, i);
            DateTime toTime = fromTime.AddMinutes(Helper.DailyTrendIntervalMinutes);
            list.Add(new EnergyConsumption(_buildingId, CalculatePower(powerRecords, fromTime, toTime), CalculateGas(gasRecords, fromTime, toTime), CalculateCalories(_heatingMeters, calorieRecords, fromTime, toTime), CalculateCalories(_coolingMeters, calorieRecords, fromTime, toTime), CalculateSolar(solarRecords, fromTime, toTime), CalculateGeothermal(geothermalRecords, fromTime, toTime), CalculateFuelCellPower(fuelCellRecords, fromTime, toTime), CalculateFuelCellHeat(fuelCellRecords, fromTime, toTime)));
        }
        return list;
    }

    /// <summary>
    /// Only power, gas and calorie records are loaded here, since CalculatePurposeTotal passes null
    /// for every generation field.
    /// </summary>
    public IReadOnlyList<EnergyConsumptionByPurpose> LoadByPurpose(DateTime date)
    {
        DateTime dayStart = date.Date;
        DateTime dayEnd = dayStart.AddDays(1.0);
        Dictionary<Guid, List<PowerRecord>> powerRecords = LoadPowerRecords(dayStart, dayEnd);
        Dictionary<Guid, List<GasRecord>> gasRecords = LoadGasRecords(dayStart, dayEnd);
        Dictionary<Guid, List<CalorieRecord>> calorieRecords = LoadCalorieRecords(dayStart, dayEnd);
        // Season is decided once per call from the month, so every slot of the day uses the same
        // cooling/heating choice.
        bool coolingSeason = Core.IsCoolingSeason(_buildingId, dayStart.Month);
        List<EnergyConsumptionByPurpose> list = new List<EnergyConsumptionByPurpose>(Helper.DailyTrendPointCount);
        for (int i = 0; i < Helper.DailyTrendPointCount; i++)
        {
            DateTime fromTime = Helper.DailyTrendTime(dayStart, i);
            DateTime toTime = fromTime.AddMinutes(Helper.DailyTrendIntervalMinutes);
            // Each of the eight purposes refilters the meter lists for every slot, so one call
            // runs 8 × 96 filtered sums over the same cached records.
            list.Add(new EnergyConsumptionByPurpose(CalculatePurposeTotal(EnergyUse.Cooling, coolingSeason, powerRecords, gasRecords, calorieRecords, fromTime, toTime), CalculatePurposeTotal(EnergyUse.Heating, coolingSeason, powerRecords, gasRecords, calorieRecords, fromTime, toTime), CalculatePurposeTotal(EnergyUse.HotWaterSupply, coolingSeason, powerRecords, gasRecords, calorieRecords, fromTime, toTime), CalculatePurposeTotal(EnergyUse.Ventilation, coolingSeason, powerRecords, gasRecords, calorieRecords, fromTime, toTime), CalculatePurposeTotal(EnergyUse.Lighting, coolingSeason, powerRecords, gasRecords, calorieRecords, fromTime, toTime), CalculatePurposeTotal(EnergyUse.ElectricHeat, coolingSeason, powerRecords, gasRecords, calorieRecords, fromTime, toTime), CalculatePurposeTotal(EnergyUse.Transit, coolingSeason, powerRecords, gasRecords, calorieRecords, fromTime, toTime), CalculatePurposeTotal(EnergyUse.Other, coolingSeason, powerRecords, gasRecords, calorieRecords, fromTime, toTime)));
        }
        return list;
    }

    /// <summary>
    /// Builds each slot's full consumption, and when includeGenerationInConsumption is false, a
    /// second copy with the four generation values set to null; both are passed to
    /// EnergyIndependence together with two subset sums.
    /// </summary>
    public IReadOnlyList<EnergyIndependence> LoadIndependence(DateTime date, bool includeGenerationInConsumption)
    {
        DateTime dayStart = date.Date;
        DateTime dayEnd = dayStart.AddDays(1.0);
        Dictionary<Guid, List<PowerRecord>> powerRecords = LoadPowerRecords(dayStart, dayEnd);
        Dictionary<Guid, List<GasRecord>> gasRecords = LoadGasRecords(dayStart, dayEnd);
        Dictionary<Guid, List<CalorieRecord>> calorieRecords = LoadCalorieRecords(dayStart, dayEnd);
        Dictionary<Guid, List<SolarRecord>> solarRecords = LoadSolarRecords(dayStart, dayEnd);
        Dictionary<Guid, List<GeothermalRecord>> geothermalRecords = LoadGeothermalRecords(dayStart, dayEnd);
        Dictionary<Guid, List<FuelCellRecord>> fuelCellRecords = LoadFuelCellRecords(dayStart, dayEnd);
        List<EnergyIndependence> list = new List<EnergyIndependence>(Helper.DailyTrendPointCount);
        for (int i = 0; i < Helper.DailyTrendPointCount; i++)
        {
            DateTime fromTime = Helper.DailyTrendTime(dayStart, i);
            DateTime toTime = fromTime.AddMinutes(Helper.DailyTrendIntervalMinutes);
            double? power = CalculatePower(powerRecords, fromTime, toTime);
            double? gas = CalculateGas(gasRecords, fromTime, toTime);
            double? heat = CalculateCalories(_heatingMeters, calorieRecords, fromTime, toTime);
            double? cooling = CalculateCalories(_coolingMeters, calorieRecords, fromTime, toTime);
            double? solar = CalculateSolar(solarRecords, fromTime, toTime);
            double? geothermal = CalculateGeothermal(geothermalRecords, fromTime, toTime);
            double? fuelCellPower = CalculateFuelCellPower(fuelCellRecords, fromTime, toTime);
            double? fuelCellHeat = CalculateFuelCellHeat(fuelCellRecords, fromTime, toTime);
            // Geothermal-flagged power meters are taken from all meters, children included, so a
            // child meter with ForGeothermal counts here though it is left out of the plain power
            // total.
            double? geothermalConsumption = CalculatePower(_allPowerMeters.Where(x => x.ForGeothermal), powerRecords, fromTime, toTime);
            // Only gas meters whose GasRatePlanTypeId is 10 are summed here; the value is used as
            // it stands.
            double? fuelCellConsumption = CalculateGas(_allGasMeters.Where(x => x.GasRatePlanTypeId == 10), gasRecords, fromTime, toTime);
            EnergyConsumption generationSource = new EnergyConsumption(_buildingId, power, gas, heat, cooling, solar, geothermal, fuelCellPower, fuelCellHeat);
            // With the flag true both arguments are the same instance.
            EnergyConsumption consumptionSource = (includeGenerationInConsumption ? generationSource : new EnergyConsumption(_buildingId, power, gas, heat, cooling, null, null, null, null));
            list.Add(new EnergyIndependence(_buildingId, generationSource, consumptionSource, geothermalConsumption, fuelCellConsumption));
        }
        return list;
    }

    /// <summary>
    /// Skips the record query when the building has no power meter and returns an empty map, which
    /// RecordsInRange treats like a meter with no records.
    /// </summary>
    private Dictionary<Guid, List<PowerRecord>> LoadPowerRecords(DateTime fromTime, DateTime toTime)
    {
        if (_allPowerMeters.Count == 0)
        {
            return new Dictionary<Guid, List<PowerRecord>>();
        }
        // Grouping by meter id lets every slot fetch a meter's records by key instead of scanning
        // the whole day; records whose meter is not in the meter lists are kept but never read.
        return (from x in Core.GetPowerRecords(_buildingId, fromTime, toTime)
            group x by x.PowerMeterId).ToDictionary(x => x.Key, x => x.ToList());
    }

    private Dictionary<Guid, List<GasRecord>> LoadGasRecords(DateTime fromTime, DateTime toTime)
    {
        if (_allGasMeters.Count == 0)
        {
            return new Dictionary<Guid, List<GasRecord>>();
        }
        return (from x in Core.GetGasRecords(_buildingId, fromTime, toTime)
            group x by x.GasMeterId).ToDictionary(x => x.Key, x => x.ToList());
    }

    private Dictionary<Guid, List<CalorieRecord>> LoadCalorieRecords(DateTime fromTime, DateTime toTime)
    {
        // One calorie query serves both heating and cooling meters, so it is skipped only when
        // both lists are empty.
        if (_heatingMeters.Count == 0 && _coolingMeters.Count == 0)
        {
            return new Dictionary<Guid, List<CalorieRecord>>();
        }
        return (from x in Core.GetCalorieRecords(_buildingId, fromTime, toTime)
            group x by x.CalorimeterId).ToDictionary(x => x.Key, x => x.ToList());
    }

    private Dictionary<Guid, List<SolarRecord>> LoadSolarRecords(DateTime fromTime, DateTime toTime)
    {
        // The generation flag is checked as well as the list, though with the flag false the list
        // is already empty.
        if (!_includeGeneration || _solars.Count == 0)
        {
            return new Dictionary<Guid, List<SolarRecord>>();
        }
        return (from x in Core.GetSolarRecords(_buildingId, fromTime, toTime)
            group x by x.SolarId).ToDictionary(x => x.Key, x => x.ToList());
    }

    private Dictionary<Guid, List<GeothermalRecord>> LoadGeothermalRecords(DateTime fromTime, DateTime toTime)
    {
        if (!_includeGeneration || _geothermals.Count == 0)
        {
            return new Dictionary<Guid, List<GeothermalRecord>>();
        }
        return (from x in Core.GetGeothermalRecords(_buildingId, fromTime, toTime)
            group x by x.GeothermalId).ToDictionary(x => x.Key, x => x.ToList());
    }

    private Dictionary<Guid, List<FuelCellRecord>> LoadFuelCellRecords(DateTime fromTime, DateTime toTime)
    {
        if (!_includeGeneration || _fuelCells.Count == 0)
        {
            return new Dictionary<Guid, List<FuelCellRecord>>();
        }
        return (from x in Core.GetFuelCellRecords(_buildingId, fromTime, toTime)
            group x by x.FuelCellId).ToDictionary(x => x.Key, x => x.ToList());
    }

    private double? CalculatePower(Dictionary<Guid, List<PowerRecord>> records, DateTime fromTime, DateTime toTime)
    {
        return CalculatePower(_powerMeters, records, fromTime, toTime);
    }

    /// <summary>
    /// Starts at null and switches to a number only when some meter has at least one record in the
    /// slot, so null means no data, while 0 means data whose sum is zero.
    /// </summary>
    private static double? CalculatePower(IEnumerable<PowerMeter> meters, Dictionary<Guid, List<PowerRecord>> records, DateTime fromTime, DateTime toTime)
    {
        double? total = null;
        foreach (PowerMeter meter in meters)
        {
            List<PowerRecord> list = RecordsInRange(records, meter.PowerMeterId, fromTime, toTime, x => x.RecordTime);
            if (list.Count > 0)
            {
                // Watt-hours are divided by 1000 before Differnce is applied; if that yields 2.5
                // for a meter with CTRatio 40 and PTRatio 1, the meter adds 2.5 × 40 × 1 = 100 to
                // the slot.
                double meterTotal = list.Differnce(x => x.WattHour / 1000.0);
                total = (total ?? 0.0) + meterTotal * meter.CTRatio * meter.PTRatio;
            }
        }
        return total;
    }

    private double? CalculateGas(Dictionary<Guid, List<GasRecord>> records, DateTime fromTime, DateTime toTime)
    {
        return CalculateGas(_gasMeters, records, fromTime, toTime);
    }

    /// <summary>
    /// Works like the power sum but uses CubicMeter as it stands, with no unit change or meter
    /// ratio.
    /// </summary>
    private static double? CalculateGas(IEnumerable<GasMeter> meters, Dictionary<Guid, List<GasRecord>> records, DateTime fromTime, DateTime toTime)
    {
        double? total = null;
        foreach (GasMeter meter in meters)
        {
            List<GasRecord> list = RecordsInRange(records, meter.GasMeterId, fromTime, toTime, x => x.RecordTime);
            if (list.Count > 0)
            {
                total = (total ?? 0.0) + list.Differnce(x => x.CubicMeter);
            }
        }
        return total;
    }

    /// <summary>
    /// Sums power and gas meters tagged with this purpose. For Cooling in cooling season, or
    /// Heating outside it, it also adds meters tagged 3 and the matching calorimeters. The result
    /// is left to EnergyConsumption.Total with generation fields null.
    /// </summary>
    private double? CalculatePurposeTotal(EnergyUse purpose, bool coolingSeason, Dictionary<Guid, List<PowerRecord>> powerRecords, Dictionary<Guid, List<GasRecord>> gasRecords, Dictionary<Guid, List<CalorieRecord>> calorieRecords, DateTime fromTime, DateTime toTime)
    {
        double? power = CalculatePower(_allPowerMeters.Where(x => x.EnergyPurposeId == (int)purpose), powerRecords, fromTime, toTime);
        double? gas = CalculateGas(_allGasMeters.Where(x => x.EnergyPurposeId == (int)purpose), gasRecords, fromTime, toTime);
        double? heat = null;
        double? cooling = null;
        // The two branches are exclusive, so meters tagged 3 join at most one purpose per call: in
        // July of a cooling season they go to Cooling, never to Heating.
        if (purpose == EnergyUse.Cooling && coolingSeason)
        {
            // Add is used instead of plain addition, so a purpose with no own records still takes
            // the season's values instead of staying null.
            Add(ref power, CalculatePower(_allPowerMeters.Where(x => x.EnergyPurposeId == (int)EnergyUse.CoolingAndHeating), powerRecords, fromTime, toTime));
            Add(ref gas, CalculateGas(_allGasMeters.Where(x => x.EnergyPurposeId == (int)EnergyUse.CoolingAndHeating), gasRecords, fromTime, toTime));
            cooling = CalculateCalories(_coolingMeters, calorieRecords, fromTime, toTime);
        }
        else if (purpose == EnergyUse.Heating && !coolingSeason)
        {
            Add(ref power, CalculatePower(_allPowerMeters.Where(x => x.EnergyPurposeId == (int)EnergyUse.CoolingAndHeating), powerRecords, fromTime, toTime));
            Add(ref gas, CalculateGas(_allGasMeters.Where(x => x.EnergyPurposeId == (int)EnergyUse.CoolingAndHeating), gasRecords, fromTime, toTime));
            heat = CalculateCalories(_heatingMeters, calorieRecords, fromTime, toTime);
        }
        EnergyConsumption energyConsumption = new EnergyConsumption(_buildingId, power, gas, heat, cooling, null, null, null, null);
        return energyConsumption.Total;
    }

    /// <summary>
    /// Leaves source untouched when value is null; otherwise a null source counts as 0, so null
    /// plus 5 gives 5 and 3 plus 5 gives 8.
    /// </summary>
    private static void Add(ref double? source, double? value)
    {
        if (value.HasValue)
        {
            source = source.GetValueOrDefault() + value.Value;
        }
    }

    /// <summary>
    /// Static and list-driven, so the same routine serves the heating and the cooling calorimeters;
    /// both read the one shared calorie map by their own ids.
    /// </summary>
    private static double? CalculateCalories(IEnumerable<Calorimeter> meters, Dictionary<Guid, List<CalorieRecord>> records, DateTime fromTime, DateTime toTime)
    {
        double? total = null;
        foreach (Calorimeter meter in meters)
        {
            List<CalorieRecord> list = RecordsInRange(records, meter.CalorimeterId, fromTime, toTime, x => x.RecordTime);
            if (list.Count > 0)
            {
                total = (total ?? 0.0) + list.Differnce(x => x.Kilocalorie);
            }
        }
        return total;
    }

    /// <summary>
    /// Solar, geothermal and fuel-cell sums follow the same per-meter pattern, over the cached
    /// generation lists, with no ratio applied.
    /// </summary>
    private double? CalculateSolar(Dictionary<Guid, List<SolarRecord>> records, DateTime fromTime, DateTime toTime)
    {
        double? total = null;
        foreach (Solar solar in _solars)
        {
            List<SolarRecord> list = RecordsInRange(records, solar.SolarId, fromTime, toTime, x => x.RecordTime);
            if (list.Count > 0)
            {
                total = (total ?? 0.0) + list.Differnce(x => x.KilowattHour);
            }
        }
        return total;
    }

    private double? CalculateGeothermal(Dictionary<Guid, List<GeothermalRecord>> records, DateTime fromTime, DateTime toTime)
    {
        double? total = null;
        foreach (Geothermal geothermal in _geothermals)
        {
            List<GeothermalRecord> list = RecordsInRange(records, geothermal.GeothermalId, fromTime, toTime, x => x.RecordTime);
            if (list.Count > 0)
            {
                total = (total ?? 0.0) + list.Differnce(x => x.Kilocalorie);
            }
        }
        return total;
    }

    private double? CalculateFuelCellPower(Dictionary<Guid, List<FuelCellRecord>> records, DateTime fromTime, DateTime toTime)
    {
        double? total = null;
        foreach (FuelCell fuelCell in _fuelCells)
        {
            List<FuelCellRecord> list = RecordsInRange(records, fuelCell.FuelCellId, fromTime, toTime, x => x.RecordTime);
            if (list.Count > 0)
            {
                total = (total ?? 0.0) + list.Differnce(x => x.KilowattHour);
            }
        }
        return total;
    }

    /// <summary>
    /// Same records as the fuel-cell power sum but over Kilocalorie; GetValueOrDefault here has the
    /// same effect as the ?? 0.0 used elsewhere.
    /// </summary>
    private double? CalculateFuelCellHeat(Dictionary<Guid, List<FuelCellRecord>> records, DateTime fromTime, DateTime toTime)
    {
        double? total = null;
        foreach (FuelCell fuelCell in _fuelCells)
        {
            List<FuelCellRecord> list = RecordsInRange(records, fuelCell.FuelCellId, fromTime, toTime, x => x.RecordTime);
            if (list.Count > 0)
            {
                total = total.GetValueOrDefault() + list.Differnce(x => x.Kilocalorie);
            }
        }
        return total;
    }

    /// <summary>
    /// A meter missing from the map yields an empty list, which the callers skip, so such a meter
    /// leaves the sum untouched.
    /// </summary>
    private static List<TRecord> RecordsInRange<TRecord>(Dictionary<Guid, List<TRecord>> records, Guid meterId, DateTime fromTime, DateTime toTime, Func<TRecord, DateTime> timeSelector)
    {
        if (!records.TryGetValue(meterId, out var value))
        {
            return new List<TRecord>();
        }
        // Both bounds are inclusive, so a reading stamped exactly at 00:15 falls in both the 00:00
        // and the 00:15 slot.
        return (from x in value
            where timeSelector(x) >= fromTime && timeSelector(x) <= toTime
            select x).ToList();
    }
}
