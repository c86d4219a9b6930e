/*
 * One meter reading: watt-hours, an optional reverse watt-hours value, recording and creation
 * times, and its meter.
 */
namespace MelroLix
{
    using System;
    
    public class PowerRecord
    {
        public System.Guid PowerMeterId { get; set; }
        public double WattHour { get; set; }
        public Nullable<double> ReverseWattHour { get; set; }
        public System.DateTime RecordTime { get; set; }
        public System.DateTime CreateTime { get; set; }
    
        public virtual PowerMeter PowerMeter { get; set; }
    }
}
