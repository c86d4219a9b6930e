/*
 * The colours the charts and labels share: one per energy use, per generation source, per
 * indicator, and a palette for series without a colour of their own.
 */
using System.Drawing;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public static class ThemeStyle
    {
        public static readonly Color CarbonEmissions = Color.FromArgb(112, 112, 112);
        public static readonly Color PerSqure = Color.FromArgb(0, 122, 204);
        public static readonly Color PerCapita = Color.FromArgb(104, 33, 122);

        public static readonly Color Cooling = Color.FromArgb(0, 122, 204);
        public static readonly Color Heating = Color.FromArgb(214, 69, 65);
        public static readonly Color HotWater = Color.FromArgb(230, 126, 34);
        public static readonly Color Ventilation = Color.FromArgb(22, 160, 133);
        public static readonly Color Lighting = Color.FromArgb(241, 196, 15);
        public static readonly Color Outlet = Color.FromArgb(142, 68, 173);
        public static readonly Color Transit = Color.FromArgb(52, 73, 94);
        public static readonly Color Other = Color.FromArgb(149, 165, 166);

        public static readonly Color Level1 = Color.FromArgb(0, 153, 0);
        public static readonly Color Level5 = Color.FromArgb(192, 0, 0);

        public static readonly Color Production = Color.FromArgb(222, 111, 0);
        public static readonly Color Consumption = Color.FromArgb(0, 122, 214);
        public static readonly Color Solar = Color.FromArgb(222, 111, 0);
        public static readonly Color Geothermal = Color.FromArgb(69, 92, 37);
        public static readonly Color FuelCell = Color.FromArgb(149, 28, 35);
        public static readonly Color FuelCellHeat = Color.FromArgb(186, 134, 0);

        /// <summary>
        /// Palette is declared after the colour fields on purpose: static initialisers run in text
        /// order, so moving it above them would fill it with empty default colours. Its order
        /// decides which index gets which colour: 0 is Cooling and 11 is PerCapita.
        /// </summary>
        private static readonly Color[] Palette =
        {
            Cooling, Heating, HotWater, Ventilation, Lighting, Outlet, Transit, Other,
            Geothermal, FuelCell, FuelCellHeat, PerCapita
        };

        /// <summary>
        /// ElectricHeat takes the Outlet colour. Any value without a case, including an undefined
        /// enum value, falls to Other.
        /// </summary>
        public static Color GetEneryUseColor(EnergyUse energyUse)
        {
            switch (energyUse)
            {
                case EnergyUse.Cooling: return Cooling;
                case EnergyUse.Heating: return Heating;
                case EnergyUse.HotWaterSupply: return HotWater;
                case EnergyUse.Ventilation: return Ventilation;
                case EnergyUse.Lighting: return Lighting;
                case EnergyUse.ElectricHeat: return Outlet;
                case EnergyUse.Transit: return Transit;
                default: return Other;
            }
        }

        public static Color GetPaletteColor(int index)
        {
            // In C#, % keeps the sign of the left side, so the sum and second modulo map negative
            // indices into range. For example, index -1 gives -1 % 12 = -1, then -1 + 12 = 11,
            // then 11 % 12 = 11, which is PerCapita. Index 13 gives 1, which is Heating.
            return Palette[((index % Palette.Length) + Palette.Length) % Palette.Length];
        }
    }
}
