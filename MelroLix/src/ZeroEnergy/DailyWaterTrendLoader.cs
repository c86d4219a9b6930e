/*
 * Builds a day's water use in 96 quarter-hour slots, over either a building's top meters or one
 * chosen meter. The constructor fixes the meter list. Load fetches the day's records once and
 * groups them by meter. For each slot it sums each meter's Differnce of TotalFlow over readings
 * inside the slot, which gives a WaterConsumption holding null where no meter has readings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ZeroEnergy
{
    internal sealed class DailyWaterTrendLoader
    {
        private readonly Guid _buildingId;
        /// <summary>
        /// This is set only by the single-meter constructor, and Load uses it to choose the
        /// per-meter query over the building-wide one.
        /// </summary>
        private readonly Guid? _meterId;
        private readonly List<WaterMeter> _meters;

        public DailyWaterTrendLoader(Guid buildingId)
        {
            _buildingId = buildingId;
            _meters = Core.GetTopWaterMeters(buildingId);
        }

        public DailyWaterTrendLoader(Guid buildingId, Guid meterId)
        {
            _buildingId = buildingId;
            _meterId = meterId;
            WaterMeter meter = Core.GetWaterMeter(meterId, true);
            // A meter that Core.GetWaterMeter does not return leaves the list empty, so Load skips
            // the query and yields 96 empty slots.
            _meters = meter == null ? new List<WaterMeter>() : new List<WaterMeter> { meter };
        }

        public IReadOnlyList<WaterConsumption> Load(DateTime date)
        {
            DateTime day = date.Date;
            DateTime nextDay = day.AddDays(1);
            List<WaterRecord> allRecords = _meters.Count == 0
                ? new List<WaterRecord>()
                : _meterId.HasValue
                    ? Core.GetWaterRecords(day, nextDay, _meterId.Value)
                    : Core.GetWaterRecords(_buildingId, day, nextDay);
            // Records for meters outside _meters are never summed, because the loop below looks up
            // only listed meters.
            Dictionary<Guid, List<WaterRecord>> records = allRecords
                .GroupBy(x => x.WaterMeterId)
                .ToDictionary(x => x.Key, x => x.ToList());

            var values = new List<WaterConsumption>(Helper.DailyTrendPointCount);
            for (int index = 0; index < Helper.DailyTrendPointCount; index++)
            {
                DateTime fromTime = Helper.DailyTrendTime(day, index);
                DateTime toTime = fromTime.AddMinutes(Helper.DailyTrendIntervalMinutes);
                double? value = null;
                foreach (WaterMeter meter in _meters)
                {
                    // A meter with no records that day adds nothing to any slot.
                    if (!records.TryGetValue(meter.WaterMeterId, out List<WaterRecord> meterRecords))
                    {
                        continue;
                    }

                    List<WaterRecord> filtered = meterRecords
                        .Where(x => x.RecordTime >= fromTime && x.RecordTime <= toTime)
                        .ToList();
                    if (filtered.Count > 0)
                    {
                        value = value.GetValueOrDefault() + filtered.Differnce(x => x.TotalFlow);
                    }
                }

                values.Add(new WaterConsumption(value));
            }

            return values;
        }
    }
}
