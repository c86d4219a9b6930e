/*
 * Prepares the home dashboard for one building: energy independence and consumption-by-purpose
 * summaries for today, this month and this year, plus twelve monthly points of total consumption
 * and total cost that end at the current month. The constructor loads the building and then takes
 * one of two paths. The live path sums power, gas and district heating for each month. The
 * demonstration path leaves the summaries empty and fills the series with random numbers.
 * HomeValue bundles the two summaries for one day, month or year.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;

namespace MelroLix.ViewModels
{
    public class HomeViewModel
    {
        Guid _BuildingId;
        Building _Building;
        HomeValue _Today;
        HomeValue _ThisMonth;
        HomeValue _ThisYear;

        public Building Building { get => _Building; }
        public HomeValue Today { get => _Today; }
        public HomeValue ThisMonth { get => _ThisMonth; }
        public HomeValue ThisYear { get => _ThisYear; }

        public List<DataValue> ConsumptionPoints { get; }
        public List<DataValue> CostPoints { get; }

        public static List<Building> Buildings => Core.GetBuildings(true);

        public HomeViewModel(Guid buildingId)
        {
            this.ConsumptionPoints = new List<DataValue>();
            this.CostPoints = new List<DataValue>();

            _BuildingId = buildingId;
            _Building = MelroLix.ZeroEnergy.Core.GetBuilding(buildingId, true);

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
            var today = DateTime.Today;
            // Anchoring on the 1st of the current month makes each of the twelve windows a whole
            // calendar month.
            var thisMonth = new DateTime(today.Year, today.Month, 1);

            _Today = new HomeValue(_BuildingId, today.Year, today.Month, today.Day);
            _ThisMonth = new HomeValue(_BuildingId, today.Year, today.Month);
            _ThisYear = new HomeValue(_BuildingId, today.Year);

            // With i = 11 the window is the month eleven before the current one, and with i = 0 it
            // is the current month, so points run oldest to newest.
            for (int i = 11; i >= 0; i--)
            {
                var target = thisMonth.AddMonths(-i);
                var nextTime = target.AddMonths(1);
                var month = Helper.MonthToShortString(target.Month);
                var power = new PowerCost(_BuildingId, target, nextTime);
                var gas = new GasCost(_BuildingId, target, nextTime);
                var heat = new DistrictHeatingCost(_BuildingId, target, nextTime);
                double? value = null;
                double? cost = null;

                // A month stays null only when all three sources have a null cost. Otherwise a
                // missing consumption or cost counts as 0: a month with only power data of 120
                // consumption and 30 cost gives 120 and 30. The gate tests costs, not
                // consumptions.
                if (power.TotalCost != null || gas.TotalCost != null || heat.TotalCost != null)
                {
                    value = (power.TotalConsumption.GetValueOrDefault() + gas.TotalConsumption.GetValueOrDefault() + heat.TotalConsumption.GetValueOrDefault());
                    cost = (power.TotalCost.GetValueOrDefault() + gas.TotalCost.GetValueOrDefault() + heat.TotalCost.GetValueOrDefault());
                }

                this.ConsumptionPoints.Add(new DataValue() { Name = month, Value = value });
                this.CostPoints.Add(new DataValue() { Name = month, Value = cost });

            }

        }

        void DemoBinding()
        {
            var today = DateTime.Today;
            var thisMonth = new DateTime(today.Year, today.Month, 1);

            // The parameterless HomeValue holds default-constructed summaries, so demonstration
            // mode shows no computed figures for today, the month or the year.
            _Today = new HomeValue();
            _ThisMonth = new HomeValue();
            _ThisYear = new HomeValue();

            var random = new Random();

            for (int i = 11; i >= 0; i--)
            {
                var target = thisMonth.AddMonths(-i);
                var month = Helper.MonthToShortString(target.Month);

                // Demonstration consumption falls in [0, 21) and cost falls in [0, 9373234).
                this.ConsumptionPoints.Add(new DataValue() { Name = month, Value = (random.NextDouble() * 21.0) });
                this.CostPoints.Add(new DataValue() { Name = month, Value = (random.NextDouble() * 9373234.0) });

            }

        }

    }

    /// <summary>
    /// Pairs an energy independence summary with a consumption-by-purpose summary for the same
    /// building and period; the number of constructor arguments picks day, month or year
    /// granularity.
    /// </summary>
    public class HomeValue
    {
        EnergyIndependence _EnergyIndependence;
        EnergyConsumptionByPurpose _EnergyConsumptionByPurpose;

        public EnergyIndependence EnergyIndependence { get => _EnergyIndependence; }
        public EnergyConsumptionByPurpose EnergyConsumptionByPurpose { get => _EnergyConsumptionByPurpose; }

        public HomeValue()
        {
            _EnergyIndependence = new EnergyIndependence();
            _EnergyConsumptionByPurpose = new EnergyConsumptionByPurpose();
        }

        public HomeValue(Guid buildingId, int year, int month, int day)
        {
            // The generation setting is read at construction, so changing it later affects only
            // HomeValues built afterwards.
            var generation = Program.SettingsManager.Settings.DisplayGenerationInConsumption;
            _EnergyIndependence = new EnergyIndependence(buildingId, year, month, day, generation);
            _EnergyConsumptionByPurpose = new EnergyConsumptionByPurpose(buildingId, year, month, day);
        }

        public HomeValue(Guid buildingId, int year, int month)
        {
            var generation = Program.SettingsManager.Settings.DisplayGenerationInConsumption;
            _EnergyIndependence = new EnergyIndependence(buildingId, year, month, generation);
            _EnergyConsumptionByPurpose = new EnergyConsumptionByPurpose(buildingId, year, month);
        }

        public HomeValue(Guid buildingId, int year)
        {
            var generation = Program.SettingsManager.Settings.DisplayGenerationInConsumption;
            _EnergyIndependence = new EnergyIndependence(buildingId, year, generation);
            _EnergyConsumptionByPurpose = new EnergyConsumptionByPurpose(buildingId, year);
        }

    }

}
