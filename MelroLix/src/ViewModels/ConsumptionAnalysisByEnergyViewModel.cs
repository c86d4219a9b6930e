/*
 * Builds the figures shown for one building and one period: power, gas and district
 * heating/cooling. For each energy it holds the consumption, the previous-period, year-ago and
 * plan values with their ratios, and a predicted value with savings. All the work happens in the
 * constructor. It stores the building and range, then fills the private fields either from stored
 * consumption and plans (DataBinding) or from random numbers (DemoBinding). DataBinding picks
 * comparison dates for the period and hands year-ago history, plus recent history when that is too
 * thin, to ApplyPredictions. ApplyPredictions runs CreatePrediction once per energy. The getters
 * only read the fields, so a different range needs a new instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelroLix.ZeroEnergy;

namespace MelroLix.ViewModels
{
    /// <summary>
    /// 분야별 소비분석 화면의 DataBinder 입니다.
    /// </summary>
    public class ConsumptionAnalysisByEnergyViewModel
    {
        #region 1. Property

        /// <summary>
        /// Each read calls Core.GetBuildings(true) again; nothing is cached here, so callers that
        /// read it repeatedly repeat the lookup.
        /// </summary>
        public static List<Building> Buildings
        {
            get
            {
                return Core.GetBuildings(true);
            }
        }

        #region 바인딩 : 전체 전력 사용량

        /// <summary>
        /// Set once in the constructor and used for every consumption, plan and prediction lookup,
        /// so all figures in one instance belong to the same building.
        /// </summary>
        private Guid _BuildingId;

        /// <summary>
        /// Chooses the branch in DataBinding, GetFallbackHistory and CreatePrediction; values other
        /// than Daily, Monthly and Yearly leave every figure unset.
        /// </summary>
        private SearchPeriod _Period;

        /// <summary>
        /// The only date that drives the calculations: the daily branch uses the full date, the
        /// monthly branch only year and month, the yearly branch only the year.
        /// </summary>
        private DateTime _FromTime;

        private DateTime _ToTime;

        /// <summary>
        /// All power figures start as null and stay null where a branch does not assign them, so a
        /// null means no value rather than zero.
        /// </summary>
        private double? _Power;

        private double? _PowerPerLast;

        private double? _PowerPerLastRate;

        private double? _PowerPerYear;

        private double? _PowerPerYearRate;

        private double? _PowerPerPlan;

        private double? _PowerPerPlanRate;

        private double? _ExpectedPower;

        private double? _PowerPerExpectRate;

        /// <summary>
        /// Assigned only from a prediction result, so it stays null in demo mode, where no
        /// prediction runs.
        /// </summary>
        private double? _PowerSavings;

        /// <summary>
        /// Stays null and the sample count stays 0 in demo mode; in fallback cases CreatePrediction
        /// overwrites the name returned by the prediction service.
        /// </summary>
        private string _PowerPredictionModel;

        private int _PowerPredictionSampleCount;

        /// <summary>
        /// Written directly through the out parameter of CreatePrediction inside ApplyPredictions
        /// rather than by a separate assignment.
        /// </summary>
        private string _PowerPredictionExplanation;

        /// <summary>
        /// 전력 소비량.
        /// </summary>
        public double? Power
        {
            get
            {
                return _Power;
            }
        }

        /// <summary>
        /// 지난 기간(일, 월) 전력 소비량.
        /// </summary>
        public double? PowerPerLast
        {
            get
            {
                return _PowerPerLast;
            }
        }

        /// <summary>
        /// 지난 기간 대비 전력 소비량 비율.
        /// </summary>
        public double? PowerPerLastRate
        {
            get
            {
                return _PowerPerLastRate;
            }
        }

        /// <summary>
        /// 일년 전 전력 소비량.
        /// </summary>
        public double? PowerPerYear
        {
            get
            {
                return _PowerPerYear;
            }
        }

        /// <summary>
        /// 일년 전 대비 전력 소비량 비율.
        /// </summary>
        public double? PowerPerYearRate
        {
            get
            {
                return _PowerPerYearRate;
            }
        }

        /// <summary>
        /// 감소 목표 전력 소비량.
        /// </summary>
        public double? PowerPerPlan
        {
            get
            {
                return _PowerPerPlan;
            }
        }

        /// <summary>
        /// 감소 목표 대비 전력 소비량 비율.
        /// </summary>
        public double? PowerPerPlanRate
        {
            get
            {
                return _PowerPerPlanRate;
            }
        }

        /// <summary>
        /// 전력 예상 사용량.
        /// </summary>
        public double? ExpectedPower
        {
            get
            {
                return _ExpectedPower;
            }
        }

        /// <summary>
        /// 예상 사용량 대비 전력 소비량 비율.
        /// </summary>
        public double? PowerPerExpectRate
        {
            get
            {
                return _PowerPerExpectRate;
            }
        }

        /// <summary>
        /// 전력 절감량. 예상 사용량 - 실제 사용량. 양수면 절감, 음수면 초과입니다.
        /// </summary>
        public double? PowerSavings
        {
            get
            {
                return _PowerSavings;
            }
        }

        /// <summary>
        /// 전력 예삭에 사용된 예측 방식.
        /// </summary>
        public string PowerPredictionModel
        {
            get
            {
                return _PowerPredictionModel;
            }
        }

        /// <summary>
        /// 전력 예삭에 사용된 샘플 수.
        /// </summary>
        public int PowerPredictionSampleCount
        {
            get
            {
                return _PowerPredictionSampleCount;
            }
        }

        /// <summary>
        /// Internal, so only code in the same assembly can read the explanation text; it is built
        /// with the unit "kWh".
        /// </summary>
        internal string PowerPredictionExplanation
        {
            get
            {
                return _PowerPredictionExplanation;
            }
        }

        #endregion

        #region 바인딩 : 전체 가스 사용량

        /// <summary>
        /// Same layout and lifecycle as the power fields: null until bound, never assigned for the
        /// previous period in yearly mode, and savings, model and sample count untouched in demo
        /// mode.
        /// </summary>
        private double? _Gas;

        private double? _GasPerLast;

        private double? _GasPerLastRate;

        private double? _GasPerYear;

        private double? _GasPerYearRate;

        private double? _GasPerPlan;

        private double? _GasPerPlanRate;

        private double? _ExpectedGas;

        private double? _GasPerExpectRate;

        private double? _GasSavings;

        private string _GasPredictionModel;

        private int _GasPredictionSampleCount;

        private string _GasPredictionExplanation;

        /// <summary>
        /// 가스 소비량.
        /// </summary>
        public double? Gas
        {
            get
            {
                return _Gas;
            }
        }

        /// <summary>
        /// 지난 기간(일, 월) 가스 소비량.
        /// </summary>
        public double? GasPerLast
        {
            get
            {
                return _GasPerLast;
            }
        }

        /// <summary>
        /// 지난 기간 대비 가스 소비량 비율.
        /// </summary>
        public double? GasPerLastRate
        {
            get
            {
                return _GasPerLastRate;
            }
        }

        /// <summary>
        /// 일년 전 가스 소비량.
        /// </summary>
        public double? GasPerYear
        {
            get
            {
                return _GasPerYear;
            }
        }

        /// <summary>
        /// 일년 전 대비 가스 소비량 비율.
        /// </summary>
        public double? GasPerYearRate
        {
            get
            {
                return _GasPerYearRate;
            }
        }

        /// <summary>
        /// 감소 목표 가스 소비량.
        /// </summary>
        public double? GasPerPlan
        {
            get
            {
                return _GasPerPlan;
            }
        }

        /// <summary>
        /// 감소 목표 대비 가스 소비량 비율.
        /// </summary>
        public double? GasPerPlanRate
        {
            get
            {
                return _GasPerPlanRate;
            }
        }

        /// <summary>
        /// 가스 예상 사용량.
        /// </summary>
        public double? ExpectedGas
        {
            get
            {
                return _ExpectedGas;
            }
        }

        /// <summary>
        /// 예상 사용량 대비 가스 소비량 비율.
        /// </summary>
        public double? GasPerExpectRate
        {
            get
            {
                return _GasPerExpectRate;
            }
        }

        /// <summary>
        /// 가스 절감량. 예상 사용량 - 실제 사용량. 양수면 절감, 음수면 초과입니다.
        /// </summary>
        public double? GasSavings
        {
            get
            {
                return _GasSavings;
            }
        }

        /// <summary>
        /// 가스 예삭에 사용된 예측 방식.
        /// </summary>
        public string GasPredictionModel
        {
            get
            {
                return _GasPredictionModel;
            }
        }

        /// <summary>
        /// 가스 예삭에 사용된 샘플 수.
        /// </summary>
        public int GasPredictionSampleCount
        {
            get
            {
                return _GasPredictionSampleCount;
            }
        }

        /// <summary>
        /// Internal counterpart of the power explanation; built with the unit "㎥".
        /// </summary>
        internal string GasPredictionExplanation
        {
            get
            {
                return _GasPredictionExplanation;
            }
        }

        #endregion

        #region 바인딩 : 전체 열량(지역난방냉방) 사용량

        /// <summary>
        /// Same layout and lifecycle as the power and gas fields; the explanation for this energy
        /// is built with the unit "kcal".
        /// </summary>
        private double? _DistrictHeatingAndCooling;

        private double? _DistrictHeatingAndCoolingPerLast;

        private double? _DistrictHeatingAndCoolingPerLastRate;

        private double? _DistrictHeatingAndCoolingPerYear;

        private double? _DistrictHeatingAndCoolingPerYearRate;

        private double? _DistrictHeatingAndCoolingPerPlan;

        private double? _DistrictHeatingAndCoolingPerPlanRate;

        private double? _ExpectedDistrictHeatingAndCooling;

        private double? _DistrictHeatingAndCoolingPerExpectRate;

        private double? _DistrictHeatingAndCoolingSavings;

        private string _DistrictHeatingAndCoolingPredictionModel;

        private int _DistrictHeatingAndCoolingPredictionSampleCount;

        private string _DistrictHeatingAndCoolingPredictionExplanation;

        /// <summary>
        /// 열량 소비량.
        /// </summary>
        public double? DistrictHeatingAndCooling
        {
            get
            {
                return _DistrictHeatingAndCooling;
            }
        }

        /// <summary>
        /// 지난 기간(일, 월) 열량 소비량.
        /// </summary>
        public double? DistrictHeatingAndCoolingPerLast
        {
            get
            {
                return _DistrictHeatingAndCoolingPerLast;
            }
        }

        /// <summary>
        /// 지난 기간 대비 열량 소비량 비율.
        /// </summary>
        public double? DistrictHeatingAndCoolingPerLastRate
        {
            get
            {
                return _DistrictHeatingAndCoolingPerLastRate;
            }
        }

        /// <summary>
        /// 일년 전 열량 소비량.
        /// </summary>
        public double? DistrictHeatingAndCoolingPerYear
        {
            get
            {
                return _DistrictHeatingAndCoolingPerYear;
            }
        }

        /// <summary>
        /// 일년 전 대비 열량 소비량 비율.
        /// </summary>
        public double? DistrictHeatingAndCoolingPerYearRate
        {
            get
            {
                return _DistrictHeatingAndCoolingPerYearRate;
            }
        }

        /// <summary>
        /// 감소 목표 열량 소비량.
        /// </summary>
        public double? DistrictHeatingAndCoolingPerPlan
        {
            get
            {
                return _DistrictHeatingAndCoolingPerPlan;
            }
        }

        /// <summary>
        /// 감소 목표 대비 열량 소비량 비율.
        /// </summary>
        public double? DistrictHeatingAndCoolingPerPlanRate
        {
            get
            {
                return _DistrictHeatingAndCoolingPerPlanRate;
            }
        }

        /// <summary>
        /// 열량 예상 사용량.
        /// </summary>
        public double? ExpectedDistrictHeatingAndCooling
        {
            get
            {
                return _ExpectedDistrictHeatingAndCooling;
            }
        }

        /// <summary>
        /// 예상 사용량 대비 열량 소비량 비율.
        /// </summary>
        public double? DistrictHeatingAndCoolingPerExpectRate
        {
            get
            {
                return _DistrictHeatingAndCoolingPerExpectRate;
            }
        }

        /// <summary>
        /// 열량 절감량. 예상 사용량 - 실제 사용량. 양수면 절감, 음수면 초과입니다.
        /// </summary>
        public double? DistrictHeatingAndCoolingSavings
        {
            get
            {
                return _DistrictHeatingAndCoolingSavings;
            }
        }

        /// <summary>
        /// 열량 예삭에 사용된 예측 방식.
        /// </summary>
        public string DistrictHeatingAndCoolingPredictionModel
        {
            get
            {
                return _DistrictHeatingAndCoolingPredictionModel;
            }
        }

        /// <summary>
        /// 열량 예삭에 사용된 샘플 수.
        /// </summary>
        public int DistrictHeatingAndCoolingPredictionSampleCount
        {
            get
            {
                return _DistrictHeatingAndCoolingPredictionSampleCount;
            }
        }

        /// <summary>
        /// Internal, like the other explanations; filled only when real data is bound.
        /// </summary>
        internal string DistrictHeatingAndCoolingPredictionExplanation
        {
            get
            {
                return _DistrictHeatingAndCoolingPredictionExplanation;
            }
        }

        #endregion

        #endregion

        #region 2. Constructor(생성자)

        /// <summary>
        /// ConsumptionAnalysisByEnergyViewModel 생성자.
        /// </summary>
        public ConsumptionAnalysisByEnergyViewModel(Guid buildingId, SearchPeriod period, DateTime fromTime, DateTime toTime)
        {
            // The four values must be stored before either binding method runs, because both read
            // the fields rather than taking parameters.
            this._BuildingId = buildingId;
            this._Period = period;
            this._FromTime = fromTime;
            this._ToTime = toTime;

            // The demonstration setting is read only here, so changing it later does not affect an
            // instance that already exists.
            if(!Program.SettingsManager.Settings.Demonstration)
                this.DataBinding(); // 실제 데이터 사용
            else
                this.DemoBinding(); // 데모 모드 임시 데이터 사용
        }

        #endregion

        #region 3. Methods

        /// <summary>
        /// 실제 데이터를 바인딩합니다.
        /// </summary>
        private void DataBinding()
        {
            // Passed to every EnergyConsumption below, so current, comparison and history values
            // all share the same basis and their ratios stay comparable.
            bool includeGeneration = Program.SettingsManager.Settings.DisplayGenerationInConsumption;

            if(this._Period == SearchPeriod.Daily)
            {
                #region 3.1. 3개 기준날짜에 해당하는 소비량 조회

                // The previous day for the "last period" comparison; for example, 2024-03-01 gives
                // 2024-02-29.
                var fromDate = _FromTime.AddDays(-1);

                // DateTime.AddYears keeps the calendar date where it exists and otherwise moves to
                // the month's last day; for example, 2024-02-29 gives 2023-02-28 one year back and
                // 2022-02-28 two years back.
                var fromLastTime = _FromTime.AddYears(-1);
                var fromLastLastTime = _FromTime.AddYears(-2);
                var fromLastLastLastTime = _FromTime.AddYears(-3);

                // The five-argument constructor loads one day; the comparison and history objects
                // use the same form, so all values cover a single day.
                var currentConsumption = new EnergyConsumption(this._BuildingId, this._FromTime.Year, this._FromTime.Month, this._FromTime.Day, includeGeneration);

                var lastConsumption = new EnergyConsumption(this._BuildingId, fromDate.Year, fromDate.Month, fromDate.Day, includeGeneration);

                var yearConsumption = new EnergyConsumption(this._BuildingId, fromLastTime.Year, fromLastTime.Month, fromLastTime.Day, includeGeneration);

                var lastlastYearConsumption = new EnergyConsumption(this._BuildingId, fromLastLastTime.Year, fromLastLastTime.Month, fromLastLastTime.Day, includeGeneration);

                var lastlastlastYearConsumption = new EnergyConsumption(this._BuildingId, fromLastLastLastTime.Year, fromLastLastLastTime.Month, fromLastLastLastTime.Day, includeGeneration);

                #endregion

                #region 3.2. 계획 정보 조회

                // A plan may be missing. The ?. on ReductionTarget then leaves the plan value null
                // and passes null on to Helper.GetRelativeRatio and to the prediction.
                var powerPlan = Core.GetDailyPlan(this._BuildingId, Energy.Power, this._FromTime.Date);

                var gasPlan = Core.GetDailyPlan(this._BuildingId, Energy.Gas, this._FromTime.Date);

                var districtHeatingAndCoolingPlan = Core.GetDailyPlan(this._BuildingId, Energy.DistrictHeatingAndCooling, this._FromTime.Date);

                #endregion

                #region 3.3. 데이터 바인딩

                // Every ratio compares the current value against the reference value, in the same
                // argument order as the other branches.
                _Power = currentConsumption.Power;
                _PowerPerLast = lastConsumption.Power;
                _PowerPerLastRate = Helper.GetRelativeRatio(currentConsumption.Power, lastConsumption.Power);
                _PowerPerYear = yearConsumption.Power;
                _PowerPerYearRate = Helper.GetRelativeRatio(currentConsumption.Power, yearConsumption.Power);
                _PowerPerPlan = powerPlan?.ReductionTarget;
                _PowerPerPlanRate = Helper.GetRelativeRatio(currentConsumption.Power, powerPlan?.ReductionTarget);

                _Gas = currentConsumption.Gas;
                _GasPerLast = lastConsumption.Gas;
                _GasPerLastRate = Helper.GetRelativeRatio(currentConsumption.Gas, lastConsumption.Gas);
                _GasPerYear = yearConsumption.Gas;
                _GasPerYearRate = Helper.GetRelativeRatio(currentConsumption.Gas, yearConsumption.Gas);
                _GasPerPlan = gasPlan?.ReductionTarget;
                _GasPerPlanRate = Helper.GetRelativeRatio(currentConsumption.Gas, gasPlan?.ReductionTarget);

                _DistrictHeatingAndCooling = currentConsumption.DistrictHeatingAndCooling;
                _DistrictHeatingAndCoolingPerLast = lastConsumption.DistrictHeatingAndCooling;
                _DistrictHeatingAndCoolingPerLastRate = Helper.GetRelativeRatio(currentConsumption.DistrictHeatingAndCooling, lastConsumption.DistrictHeatingAndCooling);
                _DistrictHeatingAndCoolingPerYear = yearConsumption.DistrictHeatingAndCooling;
                _DistrictHeatingAndCoolingPerYearRate = Helper.GetRelativeRatio(currentConsumption.DistrictHeatingAndCooling, yearConsumption.DistrictHeatingAndCooling);
                _DistrictHeatingAndCoolingPerPlan = districtHeatingAndCoolingPlan?.ReductionTarget;
                _DistrictHeatingAndCoolingPerPlanRate = Helper.GetRelativeRatio(currentConsumption.DistrictHeatingAndCooling, districtHeatingAndCoolingPlan?.ReductionTarget);

                #endregion

                #region 3.4. 3년 전, 2년 전, 1년 전 데이터를 이용한 예상 사용량 예측

                // Oldest first, and index-aligned with history: sampleTimes[i] is the date whose
                // consumption sits in history[i], and CreateSamples pairs them by index.
                var sampleTimes = new[] { fromLastLastLastTime, fromLastLastTime, fromLastTime };
                var history = new[] { lastlastlastYearConsumption, lastlastYearConsumption, yearConsumption };
                // Recent weekly history is loaded only when some energy has fewer than two usable
                // year-ago values; otherwise both out arrays are empty.
                GetFallbackHistory(currentConsumption, history, includeGeneration, out var fallbackTimes, out var fallbackHistory);

                // The prediction target is the half-open range from the selected day's midnight to
                // the next midnight.
                this.ApplyPredictions(
                    this._FromTime.Date,
                    this._FromTime.Date.AddDays(1),
                    currentConsumption,
                    powerPlan?.ReductionTarget,
                    gasPlan?.ReductionTarget,
                    districtHeatingAndCoolingPlan?.ReductionTarget,
                    sampleTimes,
                    history,
                    fallbackTimes,
                    fallbackHistory);
                #endregion
            }
            else if(this._Period == SearchPeriod.Monthly)
            {
                #region 3.1. 3개 기준날짜에 해당하는 소비량 조회

                // The first day of the selected month, used as the prediction start; the
                // comparison dates below keep the day of _FromTime, but only their year and month
                // are read.
                var currentMonth = (new DateTime(this._FromTime.Year, this._FromTime.Month, 1));
                // DateTime.AddMonths clamps the day; for example, 2024-03-31 gives 2024-02-29.
                // That still lands in the previous month, which is all the lookup needs.
                var lastMonth = _FromTime.AddMonths(-1);
                var lastYear = _FromTime.AddYears(-1);
                var lastYear2 = _FromTime.AddYears(-2);
                var lastYear3 = _FromTime.AddYears(-3);

                #endregion

                #region 3.2. 계획 정보 조회

                // Monthly plans are looked up by year and month, so any day within the month gives
                // the same plan.
                var powerPlan = Core.GetMonthlyPlan(this._BuildingId, Energy.Power, this._FromTime.Year, this._FromTime.Month);

                var gasPlan = Core.GetMonthlyPlan(this._BuildingId, Energy.Gas, this._FromTime.Year, this._FromTime.Month);

                var districtHeatingAndCoolingPlan = Core.GetMonthlyPlan(this._BuildingId, Energy.DistrictHeatingAndCooling, this._FromTime.Year, this._FromTime.Month);

                #endregion

                #region 3.3. 데이터 바인딩

                // The four-argument constructor loads a whole month, so each value below covers
                // one calendar month.
                var currentConsumption = new EnergyConsumption(this._BuildingId, this._FromTime.Year, this._FromTime.Month, includeGeneration);
                var lastConsumption = new EnergyConsumption(this._BuildingId, lastMonth.Year, lastMonth.Month, includeGeneration);
                var lastYearConsumption = new EnergyConsumption(this._BuildingId, lastYear.Year, lastYear.Month, includeGeneration);
                var lastYear2Consumption = new EnergyConsumption(this._BuildingId, lastYear2.Year, lastYear2.Month, includeGeneration);
                var lastYear3Consumption = new EnergyConsumption(this._BuildingId, lastYear3.Year, lastYear3.Month, includeGeneration);

                _Power = currentConsumption.Power;
                _PowerPerLast = lastConsumption.Power;
                _PowerPerLastRate = Helper.GetRelativeRatio(currentConsumption.Power, lastConsumption.Power);
                _PowerPerYear = lastYearConsumption.Power;
                _PowerPerYearRate = Helper.GetRelativeRatio(currentConsumption.Power, lastYearConsumption.Power);
                _PowerPerPlan = powerPlan?.ReductionTarget;
                _PowerPerPlanRate = Helper.GetRelativeRatio(currentConsumption.Power, powerPlan?.ReductionTarget);

                _Gas = currentConsumption.Gas;
                _GasPerLast = lastConsumption.Gas;
                _GasPerLastRate = Helper.GetRelativeRatio(currentConsumption.Gas, lastConsumption.Gas);
                _GasPerYear = lastYearConsumption.Gas;
                _GasPerYearRate = Helper.GetRelativeRatio(currentConsumption.Gas, lastYearConsumption.Gas);
                _GasPerPlan = gasPlan?.ReductionTarget;
                _GasPerPlanRate = Helper.GetRelativeRatio(currentConsumption.Gas, gasPlan?.ReductionTarget);

                _DistrictHeatingAndCooling = currentConsumption.DistrictHeatingAndCooling;
                _DistrictHeatingAndCoolingPerLast = lastConsumption.DistrictHeatingAndCooling;
                _DistrictHeatingAndCoolingPerLastRate = Helper.GetRelativeRatio(currentConsumption.DistrictHeatingAndCooling, lastConsumption.DistrictHeatingAndCooling);
                _DistrictHeatingAndCoolingPerYear = lastYearConsumption.DistrictHeatingAndCooling;
                _DistrictHeatingAndCoolingPerYearRate = Helper.GetRelativeRatio(currentConsumption.DistrictHeatingAndCooling, lastYearConsumption.DistrictHeatingAndCooling);
                _DistrictHeatingAndCoolingPerPlan = districtHeatingAndCoolingPlan?.ReductionTarget;
                _DistrictHeatingAndCoolingPerPlanRate = Helper.GetRelativeRatio(currentConsumption.DistrictHeatingAndCooling, districtHeatingAndCoolingPlan?.ReductionTarget);

                #endregion

                #region 3.4. 3년 전, 2년 전, 1년 전 데이터를 이용한 예상 사용량 예측

                // The target runs from the first of the month to the first of the next month; for
                // example, March 2024 becomes 2024-03-01 to 2024-04-01.
                var targetFrom = currentMonth;
                var sampleTimes = new DateTime[] { lastYear3, lastYear2, lastYear };
                var history = new EnergyConsumption[] { lastYear3Consumption, lastYear2Consumption, lastYearConsumption };
                GetFallbackHistory(currentConsumption, history, includeGeneration, out var fallbackTimes, out var fallbackHistory);

                this.ApplyPredictions(
                    targetFrom,
                    targetFrom.AddMonths(1),
                    currentConsumption,
                    powerPlan?.ReductionTarget,
                    gasPlan?.ReductionTarget,
                    districtHeatingAndCoolingPlan?.ReductionTarget,
                    sampleTimes,
                    history,
                    fallbackTimes,
                    fallbackHistory);
                #endregion
            }
            else if(this._Period == SearchPeriod.Yearly)
            {
                #region 3.1. 3개 기준날짜에 해당하는 소비량 조회

                // Only .Year of these dates is used below, so the year-only consumption lookups
                // ignore the month and day.
                var lastYear = _FromTime.AddYears(-1);
                var lastYear2 = _FromTime.AddYears(-2);
                var lastYear3 = _FromTime.AddYears(-3);

                var currentConsumption = new EnergyConsumption(this._BuildingId, this._FromTime.Year, includeGeneration);

                var lastYearConsumption = new EnergyConsumption(this._BuildingId, lastYear.Year, includeGeneration);

                var lastYear2Consumption = new EnergyConsumption(this._BuildingId, lastYear2.Year, includeGeneration);

                var lastYear3Consumption = new EnergyConsumption(this._BuildingId, lastYear3.Year, includeGeneration);

                #endregion

                #region 3.2. 계획 정보 조회

                var powerPlan = Core.GetYearlyPlan(this._BuildingId, Energy.Power, this._FromTime.Year);

                var gasPlan = Core.GetYearlyPlan(this._BuildingId, Energy.Gas, this._FromTime.Year);

                var districtHeatingAndCoolingPlan = Core.GetYearlyPlan(this._BuildingId, Energy.DistrictHeatingAndCooling, this._FromTime.Year);

                #endregion

                #region 3.3. 데이터 바인딩

                // This branch never assigns the PerLast fields, so in yearly mode the
                // previous-period values and their ratios stay null.
                _Power = currentConsumption.Power;
                _PowerPerYear = lastYearConsumption.Power;
                _PowerPerYearRate = Helper.GetRelativeRatio(currentConsumption.Power, lastYearConsumption.Power);
                _PowerPerPlan = powerPlan?.ReductionTarget;
                _PowerPerPlanRate = Helper.GetRelativeRatio(currentConsumption.Power, powerPlan?.ReductionTarget);

                _Gas = currentConsumption.Gas;
                _GasPerYear = lastYearConsumption.Gas;
                _GasPerYearRate = Helper.GetRelativeRatio(currentConsumption.Gas, lastYearConsumption.Gas);
                _GasPerPlan = gasPlan?.ReductionTarget;
                _GasPerPlanRate = Helper.GetRelativeRatio(currentConsumption.Gas, gasPlan?.ReductionTarget);

                _DistrictHeatingAndCooling = currentConsumption.DistrictHeatingAndCooling;
                _DistrictHeatingAndCoolingPerYear = lastYearConsumption.DistrictHeatingAndCooling;
                _DistrictHeatingAndCoolingPerYearRate = Helper.GetRelativeRatio(currentConsumption.DistrictHeatingAndCooling, lastYearConsumption.DistrictHeatingAndCooling);
                _DistrictHeatingAndCoolingPerPlan = districtHeatingAndCoolingPlan?.ReductionTarget;
                _DistrictHeatingAndCoolingPerPlanRate = Helper.GetRelativeRatio(currentConsumption.DistrictHeatingAndCooling, districtHeatingAndCoolingPlan?.ReductionTarget);

                #endregion

                #region 3.4. 3년 전, 2년 전, 1년 전 데이터를 이용한 예상 사용량 예측

                // Empty fallback arrays give a fallback sample count of 0, so CreatePrediction
                // always uses the three year-ago samples for yearly predictions.
                var targetFrom = new DateTime(this._FromTime.Year, 1, 1);
                this.ApplyPredictions(
                    targetFrom,
                    targetFrom.AddYears(1),
                    currentConsumption,
                    powerPlan?.ReductionTarget,
                    gasPlan?.ReductionTarget,
                    districtHeatingAndCoolingPlan?.ReductionTarget,
                    new[] { lastYear3, lastYear2, lastYear },
                    new[] { lastYear3Consumption, lastYear2Consumption, lastYearConsumption },
                    Array.Empty<DateTime>(),
                    Array.Empty<EnergyConsumption>());
                #endregion
            }
        }

        /// <summary>
        /// 데모 데이터를 바인딩합니다.
        /// </summary>
        private void DemoBinding()
        {
            // A new Random is created on each call, so every demo instance shows different
            // numbers.
            var rand = new Random();
            
            // NextDouble is in [0, 1), so each demo value lies between zero and its multiplier;
            // for example, power is below 11 and its plan below 16.
            _Power = rand.NextDouble() * 11;
            _PowerPerLast = rand.NextDouble() * 12;
            // The ratios read the properties just assigned, so each demo ratio matches the demo
            // values shown beside it.
            _PowerPerLastRate = Helper.GetRelativeRatio(Power, PowerPerLast);
            _PowerPerYear = rand.NextDouble() * 14;
            _PowerPerYearRate = Helper.GetRelativeRatio(Power, PowerPerYear);
            _PowerPerPlan = rand.NextDouble() * 16;
            _PowerPerPlanRate = Helper.GetRelativeRatio(Power, PowerPerPlan);
            _ExpectedPower = rand.NextDouble() * 18;
            _PowerPerExpectRate = Helper.GetRelativeRatio(Power, ExpectedPower);

            _Gas = rand.NextDouble() * 11;
            _GasPerLast = rand.NextDouble() * 12;
            _GasPerLastRate = Helper.GetRelativeRatio(Gas, GasPerLast);
            _GasPerYear = rand.NextDouble() * 14;
            _GasPerYearRate = Helper.GetRelativeRatio(Gas, GasPerYear);
            _GasPerPlan = rand.NextDouble() * 16;
            _GasPerPlanRate = Helper.GetRelativeRatio(Gas, GasPerPlan);
            _ExpectedGas = rand.NextDouble() * 18;
            _GasPerExpectRate = Helper.GetRelativeRatio(Gas, ExpectedGas);

            _DistrictHeatingAndCooling = rand.NextDouble() * 11;
            _DistrictHeatingAndCoolingPerLast = rand.NextDouble() * 12;
            _DistrictHeatingAndCoolingPerLastRate = Helper.GetRelativeRatio(DistrictHeatingAndCooling, DistrictHeatingAndCoolingPerLast);
            _DistrictHeatingAndCoolingPerYear = rand.NextDouble() * 14;
            _DistrictHeatingAndCoolingPerYearRate = Helper.GetRelativeRatio(DistrictHeatingAndCooling, DistrictHeatingAndCoolingPerYear);
            _DistrictHeatingAndCoolingPerPlan = rand.NextDouble() * 16;
            _DistrictHeatingAndCoolingPerPlanRate = Helper.GetRelativeRatio(DistrictHeatingAndCooling, DistrictHeatingAndCoolingPerPlan);
            _ExpectedDistrictHeatingAndCooling = rand.NextDouble() * 18;
            _DistrictHeatingAndCoolingPerExpectRate = Helper.GetRelativeRatio(DistrictHeatingAndCooling, ExpectedDistrictHeatingAndCooling);
        }

        /// <summary>
        /// Runs the same sample dates and history for all three energies; only the selector, the
        /// unit and the target change, and each result is copied into that energy's fields.
        /// </summary>
        private void ApplyPredictions(
            DateTime targetFrom,
            DateTime targetTo,
            EnergyConsumption current,
            double? powerTarget,
            double? gasTarget,
            double? districtTarget,
            DateTime[] sampleTimes,
            EnergyConsumption[] history,
            DateTime[] fallbackTimes,
            EnergyConsumption[] fallbackHistory)
        {
            // h => h.Power picks the power column from every history entry; the explanation goes
            // straight into the field through out.
            var powerPrediction = this.CreatePrediction(Energy.Power, targetFrom, targetTo, current.Power, powerTarget, sampleTimes, history, fallbackTimes, fallbackHistory, h => h.Power, "kWh", out _PowerPredictionExplanation);
            _ExpectedPower = powerPrediction.PredictedValue;
            _PowerPerExpectRate = powerPrediction.AccuracyRate;
            _PowerSavings = powerPrediction.SavingsValue;
            _PowerPredictionModel = powerPrediction.ModelName;
            _PowerPredictionSampleCount = powerPrediction.SampleCount;

            var gasPrediction = this.CreatePrediction(Energy.Gas, targetFrom, targetTo, current.Gas, gasTarget, sampleTimes, history, fallbackTimes, fallbackHistory, h => h.Gas, "㎥", out _GasPredictionExplanation);
            _ExpectedGas = gasPrediction.PredictedValue;
            _GasPerExpectRate = gasPrediction.AccuracyRate;
            _GasSavings = gasPrediction.SavingsValue;
            _GasPredictionModel = gasPrediction.ModelName;
            _GasPredictionSampleCount = gasPrediction.SampleCount;

            var districtPrediction = this.CreatePrediction(Energy.DistrictHeatingAndCooling, targetFrom, targetTo, current.DistrictHeatingAndCooling, districtTarget, sampleTimes, history, fallbackTimes, fallbackHistory, h => h.DistrictHeatingAndCooling, "kcal", out _DistrictHeatingAndCoolingPredictionExplanation);
            _ExpectedDistrictHeatingAndCooling = districtPrediction.PredictedValue;
            _DistrictHeatingAndCoolingPerExpectRate = districtPrediction.AccuracyRate;
            _DistrictHeatingAndCoolingSavings = districtPrediction.SavingsValue;
            _DistrictHeatingAndCoolingPredictionModel = districtPrediction.ModelName;
            _DistrictHeatingAndCoolingPredictionSampleCount = districtPrediction.SampleCount;
        }

        /// <summary>
        /// Builds primary and fallback samples, picks one set, predicts, then saves the result and
        /// builds the explanation. The saved result is what it returns, not the raw prediction.
        /// </summary>
        private EnergyPredictionResult CreatePrediction(
            Energy energy,
            DateTime targetFrom,
            DateTime targetTo,
            double? actualValue,
            double? targetValue,
            DateTime[] sampleTimes,
            EnergyConsumption[] history,
            DateTime[] fallbackTimes,
            EnergyConsumption[] fallbackHistory,
            Func<EnergyConsumption, double?> valueSelector,
            string unit,
            out string explanation)
        {
            // Invalid entries stay in both lists; they are only excluded when the valid samples
            // are counted.
            var samples = CreateSamples(sampleTimes, history, valueSelector);
            var fallbackSamples = CreateSamples(fallbackTimes, fallbackHistory, valueSelector);
            var sampleCount = CountValidSamples(samples);
            var fallbackSampleCount = CountValidSamples(fallbackSamples);

            // Fallback is used only when fewer than two primary samples are valid and the fallback
            // set has strictly more. For example, 1 versus 5 selects fallback, while 0 versus 0
            // keeps the primary set. The choice is made per energy.
            var useFallbackSamples = sampleCount < 2 && fallbackSampleCount > sampleCount;
            var selectedSamples = useFallbackSamples ? fallbackSamples : samples;
            // The selected list may still hold null or invalid values; the prediction service
            // receives it as is.
            var result = EnergyPredictionService.Predict(selectedSamples);

            // Relabels only fallback results that used samples; the labels separate regression
            // over several recent samples from a value based on one sample. The yearly branch
            // never reaches this because its fallback set is empty.
            if(useFallbackSamples && result.SampleCount > 0)
            {
                if(this._Period == SearchPeriod.Daily)
                {
                    result.ModelName = result.SampleCount > 1
                        ? "최근 동일요일 선형회귀"
                        : "최근 동일요일 단일 이력 기준";
                }
                else if(this._Period == SearchPeriod.Monthly)
                {
                    result.ModelName = result.SampleCount > 1
                        ? "최근 월별 선형회귀"
                        : "최근 월별 단일 이력 기준";
                }
            }

            // The actual value is passed only once the target range has ended. For a daily view of
            // today, targetTo is tomorrow's midnight, which is later than now, so null is sent.
            var saveResult = EnergyPredictionRepository.SaveAndValidate(
                this._BuildingId,
                energy,
                this._Period,
                targetFrom,
                targetTo,
                result,
                targetTo <= DateTime.Now ? actualValue : null,
                targetValue);

            // The explanation is built from the samples that were actually chosen and from the
            // saved result, so it matches the values bound to the fields.
            explanation = EnergyPredictionExplanationBuilder.Build(
                selectedSamples,
                saveResult,
                this._Period,
                unit);

            return saveResult;
        }

        /// <summary>
        /// Both out arrays are set to empty first, so callers always get non-null arrays, even when
        /// no fallback is needed or the period is yearly.
        /// </summary>
        private void GetFallbackHistory(
            EnergyConsumption current,
            EnergyConsumption[] primaryHistory,
            bool includeGeneration,
            out DateTime[] sampleTimes,
            out EnergyConsumption[] history)
        {
            sampleTimes = Array.Empty<DateTime>();
            history = Array.Empty<EnergyConsumption>();

            if(!RequiresFallback(current, primaryHistory))
                return;

            var fallbackSampleTimes = new List<DateTime>();
            var fallbackHistory = new List<EnergyConsumption>();

            // For a daily view it loads the same weekday for eight weeks, oldest first. For
            // example, 2024-03-15 gives 2024-01-19 through 2024-03-08.
            if(this._Period == SearchPeriod.Daily)
            {
                for(var weekIndex = 8; weekIndex >= 1; weekIndex--)
                {
                    var target = this._FromTime.Date.AddDays(-7 * weekIndex);
                    fallbackSampleTimes.Add(target);
                    fallbackHistory.Add(new EnergyConsumption(this._BuildingId, target.Year, target.Month, target.Day, includeGeneration));
                }
            }
            else if(this._Period == SearchPeriod.Monthly)
            {
                var currentMonth = new DateTime(this._FromTime.Year, this._FromTime.Month, 1);
                // For a monthly view it loads the six preceding months, each as its first day,
                // oldest first. For example, March 2024 gives 2023-09-01 through 2024-02-01.
                for(var monthIndex = 6; monthIndex >= 1; monthIndex--)
                {
                    var target = currentMonth.AddMonths(-monthIndex);
                    fallbackSampleTimes.Add(target);
                    fallbackHistory.Add(new EnergyConsumption(this._BuildingId, target.Year, target.Month, includeGeneration));
                }
            }

            sampleTimes = fallbackSampleTimes.ToArray();
            history = fallbackHistory.ToArray();
        }

        /// <summary>
        /// Returns true if any one energy needs fallback; the fallback history is then loaded once
        /// for all three, and CreatePrediction decides for each energy whether to use it.
        /// </summary>
        private static bool RequiresFallback(EnergyConsumption current, EnergyConsumption[] primaryHistory)
        {
            return RequiresFallback(current.Power, primaryHistory, h => h.Power)
                || RequiresFallback(current.Gas, primaryHistory, h => h.Gas)
                || RequiresFallback(current.DistrictHeatingAndCooling, primaryHistory, h => h.DistrictHeatingAndCooling);
        }

        /// <summary>
        /// True only when the current value is valid but fewer than two history values are. For
        /// example, a current gas value of 120 with history [null, null, 95] has one valid value
        /// and triggers fallback. A null current value never does.
        /// </summary>
        private static bool RequiresFallback(
            double? currentValue,
            EnergyConsumption[] history,
            Func<EnergyConsumption, double?> valueSelector)
        {
            return IsValidSample(currentValue)
                && history.Count(h => IsValidSample(valueSelector(h))) < 2;
        }

        /// <summary>
        /// Pairs dates and history by index and stops at the shorter array; invalid values are
        /// kept, so the list length equals that shorter length.
        /// </summary>
        private static List<EnergyPredictionSample> CreateSamples(
            DateTime[] sampleTimes,
            EnergyConsumption[] history,
            Func<EnergyConsumption, double?> valueSelector)
        {
            var samples = new List<EnergyPredictionSample>();
            for(var index = 0; index < Math.Min(sampleTimes.Length, history.Length); index++)
            {
                samples.Add(new EnergyPredictionSample(sampleTimes[index], valueSelector(history[index])));
            }

            return samples;
        }

        private static int CountValidSamples(IEnumerable<EnergyPredictionSample> samples)
        {
            return samples.Count(s => IsValidSample(s.Value));
        }

        /// <summary>
        /// Zero counts as valid; null, NaN, infinities and negative numbers do not. For example, 0
        /// passes while -3 fails.
        /// </summary>
        private static bool IsValidSample(double? value)
        {
            return value.HasValue
                && !double.IsNaN(value.Value)
                && !double.IsInfinity(value.Value)
                && value.Value >= 0;
        }

        #endregion
    }
}
