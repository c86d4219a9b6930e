/*
 * Gives each energy use its own bit so that uses can be combined with bitwise OR.
 */
namespace MelroLix.ZeroEnergy
{
    public enum EnergyUse
    {
        None = 0x00,
        Cooling = 0x01,
        Heating = 0x02,
        /// <summary>
        /// 0x01 | 0x02 gives 0x03.
        /// </summary>
        CoolingAndHeating = Cooling | Heating,
        HotWaterSupply = 0x04,
        Ventilation = 0x08,
        Lighting = 0x10,
        ElectricHeat = 0x20,
        Transit = 0x40,
        Other = 0x80,
    }
}
