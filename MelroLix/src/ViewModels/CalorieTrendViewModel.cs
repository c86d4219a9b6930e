/*
 * Builds a time series of heat readings in kilocalories for one heat meter over a time range and
 * marks which points have a correction log. The constructor stores the range and meter id, then
 * binds either live records joined with their correction logs or, in demonstration mode, random
 * values at 15-minute steps. The summary properties read PointValues afresh on every access, and
 * nulls are skipped by Average.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelroLix.ZeroEnergy;

namespace MelroLix.ViewModels
{
    /// <summary>
    /// 열량계 추세 보기 뷰모델
    /// </summary>
    public class CalorieTrendViewModel
    {
        private DateTime _fromTime, _toTime;
        private Guid _calorimeterId;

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
        /// <param name="calorimeterId">열량계 아이디</param>
        public CalorieTrendViewModel(DateTime fromTime, DateTime toTime, Guid calorimeterId)
        {
            PointValues = new List<DataValue>();

            _fromTime = fromTime;
            _toTime = toTime;
            _calorimeterId = calorimeterId;

            // The demonstration setting is read only here, so changing it later does not affect an
            // existing instance.
            if (!Program.SettingsManager.Settings.Demonstration)
                DataBinding();
            else
                DemoBinding();
        }

        /// <summary>
        /// 실데이터 바인딩
        /// </summary>
        private void DataBinding()
        {
            var records = Core.GetCalorieRecords(_fromTime, _toTime, _calorimeterId);
            // Correction logs for the same meter and range are fetched once under the "Calorie"
            // category and looked up per record by RecordTime. A log attaches only when its key
            // equals the record time exactly.
            var correctionLogs = MeterValueCorrectionRepository.GetLogMap("Calorie", _calorimeterId, _fromTime, _toTime);

            records.ForEach(f =>
            {
                // When no log exists, TryGetValue leaves log null, so the point is not marked as
                // corrected and its ReceivedValue and CorrectionReason stay null.
                correctionLogs.TryGetValue(f.RecordTime, out var log);

                PointValues.Add(new DataValue
                {
                    Name = string.Format("{0:yyyy-MM-dd HH:mm}", f.RecordTime),
                    Value = f.Kilocalorie,
                    ReceivedValue = log?.ReceivedValue,
                    Corrected = log != null,
                    CorrectionReason = log?.Reason,
                });
            });
        }

        /// <summary>
        /// 데모 바인딩
        /// </summary>
        private void DemoBinding()
        {
            Random random = new Random();
            // Steps are inclusive at both ends, as in the air quality demo. Demo points never set
            // Corrected, ReceivedValue or CorrectionReason.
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
        /// 건물 목록을 반환
        /// </summary>
        /// <returns></returns>
        public static List<Building> GetBuildings()
        {
            return Core.GetBuildings(true);
        }

        /// <summary>
        /// 열량계 목록을 반환
        /// </summary>
        /// <returns></returns>
        public static List<Calorimeter> GetCalorimeters(Guid buildingId)
        {
            // Passes true to Core.GetCalorimeters, just as the building list passes true to
            // Core.GetBuildings.
            return Core.GetCalorimeters(buildingId, true);
        }
    }
}
