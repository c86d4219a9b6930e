/*
 * Display values for one indoor air-conditioning unit. Each nullable reading has a text form, and
 * fan, mode and running state also have a colour. A null reading shows "-", and so does a fan or
 * mode code outside the known cases.
 */
using System.Drawing;

namespace MelroLix
{
    internal class IndoorUnitPoint
    {
        public string Name { get; set; }
        public double? Temperature { get; set; }
        public string TemperatureText {  get
            {
                if(Temperature.HasValue)
                {
                    // N1 gives one decimal in the current culture, so 23.46 becomes "23.5℃"; the
                    // desired temperature uses N0 for whole degrees.
                    return $"{Temperature.Value:N1}℃";
                }

                return "-";
            } }

        public int? DesiredTemperature { get; set; }
        public string DesiredTemperatureText
        {
            get
            {
                if (DesiredTemperature.HasValue)
                {
                    return $"{DesiredTemperature.Value:N0}℃";
                }

                return "-";
            }
        }

        public int? WindControl { get; set; }
        public string WindControlText
        {
            get
            {
                if(WindControl.HasValue)
                {
                    // Codes 1 to 3 are fan speeds shown as that many filled squares out of three;
                    // 0 is none and 4 is automatic. Any other code falls through to "-".
                    switch(WindControl)
                    {
                        case 0:  return "없음";
                        case 1:  return "□□■";
                        case 2:  return "□■■";
                        case 3:  return "■■■";
                        case 4:  return "자동";
                    }
                }

                return "-";
            }
        }

        public Color WindControlColor
        {
            get
            {
                return GetWindControlColor();
            }
        }

        public int? OperationMode { get; set; }
        public string OperationModeText
        {
            get
            {
                if(OperationMode.HasValue)
                {
                    // Codes 0 to 5 map to none, cooling, dehumidify, ventilation, auto and
                    // heating; other codes fall through to "-".
                    switch(OperationMode)
                    {
                        case 0: return "없음";
                        case 1: return "냉방";
                        case 2: return "제습";
                        case 3: return "환기";
                        case 4: return "자동";
                        case 5: return "난방";
                    }
                }

                return "-";
            }
        }

        public Color OperationModeColor
        {
            get
            {
                return GetOperationModeColor();
            }
        }

        public bool? Running { get; set; }
        public string RunningText
        {
            get
            {
                if(Running.HasValue)
                {
                    if(Running.Value)
                    {
                        return "가동";
                    }
                    else
                    {
                        return "정지";
                    }
                }

                return "-";
            }
        }

        public Color RunningColor
        {
            get
            {
                return GetRunningColor();
            }
        }

        /// <summary>
        /// The three speed levels share one blue; none, automatic, unknown codes and null are
        /// black.
        /// </summary>
        private Color GetWindControlColor()
        {
            if(WindControl.HasValue)
            {
                switch(WindControl.Value)
                {
                    case 0: return Color.FromArgb(0, 0, 0);
                    case 1: return Color.FromArgb(54, 162, 235);
                    case 2: return Color.FromArgb(54, 162, 235);
                    case 3: return Color.FromArgb(54, 162, 235);
                    case 4: return Color.FromArgb(0, 0, 0);
                }
            }

            return Color.FromArgb(0, 0, 0);
        }

        /// <summary>
        /// Each mode code has its own colour, matching the cases in OperationModeText; null and
        /// unknown codes are black.
        /// </summary>
        private Color GetOperationModeColor()
        {
            if(OperationMode.HasValue)
            {
                switch(OperationMode.Value)
                {
                    case 0: return Color.FromArgb(0, 0, 0);
                    case 1: return Color.FromArgb(54, 162, 235);
                    case 2: return Color.FromArgb(195, 220, 103);
                    case 3: return Color.FromArgb(75, 192, 192);
                    case 4: return Color.FromArgb(153, 102, 255);
                    case 5: return Color.FromArgb(255, 99, 132);
                }
            }

            return Color.FromArgb(0, 0, 0);
        }

        /// <summary>
        /// Running is red-pink and stopped is black. A null state is white, unlike the black
        /// fallback of the other colours.
        /// </summary>
        private Color GetRunningColor()
        {
            if(Running.HasValue)
            {
                if(Running.Value)
                {
                    return Color.FromArgb(255, 99, 132);
                }
                else
                {
                    return Color.FromArgb(0, 0, 0);
                }
            }

            return Color.FromArgb(255, 255, 255);
        }
    }
}
