/*
 * Supplies the point list and summary figures for one water meter's reading trend over a time
 * range. The constructor stores the range and meter, then fills PointValues either with stored
 * records annotated with correction logs or, in demo mode, with random values. The summary
 * properties are computed from PointValues every time they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelroLix.ZeroEnergy;

namespace MelroLix.ViewModels
{
    public class WaterTrendViewModel
    {
        private DateTime _fromTime;
        private DateTime _toTime;
        private Guid _waterMeterId;

        public double? FirstValue => PointValues?.FirstOrDefault()?.Value;
        public double? LastValue => PointValues?.LastOrDefault()?.Value;
        /// <summary>
        /// The nullable Average overload skips null values and returns null for an empty list, so
        /// no readings gives a null Average rather than an exception.
        /// </summary>
        public double? Average => PointValues?.Average(a => a.Value);
        public double? Difference => PointValues?.Differnce(d => d.Value);
        /// <summary>
        /// The int count is widened to double?; it is 0 for an empty list.
        /// </summary>
        public double? Count => PointValues?.Count;

        public List<DataValue> PointValues { get; }

        public WaterTrendViewModel(DateTime fromTime, DateTime toTime, Guid waterMeterId)
        {
            PointValues = new List<DataValue>();
            _fromTime = fromTime;
            _toTime = toTime;
            _waterMeterId = waterMeterId;

            if (Program.SettingsManager.Settings.Demonstration)
                DemoBinding();
            else
                DataBinding();
        }

        private void DataBinding()
        {
            var records = Core.GetWaterRecords(_fromTime, _toTime, _waterMeterId);
            // The correction logs are keyed by record time, so they match a record only when the
            // timestamps are exactly equal.
            var correctionLogs = MeterValueCorrectionRepository.GetLogMap("Water", _waterMeterId, _fromTime, _toTime);

            records.ForEach(x =>
            {
                // When no log exists for this time, TryGetValue leaves log null, which gives
                // Corrected false and null ReceivedValue and CorrectionReason.
                correctionLogs.TryGetValue(x.RecordTime, out var log);
                PointValues.Add(new DataValue()
                {
                    Name = string.Format("{0:yyyy-MM-dd HH:mm}", x.RecordTime),
                    Value = x.TotalFlow,
                    ReceivedValue = log?.ReceivedValue,
                    Corrected = (log != null),
                    CorrectionReason = log?.Reason
                });
            });
        }

        private void DemoBinding()
        {
            var r = new Random();
            var time = _fromTime;
            // Steps 15 minutes from the start time and includes the end time when it falls on a
            // step. If fromTime is later than toTime, the list stays empty.
            while (time <= _toTime)
            {
                PointValues.Add(new DataValue() { Name = string.Format("{0:yyyy-MM-dd HH:mm}", time), Value = r.NextDouble() * 100 });
                time = time.AddMinutes(15);
            }
        }

        public static List<Building> GetBuildings()
        {
            return Core.GetBuildings(true);
        }

        public static List<WaterMeter> GetWaterMeters(Guid buildingId)
        {
            return Core.GetWaterMeters(buildingId, true);
        }
    }
}
