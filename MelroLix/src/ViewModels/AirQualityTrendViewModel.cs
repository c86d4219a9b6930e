/*
 * Builds a time series of one air quality sensor for one meter over a time range and derives
 * summary values from it. The constructor stores the range and meter id, then fills PointValues
 * from stored records or, in demonstration mode, from random values at 15-minute steps. The
 * summary properties are recomputed from PointValues on every read, so they always reflect the
 * current list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelroLix.ZeroEnergy;

namespace MelroLix.ViewModels
{
    /// <summary>
    /// 공기질 측정기 추세 보기 뷰모델
    /// </summary>
    public class AirQualityTrendViewModel
    {
        private Guid _airQualityMeterId;
        private DateTime _fromTime, _toTime;

        /// <summary>
        /// 첫 값
        /// </summary>
        public double? FirstValue => PointValues?.FirstOrDefault()?.Value;

        /// <summary>
        /// 마지막 값
        /// </summary>
        public double? LastValue => PointValues?.LastOrDefault()?.Value;

        /// <summary>
        /// 평균 값
        /// </summary>
        public double? Average => PointValues?.Average(a => a.Value);

        /// <summary>
        /// 최대-최소 값
        /// </summary>
        public double? Difference => PointValues?.Differnce(d => d.Value);

        /// <summary>
        /// 데이터 수
        /// </summary>
        public double? Count => PointValues?.Count;

        /// <summary>
        /// 데이터 목록
        /// </summary>
        public List<DataValue> PointValues { get; }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="fromTime">부터</param>
        /// <param name="toTime">까지</param>
        /// <param name="airQualityMeterId">공기질 측정기 아이디</param>
        /// <param name="sensorIndex">센서 인덱스</param>
        public AirQualityTrendViewModel(DateTime fromTime, DateTime toTime, Guid airQualityMeterId, int sensorIndex)
        {
            PointValues = new List<DataValue>();

            // Both binding methods read these fields, so they must be set before either one runs.
            _fromTime = fromTime;
            _toTime = toTime;
            _airQualityMeterId = airQualityMeterId;

            if (!Program.SettingsManager.Settings.Demonstration)
                DataBinding(sensorIndex);
            else
                DemoBinding();
        }

        /// <summary>
        /// 실데이터 바인딩
        /// </summary>
        private void DataBinding(int sensorIndex)
        {
            // Each record becomes one point labelled with its RecordTime to the minute;
            // sensorIndex selects which reading becomes the value.
            Core.GetAirQualityRecords(_fromTime, _toTime, _airQualityMeterId).ForEach(f =>
            {
                    PointValues.Add(new DataValue
                    {
                        Name = string.Format("{0:yyyy-MM-dd HH:mm}", f.RecordTime),
                        Value = GetValue(f, sensorIndex),
                    });
            });
        }

        /// <summary>
        /// 데모 바인딩
        /// </summary>
        private void DemoBinding()
        {
            Random random = new Random();
            // Both ends are inclusive, so 00:00 to 01:00 gives five points at 00:00, 00:15, 00:30,
            // 00:45 and 01:00. Demo values ignore the meter and sensor and fall in [0, 100).
            for (DateTime date = _fromTime; date <= _toTime; date = date.AddMinutes(15))
            {
                PointValues.Add(new DataValue
                {
                    Name = string.Format("{0:yyyy-MM-dd HH:mm}", date),
                    Value = random.NextDouble() * 100
                });
            }
        }

        /// <summary>
        /// 공기질 센서별 값을 반환하는 함수
        /// </summary>
        private double? GetValue(AirQualityRecord record, int sensorIndex)
        {
            // Indexes 0 to 8 map to the record's readings. Any other index yields null for every
            // point, which leaves Average, FirstValue and LastValue null.
            switch (sensorIndex)
            {
                case 0: return record.Temperature;
                case 1: return record.RelativeHumidity;
                case 2: return record.CarbonDioxide;
                case 3: return record.CarbonMonoxide;
                case 4: return record.ParticulateMatterTen;
                case 5: return record.ParticulateMatterTwoPointFive;
                case 6: return record.ParticulateMatterOne;
                case 7: return record.Formaldehyde;
                case 8: return record.TotalVolatileOrganicCompounds;
                default: return null;
            }
        }

        /// <summary>
        /// 건물 목록을 반환
        /// </summary>
        /// <returns></returns>
        public static List<Building> GetBuildings()
        {
            return Core.GetBuildings(true);
        }

        /// <summary>
        /// 공기질 측정기 목록을 반환
        /// </summary>
        public static List<AirQualityMeter> GetAirQualityMeters(Guid buildingId)
        {
            return Core.GetAirQualityMeters(buildingId, true);
        }
    }
}
