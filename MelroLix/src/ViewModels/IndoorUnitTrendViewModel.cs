/*
 * Builds a chart series for one indoor unit and one measured point over a time range. The series
 * comes from stored records, or from random values at 15-minute steps when the Demonstration
 * setting is on. The constructor chooses the source once and fills PointValues. The summary
 * properties then read that list again on every access. Each DataValue pairs a "yyyy-MM-dd HH:mm"
 * label with a nullable value; pointIndex 0 to 4 selects the field, and any other index gives only
 * null values.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    internal class IndoorUnitTrendViewModel
    {
        private Guid _IndoorUnitId;
        private DateTime _FromTime;
        private DateTime _ToTime;

        /// <summary>
        /// These are computed on each read. First and Last are null on an empty list. Average of
        /// nullable values skips nulls and is null when no non-null value remains.
        /// </summary>
        public double? FirstValue => PointValues?.FirstOrDefault()?.Value;
        public double? LastValue => PointValues?.LastOrDefault()?.Value;
        public double? Average => PointValues?.Average(a => a.Value);
        public double? Difference => PointValues?.Differnce(d => d.Value);
        public double? Count => PointValues?.Count;

        public List<DataValue> PointValues { get; }

        public IndoorUnitTrendViewModel(DateTime fromTime, DateTime toTime, Guid indoorUnitId, int pointIndex)
        {
            PointValues = new List<DataValue>();
            _FromTime = fromTime;
            _ToTime = toTime;
            _IndoorUnitId = indoorUnitId;
            if (!Program.SettingsManager.Settings.Demonstration)
            {
                DataBinding(pointIndex);
            }
            else
            {
                DemoBinding(pointIndex);
            }
        }

        /// <summary>
        /// Core returns the records for this unit and range. GetValue picks the chosen field from
        /// each one, so a record whose field is null still adds a point, with a null value.
        /// </summary>
        private void DataBinding(int pointIndex)
        {
            Core.GetIndoorUnitRecords(_FromTime, _ToTime, _IndoorUnitId).ForEach(f =>
            {
                double? value = GetValue(f, pointIndex);
                PointValues.Add(new DataValue()
                {
                    Name = string.Format("{0:yyyy-MM-dd HH:mm}", f.RecordTime),
                    Value = value
                });
            });
        }

        private void DemoBinding(int pointIndex)
        {
            Random random = new Random();

            // The loop includes _ToTime itself: 00:00 to 01:00 gives five points, at 0, 15, 30, 45
            // and 60 minutes. A from time later than the to time gives an empty list.
            for (DateTime t = _FromTime; t <= _ToTime; t = t.AddMinutes(15))
            {
                double? n;
                switch (pointIndex)
                {
                    case 0:
                        n = random.NextDouble() * 100;
                        break;
                    case 1:
                        n = random.NextDouble() * 100;
                        break;
                    // The upper bound of Next is exclusive, so index 2 yields 0 to 4, index 3
                    // yields 0 to 5 and index 4 yields 0 or 1.
                    case 2:
                        n = random.Next(0, 5);
                        break;
                    case 3:
                        n = random.Next(0, 6);
                        break;
                    case 4:
                        n = random.Next(0, 2);
                        break;
                    default:
                        n = null;
                        break;
                }
                PointValues.Add(new DataValue()
                {
                    Name = string.Format("{0:yyyy-MM-dd HH:mm}", t),
                    Value = n
                });
            }
        }

        private double? GetValue(IndoorUnitRecord record, int pointIndex)
        {
            switch (pointIndex)
            {
                case 0: return record.Temperature;
                case 1: return record.DesiredTemperature;
                case 2: return record.WindControl;
                case 3: return record.OperationMode;
                case 4: return record.Running.HasValue ? Convert.ToDouble(record.Running.Value) : (double?)null;
                default: return null;
            }
        }

        public static List<Building> GetBuildings()
        {
            return Core.GetBuildings(true);
        }

        public static List<IndoorUnit> GetIndoorUnits(Guid buildingId)
        {
            return Core.GetIndoorUnits(buildingId, true);
        }
    }
}
