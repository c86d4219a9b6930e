/*
 * Computes district-heating cost figures for one building. These are the total for a chosen range,
 * the same range one year earlier, and their ratio. It also builds twelve monthly cost and
 * consumption points ending with the month that starts at the range start, and takes their average
 * as the annual average. Calorimeters lists the building's cooling calorimeters followed by its
 * heating ones. The constructor loads these calorimeters, then fills everything once through the
 * demo or live binding.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MelroLix.ZeroEnergy;

namespace MelroLix.ViewModels
{
    public class DistrictHeatingCostAnalysisViewModel
    {
        #region 변수 정의
        private Guid _BuildingId;
        private DateTime _FromTime;
        private DateTime _ToTime;

        private DistrictHeatingCost _SelectedPeriodCost;
        private double? _SamePeriodLastYearCost;
        /// <summary>
        /// Mean of the non-null monthly cost values. It is null when all twelve are null, because
        /// Enumerable.Average on nullable doubles skips nulls.
        /// </summary>
        private double? _AverageAnnualCost;
        private double? _RateToLastYear;
        #endregion

        #region 속성 정의
        public DistrictHeatingCost SelectedPeriodCost => _SelectedPeriodCost;
        public double? SamePeriodLastYearCost => _SamePeriodLastYearCost;
        public double? AverageAnnualCost => _AverageAnnualCost;
        public double? RateToLastYear => _RateToLastYear;
        /// <summary>
        /// 월별 비용 출력
        /// </summary>
        public List<DataValue> MonthlyCostPoints { get; }
        /// <summary>
        /// 월별 사용량 출력
        /// </summary>
        public List<DataValue> MonthlyConsumptionPoints { get; }

        public static List<Building> Buildings => Core.GetBuildings(true);
        /// <summary>
        /// 칼로리미터 목록
        /// </summary>
        public List<Calorimeter> Calorimeters { get; }
        #endregion

        #region 생성자 정의
        /// <summary>
        /// 지역난방 비용 분석 뷰모델 클래스 생성자
        /// </summary>
        public DistrictHeatingCostAnalysisViewModel(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            MonthlyCostPoints = new List<DataValue>();
            MonthlyConsumptionPoints = new List<DataValue>();

            // 냉방 칼로리미터 로드
            Calorimeters = Core.GetCalorimetersForDistrictCooling(buildingId, true);
            // 지역난방 칼로리미터를 냉방에 추가 로드
            List<Calorimeter> calorimeters = Core.GetCalorimetersForDistrictHeating(buildingId, true);
            // Appends the heating calorimeters to the list returned for cooling, so the cooling
            // ones come first.
            Calorimeters.AddRange(calorimeters);

            Building building = Core.GetBuilding(buildingId, true);

            _BuildingId = buildingId;
            _FromTime = fromTime;
            _ToTime = toTime;

            if (Program.SettingsManager.Settings.Demonstration)
                DemoBinding();
            else
                DataBinding();
        }
        #endregion

        #region 데이터 처리
        private void DataBinding()
        {
            _SelectedPeriodCost = new DistrictHeatingCost(_BuildingId, _FromTime, _ToTime);
            DistrictHeatingCost prevPowerCost = new DistrictHeatingCost(_BuildingId, _FromTime.AddYears(-1), _ToTime.AddYears(-1));

            _SamePeriodLastYearCost = prevPowerCost.TotalCost;
            _RateToLastYear = Helper.GetRelativeRatio(_SelectedPeriodCost.TotalCost, prevPowerCost.TotalCost);

            // Counting i down from 11 to 0 puts the points in order from oldest to newest: twelve
            // one-month windows, the last starting at _FromTime. Example: a start on day 1 of
            // month 6 gives windows from month 7 of the previous year through month 6. AddMonths
            // keeps the day but clamps it, so day 31 becomes day 30 in a 30-day month.
            for (int i = 11; i >= 0; i--)
            {
                DateTime sTime = _FromTime.AddMonths(-i);
                DateTime eTime = sTime.AddMonths(1);

                DistrictHeatingCost powerCost = new DistrictHeatingCost(_BuildingId, sTime, eTime);

                // Labels are month names in the current culture with no year; twelve consecutive
                // months never repeat a name.
                MonthlyCostPoints.Add(new DataValue()
                {
                    Name = string.Format("{0:MMMM}", sTime),
                    Value = powerCost.TotalCost
                });
                MonthlyConsumptionPoints.Add(new DataValue()
                {
                    Name = string.Format("{0:MMMM}", sTime),
                    Value = powerCost.TotalConsumption
                });
            }

            _AverageAnnualCost = MonthlyCostPoints.Average(a => a.Value);
        }

        private void DemoBinding()
        {
            Random powerRand = new Random();
            Random prevPowerRand = new Random();

            Random conRand = new Random();
            Random prevConRand = new Random();

            _SelectedPeriodCost = new DistrictHeatingCost(_BuildingId, _FromTime, _ToTime, true);
            DistrictHeatingCost prevPowerCost = new DistrictHeatingCost(_BuildingId, _FromTime.AddYears(-1), _ToTime.AddYears(-1), true);

            _SamePeriodLastYearCost = prevPowerCost.TotalCost;
            _RateToLastYear = Helper.GetRelativeRatio(_SelectedPeriodCost.TotalCost, prevPowerCost.TotalCost);

            for (int i = 11; i >= 0; i--)
            {
                DateTime sTime = _FromTime.AddMonths(-i);
                DateTime eTime = sTime.AddMonths(1);

                MonthlyCostPoints.Add(new DataValue()
                {
                    Name = string.Format("{0:MMMM}", sTime),
                    Value = powerRand.NextDouble() * 1000
                });
                // Demo consumption also comes from powerRand, in [0, 184), while costs lie in [0,
                // 1000). The period totals come from the demo cost objects, not from these points.
                MonthlyConsumptionPoints.Add(new DataValue()
                {
                    Name = string.Format("{0:MMMM}", sTime),
                    Value = powerRand.NextDouble() * 184
                });
            }

            _AverageAnnualCost = MonthlyCostPoints.Average(a => a.Value);
        }
        #endregion

        /// <summary>
        /// 건물 정보에 등록된 전기요금 부과일 조회
        /// </summary>
        public static int GetBillingDay(Guid buildingId)
        {
            Building building = Core.GetBuilding(buildingId, true);

            // Returns day 1 if the building is missing or has no ElectricityBillDate.
            if (building != null)
                return (int)(building.ElectricityBillDate ?? 1);
            else
                return 1;
        }
    }
}
