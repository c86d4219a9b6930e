/*
 * Computes how self-sufficient one building was over a day, a month, a year or a custom hour
 * range, and compares it with earlier periods. The constructor stores the request and fills all
 * results at once, from stored data or, in demonstration mode, from random numbers. CurrentPoints
 * holds the chosen period, PreviousPoints the period just before it and PastPoints the same period
 * a year earlier, each list aligned by index and label with CurrentPoints. Which comparison values
 * and lists are filled depends on the period: a year has no year-earlier series, and a custom
 * range has only the current series.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class EnergyIndependenceRateViewModel
    {
        private Guid _buildingId;
        private SearchPeriod _period;
        private DateTime _fromTime;
        private DateTime _toTime;
        private EnergyIndependence _EnergyIndependence;

        /// <summary>
        /// Only the fields matching the period are set; a Monthly request, for example, leaves the
        /// day and year fields null, so callers must expect null for the others.
        /// </summary>
        private double? _DayOnDay;
        private double? _DayOnLastYear;
        private double? _MonthOnMonth;
        private double? _MonthOnLastYear;
        private double? _YearOnYear;

        public EnergyIndependence EnergyIndependence => _EnergyIndependence;
        public double? DayOnDay => _DayOnDay;
        public double? DayOnLastYear => _DayOnLastYear;
        public double? MonthOnMonth => _MonthOnMonth;
        public double? MonthOnLastYear => _MonthOnLastYear;
        public double? YearOnYear => _YearOnYear;

        /// <summary>
        /// Enumerable.Average over nullable doubles skips null values and returns null when the
        /// list is empty or every value is null, so slots without data do not pull the average
        /// down.
        /// </summary>
        public double? Average => this.CurrentPoints.Average(a => a.Value);
        public double? Difference => this.CurrentPoints.Differnce(d => d.Value);

        /// <summary>
        /// CurrentPoints is filled for every period; PreviousPoints stays empty for a custom range,
        /// and PastPoints stays empty for a year or a custom range.
        /// </summary>
        public List<DataValue> CurrentPoints { get; }
        public List<DataValue> PreviousPoints { get; }
        public List<DataValue> PastPoints { get; }

        public static List<Building> Buildings
        {
            get
            {
                return Core.GetBuildings(true);
            }
        }

        public EnergyIndependenceRateViewModel(Guid buildingId, SearchPeriod period, DateTime fromTime, DateTime toTime)
        {
            this._buildingId = buildingId;
            this._period = period;
            this._fromTime = fromTime;
            this._toTime = toTime;
            this.CurrentPoints = new List<DataValue>();
            this.PreviousPoints = new List<DataValue>();
            this.PastPoints = new List<DataValue>();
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
            // Read once so every EnergyIndependence object and loader call in this pass uses the
            // same setting.
            bool default_display = Program.SettingsManager.Settings.DisplayGenerationInConsumption;
            if (_period == SearchPeriod.Daily)
            {
                // DateTime arithmetic handles month and year boundaries: 1 March gives the last
                // day of February as the previous day, and 29 February moved back a year becomes
                // 28 February.
                DateTime previous_time = _fromTime.AddDays(-1);
                DateTime past_time = _fromTime.AddYears(-1);
                this._EnergyIndependence = new EnergyIndependence(_buildingId, _fromTime.Year, _fromTime.Month, _fromTime.Day, default_display);

                EnergyIndependence previous_EnergyIndependence = new EnergyIndependence(_buildingId, previous_time.Year, previous_time.Month, previous_time.Day, default_display);
                EnergyIndependence past_EnergyIndependence = new EnergyIndependence(_buildingId, past_time.Year, past_time.Month, past_time.Day, default_display);

                // Both comparisons use the whole-day EnergyIndependence ratios, not the slot
                // series built below.
                _DayOnDay = Helper.GetRelativeRatio(_EnergyIndependence.Ratio, previous_EnergyIndependence.Ratio);
                _DayOnLastYear = Helper.GetRelativeRatio(_EnergyIndependence.Ratio, past_EnergyIndependence.Ratio);

                DailyEnergyTrendLoader dailyEnergyTrendLoader = new DailyEnergyTrendLoader(_buildingId, true);
                // The three days are loaded separately and read by slot index, so each result must
                // hold at least 96 entries; a null entry gives a null Value through the ?.
                // operator.
                var current_results = dailyEnergyTrendLoader.LoadIndependence(_fromTime, default_display);
                var previous_ratios = dailyEnergyTrendLoader.LoadIndependence(previous_time, default_display);
                var past_ratios = dailyEnergyTrendLoader.LoadIndependence(past_time, default_display);

                // All three series take their labels from the current day's slot times, so slot i
                // of the previous day and of last year lines up with slot i of the current day.
                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    var time = Helper.DailyTrendTime(_fromTime, i);
                    var current_ratio = current_results[i];
                    var previous_ratio = previous_ratios[i];
                    var past_ratio = past_ratios[i];

                    string name = Helper.TimeToString(time);
                    this.CurrentPoints.Add(new DataValue() { Name = name, Value = current_ratio?.Ratio });
                    this.PreviousPoints.Add(new DataValue() { Name = name, Value = previous_ratio?.Ratio });
                    this.PastPoints.Add(new DataValue() { Name = name, Value = past_ratio?.Ratio});
                }
            }
            else if (_period == SearchPeriod.Monthly)
            {
                DateTime previous_time = _fromTime.AddMonths(-1);
                DateTime past_time = _fromTime.AddYears(-1);
                this._EnergyIndependence = new EnergyIndependence(_buildingId, _fromTime.Year, _fromTime.Month, default_display);

                EnergyIndependence previous_EnergyIndependence = new EnergyIndependence(_buildingId, previous_time.Year, previous_time.Month, default_display);
                EnergyIndependence past_EnergyIndependence = new EnergyIndependence(_buildingId, past_time.Year, past_time.Month, default_display);

                _MonthOnMonth = Helper.GetRelativeRatio(_EnergyIndependence.Ratio, previous_EnergyIndependence.Ratio);
                _MonthOnLastYear = Helper.GetRelativeRatio(_EnergyIndependence.Ratio, past_EnergyIndependence.Ratio);

                // The count comes from the current month, so PreviousPoints and PastPoints get
                // exactly as many entries as CurrentPoints, even when those months have a
                // different length.
                int count = DateTime.DaysInMonth(_fromTime.Year, _fromTime.Month);
                for (int i = 0; i < count; i++)
                {
                    EnergyIndependence current_ratio = new EnergyIndependence(_buildingId, _fromTime.Year, _fromTime.Month, _fromTime.AddDays(i).Day, default_display);
                    // Previous and past days are reached by adding the same offset i to their own
                    // start dates, while keeping the year and month of those starts.
                    EnergyIndependence previous_ratio = i < DateTime.DaysInMonth(previous_time.Year, previous_time.Month) ? new EnergyIndependence(_buildingId, previous_time.Year, previous_time.Month, previous_time.AddDays(i).Day, default_display) : null;
                    EnergyIndependence past_ratio = i < DateTime.DaysInMonth(past_time.Year, past_time.Month) ? new EnergyIndependence(_buildingId, past_time.Year, past_time.Month, past_time.AddDays(i).Day, default_display) : null;

                    string name = Helper.DayToString(_fromTime.AddDays(i).Day);
                    this.CurrentPoints.Add(new DataValue() { Name = name, Value = current_ratio?.Ratio });
                    this.PreviousPoints.Add(new DataValue() { Name = name, Value = previous_ratio?.Ratio });
                    this.PastPoints.Add(new DataValue() { Name = name, Value = past_ratio?.Ratio });
                }
            }
            else if (_period == SearchPeriod.Yearly)
            {
                // A year compares only with the year before, so PastPoints stays empty and the day
                // and month comparison fields stay null here.
                DateTime previous_time = _fromTime.AddYears(-1);
                this._EnergyIndependence = new EnergyIndependence(_buildingId, _fromTime.Year, default_display);

                EnergyIndependence previous_EnergyIndependence = new EnergyIndependence(_buildingId, previous_time.Year, default_display);

                _YearOnYear = Helper.GetRelativeRatio(_EnergyIndependence.Ratio, previous_EnergyIndependence.Ratio);

                int count = 12;
                for (int i = 0; i < count; i++)
                {
                    EnergyIndependence current_ratio = new EnergyIndependence(_buildingId, _fromTime.Year, _fromTime.AddMonths(i).Month, default_display);
                    EnergyIndependence previous_ratio = new EnergyIndependence(_buildingId, previous_time.Year, previous_time.AddMonths(i).Month, default_display);

                    string name = Helper.MonthToShortString(_fromTime.AddMonths(i));
                    this.CurrentPoints.Add(new DataValue() { Name = name, Value = current_ratio?.Ratio });
                    this.PreviousPoints.Add(new DataValue() { Name = name, Value = previous_ratio?.Ratio });
                }
            }
            else
            {
                this._EnergyIndependence = new EnergyIndependence(_buildingId, _fromTime, _toTime, default_display);
                // A custom range gets a total and an hourly series but no comparison; a fractional
                // hour count adds a point for the started hour, and each point is named by its
                // hour's end, so 08:00 to 10:30 gives points named 09:00, 10:00 and 11:00.
                var count = _toTime.Subtract(_fromTime).TotalHours;
                for (int i = 0; i < count; i++)
                {
                    var time = _fromTime.AddHours(i);
                    EnergyIndependence current_ratio = new EnergyIndependence(_buildingId, time, default_display);

                    string name = Helper.DateTimeToString(time.AddHours(1), true);
                    this.CurrentPoints.Add(new DataValue() { Name = name, Value = current_ratio?.Ratio });
                }
            }
        }

        /// <summary>
        /// Fills the same lists as DataBinding does for each period, using NextDouble values in [0,
        /// 1) scaled by a factor per series, so daily current ratios stay below 17; nothing here
        /// sets the comparison fields, so they stay null and only Average and Difference come from
        /// the demo points.
        /// </summary>
        private void DemoBinding()
        {
            // The total uses the parameterless constructor; only the point lists receive random
            // values.
            this._EnergyIndependence = new EnergyIndependence();
            Random random1 = new Random();
            Random random2 = new Random();
            Random random3 = new Random();
            Random random4 = new Random();
            var time = _fromTime;
            if (_period == SearchPeriod.Daily)
            {
                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    string name = Helper.TimeToString(Helper.DailyTrendTime(_fromTime, i));
                    CurrentPoints.Add(new DataValue() { Name = name, Value = random1.NextDouble() * 17 });
                    PreviousPoints.Add(new DataValue() { Name = name, Value = random1.NextDouble() * 18 });
                    PastPoints.Add(new DataValue() { Name = name, Value = random1.NextDouble() * 19 });
                }
            }
            else if (_period == SearchPeriod.Monthly)
            {
                int days = DateTime.DaysInMonth(time.Year, time.Month);
                for (int i = 1; i <= days; i++)
                {
                    string name = Helper.DayToString(i);
                    CurrentPoints.Add(new DataValue() { Name = name, Value = random2.NextDouble() * 26 });
                    PreviousPoints.Add(new DataValue() { Name = name, Value = random2.NextDouble() * 27 });
                    PastPoints.Add(new DataValue() { Name = name, Value = random2.NextDouble() * 28 });
                }
            }
            else if (_period == SearchPeriod.Yearly)
            {
                for (int i = 1; i <= 12; i++)
                {
                    string name = Helper.MonthToShortString(i);
                    CurrentPoints.Add(new DataValue() { Name = name, Value = random3.NextDouble() * 36 });
                    PreviousPoints.Add(new DataValue() { Name = name, Value = random3.NextDouble() * 37 });
                }
            }
            else
            {
                // Each day started before _toTime gets 24 points labelled with hours 1 to 24, so a
                // range that ends part way through a day still gets the full day.
                while (time < _toTime)
                {
                    for (int i = 0; i < 24; i++)
                    {
                        string name = Helper.HourToString(i+1);
                        CurrentPoints.Add(new DataValue() { Name = name, Value = random4.NextDouble() * 17 });
                    }
                    time = time.AddDays(1);
                }
            }
        }
    }
}
