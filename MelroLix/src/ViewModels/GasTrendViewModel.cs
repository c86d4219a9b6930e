/*
 * Builds a time series of one gas meter's cubic-meter readings over a time range, with first,
 * last, average, Differnce-based and count summaries derived from it. Construction stores the
 * range and meter id and fills PointValues once. In normal mode the points come from the core's
 * gas records merged with the "Gas" correction logs; in demonstration mode they are random values.
 * The summaries are recomputed on each read. The static helpers supply buildings and the gas
 * meters of a building.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace MelroLix.ViewModels
{
    public class GasTrendViewModel
    {
        public List<DataValue> PointValues { get; }

        /// <summary>
        /// Never throws on an empty series; FirstOrDefault yields null, so this returns null.
        /// </summary>
        public double? FirstValue => this.PointValues?.FirstOrDefault()?.Value;

        public double? LastValue => this.PointValues?.LastOrDefault()?.Value;

        public double? Average => this.PointValues?.Average(a => a.Value);

        public double? Difference => this.PointValues?.Differnce(d => d.Value);

        public double? Count => this.PointValues?.Count;

        private DateTime _fromTime;
        private DateTime _toTime;
        private Guid _gasMeterId;

        public GasTrendViewModel(DateTime fromTime, DateTime toTime, Guid gasMeterId)
        {
            this.PointValues = new List<DataValue>();

            this._fromTime = fromTime;
            this._toTime = toTime;
            this._gasMeterId = gasMeterId;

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
            var records = ZeroEnergy.Core.GetGasRecords(this._fromTime, this._toTime, this._gasMeterId);
            var correctionLogs = MeterValueCorrectionRepository.GetLogMap("Gas", this._gasMeterId, this._fromTime, this._toTime);

            records.ForEach(f =>
            {
                // The logs are keyed by record time. A record without an entry gets Corrected
                // false and null correction fields, and one with an entry shows the logged
                // ReceivedValue and Reason next to the stored CubicMeter value.
                correctionLogs.TryGetValue(f.RecordTime, out var log);

                this.PointValues.Add(new DataValue()
                {
                    Name = $"{f.RecordTime:yyyy-MM-dd HH:mm}",
                    Value = f.CubicMeter,
                    ReceivedValue = log?.ReceivedValue,
                    Corrected = log != null,
                    CorrectionReason = log?.Reason
                });
            });
        }

        private void DemoBinding()
        {
            var random = new Random();

            // The end time is inclusive and the step is 15 minutes: a one-hour range yields 5
            // points, and a reversed range yields an empty series. Each value lies in [0, 100).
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

        public static List<GasMeter> GetGasMeters(Guid buildingId)
        {
            return ZeroEnergy.Core.GetGasMeters(buildingId, true);
        }
    }
}
