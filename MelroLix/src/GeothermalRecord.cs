/*
 * Entity for one geothermal reading in kilocalories, with an optional coefficient of performance,
 * reading and creation times, and geothermal navigation.
 */
using System;

namespace MelroLix
{
    public class GeothermalRecord
    {
        public System.Guid GeothermalId { get; set; }
        public double Kilocalorie { get; set; }
        public Nullable<double> CoefficientOfPerformance { get; set; }
        public System.DateTime RecordTime { get; set; }
        public System.DateTime CreateTime { get; set; }
    
        public virtual Geothermal Geothermal { get; set; }
    }
}
