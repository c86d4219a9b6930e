/*
 * Holds one building's consumption for a period, split into eight purposes, with a Total across
 * them. Each time-based constructor builds one EnergyConsumption per purpose for the same period
 * and keeps only its Total. The eight purposes are computed one after another, and none reads
 * another's result. A purpose with no data stays null, and Total and GetValue read the eight
 * values uniformly.
 */
using System;

namespace MelroLix.ZeroEnergy
{
    public class EnergyConsumptionByPurpose
    {
        public double? Cooling { get; }
        public double? Heating { get; }
        public double? HotWaterSupply { get; }
        public double? Ventilation { get; }
        public double? Lighting { get; }
        public double? ElectricHeat { get; }
        public double? Transit { get; }
        public double? Other { get; }
        /// <summary>
        /// Null only when all eight purposes are null; otherwise the sum with each null taken as 0.
        /// For example, Cooling 10 and Lighting 5 with the rest null give 15.
        /// </summary>
        public double? Total => Cooling == null && Heating == null && HotWaterSupply == null && Ventilation == null && Lighting == null && ElectricHeat == null && Transit == null && Other == null
            ? (double?)null
            : (Cooling ?? 0) + (Heating ?? 0) + (HotWaterSupply ?? 0) + (Ventilation ?? 0) + (Lighting ?? 0) + (ElectricHeat ?? 0) + (Transit ?? 0) + (Other ?? 0);

        /// <summary>
        /// Fills every purpose with a random value below 100 and reads no meter data.
        /// </summary>
        public EnergyConsumptionByPurpose()
        {
            // One fewer than the number of EnergyUse members. The assignments below read indexes 0
            // to 7, so the enum must have at least nine members or this throws.
            int length = Enum.GetValues(typeof(EnergyUse)).Length - 1;
            double[] value = new double[length];
            for (int i = 0; i < length; i++)
            {
                // A new time-seeded Random is made on each pass. The sleep spaces out the seeds so
                // that successive values are less likely to repeat.
                Random r = new Random();
                value[i] = r.NextDouble() * 100;
                System.Threading.Thread.Sleep(10);
            }

            // Indexes follow the property order Cooling to Other, not the enum values.
            Cooling = value[0];
            Heating = value[1];
            HotWaterSupply = value[2];
            Ventilation = value[3];
            Lighting = value[4];
            ElectricHeat = value[5];
            Transit = value[6];
            Other = value[7];
        }

        /// <summary>
        /// Stores the eight values as given, without checks, so a caller can pass any mix of nulls
        /// and numbers.
        /// </summary>
        internal EnergyConsumptionByPurpose(double? cooling, double? heating, double? hotWaterSupply, double? ventilation, double? lighting, double? electricHeat, double? transit, double? other)
        {
            Cooling = cooling;
            Heating = heating;
            HotWaterSupply = hotWaterSupply;
            Ventilation = ventilation;
            Lighting = lighting;
            ElectricHeat = electricHeat;
            Transit = transit;
            Other = other;
        }

        /// <summary>
        /// Maps a purpose to its property so callers can loop over EnergyUse instead of naming each
        /// one.
        /// </summary>
        internal double? GetValue(EnergyUse purpose)
        {
            switch (purpose)
            {
                case EnergyUse.Cooling:
                    return Cooling;
                case EnergyUse.Heating:
                    return Heating;
                case EnergyUse.HotWaterSupply:
                    return HotWaterSupply;
                case EnergyUse.Ventilation:
                    return Ventilation;
                case EnergyUse.Lighting:
                    return Lighting;
                case EnergyUse.ElectricHeat:
                    return ElectricHeat;
                case EnergyUse.Transit:
                    return Transit;
                case EnergyUse.Other:
                    return Other;
                // Any other member, such as CoolingAndHeating, has no property here and yields
                // null.
                default:
                    return (double?)null;
            }
        }

        #region compose with EnergyUse

        /// <summary>
        /// Each purpose is computed by its own EnergyConsumption for the same instant, and only its
        /// Total is kept.
        /// </summary>
        public EnergyConsumptionByPurpose(Guid buildingId, DateTime time)
        {
            var cooling = new EnergyConsumption(buildingId, time, EnergyUse.Cooling);
            var heating = new EnergyConsumption(buildingId, time, EnergyUse.Heating);
            var hotWaterSupply = new EnergyConsumption(buildingId, time, EnergyUse.HotWaterSupply);
            var ventilation = new EnergyConsumption(buildingId, time, EnergyUse.Ventilation);
            var lighting = new EnergyConsumption(buildingId, time, EnergyUse.Lighting);
            var electricHeat = new EnergyConsumption(buildingId, time, EnergyUse.ElectricHeat);
            var transit = new EnergyConsumption(buildingId, time, EnergyUse.Transit);
            var other = new EnergyConsumption(buildingId, time, EnergyUse.Other);

            Cooling = cooling.Total;
            Heating = heating.Total;
            HotWaterSupply = hotWaterSupply.Total;
            Ventilation = ventilation.Total;
            Lighting = lighting.Total;
            ElectricHeat = electricHeat.Total;
            Transit = transit.Total;
            Other = other.Total;
        }

