/*
 * Builds the gas cost summary for one building: the cost of a chosen period, the same period a
 * year earlier with the relative change between them, and twelve monthly cost and consumption
 * points that end at the period's start month. The constructor stores the building and range and
 * loads the building's top gas meters. It then fills every value once through either the live path
 * or the demonstration path, chosen by the settings flag. Nothing is recomputed later, so a new
 * range needs a new instance.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class GasCostAnalysisViewModel
    {
        Guid _BuildingId;
        DateTime _FromTime;
        DateTime _ToTime;
        GasCost _SelectedPeriodCost;
        double? _SamePeriodLastYearCost;
        double? _AverageAnnualCost;
        double? _RateToLastYear;
        public GasCost SelectedPeriodCost { get => _SelectedPeriodCost; }
        public double? SamePeriodLastYearCost { get => _SamePeriodLastYearCost; }
        public double? AverageAnnualCost { get => _AverageAnnualCost; }
        public double? RateToLastYear { get => _RateToLastYear; }

        /// <summary>
        /// Both lists always receive twelve entries in the same order, oldest month first, so index
        /// i in one matches index i in the other.
        /// </summary>
        public List<DataValue> MonthlyCostPoints { get; }
        public List<DataValue> MonthlyConsumptionPoints { get; }

        public static List<Building> Buildings => Core.GetBuildings(true);

        public List<GasMeter> GasMeters { get; }

        public GasCostAnalysisViewModel(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            this.MonthlyCostPoints          = new List<DataValue>();
            this.MonthlyConsumptionPoints   = new List<DataValue>();
            this.GasMeters                  = MelroLix.ZeroEnergy.Core.GetTopGasMeters(buildingId);

            var building                    = Core.GetBuilding(buildingId, true);

            _BuildingId     = buildingId;
            _FromTime       = fromTime;
            _ToTime         = toTime;

            if (Program.SettingsManager.Settings.Demonstration == false)
            {
                DataBinding();
            }
            else
            {
                DemoBinding();
            }

        }

        void DataBinding()
        {
            _SelectedPeriodCost             = new GasCost(_BuildingId, _FromTime, _ToTime);
            // Both ends shift by one year, so the comparison covers the same calendar span a year
            // back and the ratio compares like with like.
            var samePeriodLastYearCost      = new GasCost(_BuildingId, _FromTime.AddYears(-1), _ToTime.AddYears(-1));
            _SamePeriodLastYearCost         = samePeriodLastYearCost.TotalCost;
            _RateToLastYear                 = Helper.GetRelativeRatio(_SelectedPeriodCost.TotalCost, samePeriodLastYearCost.TotalCost);

            // Counting i down from 11 to 0 puts the oldest month first. With i = 11 the window
            // starts eleven months before _FromTime, and with i = 0 it starts at _FromTime. Each
            // window is one month long and keeps _FromTime's day of month, and AddMonths clamps a
            // 31st to a shorter month's last day.
            for (int i = 11; i >= 0; i--)
            {
                DateTime target             = _FromTime.AddMonths(-i);
                DateTime to                 = target.AddMonths(1);
                GasCost gc                  = new GasCost(_BuildingId, target, to);

                this.MonthlyCostPoints.Add(new DataValue() {
                    Name                    = string.Format("{0:MMMM}", target),
                    Value                   = gc.TotalCost
                });

                this.MonthlyConsumptionPoints.Add(new DataValue()
                {
                    Name                    = string.Format("{0:MMMM}", target),
                    Value                   = gc.TotalConsumption
                });
            }

            // The nullable Average skips months whose cost is null and gives null when every month
            // is null. The result is the mean of the twelve monthly points, not their sum.
            _AverageAnnualCost              = this.MonthlyCostPoints.Average(a => a.Value);

        }

        void DemoBinding()
        {
            var random = new Random();
            var random1 = new Random();
            var random2 = new Random();
            var random3 = new Random();

            // The headline cost and ratio still come from GasCost, here with the extra true
            // argument; only the monthly series below is random.
            _SelectedPeriodCost         = new GasCost(_BuildingId, _FromTime, _ToTime, true);
            var samePeriodLastYearCost  = new GasCost(_BuildingId, _FromTime.AddYears(-1), _ToTime.AddYears(-1), true);
            _SamePeriodLastYearCost     = samePeriodLastYearCost.TotalCost;
            _RateToLastYear             = Helper.GetRelativeRatio(_SelectedPeriodCost.TotalCost, samePeriodLastYearCost.TotalCost);

            for (int i = 11; i >= 0; i--)
            {
                DateTime target         = _FromTime.AddMonths(-i);
                DateTime to             = target.AddMonths(1);

                // NextDouble returns values in [0, 1), so cost falls in [0, 1000) and consumption
                // falls in [0, 184).
                this.MonthlyCostPoints.Add(new DataValue()
                {
                    Name                = string.Format("{0:MMMM}", target),
                    Value               = (random.NextDouble() * 1000.0)
                });

                this.MonthlyConsumptionPoints.Add(new DataValue()
                {
                    Name                = string.Format("{0:MMMM}", target),
                    Value               = (random.NextDouble() * 184.0)
                });

            }

            _AverageAnnualCost          = this.MonthlyCostPoints.Average(a => a.Value);

        }

        /// <summary>
        /// Returns the building's gas billing day, falling back to 1 both when the building is not
        /// found and when its GasBillDate is null.
        /// </summary>
        public static int GetBillingDay(Guid buildingId)
        {
            var building                = MelroLix.ZeroEnergy.Core.GetBuilding(buildingId, true);

            if (building != null)
            {
                return building.GasBillDate ?? 1;
            }
            else
            {
                return 1;
            }

        }

    }

}
