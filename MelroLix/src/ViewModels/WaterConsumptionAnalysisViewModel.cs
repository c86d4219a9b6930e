/*
 * Builds the water-use figures for the analysis charts, either for a whole building or for a
 * single meter. The public constructors pick demo or real data from the Demonstration setting. The
 * real path gathers day, month and year totals for the selected date, one day back, one month back
 * and one year back. It turns these totals into change ratios and fills six point lists: the day
 * trend from DailyWaterTrendLoader, then per-day and per-month totals. The demo path fills the
 * same lists with random values and leaves the ratios null. Every field is set once during
 * construction and is read-only afterwards.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using MelroLix.ZeroEnergy;

namespace MelroLix.ViewModels
{
    public class WaterConsumptionAnalysisViewModel
    {
        /// <summary>
        /// Set only by the building constructor; the meter overload of DataBinding takes its id as
        /// a parameter instead.
        /// </summary>
        private Guid _buildingId;
        /// <summary>
        /// The anchor date: the current day, month and year are all taken from it, and every
        /// earlier period is derived by stepping back from it.
        /// </summary>
        private DateTime _fromTime;

        private WaterConsumption _ThisDayConsumption;
        private WaterConsumption _ThisMonthConsumption;
        private WaterConsumption _ThisYearConsumption;

        public WaterConsumption ThisDayConsumption => _ThisDayConsumption;
        public WaterConsumption ThisMonthConsumption => _ThisMonthConsumption;
        public WaterConsumption ThisYearConsumption => _ThisYearConsumption;

        /// <summary>
        /// Filled only by the two DataBinding overloads. DemoBinding never sets them, so in demo
        /// mode all five stay null.
        /// </summary>
        private double? _DayOnDay;
        private double? _DayOnLastYear;
        private double? _MonthOnMonth;
        private double? _MonthOnLastYear;
        private double? _YearOnYear;

        public double? DayOnDay => _DayOnDay;
        public double? DayOnLastYear => _DayOnLastYear;
        public double? MonthOnMonth => _MonthOnMonth;
        public double? MonthOnLastYear => _MonthOnLastYear;
        public double? YearOnYear => _YearOnYear;

        /// <summary>
        /// Paired series share the same labels: the day pair uses the anchor date's time slots, the
        /// month pair uses day numbers and the year pair uses month names.
        /// </summary>
        public List<DataValue> ThisDayPoints { get; }
        public List<DataValue> LastDayPoints { get; }

        public List<DataValue> ThisMonthPoints { get; }
        public List<DataValue> LastMonthPoints { get; }

        public List<DataValue> ThisYearPoints { get; }
        public List<DataValue> LastYearPoints { get; }

        /// <summary>
        /// Each read calls Core.GetBuildings again and returns a fresh list, the same as the static
        /// GetBuildings method.
        /// </summary>
        public static List<Building> Buildings => Core.GetBuildings(true);

        /// <summary>
        /// Creates the six lists before either binding runs, because both binding paths only add to
        /// them.
        /// </summary>
        private WaterConsumptionAnalysisViewModel(DateTime fromTime)
        {
            ThisDayPoints = new List<DataValue>();
            LastDayPoints = new List<DataValue>();

            ThisMonthPoints = new List<DataValue>();
            LastMonthPoints = new List<DataValue>();

            ThisYearPoints = new List<DataValue>();
            LastYearPoints = new List<DataValue>();

            _fromTime = fromTime;
        }

        /// <summary>
        /// Stores the building id before DataBinding runs, because the parameterless overload reads
        /// it from the field.
        /// </summary>
        public WaterConsumptionAnalysisViewModel(Guid buildingId, DateTime fromTime)
            : this(fromTime)
        {
            _buildingId = buildingId;
            if (Program.SettingsManager.Settings.Demonstration)
                DemoBinding();
            else
                DataBinding();
        }

        /// <summary>
        /// Takes the date first so that its signature differs from the building constructor, which
        /// takes the same two types in the opposite order.
        /// </summary>
        public WaterConsumptionAnalysisViewModel(DateTime fromTime, Guid meterId)
            : this(fromTime)
        {
            if (Program.SettingsManager.Settings.Demonstration)
                DemoBinding();
            else
                DataBinding(meterId);
        }

        public static List<Building> GetBuildings()
        {
            return Core.GetBuildings(true);
        }

        public static List<WaterMeter> GetWaterMeters(Guid buildingId)
        {
            return Core.GetWaterMeters(buildingId, true);
        }

        private void DataBinding()
        {
            // Only selected parts of each derived date are used: all of toTime, Year and Month of
            // fromTimeMonth, and Year, Month and Day of toTimeYear. AddMonths clamps the day, so
            // the 31st steps back to the last day of a 30-day month, which does not matter because
            // only the month is read.
            DateTime toTime = _fromTime.AddDays(-1);
            DateTime fromTimeMonth = _fromTime.AddMonths(-1);
            DateTime toTimeYear = _fromTime.AddYears(-1);

            // This Time
            _ThisDayConsumption = new WaterConsumption(_buildingId, _fromTime.Year, _fromTime.Month, _fromTime.Day);
            WaterConsumption dayLastDayConsumption = new WaterConsumption(_buildingId, toTime.Year, toTime.Month, toTime.Day);
            // On a leap day, AddYears(-1) lands on the 28th of the same month, so the
            // same-day-last-year comparison uses that day.
            WaterConsumption dayLastYearConsumption = new WaterConsumption(_buildingId, toTimeYear.Year, toTimeYear.Month, toTimeYear.Day);

            _ThisMonthConsumption = new WaterConsumption(_buildingId, _fromTime.Year, _fromTime.Month);
            WaterConsumption monthLastMonthConsumption = new WaterConsumption(_buildingId, fromTimeMonth.Year, fromTimeMonth.Month);
            WaterConsumption monthLastYearConsumption = new WaterConsumption(_buildingId, toTimeYear.Year, toTimeYear.Month);

            _ThisYearConsumption = new WaterConsumption(_buildingId, _fromTime.Year);
            WaterConsumption yearLastYearConsumption = new WaterConsumption(_buildingId, toTimeYear.Year);

            // 증감비
            _DayOnDay = Helper.GetRelativeRatio(_ThisDayConsumption.Total, dayLastDayConsumption.Total);
            _DayOnLastYear = Helper.GetRelativeRatio(_ThisDayConsumption.Total, dayLastYearConsumption.Total);

            _MonthOnMonth = Helper.GetRelativeRatio(_ThisMonthConsumption.Total, monthLastMonthConsumption.Total);
            _MonthOnLastYear = Helper.GetRelativeRatio(_ThisMonthConsumption.Total, monthLastYearConsumption.Total);

            _YearOnYear = Helper.GetRelativeRatio(_ThisYearConsumption.Total, yearLastYearConsumption.Total);

            // 추이 그래프
            DailyWaterTrendLoader thisDayLoader = new DailyWaterTrendLoader(_buildingId);
            var thisDayWaterConsumptions = thisDayLoader.Load(_fromTime);
            var lastDayWaterConsumptions = thisDayLoader.Load(toTime);
            // Reads indexes 0 to 95 from both loaded collections, so Load must return at least 96
            // entries or the indexer throws. A null entry yields a null Value, which shows as a
            // gap in that series.
            for (int n = 0; n < Helper.DailyTrendPointCount; n++)
            {
                DateTime time = Helper.DailyTrendTime(_fromTime, n);
                WaterConsumption thisDayWaterConsumption = thisDayWaterConsumptions[n];
                WaterConsumption lastDayWaterConsumption = lastDayWaterConsumptions[n];
                // The label comes from the anchor date's slot, so the previous day's values are
                // plotted against the same times of day as the current day.
                string timeText = Helper.TimeToString(time);
                ThisDayPoints.Add(new DataValue() { Name = timeText, Value = thisDayWaterConsumption?.Total });
                LastDayPoints.Add(new DataValue() { Name = timeText, Value = lastDayWaterConsumption?.Total });
            }

            int days;
            // Builds one WaterConsumption per calendar day, so a 31-day month creates 31 day-level
            // objects in this loop.
            days = DateTime.DaysInMonth(_fromTime.Year, _fromTime.Month);
            for (int n = 0; n < days; n++)
            {
                WaterConsumption thisMonthWaterConsumption = new WaterConsumption(_buildingId, _fromTime.Year, _fromTime.Month, n + 1);
                string dayText = Helper.DayToString(n + 1);
                ThisMonthPoints.Add(new DataValue() { Name = dayText, Value = thisMonthWaterConsumption?.Total });
            }

            // The length comes from the previous month itself, so the two month series can differ
            // in length, for example 31 points against 30, or against 28 or 29 for February.
            days = DateTime.DaysInMonth(fromTimeMonth.Year, fromTimeMonth.Month);
            for (int n = 0; n < days; n++)
            {
                WaterConsumption lastMonthWaterConsumption = new WaterConsumption(_buildingId, fromTimeMonth.Year, fromTimeMonth.Month, n + 1);
                string dayText = Helper.DayToString(n + 1);
                LastMonthPoints.Add(new DataValue() { Name = dayText, Value = lastMonthWaterConsumption?.Total });
            }

            // Both year series always get 12 points, one per month, whether or not that month has
            // any data yet.
            for (int n = 0; n < 12; n++)
            {
                WaterConsumption thisYearWaterConsumption = new WaterConsumption(_buildingId, _fromTime.Year, n + 1);
                WaterConsumption lastYearWaterConsumption = new WaterConsumption(_buildingId, toTimeYear.Year, n + 1);
                string monthText = Helper.MonthToShortString(n + 1);
                ThisYearPoints.Add(new DataValue() { Name = monthText, Value = thisYearWaterConsumption?.Total });
                LastYearPoints.Add(new DataValue() { Name = monthText, Value = lastYearWaterConsumption?.Total });
            }
        }

        /// <summary>
        /// Performs the same steps as the building overload, except that every WaterConsumption and
        /// the trend loader are also scoped to meterId.
        /// </summary>
        private void DataBinding(Guid meterId)
        {
            // These three dates play the roles of toTime, fromTimeMonth and toTimeYear in the
            // building overload, with the same clamping behaviour.
            DateTime lastDay = _fromTime.AddDays(-1);
            DateTime lastMonth = _fromTime.AddMonths(-1);
            DateTime lastYear = _fromTime.AddYears(-1);

            // This Time
            _ThisDayConsumption = new WaterConsumption(_buildingId, meterId, _fromTime.Year, _fromTime.Month, _fromTime.Day);
            WaterConsumption dayLastDayConsumption = new WaterConsumption(_buildingId, meterId, lastDay.Year, lastDay.Month, lastDay.Day);
            WaterConsumption dayLastYearConsumption = new WaterConsumption(_buildingId, meterId, lastYear.Year, lastYear.Month, lastYear.Day);

            _ThisMonthConsumption = new WaterConsumption(_buildingId, meterId, _fromTime.Year, _fromTime.Month);
            WaterConsumption monthLastMonthConsumption = new WaterConsumption(_buildingId, meterId, lastMonth.Year, lastMonth.Month);
            WaterConsumption monthLastYearConsumption = new WaterConsumption(_buildingId, meterId, lastYear.Year, lastYear.Month);

            _ThisYearConsumption = new WaterConsumption(_buildingId, meterId, _fromTime.Year);
            WaterConsumption yearLastYearConsumption = new WaterConsumption(_buildingId, meterId, lastYear.Year);

            // 증감비
            _DayOnDay = Helper.GetRelativeRatio(_ThisDayConsumption.Total, dayLastDayConsumption.Total);
            _DayOnLastYear = Helper.GetRelativeRatio(_ThisDayConsumption.Total, dayLastYearConsumption.Total);

            _MonthOnMonth = Helper.GetRelativeRatio(_ThisMonthConsumption.Total, monthLastMonthConsumption.Total);
            _MonthOnLastYear = Helper.GetRelativeRatio(_ThisMonthConsumption.Total, monthLastYearConsumption.Total);

            _YearOnYear = Helper.GetRelativeRatio(_ThisYearConsumption.Total, yearLastYearConsumption.Total);

            // 추이 그래프
            DailyWaterTrendLoader thisDayLoader = new DailyWaterTrendLoader(_buildingId, meterId);
            var thisDayWaterConsumptions = thisDayLoader.Load(_fromTime);
            var lastDayWaterConsumptions = thisDayLoader.Load(lastDay);
            // The same 96-slot contract applies as in the building overload: both collections from
            // Load must have at least 96 entries.
            for (int n = 0; n < Helper.DailyTrendPointCount; n++)
            {
                DateTime time = Helper.DailyTrendTime(_fromTime, n);
                WaterConsumption thisDayWaterConsumption = thisDayWaterConsumptions[n];
                WaterConsumption lastDayWaterConsumption = lastDayWaterConsumptions[n];
                string timeText = Helper.TimeToString(time);
                ThisDayPoints.Add(new DataValue() { Name = timeText, Value = thisDayWaterConsumption?.Total });
                LastDayPoints.Add(new DataValue() { Name = timeText, Value = lastDayWaterConsumption?.Total });
            }

            int days;
            days = DateTime.DaysInMonth(_fromTime.Year, _fromTime.Month);
            for (int n = 0; n < days; n++)
            {
                WaterConsumption thisMonthWaterConsumption = new WaterConsumption(_buildingId, meterId, _fromTime.Year, _fromTime.Month, n + 1);
                string dayText = Helper.DayToString(n + 1);
                ThisMonthPoints.Add(new DataValue() { Name = dayText, Value = thisMonthWaterConsumption?.Total });
            }

            days = DateTime.DaysInMonth(lastMonth.Year, lastMonth.Month);
            for (int n = 0; n < days; n++)
            {
                WaterConsumption lastMonthWaterConsumption = new WaterConsumption(_buildingId, meterId, lastMonth.Year, lastMonth.Month, n + 1);
                string dayText = Helper.DayToString(n + 1);
                LastMonthPoints.Add(new DataValue() { Name = dayText, Value = lastMonthWaterConsumption?.Total });
            }

            for (int n = 0; n < 12; n++)
            {
                WaterConsumption thisYearWaterConsumption = new WaterConsumption(_buildingId, meterId, _fromTime.Year, n + 1);
                WaterConsumption lastYearWaterConsumption = new WaterConsumption(_buildingId, meterId, lastYear.Year, n + 1);
                string monthText = Helper.MonthToShortString(n + 1);
                ThisYearPoints.Add(new DataValue() { Name = monthText, Value = thisYearWaterConsumption?.Total });
                LastYearPoints.Add(new DataValue() { Name = monthText, Value = lastYearWaterConsumption?.Total });
            }
        }

        /// <summary>
        /// The three totals are built with the parameterless WaterConsumption constructor. The
        /// ratios are not touched, and no database or loader is called.
        /// </summary>
        private void DemoBinding()
        {
            _ThisDayConsumption = new WaterConsumption();
            Thread.Sleep(1);

            _ThisMonthConsumption = new WaterConsumption();
            Thread.Sleep(1);

            _ThisYearConsumption = new WaterConsumption();

            var r = new Random();
            DateTime time = _fromTime;
            // The demo month day count comes from the anchor month and is used for both month
            // series. Both therefore have the same length, unlike the real path.
            int lastDay = DateTime.DaysInMonth(time.Year, time.Month);

            for (int n = 0; n < Helper.DailyTrendPointCount; n++)
            {
                DateTime t = Helper.DailyTrendTime(_fromTime, n);
                var timeText = Helper.TimeToString(t);
                // The multipliers 17 to 22 set each series' range: NextDouble is in [0, 1), so
                // this series lies in [0, 17) and the next in [0, 18).
                ThisDayPoints.Add(new DataValue() { Name = timeText, Value = r.NextDouble() * 17 });
                LastDayPoints.Add(new DataValue() { Name = timeText, Value = r.NextDouble() * 18 });
            }

            for (int n = 1; n <= lastDay; n++)
            {
                ThisMonthPoints.Add(new DataValue() { Name = Helper.DayToString(n), Value = r.NextDouble() * 19 });
                LastMonthPoints.Add(new DataValue() { Name = Helper.DayToString(n), Value = r.NextDouble() * 20 });
            }

            for (int n = 1; n <= 12; n++)
            {
                ThisYearPoints.Add(new DataValue() { Name = Helper.MonthToShortString(n), Value = r.NextDouble() * 21 });
                LastYearPoints.Add(new DataValue() { Name = Helper.MonthToShortString(n), Value = r.NextDouble() * 22 });
            }
        }
    }
}
