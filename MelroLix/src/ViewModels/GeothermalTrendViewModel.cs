/*
 * Builds a time series of one geothermal system's kilocalorie readings over a time range, with
 * summary values derived from it on demand. The constructor keeps the range and id and populates
 * PointValues exactly once. Live data comes from the core's geothermal records, each matched by
 * record time against the "Geothermal" correction log map; demonstration mode substitutes random
 * samples. The static helpers return the buildings and a building's geothermal systems.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace MelroLix.ViewModels
{
    public class GeothermalTrendViewModel
    {
        public List<DataValue> PointValues { get; }

        /// <summary>
        /// Null only when PointValues is empty, because the list itself is always created in the
        /// constructor.
        /// </summary>
        public double? FirstValue => this.PointValues?.FirstOrDefault()?.Value;

        public double? LastValue => this.PointValues?.LastOrDefault()?.Value;

        public double? Average => this.PointValues?.Average(a => a.Value);

        public double? Difference => this.PointValues?.Differnce(d => d.Value);

        public double? Count => this.PointValues?.Count;

        private DateTime _fromTime;
        private DateTime _toTime;
        private Guid _geothermalId;

        public GeothermalTrendViewModel(DateTime fromTime, DateTime toTime, Guid geothermalId)
        {
            this.PointValues = new List<DataValue>();

            this._fromTime = fromTime;
            this._toTime = toTime;
            this._geothermalId = geothermalId;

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
            var records = ZeroEnergy.Core.GetGeothermalRecords(this._fromTime, this._toTime, this._geothermalId);
            var correctionLogs = MeterValueCorrectionRepository.GetLogMap("Geothermal", this._geothermalId, this._fromTime, this._toTime);

            records.ForEach(f =>
            {
                // A missing log entry leaves log null, which makes Corrected false and the
                // correction fields null. Point labels are cut to the minute, so two records
                // within the same minute get the same Name.
                correctionLogs.TryGetValue(f.RecordTime, out var log);

                this.PointValues.Add(new DataValue()
                {
                    Name = $"{f.RecordTime:yyyy-MM-dd HH:mm}",
                    Value = f.Kilocalorie,
                    ReceivedValue = log?.ReceivedValue,
                    Corrected = log != null,
                    CorrectionReason = log?.Reason
                });
            });
        }

        private void DemoBinding()
        {
            var random = new Random();

            // Produces one point every 15 minutes from start to end inclusive; for example, 09:00
            // to 09:30 gives 09:00, 09:15 and 09:30. Values are random in [0, 100).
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

        public static List<Geothermal> GetGeothermals(Guid buildingId)
        {
            return ZeroEnergy.Core.GetGeothermals(buildingId, true);
        }
    }
}
