/*
 * Builds the figures for an energy-use-by-purpose analysis of one building: a per-consumer
 * breakdown for the chosen period, two headline comparisons and up to three chart series. The
 * constructor stores the query parameters and fills everything at once, either from stored data
 * (DataBinding) or from fixed and random sample values (DemoBinding), depending on the
 * demonstration setting. Nothing is computed later, so the object is a snapshot of one query.
 * Daily and monthly periods are set against the period just before and against the same period a
 * year earlier. Yearly periods get only the first comparison, and a custom range gets none.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class ConsumptionAnalysisByPurposeViewModel
    {
        private Guid _buildingId;
        private SearchPeriod _period;
        private EnergyUse _energyUse;
        private DateTime _fromTime;
        private DateTime _toTime;

        /// <summary>
        /// Per-consumer totals for the requested period; its Consumers list drives the rows of
        /// CompareValues.
        /// </summary>
        private EnergyConsumptionByItem _consumptionByItem;
        /// <summary>
        /// Filled unsorted by the binding methods and read through CompareValues; it is created
        /// here so both binding methods can add to it straight away.
        /// </summary>
        private List<CompareValue> _CompareValues = new List<CompareValue>();
        /// <summary>
        /// Change of the period total against the period just before; null for a custom range.
        /// </summary>
        private double? _firstComparison;
        /// <summary>
        /// Change against the same period a year earlier; null for yearly and custom ranges.
        /// </summary>
        private double? _secondComparison;

        public EnergyConsumptionByItem ConsumptionByItem => _consumptionByItem;

        public double? FirstComparison => _firstComparison;
        
        public double? SecondComparison => _secondComparison;

        public List<DataValue> ConsumptionPoints { get; }
        /// <summary>
        /// PreviousPoints stays empty for a custom range, and PastPoints stays empty for yearly and
        /// custom ranges. When a series is filled, it has one point for each label of
        /// ConsumptionPoints, in the same order.
        /// </summary>
        public List<DataValue> PreviousPoints { get; }
        public List<DataValue> PastPoints { get; }
        /// <summary>
        /// Sorted by Value, largest first, on every read and returned as a new list, so changes to
        /// the returned list do not reach the stored values.
        /// </summary>
        public List<CompareValue> CompareValues => _CompareValues
            .OrderByDescending(o => o.Value)
            .ToList();

        public static List<Building> Buildings => Core.GetBuildings(true);

        public ConsumptionAnalysisByPurposeViewModel(Guid buildingId, SearchPeriod period, EnergyUse energyUse, DateTime fromTime, DateTime toTime)
        {
            // The point lists must exist before the binding call below, since both binding methods
            // only add to them.
            ConsumptionPoints = new List<DataValue>();
            PreviousPoints = new List<DataValue>();
            PastPoints = new List<DataValue>();

            _buildingId = buildingId;
            _period = period;
            _energyUse = energyUse;
            _fromTime = fromTime;
            _toTime = toTime;

            // DemoBinding does not use _buildingId or _energyUse; only the period and time range
            // shape its output.
            if (!Program.SettingsManager.Settings.Demonstration)
                DataBinding();
            else
                DemoBinding();
        }

        // 데이터 바인딩
        private void DataBinding()
        {
            // The day is compared with the day before and with the same date one year earlier.
            // Consumers of the three results are paired by index, so all three must list the same
            // consumers in the same order, and at least as many as the current day.
            if (_period == SearchPeriod.Daily) // 일
            {
                var previousDate = _fromTime.AddDays(-1);
                var pastTime = _fromTime.AddYears(-1);

                _consumptionByItem = new EnergyConsumptionByItem(_buildingId, _fromTime.Year, _fromTime.Month, _fromTime.Day, _energyUse);
                var previousData = new EnergyConsumptionByItem(_buildingId, previousDate.Year, previousDate.Month, previousDate.Day, _energyUse);
                var pastData = new EnergyConsumptionByItem(_buildingId, pastTime.Year, pastTime.Month, pastTime.Day, _energyUse);

                _firstComparison = Helper.GetRelativeRatio(_consumptionByItem.Total, previousData.Total);
                _secondComparison = Helper.GetRelativeRatio(_consumptionByItem.Total, pastData.Total);

                for (int i = 0; i < _consumptionByItem.Consumers.Count; i++)
                {
                    var consumer = _consumptionByItem.Consumers[i];
                    var previousConsumer = previousData.Consumers[i];
                    var pastConsumer = pastData.Consumers[i];

                    _CompareValues.Add(new CompareValue()
                    {
                        Name = consumer.Name,
                        Value = consumer.Consumption,
                        Previous = Helper.GetRelativeRatio(consumer.Consumption, previousConsumer.Consumption),
                        Past = Helper.GetRelativeRatio(consumer.Consumption, pastConsumer.Consumption)
                    });
                }


                DailyEnergyTrendLoader loader = new DailyEnergyTrendLoader(_buildingId, false);

                IReadOnlyList<EnergyConsumptionByPurpose> consumptions = loader.LoadByPurpose(_fromTime);
                IReadOnlyList<EnergyConsumptionByPurpose> previous = loader.LoadByPurpose(previousDate);
                IReadOnlyList<EnergyConsumptionByPurpose> past = loader.LoadByPurpose(pastTime);

                // The trend has 96 slots per day; each loader result is read at the same index and
                // labelled with Helper.DailyTrendTime, so each of the three lists must hold at
                // least 96 entries.
                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    DateTime time = Helper.DailyTrendTime(_fromTime, i);
                    EnergyConsumptionByPurpose consumption = consumptions[i];
                    EnergyConsumptionByPurpose previousValue = previous[i];
                    EnergyConsumptionByPurpose pastValue = past[i];

                    string timeString = Helper.TimeToString(time);

                    ConsumptionPoints.Add(new DataValue()
                    {
                        Name = timeString,
                        Value = consumption.GetValue(_energyUse)
                    });

                    PreviousPoints.Add(new DataValue()
                    {
                        Name = timeString,
                        Value = previousValue.GetValue(_energyUse)
                    });

                    PastPoints.Add(new DataValue()
                    {
                        Name = timeString,
                        Value = pastValue.GetValue(_energyUse)
                    });
                }
            }
            else if (_period == SearchPeriod.Monthly) // 월
            {
                // Previous is the month before and past is the same month a year earlier. For
                // example, from a day in January the previous month is December of the year
                // before, since AddMonths carries the year.
                var previousDate = _fromTime.AddMonths(-1);
                var pastTime = _fromTime.AddYears(-1);

                _consumptionByItem = new EnergyConsumptionByItem(_buildingId, _fromTime.Year, _fromTime.Month, _energyUse);
                var previousData = new EnergyConsumptionByItem(_buildingId, previousDate.Year, previousDate.Month, _energyUse);
                var pastData = new EnergyConsumptionByItem(_buildingId, pastTime.Year, pastTime.Month, _energyUse);

                _firstComparison = Helper.GetRelativeRatio(_consumptionByItem.Total, previousData.Total);
                _secondComparison = Helper.GetRelativeRatio(_consumptionByItem.Total, pastData.Total);

                for (int i = 0; i < _consumptionByItem.Consumers.Count; i++)
                {
                    var consumer = _consumptionByItem.Consumers[i];
                    // Only the previous month is checked for an empty consumer list; when it has
                    // no consumers, the previous ratio is computed from a null consumption.
                    var previousConsumer = previousData.Consumers.Count == 0 ? null : previousData.Consumers[i];
                    var pastConsumer = pastData.Consumers[i];

                    _CompareValues.Add(new CompareValue()
                    {
                        Name = consumer.Name,
                        Value = consumer.Consumption,
                        Previous = Helper.GetRelativeRatio(consumer.Consumption, previousConsumer?.Consumption),
                        Past = Helper.GetRelativeRatio(consumer.Consumption, pastConsumer.Consumption)
                    });
                }

                // One point per day of the requested month, so the series has 28 to 31 points;
                // each day's total is read by a separate query for each of the three periods that
                // has that day.
                for (int i = 0; i < DateTime.DaysInMonth(_fromTime.Year, _fromTime.Month); i++)
                {
                    var data = new EnergyConsumptionByItem(_buildingId, _fromTime.Year, _fromTime.Month, _fromTime.AddDays(i).Day, _energyUse);
                    var previousData1 = i < DateTime.DaysInMonth(previousDate.Year, previousDate.Month) ? new EnergyConsumptionByItem(_buildingId, previousDate.Year, previousDate.Month, previousDate.AddDays(i).Day, _energyUse) : null;
                    var pastData1 = i < DateTime.DaysInMonth(pastTime.Year, pastTime.Month) ? new EnergyConsumptionByItem(_buildingId, pastTime.Year, pastTime.Month, pastTime.AddDays(i).Day, _energyUse) : null;

                    string name = Helper.DayToString(_fromTime.AddDays(i).Day);

                    ConsumptionPoints.Add(new DataValue()
                    {
                        Name = name,
                        Value = data?.Total
                    });

                    PreviousPoints.Add(new DataValue()
                    {
                        Name = name,
                        Value = previousData1?.Total
                    });

                    PastPoints.Add(new DataValue()
                    {
                        Name = name,
                        Value = pastData1?.Total
                    });
                }
            }
            else if (_period == SearchPeriod.Yearly) // 년간
            {
                // A yearly view has only one comparison, with the year before: the second
                // comparison is null, Past is never set on any row, and PastPoints gets nothing.
                var previousDate = _fromTime.AddYears(-1);

                _consumptionByItem = new EnergyConsumptionByItem(_buildingId, _fromTime.Year, _energyUse);
                var previousData = new EnergyConsumptionByItem(_buildingId, previousDate.Year, _energyUse);

                _firstComparison = Helper.GetRelativeRatio(_consumptionByItem.Total, previousData.Total);
                _secondComparison = null;

                for (int i = 0; i < _consumptionByItem.Consumers.Count; i++)
                {
                    var consumer = _consumptionByItem.Consumers[i];
                    var previousConsumer = previousData.Consumers[i];

                    _CompareValues.Add(new CompareValue()
                    {
                        Name = consumer.Name,
                        Value = consumer.Consumption,
                        Previous = Helper.GetRelativeRatio(consumer.Consumption, previousConsumer.Consumption),
                    });
                }

                // Twelve points, labelled from _fromTime.AddMonths(i); months are always queried
                // within _fromTime.Year and previousDate.Year.
                for (int i = 0; i < 12; i++)
                {
                    var data = new EnergyConsumptionByItem(_buildingId, _fromTime.Year, _fromTime.AddMonths(i).Month, _energyUse);
                    var previousData1 = new EnergyConsumptionByItem(_buildingId, previousDate.Year, previousDate.AddMonths(i).Month, _energyUse);

                    string name = Helper.MonthToShortString(_fromTime.AddMonths(i));
                    ConsumptionPoints.Add(new DataValue
                    {
                        Name = name,
                        Value = data?.Total
                    });

                    PreviousPoints.Add(new DataValue()
                    {
                        Name = name,
                        Value = previousData1?.Total
                    });
                }
            }
            else
            {
                // A custom range gets only its breakdown and an hourly series; it has no
                // comparison period, so both comparisons are null and Previous and Past stay
                // unset.
                _consumptionByItem = new EnergyConsumptionByItem(_buildingId, _fromTime, _toTime, _energyUse);

                for (int i = 0; i < _consumptionByItem.Consumers.Count; i++)
                {
                    var consumer = _consumptionByItem.Consumers[i];

                    _CompareValues.Add(new CompareValue
                    {
                        Name = consumer.Name,
                        Value = consumer.Consumption,
                    });
                }

                // Hourly steps from _fromTime up to but not including _toTime: a range from
                // midnight to 06:00 gives six points, and an end that is not after the start gives
                // none.
                for (DateTime i = _fromTime; i < _toTime; i = i.AddHours(1))
                {
                    var data = new EnergyConsumptionByItem(_buildingId, i, _energyUse);

                    ConsumptionPoints.Add(new DataValue
                    {
                        Name = Helper.DateTimeToString(i, true),
                        Value = data?.Total
                    });
                }

                _firstComparison = null;
                _secondComparison = null;
            }
        }

        /// <summary>
        /// Fills the same outputs as DataBinding with sample values: fixed headline comparisons,
        /// consumer ratios taken from three default EnergyConsumptionByItem instances, and random
        /// chart points. For each period, the series get the same number of points and the same
        /// labels as the real ones.
        /// </summary>
        private void DemoBinding()
        {
            _consumptionByItem = new EnergyConsumptionByItem();
            EnergyConsumptionByItem previousData = new EnergyConsumptionByItem();
            EnergyConsumptionByItem pastData = new EnergyConsumptionByItem();

            // The headline comparisons are the same in every demonstration, whatever the period.
            _firstComparison = 4.3;
            _secondComparison = -9.7;

            for (int i = 0; i < this._consumptionByItem.Consumers.Count; i++)
            {
                var consumer = this._consumptionByItem.Consumers[i];
                var previousConsumer = previousData.Consumers[i];
                var pastConsumer = pastData.Consumers[i];

                _CompareValues.Add(new CompareValue()
                {
                    Name = consumer.Name,
                    Value = consumer.Consumption,
                    Previous = Helper.GetRelativeRatio(consumer.Consumption, previousConsumer.Consumption),
                    Past = Helper.GetRelativeRatio(consumer.Consumption, pastConsumer.Consumption)
                });
            }

            Random random1 = new Random();
            Random random2 = new Random();
            Random random3 = new Random();
            Random random4 = new Random();

            // time starts at _fromTime; the monthly branch reads its month length from it, and the
            // custom branch advances it hour by hour.
            DateTime time = _fromTime;

            if (_period == SearchPeriod.Daily) // 일
            {
                // NextDouble lies in [0, 1), so each sample lies between zero and its multiplier,
                // for example below 17 for the current day's points.
                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    string name = Helper.TimeToString(Helper.DailyTrendTime(_fromTime, i));

                    ConsumptionPoints.Add(new DataValue
                    {
                        Name = name,
                        Value = random1.NextDouble() * 17
                    });

                    PreviousPoints.Add(new DataValue
                    {
                        Name = name,
                        Value = random1.NextDouble() * 18
                    });

                    PastPoints.Add(new DataValue
                    {
                        Name = name,
                        Value = random1.NextDouble() * 19
                    });
                }
            }
            else if (_period == SearchPeriod.Monthly) // 월
            {
                // Days run from 1 to the length of _fromTime's month, giving as many points as the
                // real monthly view.
                for (int i = 1; i <= DateTime.DaysInMonth(time.Year, time.Month); i++)
                {
                    string name = Helper.DayToString(i);

                    ConsumptionPoints.Add(new DataValue
                    {
                        Name = name,
                        Value = random2.NextDouble() * 11
                    });

                    PreviousPoints.Add(new DataValue
                    {
                        Name = name,
                        Value = random2.NextDouble() * 9
                    });

                    PastPoints.Add(new DataValue
                    {
                        Name = name,
                        Value = random2.NextDouble() * 13
                    });
                }
            }
            else if (_period == SearchPeriod.Yearly) // 년간
            {
                // Months 1 to 12 are labelled by number here, whereas DataBinding labels them from
                // a DateTime.
                for (int i = 1; i <= 12; i++)
                {
                    string name = Helper.MonthToShortString(i);

                    ConsumptionPoints.Add(new DataValue
                    {
                        Name = name,
                        Value = random3.NextDouble() * 21
                    });

                    PreviousPoints.Add(new DataValue
                    {
                        Name = name,
                        Value = random3.NextDouble() * 22
                    });
                }
            }
            else
            {
                // Uses the same end-exclusive hourly stepping as the real custom range, advancing
                // the shared time variable.
                for (; time < _toTime; time = time.AddHours(1))
                {
                    ConsumptionPoints.Add(new DataValue
                    {
                        Name = Helper.DateTimeToString(time, true),
                        Value = random4.NextDouble() * 24
                    });
                }
            }
        }
    }
}
