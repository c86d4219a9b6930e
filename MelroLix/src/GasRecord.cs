/*
 * Entity for one gas meter reading in cubic meters, with its reading time, creation time and meter
 * navigation.
 */
using System;

namespace MelroLix
{
    public class GasRecord
    {
        public System.Guid GasMeterId { get; set; }
        public double CubicMeter { get; set; }
        public System.DateTime RecordTime { get; set; }
        public System.DateTime CreateTime { get; set; }
    
        public virtual GasMeter GasMeter { get; set; }
    }
}
