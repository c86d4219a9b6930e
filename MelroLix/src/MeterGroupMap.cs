/*
 * Links one meter of any kind to a meter group; the meter id may name a power, gas, water, heat
 * or air quality meter, so it has no navigation of its own.
 */
namespace MelroLix
{
    public class MeterGroupMap
    {
        public System.Guid MeterGroupId { get; set; }
        public System.Guid MeterId { get; set; }
        public System.DateTime CreateTime { get; set; }
    }
}
