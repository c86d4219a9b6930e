/*
 * Reads and writes the log of meter readings whose received value was replaced before storage,
 * keeping the previous, received and stored values together with a reason. GetLogs returns one
 * meter's entries within a time window, and GetLogMap reduces them to one entry per record time
 * for lookup. AddLogs inserts entries through a context that the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace MelroLix
{
    /// <summary>
    /// 검침값 보정 사실 로그 모델.
    ///
    /// DB의 MeterValueCorrectionLog 테이블에 대응합니다.
    /// </summary>
    public class MeterValueCorrectionLog
    {
        /// <summary>
        /// Values expected in MeterType, one per kind of meter; queries match MeterType by exact
        /// string.
        /// </summary>
        public const string Power = "Power";
        public const string Gas = "Gas";
        public const string Calorie = "Calorie";
        public const string Water = "Water";
        public const string Solar = "Solar";
        public const string Geothermal = "Geothermal";
        public const string FuelCellPower = "FuelCellPower";
        public const string FuelCellCalorie = "FuelCellCalorie";

        public Guid CorrectionLogId { get; set; }
        public string MeterType { get; set; }
        public Guid MeterId { get; set; }
        public string MeterName { get; set; }
        public DateTime RecordTime { get; set; }
        public double PreviousValue { get; set; }
        public double ReceivedValue { get; set; }
        public double StoredValue { get; set; }
        public string Reason { get; set; }
        public DateTime CreateTime { get; set; }
    }

    internal static class MeterValueCorrectionRepository
    {
        /// <summary>
        /// The window is half-open: records at fromTime are included and records at toTime are
        /// excluded, so consecutive windows never overlap. ToList runs the query before the context
        /// is disposed, because SqlQuery is deferred and would fail if enumerated afterwards.
        /// </summary>
        public static List<MeterValueCorrectionLog> GetLogs(string meterType, Guid meterId,
                                                            DateTime fromTime, DateTime toTime)
        {
            using (BemsEntities entities = new BemsEntities(Helper.ConnectionString))
            {
                return entities.Database.SqlQuery<MeterValueCorrectionLog>(@"
SELECT CorrectionLogId,
       MeterType,
       MeterId,
       MeterName,
       RecordTime,
       PreviousValue,
       ReceivedValue,
       StoredValue,
       Reason,
       CreateTime
FROM dbo.MeterValueCorrectionLog
WHERE MeterType = @meterType
  AND MeterId = @meterId
  AND RecordTime >= @fromTime
  AND RecordTime < @toTime
ORDER BY RecordTime",
                    new SqlParameter("@meterType", meterType),
                    new SqlParameter("@meterId", meterId),
                    new SqlParameter("@fromTime", fromTime),
                    new SqlParameter("@toTime", toTime)).ToList();
            }
        }

        /// <summary>
        /// 동일 시각에 수신값이 여러 번 보정된 경우 마지막 보정 레코드를 대표값으로 사용한다.
        /// </summary>
        public static Dictionary<DateTime, MeterValueCorrectionLog> GetLogMap(string meterType, Guid meterId,
                                                                              DateTime fromTime, DateTime toTime)
        {
            // An empty window gives an empty dictionary. Lookups must use the exact stored
            // RecordTime, since keys are not truncated to any period.
            return GetLogs(meterType, meterId, fromTime, toTime)
                .GroupBy(g => g.RecordTime)
                .ToDictionary(k => k.Key, v => v.OrderByDescending(o => o.CreateTime).First());
        }

        /// <summary>
        /// Runs one INSERT per log immediately through the caller's context rather than through
        /// SaveChanges. The rows join any transaction the caller has open on that context, and the
        /// caller keeps ownership of it. Each log needs its CorrectionLogId set beforehand, because
        /// none is generated here.
        /// </summary>
        public static void AddLogs(BemsEntities entities, IEnumerable<MeterValueCorrectionLog> logs)
        {
            foreach (MeterValueCorrectionLog log in logs)
            {
                entities.Database.ExecuteSqlCommand(@"
INSERT INTO dbo.MeterValueCorrectionLog
       (CorrectionLogId, MeterType, MeterId, MeterName, RecordTime, PreviousValue, ReceivedValue, StoredValue, Reason, CreateTime)
VALUES (@correctionLogId, @meterType, @meterId, @meterName, @recordTime, @previousValue, @receivedValue, @storedValue, @reason, @createTime)",
                    new SqlParameter("@correctionLogId", log.CorrectionLogId),
                    new SqlParameter("@meterType", log.MeterType),
                    new SqlParameter("@meterId", log.MeterId),
                    new SqlParameter("@meterName", (object)log.MeterName ?? DBNull.Value),
                    new SqlParameter("@recordTime", log.RecordTime),
                    new SqlParameter("@previousValue", log.PreviousValue),
                    new SqlParameter("@receivedValue", log.ReceivedValue),
                    new SqlParameter("@storedValue", log.StoredValue),
                    new SqlParameter("@reason", log.Reason),
                    new SqlParameter("@createTime", log.CreateTime));
            }
        }
    }
}
