/*
 * Computes an equipment item's uptime for a chosen day, month, year or custom range, compares it
 * with earlier periods, and builds chart series. The constructor stores the equipment and range,
 * then fills the summary properties and point lists from Core queries, or from random numbers when
 * the demonstration setting is on. UptimePoints holds the selected period, PreviousPoints the day,
 * month or year just before it, and PastPoints the same period one year earlier. Points in all
 * three lists share names, so they line up on one axis.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    class EquipmentAnalysisViewModel
    {
        private Guid _EquipmentId;
        private SearchPeriod _Period;
        private DateTime _FromTime;
        private DateTime _ToTime;

        public double? Uptime { get; private set; }
        public int? RunCount { get; private set; }
        /// <summary>
        /// For daily, monthly and yearly searches this is the relative change of Uptime against the
        /// preceding period. For a custom range it holds the average of the hourly points instead.
        /// </summary>
        public double? FirstComparison { get; private set; }
        /// <summary>
        /// Relative change against the same period a year earlier. It is null for yearly searches,
        /// and for a custom range it holds the Differnce of the hourly points.
        /// </summary>
        public double? SecondComparison { get; private set; }

        public List<DataValue> UptimePoints { get; }
        public List<DataValue> PreviousPoints { get; }
        public List<DataValue> PastPoints { get; }

        public EquipmentAnalysisViewModel(Guid equipmentId, SearchPeriod period, DateTime fromTime, DateTime toTime)
        {
            UptimePoints = new List<DataValue>();
            PreviousPoints = new List<DataValue>();
            PastPoints = new List<DataValue>();

            _EquipmentId = equipmentId;
            _Period = period;
            _FromTime = fromTime;
            _ToTime = toTime;

            // Both binding paths write into the lists created above, so the lists must exist
            // before this branch runs.
            if (!Program.SettingsManager.Settings.Demonstration)
                DataBinding();
            else
                DemoBinding();
        }

        public static List<Building> GetBuildings() => Core.GetBuildings(true);
        public static List<Equipment> GetEquipments(Guid buildingId) => Core.GetEquipments(buildingId, true);

        private void DataBinding()
        {
            // previous is the period just before the selected one and past is the same period one
            // year back. Both are derived from _FromTime only.
            DateTime previous, past;

            // Running records in the selected range, counted as EquipmentUptime counts them.
            RunCount = Core.GetEquipmentRecords(_FromTime, _ToTime, _EquipmentId).Count(w => w.Runnig);

            if (_Period == SearchPeriod.Daily)
            {
                // For a selected day of 10 March, previous is 9 March and past is 10 March of the
                // prior year.
                previous = _FromTime.AddDays(-1);
                past = _FromTime.AddYears(-1);

                Uptime = Core.EquipmentUptime(_FromTime.Year, _FromTime.Month, _FromTime.Day, _EquipmentId);
                var previousUptime = Core.EquipmentUptime(previous.Year, previous.Month, previous.Day, _EquipmentId);
                var pastUptime = Core.EquipmentUptime(past.Year, past.Month, past.Day, _EquipmentId);

                FirstComparison = Helper.GetRelativeRatio(Uptime, previousUptime);
                SecondComparison = Helper.GetRelativeRatio(Uptime, pastUptime);

                // Uses 96 quarter-hour slots to cover one day (24 × 4). For all three days, each
                // slot is queried as a 15-minute window starting at the slot time.
                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    var timevalue = Helper.DailyTrendTime(_FromTime, i);
                    var previoustime = Helper.DailyTrendTime(previous, i);
                    var pasttime = Helper.DailyTrendTime(past, i);

                    var uptime = Core.EquipmentUptime(timevalue, timevalue.AddMinutes(Helper.DailyTrendIntervalMinutes), _EquipmentId);
                    var previousvalue = Core.EquipmentUptime(previoustime, previoustime.AddMinutes(Helper.DailyTrendIntervalMinutes), _EquipmentId);
                    var pastvalue = Core.EquipmentUptime(pasttime, pasttime.AddMinutes(Helper.DailyTrendIntervalMinutes), _EquipmentId);

                    // All three series take their labels from the selected day's slot time rather
                    // than their own, so matching slots share one name.
                    var name = Helper.TimeToString(timevalue);
                    UptimePoints.Add(new DataValue() { Name = name, Value = uptime });
                    PreviousPoints.Add(new DataValue() { Name = name, Value = previousvalue });
                    PastPoints.Add(new DataValue() { Name = name, Value = pastvalue });
                }
            }
            else if (_Period == SearchPeriod.Monthly)
            {
                previous = _FromTime.AddMonths(-1);
                past = _FromTime.AddYears(-1);

                Uptime = Core.EquipmentUptime(_FromTime.Year, _FromTime.Month, _EquipmentId);
                var previousUptime = Core.EquipmentUptime(previous.Year, previous.Month, _EquipmentId);
                var pastUptime = Core.EquipmentUptime(past.Year, past.Month, _EquipmentId);

                FirstComparison = Helper.GetRelativeRatio(Uptime, previousUptime);
                SecondComparison = Helper.GetRelativeRatio(Uptime, pastUptime);

                // Produces one point per day of the selected month, for example 29 iterations for
                // February in a leap year. The previous and past series use the same count.
                for (int i = 0; i < DateTime.DaysInMonth(_FromTime.Year, _FromTime.Month); i++)
                {
                    var uptime = Core.EquipmentUptime(_FromTime.Year, _FromTime.Month, _FromTime.AddDays(i).Day, _EquipmentId);
                    var previousvalue = i < DateTime.DaysInMonth(previous.Year, previous.Month) ? Core.EquipmentUptime(previous.Year, previous.Month, previous.AddDays(i).Day, _EquipmentId) : null;
                    var pastvalue = i < DateTime.DaysInMonth(past.Year, past.Month) ? Core.EquipmentUptime(past.Year, past.Month, past.AddDays(i).Day, _EquipmentId) : null;

                    var name = Helper.DayToString(_FromTime.AddDays(i).Day);
                    UptimePoints.Add(new DataValue() { Name = name, Value = uptime });
                    PreviousPoints.Add(new DataValue() { Name = name, Value = previousvalue });
                    PastPoints.Add(new DataValue() { Name = name, Value = pastvalue });
                }
            }
            else if (_Period == SearchPeriod.Yearly)
            {
                previous = _FromTime.AddYears(-1);

                // Uses year totals only, so there is no third reference period and PastPoints
                // stays empty.
                Uptime = Core.EquipmentUptime(_FromTime.Year, _EquipmentId);
                var previousUptime = Core.EquipmentUptime(previous.Year, _EquipmentId);

                FirstComparison = Helper.GetRelativeRatio(Uptime, previousUptime);
                SecondComparison = null;

                // Produces twelve monthly points. Starting from a January _FromTime, i from 0 to
                // 11 gives months 1 through 12 of the selected year and of the year before.
                for (int i = 0; i < 12; i++)
                {
                    var uptime = Core.EquipmentUptime(_FromTime.Year, _FromTime.AddMonths(i).Month, _EquipmentId);
                    var previousvalue = Core.EquipmentUptime(previous.Year, previous.AddMonths(i).Month, _EquipmentId);

                    var name = Helper.MonthToShortString(_FromTime.AddMonths(i));
                    UptimePoints.Add(new DataValue() { Name = name, Value = uptime });
                    PreviousPoints.Add(new DataValue() { Name = name, Value = previousvalue });
                }
            }
            else
            {
                // For a custom range: uptime over the whole range plus one point per hour, with no
                // previous or past series.
                Uptime = Core.EquipmentUptime(_FromTime, _ToTime, _EquipmentId);
                // The loop runs while i is below the fractional hour count. A range from 00:00 to
                // 03:00 gives i = 0, 1, 2, and a 2.5-hour range also yields three points.
                for (int i = 0; i < _ToTime.Subtract(_FromTime).TotalHours; i++)
                {
                    var time = _FromTime.AddHours(i);
                    var uptime = Core.EquipmentUptime(time, _EquipmentId);
                    // Each hourly point is labelled with its end time, so the hour starting at
                    // 00:00 appears as 01:00.
                    var name = Helper.DateTimeToString(time.AddHours(1), true);
                    UptimePoints.Add(new DataValue() { Name = name, Value = uptime });
                }

                FirstComparison = UptimePoints.Average(a => a.Value);
                SecondComparison = UptimePoints.Differnce(a => a.Value);
            }
        }

        private void DemoBinding()
        {
            Random r1 = new Random();
            Random r2 = new Random();
            Random r3 = new Random();
            Random r4 = new Random();
            Random r5 = new Random();

            // Demo values: uptime in [0, 100), run count in [0, 96), and comparison figures below
            // 14 and 15.
            Uptime = r1.NextDouble() * 100;
            RunCount = r1.Next(0, 96);
            FirstComparison = r1.NextDouble() * 14;
            SecondComparison = r1.NextDouble() * 15;

            var time = _FromTime;
            if (_Period == SearchPeriod.Daily)
            {
                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    var name = Helper.TimeToString(Helper.DailyTrendTime(_FromTime, i));
                    // Random.Next's upper bound is exclusive, so sample values range from 0 to 98.
                    UptimePoints.Add(new DataValue() { Name = name, Value = r2.Next(0, 99) });
                    PreviousPoints.Add(new DataValue() { Name = name, Value = r2.Next(0, 99) });
                    PastPoints.Add(new DataValue() { Name = name, Value = r2.Next(0, 99) });
                }
            }
            else if (_Period == SearchPeriod.Monthly)
            {
                var daysCount = DateTime.DaysInMonth(time.Year, time.Month);
                for (int i = 1; i <= daysCount; i++)
                {
                    // Monthly demo labels use day numbers from 1 to the month's length rather than
                    // dates derived from _FromTime.
                    var name = Helper.DayToString(i);
                    UptimePoints.Add(new DataValue() { Name = name, Value = r3.Next(0, 99) });
                    PreviousPoints.Add(new DataValue() { Name = name, Value = r3.Next(0, 99) });
                    PastPoints.Add(new DataValue() { Name = name, Value = r3.Next(0, 99) });
                }
            }
            else if (_Period == SearchPeriod.Yearly)
            {
                for (int i = 1; i <= 12; i++)
                {
                    var name = Helper.MonthToShortString(i);
                    UptimePoints.Add(new DataValue() { Name = name, Value = r4.Next(0, 99) });
                    PreviousPoints.Add(new DataValue() { Name = name, Value = r4.Next(0, 99) });
                    PastPoints.Add(new DataValue() { Name = name, Value = r4.Next(0, 99) });
                }
            }
            else
            {
                // Adds 24 hourly points per day, starting at _FromTime and stepping one day at a
                // time while before _ToTime. A 36-hour range therefore produces two days, which is
                // 48 points per series.
                while (time < _ToTime)
                {
                    for (int i = 0; i < 24; i++)
                    {
                        // Labels run from 1 to 24, so each demo day repeats the same hour names.
                        var name = Helper.HourToString(i + 1);
                        UptimePoints.Add(new DataValue() { Name = name, Value = r5.Next(0, 99) });
                        PreviousPoints.Add(new DataValue() { Name = name, Value = r5.Next(0, 99) });
                        PastPoints.Add(new DataValue() { Name = name, Value = r5.Next(0, 99) });
                    }

                    time = time.AddDays(1);
                }
            }
        }
    }
}
