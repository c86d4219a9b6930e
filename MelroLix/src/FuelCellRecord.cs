/*
 * Stores one timed fuel cell reading: an electricity amount that is always present and a heat
 * amount that may be null.
 */
using System;

namespace MelroLix
{
    public class FuelCellRecord
    {
        public System.Guid FuelCellId { get; set; }
        public double KilowattHour { get; set; }
        public double? Kilocalorie { get; set; }
        public System.DateTime RecordTime { get; set; }
        public System.DateTime CreateTime { get; set; }

        public virtual FuelCell FuelCell { get; set; }
    }
}
