/*
 * Holds one reading from one meter, taken at RecordTime, plus the time the record was created;
 * every measured quantity is nullable, so any of them can be absent from a reading.
 */
using System;

namespace MelroLix
{
    public class AirQualityRecord
    {
        public Guid AirQualityMeterId { get; set; }
        public double? Temperature { get; set; }
        public double? RelativeHumidity { get; set; }
        public double? CarbonDioxide { get; set; }
        public double? CarbonMonoxide { get; set; }
        public double? ParticulateMatterTen { get; set; }
        public double? ParticulateMatterTwoPointFive { get; set; }
        public double? ParticulateMatterOne { get; set; }
        public double? Formaldehyde { get; set; }
        public double? TotalVolatileOrganicCompounds { get; set; }
        public DateTime RecordTime { get; set; }
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// The meter object that goes with AirQualityMeterId.
        /// </summary>
        public virtual AirQualityMeter AirQualityMeter { get; set; }
    }
}
