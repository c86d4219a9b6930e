/*
 * Gathers energy cost figures for one building over a chosen range. It keeps separate power, gas
 * and district-heating cost objects, their ratios against the same range a year earlier, and one
 * chart point per day for each source. The constructor picks demo or live binding from the
 * demonstration setting. Both paths set the same fields and fill the same three point lists. The
 * demo path builds its cost objects with a trailing true argument and uses random daily points. A
 * static helper returns the building's billing day, defaulting to 1.
 */
using System;
using System.Collections.Generic;

using MelroLix.ZeroEnergy;

namespace MelroLix.ViewModels
{
    public class CostOverviewViewModel
    {
        #region 변수 정의
        private Guid _BuildingId;
        private DateTime _FromTime;
        private DateTime _ToTime;

        /// <summary>
        /// Set only by the binding methods. TotalCost dereferences all three, so it can be read
        /// only after DataBinding or DemoBinding has run.
        /// </summary>
        private PowerCost _PowerCost;
        private GasCost _GasCost;
        private DistrictHeatingCost _DistrictHeatingCost;

        private double? _PowerRate;
        private double? _GasRate;
        private double? _DistrictHeatingRate;
        private double? _TotalRate;
        #endregion

        #region 속성 정의
        public PowerCost PowerCost => _PowerCost;
        public GasCost GasCost => _GasCost;
        public DistrictHeatingCost DistrictHeatingCost => _DistrictHeatingCost;
        /// <summary>
        /// Null only when all three source totals are null; otherwise a missing total counts as
        /// zero. Example: power 100, gas null and heating 50 give 150, while three nulls give null.
        /// </summary>
        public double? TotalCost => (_PowerCost.TotalCost ?? _GasCost.TotalCost ?? _DistrictHeatingCost.TotalCost) == null
            ? (double?)null
            : _PowerCost.TotalCost.GetValueOrDefault() +
              _GasCost.TotalCost.GetValueOrDefault() +
              _DistrictHeatingCost.TotalCost.GetValueOrDefault();
        public double? PowerRate => _PowerRate;
        public double? GasRate => _GasRate;
        public double? DistrictHeatingRate => _DistrictHeatingRate;
        public double? TotalRate => _TotalRate;

        /// <summary>
        /// Each list gets one point per day, labelled yyyy-MM-dd. The three lists stay
        /// index-aligned because each loop pass appends to all of them.
        /// </summary>
        public List<DataValue> PowerCostPoints { get; }
        public List<DataValue> GasCostPoints { get; }
        public List<DataValue> DistrictHeatingCostPoints { get; }

        public static List<Building> Buildings => Core.GetBuildings(true);
        #endregion

        #region 생성자 정의
        public CostOverviewViewModel(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // Created before binding because both binding methods only append to them.
            PowerCostPoints = new List<DataValue>();
            GasCostPoints = new List<DataValue>();
            DistrictHeatingCostPoints = new List<DataValue>();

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
            _PowerCost = new PowerCost(_BuildingId, _FromTime, _ToTime);
            _GasCost = new GasCost(_BuildingId, _FromTime, _ToTime);
            _DistrictHeatingCost = new DistrictHeatingCost(_BuildingId, _FromTime, _ToTime);

            PowerCost prevPowerCost = new PowerCost(_BuildingId, _FromTime.AddYears(-1), _ToTime.AddYears(-1));
            GasCost prevGasCost = new GasCost(_BuildingId, _FromTime.AddYears(-1), _ToTime.AddYears(-1));
            DistrictHeatingCost prevDistrictHeatingCost = new DistrictHeatingCost(_BuildingId, _FromTime.AddYears(-1), _ToTime.AddYears(-1));
            // Unlike TotalCost, last year's total is never null because absent totals count as
            // zero. With no data it is 0, and that 0 is what GetRelativeRatio receives.
            double? totalCostPrevYear = prevPowerCost.TotalCost.GetValueOrDefault() + prevGasCost.TotalCost.GetValueOrDefault() + prevDistrictHeatingCost.TotalCost.GetValueOrDefault();

            _PowerRate = Helper.GetRelativeRatio(_PowerCost.TotalCost, prevPowerCost.TotalCost);
            _GasRate = Helper.GetRelativeRatio(_GasCost.TotalCost, prevGasCost.TotalCost);
            _DistrictHeatingRate = Helper.GetRelativeRatio(_DistrictHeatingCost.TotalCost, prevDistrictHeatingCost.TotalCost);
            // Reads the TotalCost property, so it depends on the three current cost fields
            // assigned above.
            _TotalRate = Helper.GetRelativeRatio(TotalCost, totalCostPrevYear);

            // TotalDays is fractional and the loop runs while i is below it, so a partial last day
            // still gets a point. Example: a 2.5-day range gives points for days 0, 1 and 2, and
            // an exact 31-day range gives 31. A range of zero or less gives none.
            var totalDays = _ToTime.Subtract(_FromTime).TotalDays;

            for (int i = 0; i < totalDays; i++)
            {
                DateTime sTime = _FromTime.AddDays(i);
                DateTime eTime = sTime.AddDays(1);

                // Each day builds three new cost objects, so a 31-day range creates 93 of them on
                // top of the six period totals.
                PowerCost powerCost = new PowerCost(_BuildingId, sTime, eTime);
                GasCost gasCost = new GasCost(_BuildingId, sTime, eTime);
                DistrictHeatingCost districtHeatingCost = new DistrictHeatingCost(_BuildingId, sTime, eTime);

                PowerCostPoints.Add(new DataValue()
                {
                    Name = string.Format("{0:yyyy-MM-dd}", sTime),
                    Value = powerCost.TotalCost
                });
                GasCostPoints.Add(new DataValue()
                {
                    Name = string.Format("{0:yyyy-MM-dd}", sTime),
                    Value = gasCost.TotalCost
                });
                DistrictHeatingCostPoints.Add(new DataValue()
                {
                    Name = string.Format("{0:yyyy-MM-dd}", sTime),
                    Value = districtHeatingCost.TotalCost
                });
            }
        }

