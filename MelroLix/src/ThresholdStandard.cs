/*
 * Keeps one flat set of integer limits: a power and a gas limit for each calendar month, plus
 * indoor-air thresholds. The constructor gives every property a default, so a new instance is
 * complete before any setting is loaded or edited. No setter checks its input, so callers must
 * keep pairs in order, such as each lower limit below its upper limit.
 */
using System;

namespace MelroLix
{
    /// <summary>
    /// Marked serializable so the whole set can be stored and restored with standard .NET
    /// serialization.
    /// </summary>
    [Serializable]
    public class ThresholdStandard
    {
        /// <summary>
        /// Each month has its own named property rather than an array slot, so code that looks up a
        /// limit by month number must map that number to the matching property.
        /// </summary>
        public int PowerLimitOfJan { get; set; }
        public int PowerLimitOfFeb { get; set; }
        public int PowerLimitOfMar { get; set; }
        public int PowerLimitOfApr { get; set; }
        public int PowerLimitOfMay { get; set; }
        public int PowerLimitOfJun { get; set; }
        public int PowerLimitOfJul { get; set; }
        public int PowerLimitOfAug { get; set; }
        public int PowerLimitOfSep { get; set; }
        public int PowerLimitOfOct { get; set; }
        public int PowerLimitOfNov { get; set; }
        public int PowerLimitOfDec { get; set; }

        public int GasLimitOfJan { get; set; }
        public int GasLimitOfFeb { get; set; }
        public int GasLimitOfMar { get; set; }
        public int GasLimitOfApr { get; set; }
        public int GasLimitOfMay { get; set; }
        public int GasLimitOfJun { get; set; }
        public int GasLimitOfJul { get; set; }
        public int GasLimitOfAug { get; set; }
        public int GasLimitOfSep { get; set; }
        public int GasLimitOfOct { get; set; }
        public int GasLimitOfNov { get; set; }
        public int GasLimitOfDec { get; set; }
        public int TemperatureUpperLimit { get; set; }
        public int TemperatureLowerLimit { get; set; }
        public int HumidityUpperLimit { get; set; }
        public int HumidityLowerLimit { get; set; }
        public int CarbonDioxideUpperLimit { get; set; }

        /// <summary>
        /// Each dust size has three rising cut-offs, but nothing here enforces Good &lt; Normal
        /// &lt; Bad.
        /// </summary>
        public int FineDustGoodLimit { get; set; }
        public int FineDustNormalLimit { get; set; }
        public int FineDustBadLimit { get; set; }
        public int UltraFineDustGoodLimit { get; set; }
        public int UltraFineDustNormalLimit { get; set; }
        public int UltraFineDustBadLimit { get; set; }
        public int HchoUpperLimit { get; set; }
        public int TvocUpperLimit { get; set; }

        /// <summary>
        /// Defaults vary by season, for example January gets power 4000 and gas 120, March gets
        /// 3000 and 50, and July gets 3500 and 100.
        /// </summary>
        public ThresholdStandard()
        {
            PowerLimitOfJan = 4000;
            PowerLimitOfFeb = 4000;
            PowerLimitOfMar = 3000;
            PowerLimitOfApr = 3000;
            PowerLimitOfMay = 3500;
            PowerLimitOfJun = 3500;
            PowerLimitOfJul = 3500;
            PowerLimitOfAug = 3500;
            PowerLimitOfSep = 3000;
            PowerLimitOfOct = 3000;
            PowerLimitOfNov = 4000;
            PowerLimitOfDec = 4000;

            GasLimitOfJan = 120;
            GasLimitOfFeb = 120;
            GasLimitOfMar = 50;
            GasLimitOfApr = 50;
            GasLimitOfMay = 100;
            GasLimitOfJun = 100;
            GasLimitOfJul = 100;
            GasLimitOfAug = 100;
            GasLimitOfSep = 50;
            GasLimitOfOct = 50;
            GasLimitOfNov = 120;
            GasLimitOfDec = 120;

            // The defaults keep each lower bound below its upper bound: temperature 18 to 25 and
            // humidity 40 to 70.
            TemperatureUpperLimit = 25;
            TemperatureLowerLimit = 18;
            HumidityUpperLimit = 70;
            HumidityLowerLimit = 40;
            CarbonDioxideUpperLimit = 1000;

            FineDustGoodLimit = 30;
            FineDustNormalLimit = 80;
            FineDustBadLimit = 150;
            UltraFineDustGoodLimit = 15;
            UltraFineDustNormalLimit = 35;
            UltraFineDustBadLimit = 75;
            HchoUpperLimit = 100;
            TvocUpperLimit = 500;
        }
    }
}
