/*
 * Gathers a meter group's consumption for one period, ranks its consumers, and builds trend series
 * for that period alongside earlier periods. The constructor stores the query and fills everything
 * once, through the stored-data path or the random demo path chosen by the Demonstration setting.
 * The data path builds EnergyConsumptionByGroup objects for the current and comparison periods,
 * then turns the group totals and each consumer's use into relative ratios. It also lines up the
 * day, month or trend slot values into three series. Static helpers supply the building and meter
 * group lists a caller needs before choosing a group.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class ConsumptionAnalysisByGroupViewModel
    {
        /// <summary>
        /// Only Hourly, Monthly and Yearly fill any data. Any other period leaves Consumption and
        /// both comparisons null and every list empty.
        /// </summary>
        private Guid _MeterGroupId;
        private SearchPeriod _Period;
        private DateTime _FromTime;
        private DateTime _ToTime;
        private EnergyConsumptionByGroup _Consumption;
        /// <summary>
        /// Filled in consumer order; the CompareValues property hands out a sorted copy.
        /// </summary>
        private List<CompareValue> _CompareValues;
        /// <summary>
        /// These are ratios of the group total against the previous period and against the same
        /// period a year earlier. The second one is null for Yearly.
        /// </summary>
        private double? _FirstComparison;
        private double? _SecondComparison;

        public EnergyConsumptionByGroup Consumption => _Consumption;
        public double? FirstComparison => _FirstComparison;
        public double? SecondComparison => _SecondComparison;
        public List<DataValue> ConsumptionPoints { get; }
        public List<DataValue> PreviousPoints { get; }
        /// <summary>
        /// Stays empty for Yearly, which compares only with the previous year.
        /// </summary>
        public List<DataValue> PastPoints { get; }
        /// <summary>
        /// Each read sorts by Value, largest first, into a new list, so changes to the returned
        /// list leave the stored values untouched.
        /// </summary>
        public List<CompareValue> CompareValues => _CompareValues.OrderByDescending(o => o.Value).ToList();

        public ConsumptionAnalysisByGroupViewModel(Guid meterGroupId, SearchPeriod period, DateTime fromTime, DateTime toTime)
        {
            ConsumptionPoints = new List<DataValue>();
            PreviousPoints = new List<DataValue>();
            PastPoints = new List<DataValue>();
            // Created before binding because both binding paths append to these lists.
            _CompareValues = new List<CompareValue>();

            _MeterGroupId = meterGroupId;
            _Period = period;
            _FromTime = fromTime;
            _ToTime = toTime;

            if (!Program.SettingsManager.Settings.Demonstration) DataBinding();
            else DemoBinding();
        }

        public static List<Building> GetBuildings()
        {
            return Core.GetBuildings(true);
        }

        public static List<MeterGroup> GetMeterGroups(Guid buildingId)
        {
            return Core.GetMeterGroups(buildingId);
        }

        /// <summary>
        /// Totals and consumer figures are read with the conversion flag set to true. The monthly
        /// and yearly trend points pass false.
        /// </summary>
        private void DataBinding()
        {
            // Hourly covers one day, compared with the day before and with the same day a year
            // earlier.
            if (_Period == SearchPeriod.Daily)
            {
                DateTime previousTime = _FromTime.AddDays(-1);
                DateTime pastTime = _FromTime.AddYears(-1);
                _Consumption = new EnergyConsumptionByGroup(_FromTime.Year, _FromTime.Month, _FromTime.Day, _MeterGroupId, detail: true);
                EnergyConsumptionByGroup previous = new EnergyConsumptionByGroup(previousTime.Year, previousTime.Month, previousTime.Day, _MeterGroupId, true);
                EnergyConsumptionByGroup past = new EnergyConsumptionByGroup(pastTime.Year, pastTime.Month, pastTime.Day, _MeterGroupId, true);
                
                _FirstComparison = Helper.GetRelativeRatio(_Consumption.Total, previous.Total);
                _SecondComparison = Helper.GetRelativeRatio(_Consumption.Total, past.Total);

                // Consumers are matched by index, so the previous and past objects are expected to
                // list the same consumers in the same order, and at least as many as the current
                // one.
                for (int i = 0; i < _Consumption.Consumers.Count; i++)
                {
                    var c1 = _Consumption.Consumers[i];
                    var c2 = previous.Consumers[i];
                    var c3 = past.Consumers[i];

                    _CompareValues.Add(new CompareValue
                    {
                        Name = c1.Name,
                        Value = c1.Consumption,
                        Previous = Helper.GetRelativeRatio(c1.Consumption, c2.Consumption),
                        Past = Helper.GetRelativeRatio(c1.Consumption, c3.Consumption)
                    });
                }
                
                // One loader serves all three days, and every series takes its labels from
                // _FromTime's slots. This keeps index i in all three series on the same time of
                // day.
                DailyMeterGroupTrendLoader trendLoader = new DailyMeterGroupTrendLoader(_MeterGroupId);
                var currentTrend = trendLoader.Load(_FromTime);
                var previousTrend = trendLoader.Load(previousTime);
                var pastTrend = trendLoader.Load(pastTime);
                
                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    var name = Helper.TimeToString(Helper.DailyTrendTime(_FromTime, i));
                    ConsumptionPoints.Add(new DataValue { Name = name, Value = currentTrend[i] });
                    PreviousPoints.Add(new DataValue { Name = name, Value = previousTrend[i] });
                    PastPoints.Add(new DataValue { Name = name, Value = pastTrend[i] });
                }
            }
            else if (_Period == SearchPeriod.Monthly)
            {
                DateTime previousTime = _FromTime.AddMonths(-1);
                DateTime pastTime = _FromTime.AddYears(-1);
                _Consumption = new EnergyConsumptionByGroup(_FromTime.Year, _FromTime.Month, _MeterGroupId, true);
                EnergyConsumptionByGroup previous = new EnergyConsumptionByGroup(previousTime.Year, previousTime.Month, _MeterGroupId, true);
                EnergyConsumptionByGroup past = new EnergyConsumptionByGroup(pastTime.Year, pastTime.Month, _MeterGroupId, true);
                _FirstComparison = Helper.GetRelativeRatio(_Consumption.Total, previous.Total);
                _SecondComparison = Helper.GetRelativeRatio(_Consumption.Total, past.Total);

                for (int i = 0; i < _Consumption.Consumers.Count; i++)
                {
                    var c1 = _Consumption.Consumers[i];
                    // Only this branch accepts an empty previous consumer list: c2 becomes null
                    // and GetRelativeRatio receives a null previous value.
                    var c2 = previous.Consumers.Count == 0 ? null : previous.Consumers[i];
                    var c3 = past.Consumers[i];

                    _CompareValues.Add(new CompareValue
                    {
                        Name = c1.Name,
                        Value = c1.Consumption,
                        Previous = Helper.GetRelativeRatio(c1.Consumption, c2?.Consumption),
                        Past = Helper.GetRelativeRatio(c1.Consumption, c3.Consumption)
                    });
                }

                int monthDaysCount = DateTime.DaysInMonth(_FromTime.Year, _FromTime.Month);
                // Each index i is applied to each month's own start. For a 1 March start, i = 0
                // reads 1 March, 1 February and 1 March of the year before.
                for (int i = 0; i < monthDaysCount; i++)
                {
                    var currentDay = new EnergyConsumptionByGroup(_FromTime.Year, _FromTime.Month, _FromTime.AddDays(i).Day, _MeterGroupId, false);
                    var previousDay = i < DateTime.DaysInMonth(previousTime.Year, previousTime.Month) ? new EnergyConsumptionByGroup(previousTime.Year, previousTime.Month, previousTime.AddDays(i).Day, _MeterGroupId, false) : null;
                    var pastDay = i < DateTime.DaysInMonth(pastTime.Year, pastTime.Month) ? new EnergyConsumptionByGroup(pastTime.Year, pastTime.Month, pastTime.AddDays(i).Day, _MeterGroupId, false) : null;
                    var name = Helper.DayToString(_FromTime.AddDays(i).Day);
                    ConsumptionPoints.Add(new DataValue { Name = name, Value = currentDay?.Total });
                    PreviousPoints.Add(new DataValue { Name = name, Value = previousDay?.Total });
                    PastPoints.Add(new DataValue { Name = name, Value = pastDay?.Total });
                }
            }
            else if (_Period == SearchPeriod.Yearly)
            {
                // Yearly compares only with the previous year, so Past is null for every consumer.
                DateTime previousTime = _FromTime.AddYears(-1);
                _Consumption = new EnergyConsumptionByGroup(_FromTime.Year, _MeterGroupId, true);
                EnergyConsumptionByGroup previous = new EnergyConsumptionByGroup(previousTime.Year, _MeterGroupId, true);
                _FirstComparison = Helper.GetRelativeRatio(_Consumption.Total, previous.Total);
                _SecondComparison = null;

                for (int i = 0; i < _Consumption.Consumers.Count; i++)
                {
                    var c1 = _Consumption.Consumers[i];
                    var c2 = previous.Consumers[i];

                    _CompareValues.Add(new CompareValue
                    {
                        Name = c1.Name,
                        Value = c1.Consumption,
                        Previous = Helper.GetRelativeRatio(c1.Consumption, c2.Consumption),
                        Past = null
                    });
                }

                // The current and previous years use the same month offset, so each name pairs
                // like months.
                for (int i = 0; i < 12; i++)
                {
                    var currentMonth = new EnergyConsumptionByGroup(_FromTime.Year, _FromTime.AddMonths(i).Month, _MeterGroupId, false);
                    var previousMonth = new EnergyConsumptionByGroup(previousTime.Year, previousTime.AddMonths(i).Month, _MeterGroupId, false);
                    var name = Helper.MonthToShortString(_FromTime.AddMonths(i));
                    ConsumptionPoints.Add(new DataValue { Name = name, Value = currentMonth?.Total });
                    PreviousPoints.Add(new DataValue { Name = name, Value = previousMonth?.Total });
                }
            }
        }

        /// <summary>
        /// Consumers come from default-constructed EnergyConsumptionByGroup objects, so the ranking
        /// holds whatever those contain. The comparisons are random integers: Next(-99, 99) gives
        /// -99 to 98, and Next(-88, 88) gives -88 to 87.
        /// </summary>
        private void DemoBinding()
        {
            _Consumption = new EnergyConsumptionByGroup();
            EnergyConsumptionByGroup previous = new EnergyConsumptionByGroup();
            EnergyConsumptionByGroup past = new EnergyConsumptionByGroup();
            Random random = new Random();
            _FirstComparison = random.Next(-99, 99);
            _SecondComparison = random.Next(-88, 88);

            for (int i = 0; i < _Consumption.Consumers.Count; i++)
            {
                var c1 = _Consumption.Consumers[i];
                var c2 = previous.Consumers[i];
                var c3 = past.Consumers[i];

                _CompareValues.Add(new CompareValue
                {
                    Name = c1.Name,
                    Value = c1.Consumption,
                    Previous = Helper.GetRelativeRatio(c1.Consumption, c2.Consumption),
                    Past = Helper.GetRelativeRatio(c1.Consumption, c3.Consumption)
                });
            }
            Random rd = new Random();
            Random rd2 = new Random();
            Random rd3 = new Random();
            Random rd4 = new Random();

            DateTime dateTotal = _FromTime;
            // Series lengths mirror DataBinding. Yearly fills no past points, and any other period
            // fills none at all.
            if (_Period == SearchPeriod.Daily)
            {
                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    var name = Helper.TimeToString(Helper.DailyTrendTime(_FromTime, i));
                    ConsumptionPoints.Add(new DataValue { Name = name, Value = rd.NextDouble() * 17 });
                    PreviousPoints.Add(new DataValue { Name = name, Value = rd.NextDouble() * 18 });
                    PastPoints.Add(new DataValue { Name = name, Value = rd.NextDouble() * 19 });
                }
            }
            else if (_Period == SearchPeriod.Monthly)
            {
                int maxDays = DateTime.DaysInMonth(dateTotal.Year, dateTotal.Month);
                for (int i = 1; i <= maxDays; i++)
                {
                    var name = Helper.DayToString(i);
                    ConsumptionPoints.Add(new DataValue { Name = name, Value = rd2.NextDouble() * 11 });
                    PreviousPoints.Add(new DataValue { Name = name, Value = rd2.NextDouble() * 9 });
                    PastPoints.Add(new DataValue { Name = name, Value = rd2.NextDouble() * 13 });
                }
            }
            else if (_Period == SearchPeriod.Yearly)
            {
                for (int i = 1; i <= 12; i++)
                {
                    var name = Helper.MonthToShortString(i);
                    ConsumptionPoints.Add(new DataValue { Name = name, Value = rd3.NextDouble() * 21 });
                    PreviousPoints.Add(new DataValue { Name = name, Value = rd3.NextDouble() * 22 });
                }
            }
        }
    }
}
