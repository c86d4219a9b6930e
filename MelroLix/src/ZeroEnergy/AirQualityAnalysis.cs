/*
 * Builds an air-quality summary for one meter over a time range. Each constructor turns a day,
 * month, year or explicit range into a start and end, then calls GetResult. GetResult loads the
 * meter and its records from Core, caches the records and the range, and fills the latest, highest
 * and lowest reading for each quantity. GetAverage later averages any range: it filters the cached
 * records when the range lies inside the loaded one, and queries Core otherwise. Results start as
 * empty AirQuality objects and are filled only when the meter exists and records come back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace MelroLix.ZeroEnergy
{
    public class AirQualityAnalysis
    {
        #region Local Variables

        /// <summary>
        /// GetAverage passes this meter to Core when its range falls outside the cache.
        /// </summary>
        Guid _MeterId;

        /// <summary>
        /// 마지막 측정 값
        /// </summary>
        AirQuality _LastValue;

        /// <summary>
        /// 최고 값
        /// </summary>
        AirQuality _HighestValue;

        /// <summary>
        /// 최저 값
        /// </summary>
        AirQuality _LowestValue;

        /// <summary>
        /// Copied from the meter; stays zero when the meter is not found or the parameterless
        /// constructor is used.
        /// </summary>
        short _MountedSensors;

        /// <summary>
        /// Start of the loaded range; GetAverage filters the cache only when its own range fits
        /// inside this and _ToTime.
        /// </summary>
        DateTime _FromTime;

        DateTime _ToTime;

        #endregion

        /// <summary>
        /// 마지막 측정 값
        /// </summary>
        public AirQuality LastValue
        {
            get
            {
                return this._LastValue;
            }
        }

        /// <summary>
        /// 최고 값
        /// </summary>
        public AirQuality HighestValue
        {
            get
            {
                return this._HighestValue;
            }
        }

        /// <summary>
        /// 최저 값
        /// </summary>
        public AirQuality LowestValue
        {
            get
            {
                return this._LowestValue;
            }
        }

        /// <summary>
        /// Mounted sensors in decimal
        /// </summary>
        public short MountedSensors
        {
            get
            {
                return _MountedSensors;
            }
        }

        /// <summary>
        /// Records for the loaded range in the order Core returned them; LastValue is taken from
        /// the final entry.
        /// </summary>
        List<AirQualityRecord> _Records = new List<AirQualityRecord>();

        /// <summary>
        /// Creates an analysis with no meter, no range and no records, holding three separate
        /// result objects.
        /// </summary>
        public AirQualityAnalysis()
        {
            this._LastValue = new AirQuality(true);
            Thread.Sleep(3);
            this._HighestValue = new AirQuality(true);
            Thread.Sleep(3);
            this._LowestValue = new AirQuality(true);
        }

        public AirQualityAnalysis(Guid meterId, int year, int month, int day)
        {
            _MeterId = meterId;

            var start = new DateTime(year, month, day);
            // AddDays rolls over month and year ends, so the last day of a month ends at the start
            // of the next month.
            GetResult(meterId, start, start.AddDays(1));
        }

        public AirQualityAnalysis(Guid meterId, int year, int month)
        {
            _MeterId = meterId;

            var start = new DateTime(year, month, 1);
            // The range ends on the first of the next month, so its length follows the month, from
            // 28 to 31 days.
            GetResult(meterId, start, start.AddMonths(1));
        }

        public AirQualityAnalysis(Guid meterId, int year)
        {
            _MeterId = meterId;

            var start = new DateTime(year, 1, 1);
            GetResult(meterId, start, start.AddYears(1));
        }

        public AirQualityAnalysis(Guid meterId, DateTime fromTime, DateTime toTime)
        {
            _MeterId = meterId;

            GetResult(meterId, fromTime, toTime);
        }

        private void GetResult(Guid meterId, DateTime fromTime, DateTime toTime)
        {
            // The range is stored before any early return, so GetAverage's cache test uses it even
            // when nothing was loaded.
            _FromTime = fromTime;
            _ToTime = toTime;

            // Everything is reset first, so a missing meter or an empty range leaves empty results
            // rather than values from an earlier call.
            _Records = new List<AirQualityRecord>();
            this._LastValue = new AirQuality(false);
            this._HighestValue = new AirQuality(false);
            this._LowestValue = new AirQuality(false);

            var meter = Core.GetAirQualityMeter(meterId, true);
            // Without a meter, MountedSensors and the records stay at their reset values.
            if (meter == null) { return; }

            _MountedSensors = meter.MountedSensors;

            List<AirQualityRecord> records = Core.GetAirQualityRecords(fromTime, toTime, meterId);
            _Records = records;

            // Stops here so that the aggregates below run only on a non-empty list.
            if (records.Any() == false) { return; }

            {
                // The final record in list order is taken as the latest reading; no sort is
                // applied here.
                var Record = records.LastOrDefault();
                _LastValue.Temperature = Record.Temperature;
                _LastValue.RelativeHumidity = Record.RelativeHumidity;

                _LastValue.CarbonDioxide = Record.CarbonDioxide;
                _LastValue.CarbonMonoxide = Record.CarbonMonoxide;
                _LastValue.ParticulateMatterTen = Record.ParticulateMatterTen;
                _LastValue.ParticulateMatterTwoPointFive = Record.ParticulateMatterTwoPointFive;
                _LastValue.ParticulateMatterOne = Record.ParticulateMatterOne;

                _LastValue.Formaldehyde = Record.Formaldehyde;
                _LastValue.TotalVolatileOrganicCompounds = Record.TotalVolatileOrganicCompounds;
            }

            {
                {
                    // Each quantity's maximum is found separately, so HighestValue can combine
                    // values from different records.
                    _HighestValue.Temperature = records.Max(m => m.Temperature);
                    _HighestValue.RelativeHumidity = records.Max(m => m.RelativeHumidity);
                }

                {
                    _HighestValue.CarbonDioxide = records.Max(m => m.CarbonDioxide);
                    _HighestValue.CarbonMonoxide = records.Max(m => m.CarbonMonoxide);
                    _HighestValue.ParticulateMatterTen = records.Max(m => m.ParticulateMatterTen);
                    _HighestValue.ParticulateMatterTwoPointFive = records.Max(m => m.ParticulateMatterTwoPointFive);
                    _HighestValue.ParticulateMatterOne = records.Max(m => m.ParticulateMatterOne);

                    _HighestValue.Formaldehyde = records.Max(m => m.Formaldehyde);
                    _HighestValue.TotalVolatileOrganicCompounds = records.Max(m => m.TotalVolatileOrganicCompounds);
                }
            }

            {
                {
                    // Each minimum is likewise taken per quantity over the whole list.
                    _LowestValue.Temperature = records.Min(m => m.Temperature);
                    _LowestValue.RelativeHumidity = records.Min(m => m.RelativeHumidity);
                }

                {
                    _LowestValue.CarbonDioxide = records.Min(m => m.CarbonDioxide);
                    _LowestValue.CarbonMonoxide = records.Min(m => m.CarbonMonoxide);
                    _LowestValue.ParticulateMatterTen = records.Min(m => m.ParticulateMatterTen);
                    _LowestValue.ParticulateMatterTwoPointFive = records.Min(m => m.ParticulateMatterTwoPointFive);
                    _LowestValue.ParticulateMatterOne = records.Min(m => m.ParticulateMatterOne);

                    _LowestValue.Formaldehyde = records.Min(m => m.Formaldehyde);
                    _LowestValue.TotalVolatileOrganicCompounds = records.Min(m => m.TotalVolatileOrganicCompounds);
                }
            }
        }

        /// <summary>
        /// Averages each quantity over the records for the given range and returns an unfilled
        /// AirQuality when there are none. Cached records are matched by RecordTime with both ends
        /// inclusive.
        /// </summary>
        public AirQuality GetAverage(DateTime fromTime, DateTime toTime)
        {
            AirQuality result = new AirQuality(false);

            List<AirQualityRecord> records;
            // For example, after loading a month, a day inside it is filtered from the cache,
            // while a range crossing the month's end goes to Core.
            if (fromTime >= _FromTime && toTime <= _ToTime)
            {
                records = _Records.Where(x => (x.RecordTime >= fromTime) && (x.RecordTime <= toTime)).ToList();
            }
            else
            {
                records = Core.GetAirQualityRecords(fromTime, toTime, _MeterId);
            }
            if (records.Any())
            {
                result.Temperature = records.Average(a => a.Temperature);
                result.RelativeHumidity = records.Average(a => a.RelativeHumidity);

                result.CarbonDioxide = records.Average(a => a.CarbonDioxide);
                result.CarbonMonoxide = records.Average(a => a.CarbonMonoxide);
                result.ParticulateMatterTen = records.Average(a => a.ParticulateMatterTen);
                result.ParticulateMatterTwoPointFive = records.Average(a => a.ParticulateMatterTwoPointFive);
                result.ParticulateMatterOne = records.Average(a => a.ParticulateMatterOne);

                result.Formaldehyde = records.Average(a => a.Formaldehyde);
                result.TotalVolatileOrganicCompounds = records.Average(a => a.TotalVolatileOrganicCompounds);
            }

            return result;
        }
    }
}
