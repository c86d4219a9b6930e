/*
 * Turns an equipment item's running records over a time range into a chart series and derives run
 * statistics from it. Every statistic is computed on read from PointValues. The constructor fills
 * PointValues once, from Core records or, in demonstration mode, from random on/off values at
 * 15-minute steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelroLix.ZeroEnergy;

namespace MelroLix.ViewModels
{
    class EquipmentTrendViewModel
    {
        private DateTime _FromTime;
        private DateTime _ToTime;
        private Guid _EquipmentId;

        public double? FirstValue => PointValues?.FirstOrDefault()?.Value;
        public double? LastValue => PointValues?.LastOrDefault()?.Value;
        /// <summary>
        /// Counts points with a value above zero, meaning records where the equipment was running.
        /// </summary>
        public double? RunningCount => PointValues?.Count(c => c.Value > 0.0);
        /// <summary>
        /// Assumes one point per 15 minutes. A 24-hour range expects 96 points, so 48 running
        /// points give 50 percent.
        /// </summary>
        public double? Uptime => (RunningCount ?? 0.0) / ((_ToTime.Subtract(_FromTime).TotalHours) * 4.0) * 100.0;
        /// <summary>
        /// Gives hours of running time at 15 minutes per point; 48 running points give 12 hours.
        /// The multiplication is done on a double?, so nothing is truncated to an integer.
        /// </summary>
        public double? RunTime => RunningCount * 15 / 60;
        public double? Count => PointValues?.Count;

        public List<DataValue> PointValues { get; }

        public EquipmentTrendViewModel(DateTime fromTime, DateTime toTime, Guid equipmentId)
        {
            PointValues = new List<DataValue>();

            _FromTime = fromTime;
            _ToTime = toTime;
            _EquipmentId = equipmentId;

            if (!Program.SettingsManager.Settings.Demonstration)
                DataBinding();
            else
                DemoBinding();
        }
                
        private void DataBinding()
        {
            var records = Core.GetEquipmentRecords(_FromTime, _ToTime, _EquipmentId);
            records.ForEach(f =>
            {
                PointValues.Add(new DataValue
                {
                    Name = $"{f.RecordTime:yyyy-MM-dd HH:mm}",
                    Value = Convert.ToDouble(f.Runnig)
                });
            });
        }

        private void DemoBinding()
        {
            Random rand = new Random();

            // The loop includes _ToTime itself, so a 24-hour range yields 97 points, each 0 or 1.
            for (var item = _FromTime; item <= _ToTime; item = item.AddMinutes(15))
            {
                PointValues.Add(new DataValue
                {
                    Name = $"{item:yyyy-MM-dd HH:mm}",
                    Value = rand.Next(0, 2)
                });
            }
        }

        public static List<Building> GetBuildings() => Core.GetBuildings(true);
        public static List<Equipment> GetEquipments(Guid buildingId) => Core.GetEquipments(buildingId, true);
    }
}
