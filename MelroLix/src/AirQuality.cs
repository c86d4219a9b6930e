/*
 * Holds one set of indoor air readings, each nullable so that a missing value stays null. The
 * default constructor leaves every reading null, while passing true fills each one with a random
 * value for sample data.
 */
using System;

namespace MelroLix
{
    public class AirQuality
    {
        /// <summary>온도</summary>
        public double? Temperature { get; set; }
        /// <summary>습도</summary>
        public double? RelativeHumidity { get; set; }
        /// <summary>이산화탄소</summary>
        public double? CarbonDioxide { get; set; }
        /// <summary>일산화탄소</summary>
        public double? CarbonMonoxide { get; set; }
        /// <summary>미세먼지</summary>
        public double? ParticulateMatterTen { get; set; }
        /// <summary>초미세먼지</summary>
        public double? ParticulateMatterTwoPointFive { get; set; }
        /// <summary>극초미세먼지</summary>
        public double? ParticulateMatterOne { get; set; }
        /// <summary>포름알데히드</summary>
        public double? Formaldehyde { get; set; }
        /// <summary>총휘발성유기화합물</summary>
        public double? TotalVolatileOrganicCompounds { get; set; }

        public AirQuality(bool random = false)
        {
            // NextDouble returns a value in [0, 1), so each reading falls in [0, n) with n from 17
            // to 25. For example, Temperature is always below 17.
            if (random)
            {
                // A new Random is created per instance, and on .NET Framework it is seeded from
                // the clock, so instances created within the same tick get identical values.
                var dice = new Random();
                this.Temperature = dice.NextDouble() * 17;
                this.RelativeHumidity = dice.NextDouble() * 18;
                this.CarbonDioxide = dice.NextDouble() * 19;
                this.CarbonMonoxide = dice.NextDouble() * 20;
                this.ParticulateMatterTen = dice.NextDouble() * 21;
                this.ParticulateMatterTwoPointFive = dice.NextDouble() * 22;
                this.ParticulateMatterOne = dice.NextDouble() * 23;
                this.Formaldehyde = dice.NextDouble() * 24;
                this.TotalVolatileOrganicCompounds = dice.NextDouble() * 25;
            }
        }

    }
}
