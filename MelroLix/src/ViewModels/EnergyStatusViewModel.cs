/*
 * Builds the chart series and totals that compare energy generated with energy consumed for one
 * building over a day, a month, a year or a custom hour range. The constructor stores the request
 * and fills everything in one pass, from stored data or, when the Demonstration setting is on,
 * from random numbers. EnergyYieldPoints and EnergyConsumptionPoints are filled in step, so the
 * same index always refers to the same labelled slot in both lists. The EnergyYield and
 * EnergyConsumption totals cover the whole period, while the point lists hold its subdivisions.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;

namespace MelroLix.ViewModels
{
    /// <summary>
    /// All data is loaded inside the constructor and no member reloads it, so a new instance is
    /// needed for each building or period.
    /// </summary>
    public class EnergyStatusViewModel
    {
        private Guid _buildingId;
        private SearchPeriod _period;
        private DateTime _fromTime;
        private DateTime _toTime;
        private EnergyConsumption _energyConsumption;
        private EnergyGeneration _energyYield;
        public EnergyGeneration EnergyYield => _energyYield;
        public EnergyConsumption EnergyConsumption => _energyConsumption;
        /// <summary>
        /// Each list gets one entry per slot: 96 for a day, one per calendar day for a month, 12
        /// for a year, and one per started hour for a custom range.
        /// </summary>
        public List<DataValue> EnergyYieldPoints { get; }
        public List<DataValue> EnergyConsumptionPoints { get; }

        public static List<Building> Buildings
        {
            get
            {
                return Core.GetBuildings(true);
            }
        }

        public EnergyStatusViewModel(Guid buildingId, SearchPeriod period, DateTime fromTime, DateTime toTime)
        {
            this._buildingId = buildingId;
            this._period = period;
            this._fromTime = fromTime;
            this._toTime = toTime;
            this.EnergyYieldPoints = new List<DataValue>();
            this.EnergyConsumptionPoints = new List<DataValue>();
            // Exactly one of the two binding paths runs, and each sets the totals and the point
            // lists, so readers never see them unset after construction.
            if (!Program.SettingsManager.Settings.Demonstration)
            {
                DataBinding();
            }
            else
            {
                DemoBinding();
            }
        }

        private void DataBinding()
        {
            // Read once so the totals and every point use the same choice: when it is on, each
            // EnergyConsumption is built with the flag and daily points take result.Total instead
            // of ConsumptionTotal.
            bool default_display = Program.SettingsManager.Settings.DisplayGenerationInConsumption;
            if (_period == SearchPeriod.Daily)
            {
                this._energyYield = new EnergyGeneration(_buildingId, _fromTime.Year, _fromTime.Month, _fromTime.Day);
                this._energyConsumption = new EnergyConsumption(_buildingId, _fromTime.Year, _fromTime.Month, _fromTime.Day, default_display);

                DailyEnergyTrendLoader dailyEnergyTrendLoader = new DailyEnergyTrendLoader(_buildingId, true);
                // The loader result is indexed by slot below, so it must hold at least 96 entries
                // or the loop throws; an entry may be null, and the ?. operators then store a null
                // Value instead of failing.
                var results = dailyEnergyTrendLoader.Load(_fromTime);

                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    var time = Helper.DailyTrendTime(_fromTime, i);
                    var result = results[i];
                    string name = Helper.TimeToString(time);
                    this.EnergyYieldPoints.Add(new DataValue() { Name = name, Value = result?.GenerationTotal });
                    this.EnergyConsumptionPoints.Add(new DataValue() { Name = name, Value = default_display ? result?.Total : result?.ConsumptionTotal });
                }
            }
            else if (_period == SearchPeriod.Monthly)
            {
                this._energyYield = new EnergyGeneration(_buildingId, _fromTime.Year, _fromTime.Month);
                this._energyConsumption = new EnergyConsumption(_buildingId, _fromTime.Year, _fromTime.Month, default_display);

                int count = DateTime.DaysInMonth(_fromTime.Year, _fromTime.Month);
                for (int i = 0; i < count; i++)
                {
                    // Each day builds its own EnergyConsumption and EnergyGeneration, so a 30-day
                    // month constructs 60 objects here plus the two period totals.
                    EnergyConsumption energyConsumption = new EnergyConsumption(_buildingId, _fromTime.Year, _fromTime.Month, _fromTime.AddDays(i).Day, default_display);
                    EnergyGeneration energyGeneration = new EnergyGeneration(_buildingId, _fromTime.Year, _fromTime.Month, _fromTime.AddDays(i).Day);

                    string name = Helper.DayToString(_fromTime.AddDays(i).Day);
                    this.EnergyYieldPoints.Add(new DataValue() { Name = name, Value = energyGeneration?.Total });
                    this.EnergyConsumptionPoints.Add(new DataValue() { Name = name, Value = energyConsumption?.Total });
                }
            }
            else if (_period == SearchPeriod.Yearly)
            {
                this._energyYield = new EnergyGeneration(_buildingId, _fromTime.Year);
                this._energyConsumption = new EnergyConsumption(_buildingId, _fromTime.Year, default_display);

                int count = 12;
                for (int i = 0; i < count; i++)
                {
                    // The year is kept from _fromTime and only the month advances, so a start in
                    // January gives months 1 to 12 of that year.
                    EnergyConsumption energyConsumption = new EnergyConsumption(_buildingId, _fromTime.Year, _fromTime.AddMonths(i).Month, default_display);
                    EnergyGeneration energyGeneration = new EnergyGeneration(_buildingId, _fromTime.Year, _fromTime.AddMonths(i).Month);

                    string name = Helper.MonthToShortString(_fromTime.AddMonths(i));
                    this.EnergyYieldPoints.Add(new DataValue() { Name = name, Value = energyGeneration?.Total });
                    this.EnergyConsumptionPoints.Add(new DataValue() { Name = name, Value = energyConsumption?.Total });
                }
            }
            else
            {
                this._energyYield = new EnergyGeneration(_buildingId, _fromTime, _toTime);
                this._energyConsumption = new EnergyConsumption(_buildingId, _fromTime, _toTime, default_display);

                // TotalHours can be fractional and the loop runs while i is below it, so a range
                // of 2.5 hours gives three points, for hours 0, 1 and 2, the last of them only
                // partly inside the range.
                double count = _toTime.Subtract(_fromTime).TotalHours;
                for (int i = 0; i < count; i++)
                {
                    var time = _fromTime.AddHours(i);
                    EnergyConsumption energyConsumption = new EnergyConsumption(_buildingId, time, default_display);
                    EnergyGeneration energyGeneration = new EnergyGeneration(_buildingId, time);

                    // Each point is named by the end of its hour, so a range starting at 08:00
                    // labels its first point with 09:00.
                    string name = Helper.DateTimeToString(time.AddHours(1), true);
                    this.EnergyYieldPoints.Add(new DataValue() { Name = name, Value = energyGeneration?.Total });
                    this.EnergyConsumptionPoints.Add(new DataValue() { Name = name, Value = energyConsumption?.Total });
                }
            }
        }

        /// <summary>
        /// No stored data is read; values come from NextDouble, which lies in [0, 1), so daily
        /// yield stays below 23 and daily consumption below 24, and the other periods scale the
        /// same way with their own factors.
        /// </summary>
        private void DemoBinding()
        {
            // The totals use the parameterless constructors; only the point lists receive random
            // values.
            this._energyYield = new EnergyGeneration();
            this._energyConsumption = new EnergyConsumption();
            Random random1 = new Random();
            Random random2 = new Random();
            Random random3 = new Random();
            Random random4 = new Random();
            var time = _fromTime;
            if(_period == SearchPeriod.Daily)
            {
                for(int i=0; i<Helper.DailyTrendPointCount; i++)
                {
                    string name = Helper.TimeToString(Helper.DailyTrendTime(_fromTime, i));
                    EnergyYieldPoints.Add(new DataValue() { Name = name, Value = random1.NextDouble() * 23 });
                    EnergyConsumptionPoints.Add(new DataValue() { Name = name, Value = random1.NextDouble() * 24 });
                }
            }
            else if(_period == SearchPeriod.Monthly)
            {
                int days = DateTime.DaysInMonth(time.Year, time.Month);
                for (int i = 1; i <= days; i++)
                {
                    string name = Helper.DayToString(i);
                    EnergyYieldPoints.Add(new DataValue() { Name = name, Value = random2.NextDouble() * 32 });
                    EnergyConsumptionPoints.Add(new DataValue() { Name = name, Value = random2.NextDouble() * 33 });
                }
            }
            else if (_period == SearchPeriod.Yearly)
            {
                for(int i=1; i<=12; i++)
                {
                    // Labels come from the month number here, not from a date as in DataBinding.
                    string name = Helper.MonthToShortString(i);
                    EnergyYieldPoints.Add(new DataValue() { Name = name, Value = random3.NextDouble() * 42 });
                    EnergyConsumptionPoints.Add(new DataValue() { Name = name, Value = random3.NextDouble() * 43 });
                }
            }
            else
            {
                // Whole days are generated while time is before _toTime, so a partial final day
                // still gets all 24 points: 00:00 on one day to 12:00 the next gives two passes
                // and 48 points, labelled with hours 1 to 24 through HourToString(i+1).
                while (time < _toTime)
                {
                    for (int i = 0; i < 24; i++)
                    {
                        string name = Helper.HourToString(i+1);
                        EnergyYieldPoints.Add(new DataValue() { Name = name, Value = random4.NextDouble() * 23 });
                        EnergyConsumptionPoints.Add(new DataValue() { Name = name, Value = random4.NextDouble() * 24 });
                    }
                    time = time.AddDays(1);
                }
            }
        }
    }
}
