/*
 * Holds one timed total-flow reading for a water meter, keyed by meter id, with a navigation
 * property to that meter.
 */
using System;

namespace MelroLix
{
    /// <summary>
    /// 수도량계 유량 레코드
    /// </summary>
    public class WaterRecord
    {
        public Guid WaterMeterId { get; set; }

        public double TotalFlow { get; set; }

        public DateTime RecordTime { get; set; }

        public DateTime CreateTime { get; set; }

        public virtual WaterMeter WaterMeter { get; set; }
    }
}
