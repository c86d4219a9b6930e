/*
 * Holds one meter's indoor air quality limits for one target year and turns each group of limits
 * into display text. Any limit left null makes its group render as "-", and a group with two or
 * three limits needs all of them before it shows anything. The building and meter names are not
 * stored: each read looks them up through ZeroEnergy.Core from AirQualityMeterId. NewThreshold
 * copies the limits into a new record with a fresh creation time.
 */
using System;

namespace MelroLix
{
    public class AirQualityThreshold
    {
        public Guid AirQualityMeterId { get; set; }

        public int TargetYear { get; set; }

        public int? TemperatureUpperLimit { get; set; }

        public int? TemperatureLowerLimit { get; set; }

        public int? HumidityUpperLimit { get; set; }

        public int? HumidityLowerLimit { get; set; }

        public int? CarbonDioxideUpperLimit { get; set; }

        /// <summary>
        /// The three fine dust limits are the inclusive tops of three consecutive grades, and
        /// FineDustText builds its four bands from them; the ultra fine dust limits below work the
        /// same way.
        /// </summary>
        public int? FineDustGoodLimit { get; set; }

        public int? FineDustNormalLimit { get; set; }

        public int? FineDustBadLimit { get; set; }

        public int? UltraFineDustGoodLimit { get; set; }

        public int? UltraFineDustNormalLimit { get; set; }

        public int? UltraFineDustBadLimit { get; set; }

        public int? HchoUpperLimit { get; set; }

        public int? TvocUpperLimit { get; set; }

        /// <summary>
        /// NewThreshold sets this from DateTime.Now, which is local time, not UTC.
        /// </summary>
        public DateTime CreateTime { get; set; }

        public virtual AirQualityMeter AirQualityMeter { get; set; }

        public string BuildingName
        {
            get
            {
                // Each read does up to two lookups: the meter by AirQualityMeterId, then, if a meter
                // is found, the building by that meter's BuildingId. Nothing is cached between reads.
                var meter = ZeroEnergy.Core.GetAirQualityMeter(AirQualityMeterId, true);
                if (meter == null)
                {
                    return null;
                }
                return ZeroEnergy.Core.GetBuilding(meter.BuildingId, true)?.BuildingName;
            }
        }

        public string AirQualityMeterName
        {
            get
            {
                // Returns null when the lookup finds no meter for AirQualityMeterId.
                return ZeroEnergy.Core.GetAirQualityMeter(AirQualityMeterId, true)?.AirQualityMeterName;
            }
        }

        public string TargetYearText
        {
            get
            {
                return $"{TargetYear}년";
            }
        }

        public string TemperatureText
        {
            get
            {
                // Both bounds are required, so a range with only one bound shows as "-". The lower
                // bound is printed first: limits 18 and 26 give "18 ~ 26℃".
                if (TemperatureUpperLimit.HasValue && TemperatureLowerLimit.HasValue)
                {
                    return $"{TemperatureLowerLimit.Value:N0} ~ {TemperatureUpperLimit.Value:N0}℃";
                }
                return "-";
            }
        }

        public string HumidityText
        {
            get
            {
                if (HumidityUpperLimit.HasValue && HumidityLowerLimit.HasValue)
                {
                    return $"{HumidityLowerLimit.Value:N0} ~ {HumidityUpperLimit.Value:N0}%";
                }
                return "-";
            }
        }

        public string CarbonDioxideText
        {
            get
            {
                // N0 adds the current culture's group separator and drops decimals, so 1000 shows
                // as "1,000ppm" in cultures that use commas.
                if (CarbonDioxideUpperLimit.HasValue)
                {
                    return $"{CarbonDioxideUpperLimit.Value:N0}ppm";
                }
                return "-";
            }
        }

