/*
 * Builds 96 quarter-hour totals of a meter group's energy use for one day. The constructor picks
 * the meters once. Load then fetches each meter's records for the whole day in one query. For
 * every slot, the three Calculate methods filter those records to the slot and sum them per meter.
 * Load adds electricity, gas and converted heat into one value, and leaves a slot null only when
 * no meter of any kind has readings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ZeroEnergy
{
    internal sealed class DailyMeterGroupTrendLoader
    {
        /// <summary>
        /// Both meter lists are chosen by SelectTotalMeters, so they hold only purpose-0 meters
        /// whenever the group has any; calorimeters are taken unfiltered.
        /// </summary>
        private readonly List<PowerMeter> _powerMeters;
        private readonly List<GasMeter> _gasMeters;
        private readonly List<Calorimeter> _calorimeters;

        public DailyMeterGroupTrendLoader(Guid meterGroupId)
        {
            _powerMeters = SelectTotalMeters(Core.GetPowerMetersFromMeterGroup(meterGroupId));
            _gasMeters = SelectTotalMeters(Core.GetGasMetersFromMeterGroup(meterGroupId));
            _calorimeters = Core.GetCalorimetersFromMeterGroup(meterGroupId);
        }

        public IReadOnlyList<double?> Load(DateTime date)
        {
            DateTime day = date.Date;
            DateTime nextDay = day.AddDays(1);

            // Keying by meter ID lets the Calculate methods look records up per meter, and
            // ToDictionary throws if two meters share an ID.
            var powerRecords = _powerMeters.ToDictionary(
                x => x.PowerMeterId,
                x => Core.GetPowerRecords(day, nextDay, x.PowerMeterId));
            var gasRecords = _gasMeters.ToDictionary(
                x => x.GasMeterId,
                x => Core.GetGasRecords(day, nextDay, x.GasMeterId));
            var calorieRecords = _calorimeters.ToDictionary(
                x => x.CalorimeterId,
                x => Core.GetCalorieRecords(day, nextDay, x.CalorimeterId));

            var values = new List<double?>(Helper.DailyTrendPointCount);
            for (int index = 0; index < Helper.DailyTrendPointCount; index++)
            {
                DateTime fromTime = Helper.DailyTrendTime(day, index);
                // Both ends of the slot are inclusive in the Calculate filters, so a reading
                // stamped exactly on a boundary falls into two neighbouring slots.
                DateTime toTime = fromTime.AddMinutes(Helper.DailyTrendIntervalMinutes);
                double? power = CalculatePower(powerRecords, fromTime, toTime);
                double? gas = CalculateGas(gasRecords, fromTime, toTime);
                double? heat = Core.CalorieToPower(CalculateCalories(calorieRecords, fromTime, toTime));
                // Once any part is present, a missing part counts as zero: power 2.5, gas null and
                // heat 1.0 give 3.5, while all three null give null.
                values.Add(power == null && gas == null && heat == null
                    ? (double?)null
                    : power.GetValueOrDefault() + gas.GetValueOrDefault() + heat.GetValueOrDefault());
            }

            return values;
        }

        /// <summary>
        /// Keeps only meters whose EnergyPurposeId is 0 when at least one exists, and otherwise
        /// returns the list unchanged. Purposes 0, 3 and 5 keep just the first meter, while
        /// purposes 3 and 5 keep both. Types other than PowerMeter and GasMeter count as purpose 0,
        /// so such lists come back whole.
        /// </summary>
        private static List<TMeter> SelectTotalMeters<TMeter>(List<TMeter> meters) where TMeter : class
        {
            Func<TMeter, int> purpose = meter =>
            {
                if (meter is PowerMeter power)
                {
                    return power.EnergyPurposeId;
                }

                if (meter is GasMeter gas)
                {
                    return gas.EnergyPurposeId;
                }

                return 0;
            };

            return meters.Any(x => purpose(x) == 0)
                ? meters.Where(x => purpose(x) == 0).ToList()
                : meters;
        }

        private double? CalculatePower(
            Dictionary<Guid, List<PowerRecord>> records,
            DateTime fromTime,
            DateTime toTime)
        {
            double? value = null;
            // The dictionary lookup cannot miss, because the dictionary was built from this same
            // list. value stays null until some meter has a reading in the slot, which keeps "no
            // data" distinct from zero use.
            foreach (PowerMeter meter in _powerMeters)
            {
                List<PowerRecord> meterRecords = records[meter.PowerMeterId]
                    .Where(x => x.RecordTime >= fromTime && x.RecordTime <= toTime)
                    .ToList();
                if (meterRecords.Count > 0)
                {
                    // Watt-hours are divided by 1000, and the Differnce result is multiplied by
                    // the meter's CTRatio and PTRatio.
                    value = value.GetValueOrDefault() + meterRecords.Differnce(x => x.WattHour / 1000d) * meter.CTRatio * meter.PTRatio;
                }
            }

            return value;
        }

        private double? CalculateGas(
            Dictionary<Guid, List<GasRecord>> records,
            DateTime fromTime,
            DateTime toTime)
        {
            double? value = null;
            foreach (GasMeter meter in _gasMeters)
            {
                List<GasRecord> meterRecords = records[meter.GasMeterId]
                    .Where(x => x.RecordTime >= fromTime && x.RecordTime <= toTime)
                    .ToList();
                if (meterRecords.Count > 0)
                {
                    value = value.GetValueOrDefault() + meterRecords.Differnce(x => x.CubicMeter);
                }
            }

            return value;
        }

        private double? CalculateCalories(
            Dictionary<Guid, List<CalorieRecord>> records,
            DateTime fromTime,
            DateTime toTime)
        {
            double? value = null;
            foreach (Calorimeter meter in _calorimeters)
            {
                List<CalorieRecord> meterRecords = records[meter.CalorimeterId]
                    .Where(x => x.RecordTime >= fromTime && x.RecordTime <= toTime)
                    .ToList();
                if (meterRecords.Count > 0)
                {
                    value = value.GetValueOrDefault() + meterRecords.Differnce(x => x.Kilocalorie);
                }
            }

            return value;
        }
    }
}