        /// <summary>
        /// Same as the instant version, but every purpose covers the range from fromTime to toTime.
        /// </summary>
        public EnergyConsumptionByPurpose(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            var cooling = new EnergyConsumption(buildingId, fromTime, toTime, EnergyUse.Cooling);
            var heating = new EnergyConsumption(buildingId, fromTime, toTime, EnergyUse.Heating);
            var hotWaterSupply = new EnergyConsumption(buildingId, fromTime, toTime, EnergyUse.HotWaterSupply);
            var ventilation = new EnergyConsumption(buildingId, fromTime, toTime, EnergyUse.Ventilation);
            var lighting = new EnergyConsumption(buildingId, fromTime, toTime, EnergyUse.Lighting);
            var electricHeat = new EnergyConsumption(buildingId, fromTime, toTime, EnergyUse.ElectricHeat);
            var transit = new EnergyConsumption(buildingId, fromTime, toTime, EnergyUse.Transit);
            var other = new EnergyConsumption(buildingId, fromTime, toTime, EnergyUse.Other);

            Cooling = cooling.Total;
            Heating = heating.Total;
            HotWaterSupply = hotWaterSupply.Total;
            Ventilation = ventilation.Total;
            Lighting = lighting.Total;
            ElectricHeat = electricHeat.Total;
            Transit = transit.Total;
            Other = other.Total;
        }

        /// <summary>
        /// One day's figures per purpose, built the same way.
        /// </summary>
        public EnergyConsumptionByPurpose(Guid buildingId, int year, int month, int day)
        {
            var cooling = new EnergyConsumption(buildingId, year, month, day, EnergyUse.Cooling);
            var heating = new EnergyConsumption(buildingId, year, month, day, EnergyUse.Heating);
            var hotWaterSupply = new EnergyConsumption(buildingId, year, month, day, EnergyUse.HotWaterSupply);
            var ventilation = new EnergyConsumption(buildingId, year, month, day, EnergyUse.Ventilation);
            var lighting = new EnergyConsumption(buildingId, year, month, day, EnergyUse.Lighting);
            var electricHeat = new EnergyConsumption(buildingId, year, month, day, EnergyUse.ElectricHeat);
            var transit = new EnergyConsumption(buildingId, year, month, day, EnergyUse.Transit);
            var other = new EnergyConsumption(buildingId, year, month, day, EnergyUse.Other);

            Cooling = cooling.Total;
            Heating = heating.Total;
            HotWaterSupply = hotWaterSupply.Total;
            Ventilation = ventilation.Total;
            Lighting = lighting.Total;
            ElectricHeat = electricHeat.Total;
            Transit = transit.Total;
            Other = other.Total;
        }

        /// <summary>
        /// One month's figures per purpose.
        /// </summary>
        public EnergyConsumptionByPurpose(Guid buildingId, int year, int month)
        {
            var cooling = new EnergyConsumption(buildingId, year, month, EnergyUse.Cooling);
            var heating = new EnergyConsumption(buildingId, year, month, EnergyUse.Heating);
            var hotWaterSupply = new EnergyConsumption(buildingId, year, month, EnergyUse.HotWaterSupply);
            var ventilation = new EnergyConsumption(buildingId, year, month, EnergyUse.Ventilation);
            var lighting = new EnergyConsumption(buildingId, year, month, EnergyUse.Lighting);
            var electricHeat = new EnergyConsumption(buildingId, year, month, EnergyUse.ElectricHeat);
            var transit = new EnergyConsumption(buildingId, year, month, EnergyUse.Transit);
            var other = new EnergyConsumption(buildingId, year, month, EnergyUse.Other);

            Cooling = cooling.Total;
            Heating = heating.Total;
            HotWaterSupply = hotWaterSupply.Total;
            Ventilation = ventilation.Total;
            Lighting = lighting.Total;
            ElectricHeat = electricHeat.Total;
            Transit = transit.Total;
            Other = other.Total;
        }

        /// <summary>
        /// A whole year's figures per purpose; each EnergyConsumption is given the year alone.
        /// </summary>
        public EnergyConsumptionByPurpose(Guid buildingId, int year)
        {
            var cooling = new EnergyConsumption(buildingId, year, EnergyUse.Cooling);
            var heating = new EnergyConsumption(buildingId, year, EnergyUse.Heating);
            var hotWaterSupply = new EnergyConsumption(buildingId, year, EnergyUse.HotWaterSupply);
            var ventilation = new EnergyConsumption(buildingId, year, EnergyUse.Ventilation);
            var lighting = new EnergyConsumption(buildingId, year, EnergyUse.Lighting);
            var electricHeat = new EnergyConsumption(buildingId, year, EnergyUse.ElectricHeat);
            var transit = new EnergyConsumption(buildingId, year, EnergyUse.Transit);
            var other = new EnergyConsumption(buildingId, year, EnergyUse.Other);

            Cooling = cooling.Total;
            Heating = heating.Total;
            HotWaterSupply = hotWaterSupply.Total;
            Ventilation = ventilation.Total;
            Lighting = lighting.Total;
            ElectricHeat = electricHeat.Total;
            Transit = transit.Total;
            Other = other.Total;
        }

        #endregion

        /// <summary>
        /// Sums two nullable values, taking a missing one as 0, and returns null only when both are
        /// missing.
        /// </summary>
        private double? Add(double? source, double? value) => source != null || value != null ? (source ?? 0) + (value ?? 0) : (double?)null;
    }
}
