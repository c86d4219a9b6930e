/*
 * One kilowatt-hour reading of a solar generator at a record time, linked to its Solar by SolarId.
 */
namespace MelroLix
{
    public class SolarRecord
    {
        public System.Guid SolarId { get; set; }
        public double KilowattHour { get; set; }
        public System.DateTime RecordTime { get; set; }
        public System.DateTime CreateTime { get; set; }
    
        public virtual Solar Solar { get; set; }
    }
}
