/*
 * Holds one building's on-site generation for a period: solar and fuel cell power, plus geothermal
 * and fuel cell heat that only reach kWh through Core.CalorieToPower. Each constructor chooses a
 * period form (a time, a day, a month, a year or a from–to range) and fills all four figures from
 * the matching Core totals. Other constructors copy the figures from an EnergyConsumption or draw
 * random ones. Total then combines them.
 */
using System;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;
using Renmevik.Drivers;

namespace MelroLix.ZeroEnergy
{
    /// <summary>
    /// 생산량: 총 생산량(낭방,난방 따로 측정되지 않음)
    /// </summary>
    public class EnergyGeneration
    {
        public double? Solar { get; }

        public double? Geothermal { get; }

        /// <summary>
        /// Converted on every read rather than stored, so it always follows the current Geothermal
        /// value.
        /// </summary>
        public double? GeothermalToKwh => Core.CalorieToPower(Geothermal);

        public double? FuelCell { get; }

        public double? FuelCellHeat { get; }

        public double? FuelCellHeatToKwh => Core.CalorieToPower(FuelCellHeat);

        public double? Total
        {
            get
            {
                // Null only when all four parts are null; any missing part counts as 0, so a
                // building with only solar reports its solar figure as the total. Heat enters
                // through the kWh conversions, never as raw calorie values.
                if (Solar == null && GeothermalToKwh == null && FuelCell == null && FuelCellHeatToKwh == null)
                {
                    return null;
                }
                else
                {
                    return (Solar ?? 0) + (GeothermalToKwh ?? 0) + (FuelCell ?? 0) + (FuelCellHeatToKwh ?? 0);
                }
            }
        }

        public EnergyGeneration()
        {
            Double[] data = new Double[4];
            // Each pass creates its own clock-seeded Random, takes one value in [0, 1), then
            // pauses 5 ms before the next pass.
            for (int i = 0; i < data.Length; i++)
            {
                Random randomNumber = new Random();
                data[i] = randomNumber.NextDouble();
                //Delay of 5ms
                System.Threading.Thread.Sleep(5);
            }

            // Scaling keeps power figures below 50 and heat figures below 50000; a draw of 0.4
            // gives Solar 20 or Geothermal 20000.
            this.Solar = data[0] * 50;
            this.Geothermal = data[1] * 50000;
            this.FuelCell = data[2] * 50;
            this.FuelCellHeat = data[3] * 50000;
        }

        internal EnergyGeneration(EnergyConsumption consumption)
        {
            // Copies the four raw figures unchanged, so heat stays in its unconverted form here
            // too.
            this.Solar = consumption.Solar;
            this.Geothermal = consumption.Geothermal;
            this.FuelCell = consumption.FuelCell;
            this.FuelCellHeat = consumption.FuelCellHeat;
        }

        public EnergyGeneration(Guid buildingId, DateTime time)
        {
            // The overloads below follow the same pattern, each calling the Core totals that take
            // the same period arguments.
            Solar = Core.SolarTotalGeneration(buildingId, time);
            Geothermal = Core.GeothermalTotalCalories(buildingId, time);
            FuelCell = Core.FuelCellTotalGeneration(buildingId, time);
            FuelCellHeat = Core.FuelCellTotalCalories(buildingId, time);
        }

        public EnergyGeneration(Guid buildingId, int year, int month, int day)
        {
            Solar = Core.SolarTotalGeneration(buildingId, year, month, day);
            Geothermal = Core.GeothermalTotalCalories(buildingId, year, month, day); ;
            FuelCell = Core.FuelCellTotalGeneration(buildingId, year, month, day); ;
            FuelCellHeat = Core.FuelCellTotalCalories(buildingId, year, month, day);
        }

        public EnergyGeneration(Guid buildingId, int year, int month)
        {
            Solar = Core.SolarTotalGeneration(buildingId, year, month);
            Geothermal = Core.GeothermalTotalCalories(buildingId, year, month);
            FuelCell = Core.FuelCellTotalGeneration(buildingId, year, month);
            FuelCellHeat = Core.FuelCellTotalCalories(buildingId, year, month);
        }

        public EnergyGeneration(Guid buildingId, int year)
        {
            Solar = Core.SolarTotalGeneration(buildingId, year);
            Geothermal = Core.GeothermalTotalCalories(buildingId, year);
            FuelCell = Core.FuelCellTotalGeneration(buildingId, year);
            FuelCellHeat = Core.FuelCellTotalCalories(buildingId, year);
        }

        public EnergyGeneration(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            Solar = Core.SolarTotalGeneration(buildingId, fromTime, toTime);
            Geothermal = Core.GeothermalTotalCalories(buildingId, fromTime, toTime);
            FuelCell = Core.FuelCellTotalGeneration(buildingId, fromTime, toTime);
            FuelCellHeat = Core.FuelCellTotalCalories(buildingId, fromTime, toTime);
        }

    }
}