        private void DemoBinding()
        {
            Random powerRand = new Random();
            Random prevPowerRand = new Random();

            Random gasRand = new Random(powerRand.Next());

            Random hotRand = new Random(powerRand.Next());

            // The trailing true selects the demo form of each cost object. Totals and ratios are
            // then computed exactly as in DataBinding.
            _PowerCost = new PowerCost(_BuildingId, _FromTime, _ToTime, true);
            _GasCost = new GasCost(_BuildingId, _FromTime, _ToTime, true);
            _DistrictHeatingCost = new DistrictHeatingCost(_BuildingId, _FromTime, _ToTime, true);

            PowerCost prevPowerCost = new PowerCost(_BuildingId, _FromTime.AddYears(-1), _ToTime.AddYears(-1), true);
            GasCost prevGasCost = new GasCost(_BuildingId, _FromTime.AddYears(-1), _ToTime.AddYears(-1), true);
            DistrictHeatingCost prevDistrictHeatingCost = new DistrictHeatingCost(_BuildingId, _FromTime.AddYears(-1), _ToTime.AddYears(-1), true);
            double? totalCostPrevYear = prevPowerCost.TotalCost.GetValueOrDefault() + prevGasCost.TotalCost.GetValueOrDefault() + prevDistrictHeatingCost.TotalCost.GetValueOrDefault();

            _PowerRate = Helper.GetRelativeRatio(_PowerCost.TotalCost, prevPowerCost.TotalCost);
            _GasRate = Helper.GetRelativeRatio(_GasCost.TotalCost, prevGasCost.TotalCost);
            _DistrictHeatingRate = Helper.GetRelativeRatio(_DistrictHeatingCost.TotalCost, prevDistrictHeatingCost.TotalCost);
            _TotalRate = Helper.GetRelativeRatio(TotalCost, totalCostPrevYear);

            var totalDays = _ToTime.Subtract(_FromTime).TotalDays;

            // Uses the same day-count rule as DataBinding. Daily values are random, in [0, 1000)
            // for power and gas and [0, 700) for district heating, and are independent of the
            // period totals above.
            for (int i = 0; i < totalDays; i++)
            {
                DateTime sTime = _FromTime.AddDays(i);

                PowerCostPoints.Add(new DataValue()
                {
                    Name = string.Format("{0:yyyy-MM-dd}", sTime),
                    Value = powerRand.NextDouble() * 1000
                });
                GasCostPoints.Add(new DataValue()
                {
                    Name = string.Format("{0:yyyy-MM-dd}", sTime),
                    Value = gasRand.NextDouble() * 1000
                });
                DistrictHeatingCostPoints.Add(new DataValue()
                {
                    Name = string.Format("{0:yyyy-MM-dd}", sTime),
                    Value = hotRand.NextDouble() * 700
                });
            }
        }
        #endregion

        /// <summary>
        /// 건물 정보에 등록된 전기요금 부과일 조회
        /// </summary>
        public static int GetBillingDay(Guid buildingId)
        {
            // Falls back to day 1 when the building isn't found or has no ElectricityBillDate.
            Building building = Core.GetBuilding(buildingId, true);

            if (building != null)
                return (int)(building.ElectricityBillDate ?? 1);
            else
                return 1;
        }
    }
}