        public string FineDustText
        {
            get
            {
                // Each limit closes its grade, and the next grade starts one above it. With limits
                // 15, 35 and 75 the four lines read 0 ~ 15, 16 ~ 35, 36 ~ 75 and 76 upward. Lines
                // are joined with CRLF, and the last line has no trailing break.
                if (FineDustGoodLimit.HasValue && FineDustNormalLimit.HasValue && FineDustBadLimit.HasValue)
                {
                    var sb = new System.Text.StringBuilder();
                    sb.Append($"좋음: 0 ~ {FineDustGoodLimit.Value:N0}㎍/㎥\r\n");
                    sb.Append($"보통: {FineDustGoodLimit.Value + 1:N0} ~ {FineDustNormalLimit.Value:N0}㎍/㎥\r\n");
                    sb.Append($"나쁨: {FineDustNormalLimit.Value + 1:N0} ~ {FineDustBadLimit.Value:N0}㎍/㎥\r\n");
                    sb.Append($"매우나쁨: {FineDustBadLimit.Value + 1:N0}㎍/㎥ ~");
                    return sb.ToString();
                }
                return "-";
            }
        }

        public string UltraFineDustText
        {
            get
            {
                // Uses the same banding as FineDustText, but no space follows each grade label.
                // Limits 15, 35 and 75 again give 0 ~ 15, 16 ~ 35, 36 ~ 75 and 76 upward.
                if (UltraFineDustGoodLimit.HasValue && UltraFineDustNormalLimit.HasValue && UltraFineDustBadLimit.HasValue)
                {
                    var sb = new System.Text.StringBuilder();
                    sb.Append($"좋음:0 ~ {UltraFineDustGoodLimit.Value:N0}㎍/㎥\r\n");
                    sb.Append($"보통:{UltraFineDustGoodLimit.Value + 1:N0} ~ {UltraFineDustNormalLimit.Value:N0}㎍/㎥\r\n");
                    sb.Append($"나쁨:{UltraFineDustNormalLimit.Value + 1:N0} ~ {UltraFineDustBadLimit.Value:N0}㎍/㎥\r\n");
                    sb.Append($"매우나쁨:{UltraFineDustBadLimit.Value + 1:N0}㎍/㎥ ~");
                    return sb.ToString();
                }
                return "-";
            }
        }

        public string HchoText
        {
            get
            {
                // HCHO and TVOC each have a single upper limit, so one value is enough to show
                // text.
                if (HchoUpperLimit.HasValue)
                {
                    return $"{HchoUpperLimit.Value:N0}㎍/㎥";
                }
                return "-";
            }
        }

        public string TvocText
        {
            get
            {
                if (TvocUpperLimit.HasValue)
                {
                    return $"{TvocUpperLimit.Value:N0}㎍/㎥";
                }
                return "-";
            }
        }

        /// <summary>
        /// Copies the meter id, the year and every limit, but not the AirQualityMeter navigation
        /// property, and stamps the current local time. Changing the copy leaves this instance as
        /// it was.
        /// </summary>
        public AirQualityThreshold NewThreshold()
        {
            return new AirQualityThreshold
            {
                AirQualityMeterId = AirQualityMeterId,
                TargetYear = TargetYear,
                TemperatureUpperLimit = TemperatureUpperLimit,
                TemperatureLowerLimit = TemperatureLowerLimit,
                HumidityUpperLimit = HumidityUpperLimit,
                HumidityLowerLimit = HumidityLowerLimit,
                CarbonDioxideUpperLimit = CarbonDioxideUpperLimit,
                FineDustGoodLimit = FineDustGoodLimit,
                FineDustNormalLimit = FineDustNormalLimit,
                FineDustBadLimit = FineDustBadLimit,
                UltraFineDustGoodLimit = UltraFineDustGoodLimit,
                UltraFineDustNormalLimit = UltraFineDustNormalLimit,
                UltraFineDustBadLimit = UltraFineDustBadLimit,
                HchoUpperLimit = HchoUpperLimit,
                TvocUpperLimit = TvocUpperLimit,
                CreateTime = DateTime.Now
            };
        }
    }
}
