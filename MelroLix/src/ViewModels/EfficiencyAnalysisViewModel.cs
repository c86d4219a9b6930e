/*
 * Computes efficiency figures for one analyzer over a chosen period and turns them into chart
 * series. All the work happens in the constructor. It stores the analyzer, period and range, then
 * either DataBinding builds EfficiencyAnalysis objects or, when the Demonstration setting is on,
 * DemoBinding fills the same three series with random values. The three series get one shared
 * label per point, so EfficiencyPoints, InputEnergyPoints and OutputEnergyPoints always have equal
 * length and matching order. To see another period or newer data, a new instance is needed.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class EfficiencyAnalysisViewModel
    {
        /// <summary>
        /// The constructor sets these inputs before either binding method runs, and both methods
        /// read them instead of taking parameters.
        /// </summary>
        private Guid _EfficiencyAnalyzerId;
        private SearchPeriod _Period;
        private DateTime _FromTime;
        private DateTime _ToTime;

        /// <summary>
        /// Results: the analysis of the whole period plus two relative figures whose meaning
        /// depends on the period; either figure can stay null.
        /// </summary>
        private EfficiencyAnalysis _EfficiencyAnalysis;
        private double? _FirstComparison;
        private double? _SecondComparison;

        public EfficiencyAnalysis EfficiencyAnalysis => _EfficiencyAnalysis;
        public double? FirstComparison => _FirstComparison;
        public double? SecondComparison => _SecondComparison;
        public List<DataValue> EfficiencyPoints { get; }
        public List<DataValue> InputEnergyPoints { get; }
        public List<DataValue> OutputEnergyPoints { get; }
        /// <summary>
        /// Core.GetBuildings is called again on every access, because the property is
        /// expression-bodied.
        /// </summary>
        public static List<Building> Buildings => Core.GetBuildings(true);

        public EfficiencyAnalysisViewModel(Guid efficiencyAnalyzerId, SearchPeriod period, DateTime fromTime, DateTime toTime)
        {
            EfficiencyPoints = new List<DataValue>();
            InputEnergyPoints = new List<DataValue>();
            OutputEnergyPoints = new List<DataValue>();
            _EfficiencyAnalyzerId = efficiencyAnalyzerId;
            _Period = period;
            _FromTime = fromTime;
            _ToTime = toTime;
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
            // Both factors are read once and passed unchanged to every EfficiencyAnalysis built
            // below.
            double powerTcvToCalorie = Program.SettingsManager.Settings.PowerTcvToCalorie;
            double gasTcvToCalorie = Program.SettingsManager.Settings.GasTcvToCalore;
            if (_Period == SearchPeriod.Daily)
            {
                // The daily view compares the day with the day before and with the same date a
                // year earlier; a leap-day start gives the 28th as the year-earlier date, because
                // AddYears clamps to the last valid day.
                DateTime prevDay = _FromTime.AddDays(-1);
                DateTime prevYear = _FromTime.AddYears(-1);
                _EfficiencyAnalysis = new EfficiencyAnalysis(_EfficiencyAnalyzerId, _FromTime.Year, _FromTime.Month, _FromTime.Day, powerTcvToCalorie, gasTcvToCalorie);
                EfficiencyAnalysis preEfficiencyAnalysis  = new EfficiencyAnalysis(_EfficiencyAnalyzerId, prevDay.Year, prevDay.Month, prevDay.Day, powerTcvToCalorie, gasTcvToCalorie);
                EfficiencyAnalysis prevEfficiencyAnalysis = new EfficiencyAnalysis(_EfficiencyAnalyzerId, prevYear.Year, prevYear.Month, prevYear.Day, powerTcvToCalorie, gasTcvToCalorie);
                // FirstComparison is measured against the previous day and SecondComparison
                // against the year-earlier day, both through Helper.GetRelativeRatio.
                _FirstComparison = Helper.GetRelativeRatio(_EfficiencyAnalysis.Efficiency, preEfficiencyAnalysis.Efficiency);
                _SecondComparison = Helper.GetRelativeRatio(_EfficiencyAnalysis.Efficiency, prevEfficiencyAnalysis.Efficiency);
                // There are 96 points because 96 windows of 15 minutes cover 24 hours; each point
                // covers its start time up to 15 minutes later.
                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    var time = Helper.DailyTrendTime(_FromTime, i);
                    var eff = new EfficiencyAnalysis(_EfficiencyAnalyzerId, time, time.AddMinutes(Helper.DailyTrendIntervalMinutes), powerTcvToCalorie, gasTcvToCalorie);
                    var name = Helper.TimeToString(time);
                    EfficiencyPoints.Add(new DataValue() { Name = name, Value = eff?.Efficiency });
                    InputEnergyPoints.Add(new DataValue() { Name = name, Value = eff?.TotalInputCalories });
                    OutputEnergyPoints.Add(new DataValue() { Name = name, Value = eff?.TotalOutputCalories });
                }
            }
            else if (_Period == SearchPeriod.Monthly)
            {
                DateTime prevMonth = _FromTime.AddMonths(-1);
                DateTime prevYear = _FromTime.AddYears(-1);
                // The monthly view compares with the previous month and with the same month a year
                // earlier; AddMonths(-1) from a January date steps back into December of the year
                // before.
                _EfficiencyAnalysis = new EfficiencyAnalysis(_EfficiencyAnalyzerId, _FromTime.Year, _FromTime.Month, powerTcvToCalorie, gasTcvToCalorie);
                EfficiencyAnalysis preEfficiencyAnalysis  = new EfficiencyAnalysis(_EfficiencyAnalyzerId, prevMonth.Year, prevMonth.Month, powerTcvToCalorie, gasTcvToCalorie);
                EfficiencyAnalysis prevEfficiencyAnalysis = new EfficiencyAnalysis(_EfficiencyAnalyzerId, prevYear.Year, prevYear.Month, powerTcvToCalorie, gasTcvToCalorie);
                _FirstComparison = Helper.GetRelativeRatio(_EfficiencyAnalysis.Efficiency, preEfficiencyAnalysis.Efficiency);
                _SecondComparison = Helper.GetRelativeRatio(_EfficiencyAnalysis.Efficiency, prevEfficiencyAnalysis.Efficiency);
                // One point per calendar day of the month of _FromTime, for example 29 for a
                // leap-year February and 31 for March.
                int days = DateTime.DaysInMonth(_FromTime.Year, _FromTime.Month);
                for (int i = 0; i < days; i++)
                {
                    var eff = new EfficiencyAnalysis(_EfficiencyAnalyzerId, _FromTime.Year, _FromTime.Month, _FromTime.AddDays(i).Day, powerTcvToCalorie, gasTcvToCalorie);
                    var name = Helper.DayToString(_FromTime.AddDays(i).Day);
                    EfficiencyPoints.Add(new DataValue() { Name = name, Value = eff?.Efficiency });
                    InputEnergyPoints.Add(new DataValue() { Name = name, Value = eff?.TotalInputCalories });
                    OutputEnergyPoints.Add(new DataValue() { Name = name, Value = eff?.TotalOutputCalories });
                }
            }
            else if (_Period == SearchPeriod.Yearly)
            {
                // The yearly view has only one comparison, against the previous year, so
                // SecondComparison is set to null.
                DateTime prevYear = _FromTime.AddYears(-1);
                _EfficiencyAnalysis = new EfficiencyAnalysis(_EfficiencyAnalyzerId, _FromTime.Year, powerTcvToCalorie, gasTcvToCalorie);
                EfficiencyAnalysis prevEfficiencyAnalysis = new EfficiencyAnalysis(_EfficiencyAnalyzerId, prevYear.Year, powerTcvToCalorie, gasTcvToCalorie);
                _FirstComparison = Helper.GetRelativeRatio(_EfficiencyAnalysis.Efficiency, prevEfficiencyAnalysis.Efficiency);
                _SecondComparison = null;
                // Twelve monthly points, each computed for the year of _FromTime and labeled with
                // the short month name.
                for (int i = 0; i < 12; i++)
                {
                    DateTime time = _FromTime.AddMonths(i);
                    var eff = new EfficiencyAnalysis(_EfficiencyAnalyzerId, _FromTime.Year, time.Month, powerTcvToCalorie, gasTcvToCalorie);
                    var name = Helper.MonthToShortString(time);
                    EfficiencyPoints.Add(new DataValue() { Name = name, Value = eff?.Efficiency });
                    InputEnergyPoints.Add(new DataValue() { Name = name, Value = eff?.TotalInputCalories });
                    OutputEnergyPoints.Add(new DataValue() { Name = name, Value = eff?.TotalOutputCalories });
                }
            }
            else
            {
                // Any other period is treated as a free range: the whole range is analyzed once,
                // then each hour on its own.
                _EfficiencyAnalysis = new EfficiencyAnalysis(_EfficiencyAnalyzerId, _FromTime, _ToTime, powerTcvToCalorie, gasTcvToCalorie);
                // TotalHours can be fractional and the loop runs while i is below it, so a partial
                // last hour gets its own point; for example, 49.5 hours gives 50 points, with i
                // from 0 to 49.
                double hours = _ToTime.Subtract(_FromTime).TotalHours;
                for (int i = 0; i < hours; i++)
                {
                    var time = _FromTime.AddHours(i);
                    var eff = new EfficiencyAnalysis(_EfficiencyAnalyzerId, time, powerTcvToCalorie, gasTcvToCalorie);
                    // Each label carries the hour's end, so the hour that starts at 13:00 is
                    // labeled with 14:00 of that day.
                    var name = Helper.DateTimeToString(time.AddHours(1),true);
                    EfficiencyPoints.Add(new DataValue() { Name = name, Value = eff?.Efficiency });
                    InputEnergyPoints.Add(new DataValue() { Name = name, Value = eff?.TotalInputCalories });
                    OutputEnergyPoints.Add(new DataValue() { Name = name, Value = eff?.TotalOutputCalories });
                }
                // Average over nullable values skips nulls and gives null when every point is null
                // or there are none; in this branch FirstComparison is that average, not a ratio.
                _FirstComparison = EfficiencyPoints.Average(a => a.Value);
                _SecondComparison = EfficiencyPoints.Differnce(a => a.Value);
            }
        }

        private void DemoBinding()
        {
            double powerTcvToCalorie = Program.SettingsManager.Settings.PowerTcvToCalorie;
            double gasTcvToCalorie   = Program.SettingsManager.Settings.GasNcvToCalorie;
            // Demo mode builds the analysis from the analyzer id and the factors only, and never
            // sets the comparisons, so both stay null.
            _EfficiencyAnalysis = new EfficiencyAnalysis(_EfficiencyAnalyzerId, powerTcvToCalorie, gasTcvToCalorie);
            Random dailyDemoRandom   = new Random();
            Random monthlyDemoRandom = new Random();
            Random yearlyDemoRandom  = new Random();
            Random hourlyDemoRandom  = new Random();
            DateTime time = _FromTime;
            if (_Period == SearchPeriod.Daily)
            {
                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    var name = Helper.TimeToString(Helper.DailyTrendTime(_FromTime, i));
                    // Values fall in [0, 27) because NextDouble returns at least 0 and less than
                    // 1; the other series and periods use similar ranges.
                    EfficiencyPoints.Add(new DataValue() { Name = name, Value = dailyDemoRandom.NextDouble() * 27 });
                    InputEnergyPoints.Add(new DataValue() { Name = name, Value = dailyDemoRandom.NextDouble() * 15 });
                    OutputEnergyPoints.Add(new DataValue() { Name = name, Value = dailyDemoRandom.NextDouble() * 16 });
                }
            }
            else if (_Period == SearchPeriod.Monthly)
            {
                // The labels run from 1 to the month's length for the month of _FromTime, whatever
                // its day.
                int days = DateTime.DaysInMonth(time.Year, time.Month);
                for (int i = 1; i <= days; i++)
                {
                    var name = Helper.DayToString(i);
                    EfficiencyPoints.Add(new DataValue() { Name = name, Value = monthlyDemoRandom.NextDouble() * 26 });
                    InputEnergyPoints.Add(new DataValue() { Name = name, Value = monthlyDemoRandom.NextDouble() * 14 });
                    OutputEnergyPoints.Add(new DataValue() { Name = name, Value = monthlyDemoRandom.NextDouble() * 15 });
                }
            }
            else if (_Period == SearchPeriod.Yearly)
            {
                for (int i = 1; i <= 12; i++)
                {
                    var name = Helper.MonthToShortString(i);
                    EfficiencyPoints.Add(new DataValue() { Name = name, Value = yearlyDemoRandom.NextDouble() * 25 });
                    InputEnergyPoints.Add(new DataValue() { Name = name, Value = yearlyDemoRandom.NextDouble() * 13 });
                    OutputEnergyPoints.Add(new DataValue() { Name = name, Value = yearlyDemoRandom.NextDouble() * 14 });
                }
            }
            else
            {
                // Adds one block of 24 hourly labels for each started day: from 00:00 on day one
                // to 12:00 on day two gives two blocks and 48 points, because the check runs
                // before each whole-day step.
                while (time < _ToTime)
                {
                    for (int i = 0; i < 24; i++)
                    {
                        var name = Helper.HourToString(i + 1);
                        EfficiencyPoints.Add(new DataValue() { Name = name, Value = hourlyDemoRandom.NextDouble() * 24 });
                        InputEnergyPoints.Add(new DataValue() { Name = name, Value = hourlyDemoRandom.NextDouble() * 12 });
                        OutputEnergyPoints.Add(new DataValue() { Name = name, Value = hourlyDemoRandom.NextDouble() * 13 });
                    }
                    time = time.AddDays(1);
                }
            }
        }

        /// <summary>
        /// Static, so it can be called without running the constructor's queries.
        /// </summary>
        public static List<EfficiencyAnalyzer> GetEfficiencyAnalyzers(Guid buildingId)
        {
            return Core.GetEfficiencyAnalyzers(buildingId);
        }
    }
}
