/*
 * Builds a per-meter consumption table for one building and one meter kind. The constructor stores
 * the chosen range and derives two comparison ranges from the period kind: the previous period,
 * and the same period one year earlier. It then fills MeterAnalysis once. When the demonstration
 * setting is on it uses random figures; otherwise it queries each meter's consumption for all
 * three ranges. Each row holds the consumption, its ratios against both earlier ranges, and toe
 * and carbon figures, with a unit label that follows the meter kind. Nothing is recomputed after
 * construction, so a new search needs a new instance.
 */
using System;
using System.Collections.Generic;

using MelroLix.ZeroEnergy;

namespace MelroLix.ViewModels
{
    internal class ConsumptionAnalysisByMetersViewModel
    {
        #region 변수 정의
        private Guid _BuildingId;
        private MeterType _MeterType;
        private SearchPeriod _Period;
        private DateTime _FromTime;
        /// <summary>
        /// The constructor's switch fills these comparison bounds. The Prev pair is the selected
        /// range moved back one day, month or year, depending on the period kind. The Year pair is
        /// the selected range moved back one year.
        /// </summary>
        private DateTime _PrevFromTime;
        private DateTime _YearFromTime;
        private DateTime _ToTime;
        private DateTime _PrevToTime;
        private DateTime _YearToTime;

        /// <summary>
        /// Holds one row per meter of the selected kind, in the order Core returns the meters. It
        /// is filled only in the constructor. It stays empty if the building has no such meters or
        /// the meter kind is none of the three handled kinds.
        /// </summary>
        public List<MeterAnalysisValue> MeterAnalysis { get; }
        #endregion

        #region 속성 정의
        /// <summary>
        /// Static, so a building picker can be filled without an instance; each read calls Core
        /// again.
        /// </summary>
        public static List<Building> Buildings => Core.GetBuildings(true);
        #endregion

        #region 생성자 정의
        public ConsumptionAnalysisByMetersViewModel(Guid buildingId, MeterType meterType, SearchPeriod period, DateTime fromTime, DateTime toTime)
        {
            _BuildingId = buildingId;
            _MeterType = meterType;
            _Period = period;
            _FromTime = fromTime;
            _ToTime = toTime;

            // Both bounds are shifted by the same amount, so each comparison range has the same
            // length as the selected one. Example: a daily search from midnight to the next
            // midnight is compared with the day before and with the same day one year earlier. A
            // monthly search is compared with the previous month and with the same month last
            // year.
            switch (_Period)
            {
                case SearchPeriod.Daily:
                    _PrevFromTime = _FromTime.AddDays(-1);
                    _PrevToTime = _ToTime.AddDays(-1);
                    _YearFromTime = _FromTime.AddYears(-1);
                    _YearToTime = _ToTime.AddYears(-1);
                    break;

                case SearchPeriod.Monthly:
                    _PrevFromTime = _FromTime.AddMonths(-1);
                    _PrevToTime = _ToTime.AddMonths(-1);
                    _YearFromTime = _FromTime.AddYears(-1);
                    _YearToTime = _ToTime.AddYears(-1);
                    break;

                // For yearly searches the previous period already is last year, so both ends of
                // the year pair are set to DateTime.MinValue.
                case SearchPeriod.Yearly:
                    _PrevFromTime = _FromTime.AddYears(-1);
                    _PrevToTime = _ToTime.AddYears(-1);
                    _YearFromTime = DateTime.MinValue;
                    _YearToTime = DateTime.MinValue;
                    break;

                // Any other period kind is handled exactly like Yearly.
                default:
                    _PrevFromTime = _FromTime.AddYears(-1);
                    _PrevToTime = _ToTime.AddYears(-1);
                    _YearFromTime = DateTime.MinValue;
                    _YearToTime = DateTime.MinValue;
                    break;
            }

            // Created before binding because both binding methods only append to it.
            MeterAnalysis = new List<MeterAnalysisValue>();

            // The demonstration setting is read once here, so changing it later has no effect on
            // this instance.
            if (Program.SettingsManager.Settings.Demonstration)
                DemoBinding();
            else
                DataBinding();
        }
        #endregion

