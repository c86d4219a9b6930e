/*
 * Loads one power meter's readings over a time range as chart points and derives summary figures
 * from them. The constructor fills PointValues once. Normally it uses stored power records, marked
 * with any value corrections logged for the same times. In demonstration mode it uses random
 * values every 15 minutes. The summary properties recompute from that list on every read, and
 * static helpers supply the building and meter lists a screen needs to pick the meter.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class PowerTrendViewModel
    {
        #region Private Fields

        private Guid _powerMeterId;
        private DateTime _fromTime;
        private DateTime _toTime;
        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// PointValues is set in the constructor and never becomes null, so these figures are
        /// recomputed from the list each time they are read. FirstValue and LastValue are null when
        /// the list is empty.
        /// </summary>
        public double? FirstValue => PointValues?.FirstOrDefault()?.Value;
        public double? LastValue => PointValues?.LastOrDefault()?.Value;
        public double? Average => PointValues?.Average(a => a.Value);
        public double? Difference => PointValues?.Differnce(d => d.Value);
        /// <summary>
        /// The number of points, exposed as a nullable double like the other figures.
        /// </summary>
        public double? Count => PointValues?.Count;
        public List<DataValue> PointValues { get; } 

        #endregion Public Properties

        #region Constructors

        public PowerTrendViewModel(DateTime fromTime, DateTime toTime, Guid powerMeterId)
        {
            PointValues = new List<DataValue>();
            _fromTime = fromTime;
            _toTime = toTime;
            _powerMeterId = powerMeterId;
            if (!Program.SettingsManager.Settings.Demonstration)
            {
                DataBinding();
            }
            else
            {
                DemoBinding();
            }
        }

        #endregion Constructors

        #region Methods

        private void DataBinding()
        {
            var powerRecords = Core.GetPowerRecords(_fromTime, _toTime, _powerMeterId);
            // Correction logs are keyed by record time, so a reading matches a log only when the
            // times are exactly equal.
            var correctionLogs = MeterValueCorrectionRepository.GetLogMap("Power", _powerMeterId, _fromTime, _toTime);

            powerRecords.ForEach(x =>
            {
                // When there is no entry, TryGetValue leaves log null, so an uncorrected reading
                // gets Corrected false and a null received value and reason. Value is always the
                // stored WattHour, and the received value is kept beside it.
                correctionLogs.TryGetValue(x.RecordTime, out var log);

                PointValues.Add(new DataValue
                {
                    Name = $"{x.RecordTime:yyyy-MM-dd HH:mm}",
                    Value = x.WattHour,
                    ReceivedValue = log?.ReceivedValue,
                    Corrected = log != null,
                    CorrectionReason = log?.Reason
                });
            });
        }

        private void DemoBinding()
        {
            var r = new Random();
            // Both bounds are included: 00:00 to 01:00 gives 00:00, 00:15, 00:30, 00:45 and 01:00,
            // which is five points.
            for (var t = _fromTime; t <= _toTime; t = t.AddMinutes(15))
            {
                PointValues.Add(new DataValue
                {
                    Name = $"{t:yyyy-MM-dd HH:mm}",
                    Value = r.NextDouble() * 100
                });
            }
        }

        /// <summary>
        /// Passes straight through to Core with true as the second argument, for the building and
        /// meter pickers.
        /// </summary>
        public static List<Building> GetBuildings()
        {
            return Core.GetBuildings(true);
        }

        public static List<PowerMeter> GetPowerMeters(Guid buildingId)
        {
            return Core.GetPowerMeters(buildingId, true);
        }

        #endregion Methods
    }
}
