/*
 * Entity for one indoor unit reading. It holds measured and desired temperature, wind control,
 * operation mode and a running flag, all optional, plus reading and creation times and the unit
 * navigation.
 */
using System;

namespace MelroLix
{
    public class IndoorUnitRecord
    {
        public System.Guid IndoorUnitId { get; set; }
        public Nullable<double> Temperature { get; set; }
        public Nullable<int> DesiredTemperature { get; set; }
        public Nullable<int> WindControl { get; set; }
        public Nullable<int> OperationMode { get; set; }
        public Nullable<bool> Running { get; set; }
        public System.DateTime RecordTime { get; set; }
        public System.DateTime CreateTime { get; set; }
    
        public virtual IndoorUnit IndoorUnit { get; set; }
    }
}