        private void DemoBinding()
        {
            // Three values are drawn once per call, so every meter in the table shows the same
            // consumption and the same ratios.
            Random random = new Random();

            // The three draws lie in [0, 17), [0, 18) and [0, 19) respectively.
            double power = random.NextDouble() * 17; // 사용 전력
            double prevPower = random.NextDouble() * 18; // 이전 기간 사용 전력
            double yearPower = random.NextDouble() * 19; // 작년 동일 기간 사용 전력

            if (_MeterType == MeterType.PowerMeter)
            {
                List<PowerMeter> powerMeters = Core.GetPowerMeters(_BuildingId, true);

                for (int i = 0; i < powerMeters.Count; i++)
                {
                    PowerMeter powerMeter = powerMeters[i];
                    double? compareToPrevious = Helper.GetRelativeRatio(power, prevPower);
                    double? compareToYear = Helper.GetRelativeRatio(power, yearPower);
                    double? toe = Core.PowerToToe(power);
                    double? co2 = Core.PowerToCarbonEmissions(power);

                    MeterAnalysis.Add(new MeterAnalysisValue("kWh")
                    {
                        Name = powerMeter.PowerMeterName,
                        Consumption = power,
                        CompareToPrevious = compareToPrevious,
                        CompareToYear = compareToYear,
                        Toe = toe,
                        CarbonEmission = co2
                    });
                }
            }
            else if (_MeterType == MeterType.GasMeter)
            {
                List<GasMeter> gasMeters = Core.GetGasMeters(_BuildingId, true);

                for (int i = 0; i < gasMeters.Count; i++)
                {
                    GasMeter gasMeter = gasMeters[i];
                    double? compareToPrevious = Helper.GetRelativeRatio(power, prevPower);
                    double? compareToYear = Helper.GetRelativeRatio(power, yearPower);
                    double? toe = Core.GasToToe(power);
                    double? co2 = Core.GasToCarbonEmissions(power);

                    MeterAnalysis.Add(new MeterAnalysisValue("㎥")
                    {
                        Name = gasMeter.GasMeterName,
                        Consumption = power,
                        CompareToPrevious = compareToPrevious,
                        CompareToYear = compareToYear,
                        Toe = toe,
                        CarbonEmission = co2
                    });
                }
            }
            else if (_MeterType == MeterType.Calorimeter)
            {
                List<Calorimeter> calorimeters = Core.GetCalorimeters(_BuildingId, true);

                for (int i = 0; i < calorimeters.Count; i++)
                {
                    Calorimeter calorimeter = calorimeters[i];
                    // The random value is shown as kcal. Toe and carbon are computed from its
                    // CalorieToPower equivalent, the same way as in DataBinding.
                    double calorie = Core.CalorieToPower(power);
                    double? compareToPrevious = Helper.GetRelativeRatio(power, prevPower);
                    double? compareToYear = Helper.GetRelativeRatio(power, yearPower);
                    double? toe = Core.PowerToToe(calorie);
                    double? co2 = Core.PowerToCarbonEmissions(calorie);

                    MeterAnalysis.Add(new MeterAnalysisValue("kcal")
                    {
                        Name = calorimeter.CalorimeterName,
                        Consumption = power,
                        CompareToPrevious = compareToPrevious,
                        CompareToYear = compareToYear,
                        Toe = toe,
                        CarbonEmission = co2
                    });
                }
            }
        }

