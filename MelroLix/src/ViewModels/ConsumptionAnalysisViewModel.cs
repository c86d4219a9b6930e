/*
 * Builds the chart series and period comparisons for one building's consumption by source, over a
 * day, a month, a year or a custom range. The constructor stores the building and the range, then
 * fills everything once. It uses DataBinding to read stored readings, or DemoBinding to make
 * random values when the Demonstration setting is on. Both paths append to the same get-only point
 * lists, one entry per time slot, so for a given view the lists line up by index. Only these two
 * methods set the comparison and rate fields, and any they leave unset stay null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelroLix.ZeroEnergy;
using Renmevik.Drivers.Bacnet;

namespace MelroLix.ViewModels
{
    public class ConsumptionAnalysisViewModel
    {
        private Guid _buildingId;
        private SearchPeriod _period;
        private DateTime _fromTime, _toTime;

        /// <summary>
        /// Totals for the whole selected period. Real data uses the EnergyConsumption constructor
        /// that matches the period, and demo mode uses the parameterless one.
        /// </summary>
        private EnergyConsumption _energyConsumption;
        /// <summary>
        /// In the daily and monthly views, the first value compares with the previous day or month
        /// and the second with the same date a year back. The yearly view leaves the second null. A
        /// custom range puts the Average and Differnce of the hourly totals here instead.
        /// </summary>
        private double? _firstComparison, _secondComparison;
        /// <summary>
        /// Per-source change against the previous day, month or year. The renewable rate is set
        /// only when generation display is on, and otherwise stays null. Demo mode sets fixed
        /// numbers.
        /// </summary>
        private double? _powerRate, _gasRate, _districtHeatingAndCoolingRate, _renewableRate;


        public EnergyConsumption EnergyConsumption => _energyConsumption;
        public double? FirstComparison => _firstComparison;
        public double? SecondComparison => _secondComparison;
        public double? PowerRate => _powerRate;
        public double? GasRate => _gasRate;
        public double? DistrictHeatingAndCoolingRate => _districtHeatingAndCoolingRate;
        public double? RenewableRate => _renewableRate;


        /// <summary>
        /// Chart series. All of them are appended in the same loop with the same label, so index i
        /// in each list is the same time slot. RenewablePoints stays empty when generation display
        /// is off.
        /// </summary>
        public List<DataValue> PowerPoints { get; } = new List<DataValue>();
        public List<DataValue> GasPoints { get; } = new List<DataValue>();
        public List<DataValue> DistrictHeatingAndCoolingPoints { get; } = new List<DataValue>();
        public List<DataValue> RenewablePoints { get; } = new List<DataValue>();
        public List<DataValue> EnergyConsumptionPoints { get; } = new List<DataValue>();
        /// <summary>
        /// Total of the previous day, month or year for each slot. It stays empty for a custom
        /// range.
        /// </summary>
        public List<DataValue> PreviousPoints { get; } = new List<DataValue>();
        /// <summary>
        /// Total of the same slot one year back. Only the daily and monthly views fill it.
        /// </summary>
        public List<DataValue> PastPoints { get; } = new List<DataValue>();
        /// <summary>
        /// Calls Core.GetBuildings on every read, because nothing is cached in this class.
        /// </summary>
        public static List<Building> Buildings => ZeroEnergy.Core.GetBuildings(true);


        /// <summary>
        /// All loading runs synchronously before the constructor returns. toTime is read only for
        /// the custom range.
        /// </summary>
        public ConsumptionAnalysisViewModel(Guid buildingId, SearchPeriod period, DateTime fromTime, DateTime toTime)
        {
            _buildingId = buildingId;
            _period = period;
            _fromTime = fromTime;
            _toTime = toTime;

            if (Program.SettingsManager.Settings.Demonstration == false) 
                DataBinding();
            else 
                DemoBinding();
        }

        private void DataBinding()
        {
            // Read once, so that every series and the renewable rate agree on whether generation
            // is included.
            bool generation = Program.SettingsManager.Settings.DisplayGenerationInConsumption;

            if (_period == SearchPeriod.Daily) //일별
            {
                // The two comparison bases are the previous day and the same calendar day one year
                // earlier.
                var baseTime = _fromTime.AddDays(-1d);
                var yearTime = _fromTime.AddYears(-1);

                _energyConsumption = new EnergyConsumption(_buildingId, _fromTime.Year, _fromTime.Month, _fromTime.Day, generation);
                var stdEnergyConsumption = new EnergyConsumption(_buildingId, baseTime.Year, baseTime.Month, baseTime.Day, generation);
                var yearEnergyConsumption = new EnergyConsumption(_buildingId, yearTime.Year, yearTime.Month, yearTime.Day, generation);
                _firstComparison = Helper.GetRelativeRatio(_energyConsumption.Total, stdEnergyConsumption.Total);
                _secondComparison = Helper.GetRelativeRatio(_energyConsumption.Total, yearEnergyConsumption.Total);
                _powerRate = Helper.GetRelativeRatio(_energyConsumption.Power, stdEnergyConsumption.Power);
                _gasRate = Helper.GetRelativeRatio(_energyConsumption.Gas, stdEnergyConsumption.Gas);
                _districtHeatingAndCoolingRate = Helper.GetRelativeRatio(_energyConsumption.DistrictHeatingAndCooling, stdEnergyConsumption.DistrictHeatingAndCooling);
                if (generation) _renewableRate = Helper.GetRelativeRatio(_energyConsumption.GenerationTotal, stdEnergyConsumption.GenerationTotal);

                // One loader serves all three days. Each Load result is indexed by slot 0 to 95.
                // An entry may be null, and the ?. below turns that into a null chart value rather
                // than zero.
                var loader = new DailyEnergyTrendLoader(_buildingId, generation);
                var baseLoader = loader.Load(_fromTime);
                var baseLoader2 = loader.Load(baseTime);
                var baseLoader3 = loader.Load(yearTime);

                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    // The slot's time comes from DailyTrendTime and is formatted as the label
                    // shared by all series.
                    var time = Helper.DailyTrendTime(_fromTime, i);
                    var item = baseLoader[i];
                    var baseItem = baseLoader2[i];
                    var baseItem3 = baseLoader3[i];
                    var title = Helper.TimeToString(time);

                    PowerPoints.Add(new DataValue { Name = title, Value = item?.Power });
                    GasPoints.Add(new DataValue { Name = title, Value = item?.GasToKwh });
                    DistrictHeatingAndCoolingPoints.Add(new DataValue { Name = title, Value = item?.DistrictHeatingAndCoolingToKwh });
                    EnergyConsumptionPoints.Add(new DataValue { Name = title, Value = item?.Total });
                    PreviousPoints.Add(new DataValue { Name = title, Value = baseItem?.Total });
                    PastPoints.Add(new DataValue { Name = title, Value = baseItem3?.Total });
                    if (generation) RenewablePoints.Add(new DataValue { Name = title, Value = item?.GenerationTotal });
                }
            }
            else if (_period == SearchPeriod.Monthly) //월별
            {
                var baseTime = _fromTime.AddMonths(-1);
                var yearTime = _fromTime.AddYears(-1);

                _energyConsumption = new EnergyConsumption(_buildingId, _fromTime.Year, _fromTime.Month, generation);
                var stdEnergyConsumption = new EnergyConsumption(_buildingId, baseTime.Year, baseTime.Month, generation);
                var yearEnergyConsumption = new EnergyConsumption(_buildingId, yearTime.Year, yearTime.Month, generation);
                _firstComparison = Helper.GetRelativeRatio(_energyConsumption.Total, stdEnergyConsumption.Total);
                _secondComparison = Helper.GetRelativeRatio(_energyConsumption.Total, yearEnergyConsumption.Total);
                _powerRate = Helper.GetRelativeRatio(_energyConsumption.Power, stdEnergyConsumption.Power);
                _gasRate = Helper.GetRelativeRatio(_energyConsumption.Gas, stdEnergyConsumption.Gas);
                _districtHeatingAndCoolingRate = Helper.GetRelativeRatio(_energyConsumption.DistrictHeatingAndCooling, stdEnergyConsumption.DistrictHeatingAndCooling);
                if (generation) _renewableRate = Helper.GetRelativeRatio(_energyConsumption.GenerationTotal, stdEnergyConsumption.GenerationTotal);

                // The point count follows the selected month: a February in a non-leap year gives
                // 28 points. The previous-month and year-ago series use the same count, with day
                // numbers taken from AddDays(i).Day, and days past the end of those months are null.
                var days = DateTime.DaysInMonth(_fromTime.Year, _fromTime.Month);

                for (int i = 0; i < days; i++)
                {
                    // Each day is its own EnergyConsumption, so a 31-day month builds 93 of them
                    // across the three series, plus the three period totals above.
                    var item = new EnergyConsumption(_buildingId, _fromTime.Year, _fromTime.Month, _fromTime.AddDays(i).Day, generation);
                    var baseDay = baseTime.AddDays(i);
                    var yearDay = yearTime.AddDays(i);
                    var baseItem = baseDay.Month == baseTime.Month ? new EnergyConsumption(_buildingId, baseTime.Year, baseTime.Month, baseDay.Day, generation) : null;
                    var yearItem = yearDay.Month == yearTime.Month ? new EnergyConsumption(_buildingId, yearTime.Year, yearTime.Month, yearDay.Day, generation) : null;
                    var title = Helper.DayToString(_fromTime.AddDays(i).Day);

                    PowerPoints.Add(new DataValue { Name = title, Value = item?.Power });
                    GasPoints.Add(new DataValue { Name = title, Value = item?.GasToKwh });
                    DistrictHeatingAndCoolingPoints.Add(new DataValue { Name = title, Value = item?.DistrictHeatingAndCoolingToKwh });
                    EnergyConsumptionPoints.Add(new DataValue { Name = title, Value = item?.Total });
                    PreviousPoints.Add(new DataValue { Name = title, Value = baseItem?.Total });
                    PastPoints.Add(new DataValue { Name = title, Value = yearItem?.Total });
                    if (generation) RenewablePoints.Add(new DataValue { Name = title, Value = item?.GenerationTotal });
                }
            }
            else if (_period == SearchPeriod.Yearly) //연별
            {
                var baseTime = _fromTime.AddYears(-1);

                _energyConsumption = new EnergyConsumption(_buildingId, _fromTime.Year, generation);
                var stdEnergyConsumption = new EnergyConsumption(_buildingId, baseTime.Year, generation);
                _firstComparison = Helper.GetRelativeRatio(_energyConsumption.Total, stdEnergyConsumption.Total);
                // There is only one baseline here, because the previous year is already the
                // year-ago value. The second comparison is null and PastPoints stays empty.
                _secondComparison = null;
                _powerRate = Helper.GetRelativeRatio(_energyConsumption.Power, stdEnergyConsumption.Power);
                _gasRate = Helper.GetRelativeRatio(_energyConsumption.Gas, stdEnergyConsumption.Gas);
                _districtHeatingAndCoolingRate = Helper.GetRelativeRatio(_energyConsumption.DistrictHeatingAndCooling, stdEnergyConsumption.DistrictHeatingAndCooling);
                if (generation) _renewableRate = Helper.GetRelativeRatio(_energyConsumption.GenerationTotal, stdEnergyConsumption.GenerationTotal);


                for (int i = 0; i < 12; i++)
                {
                    // The month number comes from _fromTime.AddMonths(i), while the year stays
                    // _fromTime.Year. Starting in January gives months 1 to 12 of that year. The
                    // previous-year series pairs baseTime.Year with the same month.
                    var item = new EnergyConsumption(_buildingId, _fromTime.Year, _fromTime.AddMonths(i).Month, generation);
                    var yearItem = new EnergyConsumption(_buildingId, baseTime.Year, baseTime.AddMonths(i).Month, generation);
                    var title = Helper.MonthToShortString(_fromTime.AddMonths(i));

                    PowerPoints.Add(new DataValue { Name = title, Value = item?.Power });
                    GasPoints.Add(new DataValue { Name = title, Value = item?.GasToKwh });
                    DistrictHeatingAndCoolingPoints.Add(new DataValue { Name = title, Value = item?.DistrictHeatingAndCoolingToKwh });
                    EnergyConsumptionPoints.Add(new DataValue { Name = title, Value = item?.Total });
                    PreviousPoints.Add(new DataValue { Name = title, Value = yearItem?.Total });
                    if (generation) RenewablePoints.Add(new DataValue { Name = title, Value = item?.GenerationTotal });
                }
            }
            else //사용자 지정 기간
            {
                // For a custom range, the totals come from the range constructor and the points
                // are hourly, with no previous or past series.
                _energyConsumption = new EnergyConsumption(_buildingId, _fromTime, _toTime, generation);

                // TotalHours may be fractional, and the loop runs while i is below it. So 00:00 to
                // 06:30 is 6.5 hours and gives seven points, i from 0 to 6, with the last point
                // covering the partial hour. An empty or reversed range gives no points.
                double hours = _toTime.Subtract(_fromTime).TotalHours;
                for (int i = 0; i < hours; i++)                
                {
                    var fromTime = _fromTime.AddHours(i);
                    var item = new EnergyConsumption(_buildingId, fromTime, generation);
                    // Each point is named after the end of its hour. For example, the slot that
                    // starts at 13:00 is labelled with 14:00.
                    var title = Helper.DateTimeToString(fromTime.AddHours(1), true);

                    PowerPoints.Add(new DataValue { Name = title, Value = item?.Power });
                    GasPoints.Add(new DataValue { Name = title, Value = item?.GasToKwh });
                    DistrictHeatingAndCoolingPoints.Add(new DataValue { Name = title, Value = item?.DistrictHeatingAndCoolingToKwh });
                    EnergyConsumptionPoints.Add(new DataValue { Name = title, Value = item?.Total });
                    if (generation) RenewablePoints.Add(new DataValue { Name = title, Value = item?.GenerationTotal });
                }

                // LINQ Average over double? skips null values and returns null when no value is
                // present, as with an empty range.
                _firstComparison = EnergyConsumptionPoints.Average(a => a.Value);
                _secondComparison = EnergyConsumptionPoints.Differnce(a => a.Value);
            }
        }

        private void DemoBinding()
        {
            bool generation = Program.SettingsManager.Settings.DisplayGenerationInConsumption;

            // Demo mode leaves both comparisons null and uses a default totals object.
            _energyConsumption = new EnergyConsumption();
            _powerRate = 19.9;
            _gasRate = -5.6;
            _districtHeatingAndCoolingRate = 6.3;
            if (generation) _renewableRate = 13.6;

            // Values are new on every construction. Each NextDouble() * n lies in [0, n), so daily
            // demo power, for example, stays below 17.
            var random = new Random();
            var random2 = new Random();
            var random3 = new Random();
            var random4 = new Random();
            var target = _fromTime;
            if (_period == SearchPeriod.Daily) //일별
            {
                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    var time = Helper.DailyTrendTime(_fromTime, i);
                    var title = Helper.TimeToString(time);

                    PowerPoints.Add(new DataValue { Name = title, Value = random.NextDouble() * 17 });
                    GasPoints.Add(new DataValue { Name = title, Value = random.NextDouble() * 18 });
                    DistrictHeatingAndCoolingPoints.Add(new DataValue { Name = title, Value = random.NextDouble() * 20 });
                    EnergyConsumptionPoints.Add(new DataValue { Name = title, Value = random.NextDouble() * 23 });
                    PreviousPoints.Add(new DataValue { Name = title, Value = random.NextDouble() * 24 });
                    PastPoints.Add(new DataValue { Name = title, Value = random.NextDouble() * 25 });
                    if (generation) RenewablePoints.Add(new DataValue { Name = title, Value = random.NextDouble() * 19 });
                }
            }
            else if (_period == SearchPeriod.Monthly) //월별
            {
                // The point count follows the month of _fromTime, and the labels are day numbers 1
                // to days.
                var days = DateTime.DaysInMonth(target.Year, target.Month);

                for (int i = 1; i <= days; i++)
                {
                    var title = Helper.DayToString(i);

                    PowerPoints.Add(new DataValue { Name = title, Value = random2.NextDouble() * 24 });
                    GasPoints.Add(new DataValue { Name = title, Value = random2.NextDouble() * 25 });
                    DistrictHeatingAndCoolingPoints.Add(new DataValue { Name = title, Value = random2.NextDouble() * 27 });
                    EnergyConsumptionPoints.Add(new DataValue { Name = title, Value = random2.NextDouble() * 30 });
                    PreviousPoints.Add(new DataValue { Name = title, Value = random2.NextDouble() * 31 });
                    PastPoints.Add(new DataValue { Name = title, Value = random2.NextDouble() * 32 });
                    if (generation) RenewablePoints.Add(new DataValue { Name = title, Value = random.NextDouble() * 26 });
                }
            }
            else if (_period == SearchPeriod.Yearly) //연별
            {
                for (int i = 1; i <= 12; i++)
                {
                    var title = Helper.MonthToShortString(i);

                    PowerPoints.Add(new DataValue { Name = title, Value = random3.NextDouble() * 31 });
                    GasPoints.Add(new DataValue { Name = title, Value = random3.NextDouble() * 32 });
                    DistrictHeatingAndCoolingPoints.Add(new DataValue { Name = title, Value = random3.NextDouble() * 34 });
                    EnergyConsumptionPoints.Add(new DataValue { Name = title, Value = random3.NextDouble() * 37 });
                    PreviousPoints.Add(new DataValue { Name = title, Value = random3.NextDouble() * 38 });
                    if (generation) RenewablePoints.Add(new DataValue { Name = title, Value = random3.NextDouble() * 33 });
                }
            }
            else //사용자 지정 기간
            {
                // Adds 24 points for every started day of the range, labelled by hour 1 to 24
                // rather than by date. A 36-hour range starting at midnight runs two passes and
                // gives 48 points, with the labels repeating.
                while (target < _toTime)
                {
                    for (int i = 0; i < 24; i++)
                    {
                        var title = Helper.HourToString(i + 1);

                        PowerPoints.Add(new DataValue { Name = title, Value = random4.NextDouble() * 37 });
                        GasPoints.Add(new DataValue { Name = title, Value = random4.NextDouble() * 38 });
                        DistrictHeatingAndCoolingPoints.Add(new DataValue { Name = title, Value = random4.NextDouble() * 40 });
                        EnergyConsumptionPoints.Add(new DataValue { Name = title, Value = random4.NextDouble() * 43 });
                        if (generation) RenewablePoints.Add(new DataValue { Name = title, Value = random4.NextDouble() * 39 });
                    }

                    target = target.AddDays(1);
                }
            }
        }
    }
}
