/*
 * One named row of nullable amounts split by use, such as cooling, heating, hot water,
 * ventilation, lighting, electric heat, transit and other.
 */
namespace MelroLix
{
    /// <summary>
    /// 용도 항목
    /// </summary>
    public class PurposeValue
    {
        public string Name { get; set; }
        public double? Cooling { get; set; }
        public double? Heating { get; set; }
        public double? HotWaterSupply { get; set; }
        public double? Ventilation { get; set; }
        public double? Lighting { get; set; }
        public double? ElectricHeat { get; set; }
        public double? Transit { get; set; }
        public double? Other { get; set; }
    }
}
