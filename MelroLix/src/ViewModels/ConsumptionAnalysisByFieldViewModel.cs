/*
 * Gathers one building's energy figures for a chosen period and exposes them as read-only
 * properties for display. The constructor stores the query, then fills every field and list once,
 * through either the stored-data path or the random demo path, chosen by the Demonstration
 * setting. The data path reads totals from EnergyConsumption for the period and for earlier
 * comparison periods, and turns each pair into a relative ratio with Helper.GetRelativeRatio. It
 * also builds four series for carbon emissions, toe, per-area and per-person use that always share
 * one count and one set of labels. Nothing is recomputed after construction, so a new query needs
 * a new instance.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class ConsumptionAnalysisByFieldViewModel
    {
        /// <summary>
        /// _period picks the branch in both binding methods; _toTime is read only when the period
        /// is none of Hourly, Monthly or Yearly.
        /// </summary>
        private Guid _buildingId;
        private SearchPeriod _period;
        private DateTime _fromTime;
        private DateTime _toTime;
        /// <summary>
        /// For each measure the plain field holds the current total. The FirstComparison field
        /// holds the ratio against the earlier period, and the SecondComparison field holds the
        /// ratio against the same period a year back. For a free date range they instead hold the
        /// series average and the Differnce result.
        /// </summary>
        private double? _carbonEmissions;
        private double? _ceFirstComparison;
        private double? _ceSecondComparison;
        private double? _toe;
        private double? _toeFirstComparison;
        private double? _toeSecondComparison;
        private double? _perUnitArea;
        private double? _puFirstComparison;
        private double? _puSecondComparison;
        private double? _perPerson;
        private double? _ppFirstComparison;
        private double? _ppSecondComparison;
        /// <summary>
        /// Copied from the building, and set to 0 when the building is not found.
        /// </summary>
        private double _grossFloorArea;
        private int _people;

        public double? CarbonEmissions => _carbonEmissions;
        public double? CarbonEmissionsOnPrevious => _ceFirstComparison;
        public double? CarbonEmissionsOnPast => _ceSecondComparison;
        public double? Toe => _toe;
        public double? ToeOnPrevious => _toeFirstComparison;
        public double? ToeOnPast => _toeSecondComparison;
        public double? PerUnitArea => _perUnitArea;
        public double? PerUnitAreaOnPrevious => _puFirstComparison;
        public double? PerUnitAreaOnPast => _puSecondComparison;
        public double? PerPerson => _perPerson;
        public double? PerPersonOnPrevious => _ppFirstComparison;
        public double? PerPersonOnPast => _ppSecondComparison;
        public double GrossFloorArea => _grossFloorArea;
        public int People => _people;
        /// <summary>
        /// The four series are appended in step, so any index refers to the same label in all of
        /// them.
        /// </summary>
        public List<DataValue> PerUnitAreaPoints { get; }
        public List<DataValue> PerPersonPoints { get; }
        public List<DataValue> CarbonEmissionsPoints { get; }
        public List<DataValue> ToePoints { get; }
        /// <summary>
        /// Each read makes a new call to Core.GetBuildings; being static, it can be read before any
        /// instance exists.
        /// </summary>
        public static List<Building> Buildings => Core.GetBuildings(true);

        /// <summary>
        /// The lists are created before binding because both binding paths only append to them.
        /// </summary>
        public ConsumptionAnalysisByFieldViewModel(Guid buildingId, SearchPeriod period, DateTime fromTime, DateTime toTime)
        {
            PerUnitAreaPoints = new List<DataValue>();
            PerPersonPoints = new List<DataValue>();
            CarbonEmissionsPoints = new List<DataValue>();
            ToePoints = new List<DataValue>();
            _buildingId = buildingId;
            _period = period;
            _fromTime = fromTime;
            _toTime = toTime;

            // Demo mode never touches stored data; it fills fixed totals and random series
            // instead.
            if (!Program.SettingsManager.Settings.Demonstration) DataBinding();
            else DemoBinding();
        }

        /// <summary>
        /// Each fixed-period branch ends with return, so the code after them runs only for a free
        /// date range.
        /// </summary>
        private void DataBinding()
        {
            // When the building is missing, area and people stay 0 and the Hourly per-area and
            // per-person points become null. The other periods take these values from
            // EnergyConsumption instead.
            Building building = Core.GetBuilding(_buildingId, true);
            bool includeGenerated = Program.SettingsManager.Settings.DisplayGenerationInConsumption;

            if (building != null)
            {
                _grossFloorArea = building.TotalFloorArea;
                _people = building.People;
            }
            else
            {
                _grossFloorArea = 0;
                _people = 0;
            }

            // Hourly covers a single day, compared with the day before and with the same day a
            // year earlier; a start of 10 May compares with 9 May and with 10 May of the prior
            // year.
            if (_period == SearchPeriod.Daily)
            {
                DateTime previousTime = _fromTime.AddDays(-1);
                DateTime pastTime = _fromTime.AddYears(-1);
                EnergyConsumption consumption = new EnergyConsumption(_buildingId, _fromTime.Year, _fromTime.Month, _fromTime.Day, includeGenerated);
                EnergyConsumption previous = new EnergyConsumption(_buildingId, previousTime.Year, previousTime.Month, previousTime.Day, includeGenerated);
                EnergyConsumption past = new EnergyConsumption(_buildingId, pastTime.Year, pastTime.Month, pastTime.Day, includeGenerated);
                _carbonEmissions = consumption.CarbonEmissions;
                _ceFirstComparison = Helper.GetRelativeRatio(consumption.CarbonEmissions, previous.CarbonEmissions);
                _ceSecondComparison = Helper.GetRelativeRatio(consumption.CarbonEmissions, past.CarbonEmissions);
                _toe = consumption.Toe;
                _toeFirstComparison = Helper.GetRelativeRatio(consumption.Toe, previous.Toe);
                _toeSecondComparison = Helper.GetRelativeRatio(consumption.Toe, past.Toe);
                _perUnitArea = consumption.PerUnitArea;
                _puFirstComparison = Helper.GetRelativeRatio(consumption.PerUnitArea, previous.PerUnitArea);
                _puSecondComparison = Helper.GetRelativeRatio(consumption.PerUnitArea, past.PerUnitArea);
                _perPerson = consumption.PerPerson;
                _ppFirstComparison = Helper.GetRelativeRatio(consumption.PerPerson, previous.PerPerson);
                _ppSecondComparison = Helper.GetRelativeRatio(consumption.PerPerson, past.PerPerson);

                // The loader's result is read at indexes 0 to 95. DailyTrendTime turns each index
                // into the time used for its label.
                DailyEnergyTrendLoader trendLoader = new DailyEnergyTrendLoader(_buildingId, includeGenerated);
                var result = trendLoader.Load(_fromTime);
                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    var trendTime = Helper.DailyTrendTime(_fromTime, i);
                    var temp = result[i];
                    // Per-area and per-person points are derived here from the slot Total, with a
                    // missing Total counted as 0; a Total of 50 over a floor area of 2,000 gives
                    // 0.025.
                    double? unitAreaValue = building == null ? default(double?) : temp.Total.GetValueOrDefault() / building.TotalFloorArea;
                    double? peopleValue = building == null ? default(double?) : temp.Total.GetValueOrDefault() / building.People;
                    var name = Helper.TimeToString(trendTime);
                    PerUnitAreaPoints.Add(new DataValue { Name = name, Value = unitAreaValue });
                    PerPersonPoints.Add(new DataValue { Name = name, Value = peopleValue });
                    CarbonEmissionsPoints.Add(new DataValue { Name = name, Value = temp?.CarbonEmissions });
                    ToePoints.Add(new DataValue { Name = name, Value = temp?.Toe });
                }
                return;
            }
            // Monthly compares with the previous month and with the same month a year earlier.
            if (_period == SearchPeriod.Monthly)
            {
                DateTime previousTime = _fromTime.AddMonths(-1);
                DateTime pastTime = _fromTime.AddYears(-1);
                EnergyConsumption consumption = new EnergyConsumption(_buildingId, _fromTime.Year, _fromTime.Month, includeGenerated);
                EnergyConsumption previous = new EnergyConsumption(_buildingId, previousTime.Year, previousTime.Month, includeGenerated);
                EnergyConsumption past = new EnergyConsumption(_buildingId, pastTime.Year, pastTime.Month, includeGenerated);
                _carbonEmissions = consumption.CarbonEmissions;
                _ceFirstComparison = Helper.GetRelativeRatio(consumption.CarbonEmissions, previous.CarbonEmissions);
                _ceSecondComparison = Helper.GetRelativeRatio(consumption.CarbonEmissions, past.CarbonEmissions);
                _toe = consumption.Toe;
                _toeFirstComparison = Helper.GetRelativeRatio(consumption.Toe, previous.Toe);
                _toeSecondComparison = Helper.GetRelativeRatio(consumption.Toe, past.Toe);
                _perUnitArea = consumption.PerUnitArea;
                _puFirstComparison = Helper.GetRelativeRatio(consumption.PerUnitArea, previous.PerUnitArea);
                _puSecondComparison = Helper.GetRelativeRatio(consumption.PerUnitArea, past.PerUnitArea);
                _perPerson = consumption.PerPerson;
                _ppFirstComparison = Helper.GetRelativeRatio(consumption.PerPerson, previous.PerPerson);
                _ppSecondComparison = Helper.GetRelativeRatio(consumption.PerPerson, past.PerPerson);
                int monthDaysCount = DateTime.DaysInMonth(_fromTime.Year, _fromTime.Month);
                // There is one point per day of _fromTime's month. The day comes from
                // _fromTime.AddDays(i) while the year and month stay fixed, so a start on the 1st
                // of a 30-day month yields days 1 to 30.
                for (int i = 0; i < monthDaysCount; i++)
                {
                    var temp = new EnergyConsumption(_buildingId, _fromTime.Year, _fromTime.Month, _fromTime.AddDays(i).Day, includeGenerated);
                    var name = Helper.DayToString(_fromTime.AddDays(i).Day);
                    PerUnitAreaPoints.Add(new DataValue { Name = name, Value = temp?.PerUnitArea });
                    PerPersonPoints.Add(new DataValue { Name = name, Value = temp?.PerPerson });
                    CarbonEmissionsPoints.Add(new DataValue { Name = name, Value = temp?.CarbonEmissions });
                    ToePoints.Add(new DataValue { Name = name, Value = temp?.Toe });
                }
                return;
            }
            // Yearly has only a previous-year comparison, so every second comparison is set to
            // null.
            if (_period == SearchPeriod.Yearly)
            {
                DateTime previousTime = _fromTime.AddYears(-1);
                EnergyConsumption consumption = new EnergyConsumption(_buildingId, _fromTime.Year, includeGenerated);
                EnergyConsumption previous = new EnergyConsumption(_buildingId, previousTime.Year, includeGenerated);
                _carbonEmissions = consumption.CarbonEmissions;
                _ceFirstComparison = Helper.GetRelativeRatio(consumption.CarbonEmissions, previous.CarbonEmissions);
                _ceSecondComparison = null;
                _toe = consumption.Toe;
                _toeFirstComparison = Helper.GetRelativeRatio(consumption.Toe, previous.Toe);
                _toeSecondComparison = null;
                _perUnitArea = consumption.PerUnitArea;
                _puFirstComparison = Helper.GetRelativeRatio(consumption.PerUnitArea, previous.PerUnitArea);
                _puSecondComparison = null;
                _perPerson = consumption.PerPerson;
                _ppFirstComparison = Helper.GetRelativeRatio(consumption.PerPerson, previous.PerPerson);
                _ppSecondComparison = null;
                // Twelve monthly points are built with the year fixed at _fromTime.Year; a January
                // start gives months 1 to 12 in order.
                for (int i = 0; i < 12; i++)
                {
                    var temp = new EnergyConsumption(_buildingId, _fromTime.Year, _fromTime.AddMonths(i).Month, includeGenerated);
                    var name = Helper.MonthToShortString(_fromTime.AddMonths(i));
                    PerUnitAreaPoints.Add(new DataValue { Name = name, Value = temp?.PerUnitArea });
                    PerPersonPoints.Add(new DataValue { Name = name, Value = temp?.PerPerson });
                    CarbonEmissionsPoints.Add(new DataValue { Name = name, Value = temp?.CarbonEmissions });
                    ToePoints.Add(new DataValue { Name = name, Value = temp?.Toe });
                }
                return;
            }

            // Any other period is a free range. Its totals come from one range query, and there is
            // no earlier period to compare with.
            var consumptionInRange = new EnergyConsumption(_buildingId, _fromTime, _toTime, includeGenerated);
            _carbonEmissions = consumptionInRange.CarbonEmissions;
            _toe = consumptionInRange.Toe;
            _perUnitArea = consumptionInRange.PerUnitArea;
            _perPerson = consumptionInRange.PerPerson;
            // TotalHours is fractional and the loop runs while i is below it, so a partial hour
            // still adds a point: a range of 2.5 hours gives points for i = 0, 1 and 2.
            var totalHours = _toTime.Subtract(_fromTime).TotalHours;
            for (int i = 0; i < totalHours; i++)
            {
                var time = _fromTime.AddHours(i);
                var temp = new EnergyConsumption(_buildingId, time, includeGenerated);
                // Each point is named for the end of its hour, so the hour starting at 00:00
                // carries the 01:00 label.
                var name = Helper.DateTimeToString(time.AddHours(1), true);
                PerUnitAreaPoints.Add(new DataValue { Name = name, Value = temp?.PerUnitArea });
                PerPersonPoints.Add(new DataValue { Name = name, Value = temp?.PerPerson });
                CarbonEmissionsPoints.Add(new DataValue { Name = name, Value = temp?.CarbonEmissions });
                ToePoints.Add(new DataValue { Name = name, Value = temp?.Toe });
            }
            // These values run only after the series are complete, because the average and the
            // Differnce result are taken over the filled hourly points rather than over another
            // period.
            _ceFirstComparison = CarbonEmissionsPoints.Average(a => a.Value);
            _ceSecondComparison = CarbonEmissionsPoints.Differnce(a => a.Value);
            _toeFirstComparison = ToePoints.Average(a => a.Value);
            _toeSecondComparison = ToePoints.Differnce(a => a.Value);
            _puFirstComparison = PerUnitAreaPoints.Average(a => a.Value);
            _puSecondComparison = PerUnitAreaPoints.Differnce(a => a.Value);
            _ppFirstComparison = PerPersonPoints.Average(a => a.Value);
            _ppSecondComparison = PerPersonPoints.Differnce(a => a.Value);
        }

        /// <summary>
        /// Totals are fixed numbers here and no comparison field is ever set, so all comparisons
        /// stay null in demo mode. GrossFloorArea and People stay 0 as well.
        /// </summary>
        private void DemoBinding()
        {
            _carbonEmissions = 4.2;
            _toe = 0.3;
            _perUnitArea = 0.032;
            _perPerson = 0.9;
            Random rd = new Random();
            Random rd2 = new Random();
            Random rd3 = new Random();
            Random rd4 = new Random();

            DateTime dateTotal = _fromTime;
            // Series lengths and labels follow the same pattern as DataBinding for each period.
            if (_period == SearchPeriod.Daily)
            {
                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    var name = Helper.TimeToString(Helper.DailyTrendTime(_fromTime, i));
                    PerUnitAreaPoints.Add(new DataValue { Name = name, Value = rd.NextDouble() * 26 });
                    PerPersonPoints.Add(new DataValue { Name = name, Value = rd.NextDouble() * 27 });
                    CarbonEmissionsPoints.Add(new DataValue { Name = name, Value = rd.NextDouble() * 28 });
                    ToePoints.Add(new DataValue { Name = name, Value = rd.NextDouble() * 28 });
                }
            }
            else if (_period == SearchPeriod.Monthly)
            {
                int maxDays = DateTime.DaysInMonth(dateTotal.Year, dateTotal.Month);
                // Days run from 1 to the length of _fromTime's month, for example 29 for February
                // in a leap year.
                for (int i = 1; i <= maxDays; i++)
                {
                    var name = Helper.DayToString(i);
                    PerUnitAreaPoints.Add(new DataValue { Name = name, Value = rd2.NextDouble() * 33 });
                    PerPersonPoints.Add(new DataValue { Name = name, Value = rd2.NextDouble() * 34 });
                    CarbonEmissionsPoints.Add(new DataValue { Name = name, Value = rd2.NextDouble() * 35 });
                    ToePoints.Add(new DataValue { Name = name, Value = rd2.NextDouble() * 36 });
                }
            }
            else if (_period == SearchPeriod.Yearly)
            {
                for (int i = 1; i <= 12; i++)
                {
                    var name = Helper.MonthToShortString(i);
                    PerUnitAreaPoints.Add(new DataValue { Name = name, Value = rd3.NextDouble() * 39 });
                    PerPersonPoints.Add(new DataValue { Name = name, Value = rd3.NextDouble() * 40 });
                    CarbonEmissionsPoints.Add(new DataValue { Name = name, Value = rd3.NextDouble() * 41 });
                    ToePoints.Add(new DataValue { Name = name, Value = rd3.NextDouble() * 42 });
                }
            }
            else
            {
                // A free range adds 24 hourly points per day and steps a day at a time while
                // dateTotal is before _toTime. A 36-hour range therefore passes twice and gives 48
                // points per series.
                while (dateTotal < _toTime)
                {
                    for (int i = 0; i < 24; i++)
                    {
                        // Labels are hours 1 to 24, and the same 24 labels repeat for every day.
                        var name = Helper.HourToString(i + 1);
                        PerUnitAreaPoints.Add(new DataValue { Name = name, Value = rd4.NextDouble() * 44 });
                        PerPersonPoints.Add(new DataValue { Name = name, Value = rd4.NextDouble() * 45 });
                        CarbonEmissionsPoints.Add(new DataValue { Name = name, Value = rd4.NextDouble() * 46 });
                        ToePoints.Add(new DataValue { Name = name, Value = rd4.NextDouble() * 47 });
                    }
                    dateTotal = dateTotal.AddDays(1);
                }
            }
        }
    }
}
