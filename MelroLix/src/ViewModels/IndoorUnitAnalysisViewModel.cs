/*
 * Analyses one air-conditioner indoor unit over a day, a month or a year. It produces a headline
 * consumption, comparisons with the previous period and with a year earlier, and matching series
 * of unit status points and consumption points. The constructor loads the unit and resolves its
 * meter name and unit label, then fills everything once through the live or the demonstration
 * path. Every consumption lookup goes through the GetConsumption overloads. These read from the
 * unit's power meter when it has one and otherwise from its gas meter, so the chosen meter also
 * decides whether values are in kWh or cubic metres.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;

namespace MelroLix.ViewModels
{
    class IndoorUnitAnalysisViewModel
    {
        Guid _indoorUnitId;
        SearchPeriod _period;
        DateTime _fromTime;
        DateTime _toTime;
        IndoorUnit _indoorUnit;
        string _meterName;
        string _unit;
        double? _energyConsumption;
        /// <summary>
        /// _firstComparison is against the previous day, month or year. _secondComparison is
        /// against the same day or month a year earlier, and stays null for yearly searches and in
        /// demonstration mode.
        /// </summary>
        double? _firstComparison;
        double? _secondComparison;

        public IndoorUnit IndoorUnit { get { return _indoorUnit; } }
        public string MeterName { get { return _meterName; } }
        public string Unit { get { return _unit; } }
        public double? EnergyConsumption { get { return _energyConsumption; } }
        public double? FirstComparison { get { return _firstComparison; } }
        public double? SecondComparison { get { return _secondComparison; } }

        /// <summary>
        /// Both lists get one entry per time slot, in the same order and with the same Name, so a
        /// chart can pair them by index: 96 entries for Daily, the month's day count for Monthly
        /// and 12 for Yearly.
        /// </summary>
        public List<IndoorUnitPoint> IndoorUnitPoints { get; }
        public List<DataValue> ConsumptionPoints { get; }

        public IndoorUnitAnalysisViewModel(Guid indoorUnitId, SearchPeriod period, DateTime fromTime, DateTime toTime)
        {
            this.IndoorUnitPoints = new List<IndoorUnitPoint>();
            this.ConsumptionPoints = new List<DataValue>();

            _indoorUnitId = indoorUnitId;
            _period = period;
            _fromTime = fromTime;
            _toTime = toTime;
            _indoorUnit = MelroLix.ZeroEnergy.Core.GetIndoorUnit(_indoorUnitId, true);
            // GetMeterName also sets _unit, and nothing else does, so it must run before anything
            // reads Unit.
            _meterName = GetMeterName();

            if (Program.SettingsManager.Settings.Demonstration == false)
            {
                DataBinding();
            }
            else
            {
                DemoBinding();
            }

        }

        /// <summary>
        /// These lookups are static so callers can list buildings and a building's indoor units
        /// without constructing a view model.
        /// </summary>
        public static List<Building> GetBuildings()
        {
            return MelroLix.ZeroEnergy.Core.GetBuildings(true);
        }

        public static List<IndoorUnit> GetIndoorUnits(Guid buildingId)
        {
            return MelroLix.ZeroEnergy.Core.GetIndoorUnits(buildingId, true);
        }

        /// <summary>
        /// A power meter takes precedence: when a unit has both meter ids, only the power meter is
        /// named and kWh is used. With neither id set, the name is empty and _unit stays null.
        /// </summary>
        private string GetMeterName()
        {
            if (_indoorUnit.PowerMeterId != null)
            {
                _unit = "kWh";
                return MelroLix.ZeroEnergy.Core.GetPowerMeter((Guid)_indoorUnit.PowerMeterId, true).PowerMeterName;
            }

            if (_indoorUnit.GasMeterId != null)
            {
                _unit = "㎥";
                return MelroLix.ZeroEnergy.Core.GetGasMeter((Guid)_indoorUnit.GasMeterId, true).GasMeterName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Each overload follows the same precedence as GetMeterName, power meter before gas meter,
        /// and returns null for a unit with no meter; callers store that null as a missing value.
        /// </summary>
        private double? GetConsumption(DateTime time)
        {
            if (_indoorUnit.PowerMeterId != null)
                return MelroLix.ZeroEnergy.Core.PowerConsumption(time, (Guid)_indoorUnit.PowerMeterId);

            if (_indoorUnit.GasMeterId != null)
                return MelroLix.ZeroEnergy.Core.GasConsumption(time, (Guid)_indoorUnit.GasMeterId);

            return null;
        }

        private double? GetConsumption(DateTime fromTime, DateTime toTime)
        {
            if (_indoorUnit.PowerMeterId != null)
                return MelroLix.ZeroEnergy.Core.PowerConsumption(fromTime, toTime, (Guid)_indoorUnit.PowerMeterId);

            if (_indoorUnit.GasMeterId != null)
                return MelroLix.ZeroEnergy.Core.GasConsumption(fromTime, toTime, (Guid)_indoorUnit.GasMeterId);

            return null;
        }

        private double? GetConsumption(int year, int month, int day)
        {
            if (_indoorUnit.PowerMeterId != null)
                return MelroLix.ZeroEnergy.Core.PowerConsumption(year, month, day, (Guid)_indoorUnit.PowerMeterId);

            if (_indoorUnit.GasMeterId != null)
                return MelroLix.ZeroEnergy.Core.GasConsumption(year, month, day, (Guid)_indoorUnit.GasMeterId);

            return null;
        }

        private double? GetConsumption(int year, int month)
        {
            if (_indoorUnit.PowerMeterId != null)
                return MelroLix.ZeroEnergy.Core.PowerConsumption(year, month, (Guid)_indoorUnit.PowerMeterId);

            if (_indoorUnit.GasMeterId != null)
                return MelroLix.ZeroEnergy.Core.GasConsumption(year, month, (Guid)_indoorUnit.GasMeterId);

            return null;
        }

        private double? GetConsumption(int year)
        {
            if (_indoorUnit.PowerMeterId != null)
                return MelroLix.ZeroEnergy.Core.PowerConsumption(year, (Guid)_indoorUnit.PowerMeterId);

            if (_indoorUnit.GasMeterId != null)
                return MelroLix.ZeroEnergy.Core.GasConsumption(year, (Guid)_indoorUnit.GasMeterId);

            return null;
        }

        void DataBinding()
        {

            /* Daily: 하루치 검색 (15분 단위 - HH:mm) */

            if (_period == SearchPeriod.Daily)
            {
                // yesterday feeds the first comparison, and second, the same day one year back,
                // feeds the second; AddYears maps a leap day to the 28th.
                var yesterday = _fromTime.AddDays(-1);
                var second = (_fromTime.AddYears(-1));
                _energyConsumption = GetConsumption(_fromTime.Year, _fromTime.Month, _fromTime.Day);

                var firstConsumption = GetConsumption(yesterday.Year, yesterday.Month, yesterday.Day);
                var secondConsumption = GetConsumption(second.Year, second.Month, second.Day);

                // Both ratios pass the current consumption as the first argument and the reference
                // period's consumption as the second.
                _firstComparison = Helper.GetRelativeRatio(_energyConsumption, firstConsumption);
                _secondComparison = Helper.GetRelativeRatio(_energyConsumption, secondConsumption);

                // 96 slots cover 24 hours at 15 minutes each; Helper.DailyTrendTime supplies the
                // start of slot i from _fromTime.
                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    DateTime targetTime = Helper.DailyTrendTime(_fromTime, i);
                    DateTime nextTime = targetTime.AddMinutes(Helper.DailyTrendIntervalMinutes);
                    // Status is queried up to one second before the next slot starts, while
                    // consumption gets the full range from targetTime to nextTime.
                    var status = MelroLix.ZeroEnergy.Core.IndoorUnitStatus(_indoorUnitId, targetTime, nextTime.AddSeconds(-1));
                    var consumption = GetConsumption(targetTime, nextTime);
                    var value = Helper.TimeToString(targetTime);

                    // status?. leaves every field null when the slot has no status, so the point
                    // is still added and the series keeps its length.
                    this.IndoorUnitPoints.Add(new IndoorUnitPoint()
                    {
                        Name = value,
                        Temperature = status?.Temperature,
                        DesiredTemperature = status?.DesiredTemperature,
                        WindControl = status?.WindControl,
                        OperationMode = status?.OperationMode,
                        Running = status?.Running
                    });

                    this.ConsumptionPoints.Add(new DataValue() { Name = value, Value = consumption });
                }
            }

            /* Monthly: 한달치 검색 (1일 단위 - dd일) */

            else if (_period == SearchPeriod.Monthly)
            {
                // lastMonth and second give the previous month and the same month a year earlier;
                // AddMonths(-1) from January moves into December of the previous year.
                var lastMonth = _fromTime.AddMonths(-1);
                var second = (_fromTime.AddYears(-1));
                _energyConsumption = GetConsumption(_fromTime.Year, _fromTime.Month);

                var firstConsumption = GetConsumption(lastMonth.Year, lastMonth.Month);
                var secondConsumption = GetConsumption(second.Year, second.Month);

                _firstComparison = Helper.GetRelativeRatio(_energyConsumption, firstConsumption);
                _secondComparison = Helper.GetRelativeRatio(_energyConsumption, secondConsumption);

                // The day count comes from _fromTime's month, so February gives 28 or 29 points.
                int daysInMonth = DateTime.DaysInMonth(_fromTime.Year, _fromTime.Month);
                for (int i = 0; i < daysInMonth; i++)
                {
                    // Year and month stay fixed at _fromTime's, while the day comes from
                    // _fromTime.AddDays(i). With _fromTime on the 1st, i from 0 to daysInMonth - 1
                    // gives days 1 through the month's last day.
                    var status = MelroLix.ZeroEnergy.Core.IndoorUnitStatus(_indoorUnitId, _fromTime.Year, _fromTime.Month, _fromTime.AddDays(i).Day);
                    var consumption = GetConsumption(_fromTime.Year, _fromTime.Month, _fromTime.AddDays(i).Day);
                    var name = Helper.DayToString(_fromTime.AddDays(i).Day);

                    this.IndoorUnitPoints.Add(new IndoorUnitPoint()
                    {
                        Name = name,
                        Temperature = status?.Temperature,
                        DesiredTemperature = status?.DesiredTemperature,
                        WindControl = status?.WindControl,
                        OperationMode = status?.OperationMode,
                        Running = status?.Running
                    });

                    this.ConsumptionPoints.Add(new DataValue() { Name = name, Value = consumption });
                }

            }

            /* Yearly: 1년치 검색 (월 단위 - MM일) */

            else if (_period == SearchPeriod.Yearly)
            {
                var lastYear = _fromTime.AddYears(-1);
                _energyConsumption = GetConsumption(_fromTime.Year);

                var firstConsumption = GetConsumption(lastYear.Year);

                _firstComparison = Helper.GetRelativeRatio(_energyConsumption, firstConsumption);
                // A yearly search has only the previous-year comparison, so the second comparison
                // is cleared.
                _secondComparison = null;

                // Twelve months are counted from _fromTime. If it is not January, the window
                // crosses into the next year, and each point uses targetMonth's own year.
                for (int i = 0; i < 12; i++)
                {
                    var targetMonth = _fromTime.AddMonths(i);
                    var status = MelroLix.ZeroEnergy.Core.IndoorUnitStatus(_indoorUnitId, targetMonth.Year, targetMonth.Month);
                    var consumption = GetConsumption(targetMonth.Year, targetMonth.Month);
                    var name = Helper.MonthToShortString(targetMonth);

                    this.IndoorUnitPoints.Add(new IndoorUnitPoint()
                    {
                        Name = name,
                        Temperature = status?.Temperature,
                        DesiredTemperature = status?.DesiredTemperature,
                        WindControl = status?.WindControl,
                        OperationMode = status?.OperationMode,
                        Running = status?.Running
                    });

                    this.ConsumptionPoints.Add(new DataValue() { Name = name, Value = consumption });
                }
            }

        }

        /// <summary>
        /// Generates random values for the selected period. The comparisons are never set, so they
        /// stay null.
        /// </summary>
        private void DemoBinding()
        {
            var random = new Random();
            var random1 = new Random();
            var random2 = new Random();
            var random3 = new Random();

            // Headline consumption falls in [0, 47); dt is used only for the Monthly day count.
            _energyConsumption = random.NextDouble() * 47;
            DateTime dt = _fromTime;

            if (_period == SearchPeriod.Daily)
            {
                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    var generated = Helper.TimeToString(Helper.DailyTrendTime(_fromTime, i));
                    // Next(0, 9) returns 0 to 8, so values 5 to 8 mark the unit as running, four
                    // chances in nine.
                    var running = random1.Next(0, 9) > 4;

                    // Ranges are: temperature [0, 13), desired temperature 18 to 27, wind control
                    // 0 to 4, operation mode 0 to 5, consumption [0, 14).
                    this.IndoorUnitPoints.Add(new IndoorUnitPoint()
                    {
                        Name = generated,
                        Temperature = random1.NextDouble() * 13.0,
                        DesiredTemperature = random1.Next(18, 28),
                        WindControl = random1.Next(0, 5),
                        OperationMode = random1.Next(0, 6),
                        Running = running
                    });

                    this.ConsumptionPoints.Add(new DataValue() { Name = generated, Value = random1.NextDouble() * 14 });

                }
            }

            else if (_period == SearchPeriod.Monthly)
            {
                int daysInMonth = DateTime.DaysInMonth(dt.Year, dt.Month);

                // Demonstration days are numbered 1 to daysInMonth directly rather than through
                // _fromTime.AddDays as in the live path.
                for (int i = 1; i <= daysInMonth; i++)
                {
                    var generated = Helper.DayToString(i);
                    var running = random.Next(0, 9) > 4;

                    this.IndoorUnitPoints.Add(new IndoorUnitPoint()
                    {
                        Name = generated,
                        Temperature = random2.NextDouble() * 13.0,
                        DesiredTemperature = random2.Next(18, 28),
                        WindControl = random2.Next(0, 5),
                        OperationMode = random2.Next(0, 6),
                        Running = running
                    });

                    this.ConsumptionPoints.Add(new DataValue() { Name = generated, Value = random2.NextDouble() * 14 });

                }

            }

            else if (_period == SearchPeriod.Yearly)
            {
                // Months are labelled 1 to 12 and always start at January, whereas the live path
                // starts at _fromTime's month.
                for (int i = 1; i <= 12; i++)
                {
                    var generated = Helper.MonthToShortString(i);
                    var running = random.Next(0, 9) > 4;

                    this.IndoorUnitPoints.Add(new IndoorUnitPoint()
                    {
                        Name = generated,
                        Temperature = random3.NextDouble() * 13.0,
                        DesiredTemperature = random3.Next(18, 28),
                        WindControl = random3.Next(0, 5),
                        OperationMode = random3.Next(0, 6),
                        Running = running
                    });

                    this.ConsumptionPoints.Add(new DataValue() { Name = generated, Value = random3.NextDouble() * 14 });
                }
            }

        }

    }

}
