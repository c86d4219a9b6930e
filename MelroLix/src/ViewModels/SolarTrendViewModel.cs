/*
 * Builds a time series of one solar system's kilowatt-hour readings over a time range, with first,
 * last, average, Differnce-based and count values read from it on demand. The constructor records
 * the range and id and fills PointValues once. It uses either the core's solar records paired with
 * the "Solar" correction logs or, in demonstration mode, random samples. The static helpers list
 * buildings and a building's solar systems.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace MelroLix.ViewModels
{
    public class SolarTrendViewModel
    {
        public List<DataValue> PointValues { get; }

        /// <summary>
        /// The list is never null, so this is null only when no points were produced, for example
        /// when the range holds no records.
        /// </summary>
        public double? FirstValue => this.PointValues?.FirstOrDefault()?.Value;

        public double? LastValue => this.PointValues?.LastOrDefault()?.Value;

        public double? Average => this.PointValues?.Average(a => a.Value);

        public double? Difference => this.PointValues?.Differnce(d => d.Value);

        public double? Count => this.PointValues?.Count;

        private DateTime _fromTime;
        private DateTime _toTime;
        private Guid _solarId;

        public SolarTrendViewModel(DateTime fromTime, DateTime toTime, Guid solarId)
        {
            this.PointValues = new List<DataValue>();

            this._fromTime = fromTime;
            this._toTime = toTime;
            this._solarId = solarId;

            if (!Program.SettingsManager.Settings.Demonstration)
            {
                this.DataBinding();
            }
            else
            {
                this.DemoBinding();
            }
        }
        private void DataBinding()
        {
            var records = ZeroEnergy.Core.GetSolarRecords(this._fromTime, this._toTime, this._solarId);
            var correctionLogs = MeterValueCorrectionRepository.GetLogMap("Solar", this._solarId, this._fromTime, this._toTime);

            records.ForEach(f =>
            {
                // The lookup key is the exact record time. Without a matching log the point stays
                // uncorrected with null ReceivedValue and CorrectionReason, and with one, both the
                // stored and the received values are shown.
                correctionLogs.TryGetValue(f.RecordTime, out var log);

                this.PointValues.Add(new DataValue()
                {
                    Name = $"{f.RecordTime:yyyy-MM-dd HH:mm}",
                    Value = f.KilowattHour,
                    ReceivedValue = log?.ReceivedValue,
                    Corrected = log != null,
                    CorrectionReason = log?.Reason
                });
            });
        }

        private void DemoBinding()
        {
            var random = new Random();

            // Includes the end time and advances in 15-minute steps, so 12:00 to 13:00 gives five
            // points and a start later than the end gives none. Values lie in [0, 100).
            for (var time = this._fromTime; time <= this._toTime; time = time.AddMinutes(15))
            {
                this.PointValues.Add(new DataValue()
                {
                    Name = $"{time:yyyy-MM-dd HH:mm}",
                    Value = random.NextDouble() * 100
                });
            }
        }

        public static List<Building> GetBuildings()
        {
            return ZeroEnergy.Core.GetBuildings(true);
        }

        public static List<Solar> GetSolars(Guid buildingId)
        {
            return ZeroEnergy.Core.GetSolars(buildingId, true);
        }
    }
}