        /// <summary>
        /// Queries each meter three times, once for each range, so a building with n meters makes
        /// 3n consumption calls besides the meter list query.
        /// </summary>
        private void DataBinding()
        {
            if (_MeterType == MeterType.PowerMeter)
            {
                List<PowerMeter> powerMeters = Core.GetPowerMeters(_BuildingId, true);

                for (int i = 0; i < powerMeters.Count; i++)
                {
                    PowerMeter powerMeter = powerMeters[i];
                    // The results are nullable and are passed on unchanged: the ratio, toe and
                    // carbon helpers receive them as they are.
                    double? consumption = Core.PowerConsumption(_FromTime, _ToTime, powerMeter.PowerMeterId);
                    double? prevConsumption = Core.PowerConsumption(_PrevFromTime, _PrevToTime, powerMeter.PowerMeterId);
                    double? yearConsumption = Core.PowerConsumption(_YearFromTime, _YearToTime, powerMeter.PowerMeterId);
                    double? compareToPrevious = Helper.GetRelativeRatio(consumption, prevConsumption);
                    double? compareToYear = Helper.GetRelativeRatio(consumption, yearConsumption);
                    double? toe = Core.PowerToToe(consumption);
                    double? co2 = Core.PowerToCarbonEmissions(consumption);

                    MeterAnalysis.Add(new MeterAnalysisValue("kWh")
                    {
                        Name = powerMeter.PowerMeterName,
                        Consumption = consumption,
                        CompareToPrevious = compareToPrevious,
                        CompareToYear = compareToYear,
                        Toe = toe,
                        CarbonEmission = co2
                    });
                }
            }
            else if (_MeterType == MeterType.GasMeter)
            {
                List<GasMeter> gasMeters = Core.GetGasMeters(_BuildingId, true);

                for (int i = 0; i < gasMeters.Count; i++)
                {
                    GasMeter gasMeter = gasMeters[i];
                    double? consumption = Core.GasConsumption(_FromTime, _ToTime, gasMeter.GasMeterId);
                    double? prevConsumption = Core.GasConsumption(_PrevFromTime, _PrevToTime, gasMeter.GasMeterId);
                    double? yearConsumption = Core.GasConsumption(_YearFromTime, _YearToTime, gasMeter.GasMeterId);
                    double? compareToPrevious = Helper.GetRelativeRatio(consumption, prevConsumption);
                    double? compareToYear = Helper.GetRelativeRatio(consumption, yearConsumption);
                    double? toe = Core.GasToToe(consumption);
                    double? co2 = Core.GasToCarbonEmissions(consumption);

                    MeterAnalysis.Add(new MeterAnalysisValue("㎥")
                    {
                        Name = gasMeter.GasMeterName,
                        Consumption = consumption,
                        CompareToPrevious = compareToPrevious,
                        CompareToYear = compareToYear,
                        Toe = toe,
                        CarbonEmission = co2
                    });
                }
            }
            else if (_MeterType == MeterType.Calorimeter)
            {
                List<Calorimeter> calorimeters = Core.GetCalorimeters(_BuildingId, true);

                for (int i = 0; i < calorimeters.Count; i++)
                {
                    Calorimeter calorimeter = calorimeters[i];
                    double? calories = Core.Calories(_FromTime, _ToTime, calorimeter.CalorimeterId);
                    double? prevCalories = Core.Calories(_PrevFromTime, _PrevToTime, calorimeter.CalorimeterId);
                    double? yearCalories = Core.Calories(_YearFromTime, _YearToTime, calorimeter.CalorimeterId);
                    // Calories are converted to a power figure only for toe and carbon. The ratios
                    // and the Consumption column stay in calorie units, labelled kcal.
                    double? power = Core.CalorieToPower(calories);
                    double? compareToPrevious = Helper.GetRelativeRatio(calories, prevCalories);
                    double? compareToYear = Helper.GetRelativeRatio(calories, yearCalories);
                    double? toe = Core.PowerToToe(power);
                    double? co2 = Core.PowerToCarbonEmissions(power);

                    MeterAnalysis.Add(new MeterAnalysisValue("kcal")
                    {
                        Name = calorimeter.CalorimeterName,
                        Consumption = calories,
                        CompareToPrevious = compareToPrevious,
                        CompareToYear = compareToYear,
                        Toe = toe,
                        CarbonEmission = co2
                    });
                }
            }
        }
    }
}
