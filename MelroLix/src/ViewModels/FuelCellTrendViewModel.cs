/*
 * Builds a time series of one fuel cell's kilowatt-hour readings over a time range, along with
 * summary values computed from it. The constructor stores the range and id, then fills PointValues
 * once. The values come either from stored records joined with their correction logs or, when the
 * Demonstration setting is on, from random samples. The summary properties re-read PointValues on
 * every access, so they always reflect its current contents. The static helpers return the
 * building and fuel cell lists from the core.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace MelroLix.ViewModels
{
    public class FuelCellTrendViewModel
    {
        public List<DataValue> PointValues { get; }

        /// <summary>
        /// PointValues is set in the constructor and is never null, so this is null only for an
        /// empty series. First and last follow the order the records came back in; nothing here
        /// sorts them.
        /// </summary>
        public double? FirstValue => this.PointValues?.FirstOrDefault()?.Value;

        public double? LastValue => this.PointValues?.LastOrDefault()?.Value;

        public double? Average => this.PointValues?.Average(a => a.Value);

        public double? Difference => this.PointValues?.Differnce(d => d.Value);

        public double? Count => this.PointValues?.Count;

        private DateTime _fromTime;
        private DateTime _toTime;
        private Guid _fuelCellId;

        public FuelCellTrendViewModel(DateTime fromTime, DateTime toTime, Guid fuelCellId)
        {
            this.PointValues = new List<DataValue>();

            this._fromTime = fromTime;
            this._toTime = toTime;
            this._fuelCellId = fuelCellId;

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
            var records = ZeroEnergy.Core.GetFuelCellRecords(this._fromTime, this._toTime, this._fuelCellId);
            var correctionLogs = MeterValueCorrectionRepository.GetLogMap("FuelCellPower", this._fuelCellId, this._fromTime, this._toTime);

            records.ForEach(f =>
            {
                // With no log for this record time, TryGetValue leaves log null, so the point is
                // marked uncorrected and its ReceivedValue and CorrectionReason stay null. A
                // logged point keeps the stored reading as Value and shows the log's received
                // value beside it.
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

            // Steps in 15-minute increments with both ends included, so 00:00 to 01:00 gives five
            // points and a start after the end gives none. Values fall in [0, 100) and carry no
            // correction data.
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

        public static List<FuelCell> GetFuelCells(Guid buildingId)
        {
            return ZeroEnergy.Core.GetFuelCells(buildingId, true);
        }
    }
}
