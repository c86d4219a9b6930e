/*
 * Extension checks on a DateTime's clock fields for quarter-hour sampling, plus a helper that
 * truncates to the minute. None of them reads the date.
 */
using System;

namespace MelroLix
{
    public static class DateTimeExt
    {
        /// <summary>
        /// True at 00:00 with any seconds, so 00:00:59 also counts.
        /// </summary>
        public static bool IsFirstTimeInDay(this DateTime d)
        {
            if (d.Hour.Equals(0))
            {
                if(d.Minute.Equals(0))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True at 23:45 with any seconds, the day's last quarter-hour slot.
        /// </summary>
        public static bool IsLastTimeInDay(this DateTime d)
        {
            if (d.Hour.Equals(23))
            {
                if (d.Minute.Equals(45))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Ignores the hour and milliseconds, so 14:00:00 and 03:00:00.500 both return true.
        /// </summary>
        public static bool IsOnTime(this DateTime d)
        {
            if (d.Minute.Equals(0))
            {
                if(d.Second.Equals(0))
                {
                    return true;
                }
            }

            return false;
        }

        public static bool IsZeroSeconds(this DateTime d)
        {
            if (d.Second.Equals(0))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Seconds are ignored, so 10:15:40 returns true.
        /// </summary>
        public static bool IsQuarterOfHours(this DateTime d)
        {
            if (d.Minute.Equals(00) ||
                    d.Minute.Equals(15) ||
                    d.Minute.Equals(30) ||
                    d.Minute.Equals(45))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Keeps the minute and drops seconds and milliseconds, so 10:17:42 becomes 10:17:00. The
        /// result's Kind is Unspecified.
        /// </summary>
        public static DateTime TruncateToMinute(this DateTime d)
        {
            return new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, 0);
        }

        /// <summary>
        /// Turns a search period into a half-open range: the day, month or year holding from, or
        /// from to to inclusive for Period.
        /// </summary>
        public static void GetSearchRange(this SearchPeriod period, DateTime from, DateTime to, out DateTime fromTime, out DateTime toTime)
        {
            from = from.Date;
            switch (period)
            {
                case SearchPeriod.Daily:
                    fromTime = from;
                    toTime = from.AddDays(1);
                    break;
                case SearchPeriod.Monthly:
                    fromTime = new DateTime(from.Year, from.Month, 1);
                    toTime = fromTime.AddMonths(1);
                    break;
                case SearchPeriod.Yearly:
                    fromTime = new DateTime(from.Year, 1, 1);
                    toTime = fromTime.AddYears(1);
                    break;
                default:
                    fromTime = from;
                    toTime = to.Date.AddDays(1);
                    break;
            }
        }
    }
}
