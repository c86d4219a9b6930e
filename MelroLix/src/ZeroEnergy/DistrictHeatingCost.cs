/*
 * Builds a list of cost rows, one per meter per calendar-month slice of a date range, then totals
 * them on demand. Both constructors run the same walk. They trim the end date, count the months
 * spanned, and cut each month into a period that is clipped at the range ends. For each period
 * they add a row for every meter in both meter lists. The constructor with the extra flag draws
 * consumption from a shared Random. The other asks Core for each meter's recorded consumption and
 * scales it down by 1000.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ZeroEnergy
{
    /// <summary>
    /// One row for one meter over one period, with the rate plan name, consumption and unit price
    /// looked up for that period's year and month.
    /// </summary>
    public class DistrictHeatingCostItem
    {
        public Guid CalorimeterId { get; set; }
        public string MeterName { get; set; }
        public DateTime FromTime { get; set; }
        public DateTime ToTime { get; set; }
        public string PricingPlan { get; set; }
        public double? Consumption { get; set; }
        public double? UnitPrice { get; set; }
        /// <summary>
        /// Null when consumption is unknown, zero when consumption is known but no unit price is
        /// set, otherwise the product, e.g. 120 × 0.5 = 60.
        /// </summary>
        public double? Cost
        {
            get
            {
                if (Consumption.HasValue)
                {
                    if (UnitPrice.HasValue)
                    {
                        return Consumption.Value * UnitPrice.Value;
                    }
                    return 0.0;
                }
                return null;
            }
        }
    }
    public class DistrictHeatingCost
    {
        public List<DistrictHeatingCostItem> Items { get; }
        /// <summary>
        /// Sums only rows that have a cost and returns null when none do, including when there are
        /// no rows.
        /// </summary>
        public double? TotalCost
        {
            get
            {
                var items = Items.Where(w => w.Cost.HasValue).ToList();
                if (items.Any())
                {
                    return items.Sum(s => s.Cost.Value);
                }
                return null;

            }
        }


        /// <summary>
        /// Null unless at least one row has consumption; once one does, rows without consumption
        /// count as zero in the sum.
        /// </summary>
        public double? TotalConsumption
        {
            get
            {
                double? total = 0.00;
                if (Items.Any(a => a.Consumption.HasValue.Equals(true)))
                {
                    Items.ForEach(f => total += f.Consumption.GetValueOrDefault());
                    return total;
                }
                return null;
            }
        }
        /// <summary>
        /// Dummy
        /// </summary>
        public DistrictHeatingCost(Guid buildingId, DateTime fromTime, DateTime toTime, bool demo)
        {
            Items = new List<DistrictHeatingCostItem>();
            // The incoming end is treated as the day after the last included day, so an end of 1
            // April closes the last period on 31 March.
            toTime = toTime.AddDays(-1);
            DateTime e;
            DateTime s = fromTime;
            var heatings = Core.GetCalorimetersForDistrictCooling(buildingId, true);
            var coolings = Core.GetCalorimetersForDistrictHeating(buildingId, true);
            // Loop count minus one. From 15 January to 31 March gives |1 − 3 + 0| = 2, so there
            // are three periods.
            int monthDiff = Math.Abs(fromTime.Month - toTime.Month + 12 * (fromTime.Year - toTime.Year));
            // Created once, outside the loops, so every row draws the next value from the same
            // sequence.
            Random random = new Random();
            for (int i = 0; i <= monthDiff; i++)
            {
                // Days left in the current month. For 15 January this is 31 − 15 = 16, so the
                // period ends on 31 January.
                var days = DateTime.DaysInMonth(s.Year, s.Month) - s.Day;

                // The final month stops at the trimmed end date rather than at the month's last
                // day.
                if (toTime.Year == s.Year && toTime.Month == s.Month)
                {
                    e = toTime;
                }
                else
                {
                    e = s.AddDays(days);
                }
                heatings.ForEach(f =>
                {
                    // A value in [0, 20998), since NextDouble returns [0, 1).
                    double? consumption = random.NextDouble() * 20998;
                    var rate = Core.GetDistrictHeatingPrice(f.CalorimeterId, s.Year);
                    var item = Core.GetDistrictHeatingRatePlan(f.DistrictHeatingRatePlanId.GetValueOrDefault());
                    var unit = Core.GetDistrictHeatingRate(f.CalorimeterId, s.Year, s.Month);
                    // Rows are appended month by month, with the first meter list before the
                    // second within each month, and each list keeps its own order.
                    Items.Add(new DistrictHeatingCostItem()
                    {
                        CalorimeterId = f.CalorimeterId,
                        MeterName = f.CalorimeterName,
                        FromTime = s,
                        ToTime = e,
                        PricingPlan = item.DistrictHeatingRatePlanName,
                        Consumption = consumption,
                        UnitPrice = unit


                    });
                });
                coolings.ForEach(f =>
                {
                    double? consumption = random.NextDouble() * 20298;
                    var rate = Core.GetDistrictHeatingPrice(f.CalorimeterId, s.Year);
                    var item = Core.GetDistrictHeatingRatePlan(f.DistrictHeatingRatePlanId.GetValueOrDefault());
                    var unit = Core.GetDistrictHeatingRate(f.CalorimeterId, s.Year, s.Month);
                    Items.Add(new DistrictHeatingCostItem()
                    {
                        CalorimeterId = f.CalorimeterId,
                        MeterName = f.CalorimeterName,
                        FromTime = s,
                        ToTime = e,
                        PricingPlan = item.DistrictHeatingRatePlanName,
                        Consumption = consumption,
                        UnitPrice = unit
                    });
                });

                // The next period starts the day after this one ends, which is the first of the
                // following month. For example, 31 January is followed by 1 February.
                s = e.AddDays(1);
            }
        }
        /// <summary>
        /// Uses the same period walk as the other constructor, but takes consumption from Core
        /// instead of random draws.
        /// </summary>
        public DistrictHeatingCost(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            Items = new List<DistrictHeatingCostItem>();
            toTime = toTime.AddDays(-1);
            DateTime e;
            DateTime s = fromTime;
            var heatings = Core.GetCalorimetersForDistrictCooling(buildingId, true);
            var coolings = Core.GetCalorimetersForDistrictHeating(buildingId, true);
            int monthDiff = Math.Abs(fromTime.Month - toTime.Month + 12 * (fromTime.Year - toTime.Year));
            for (int i = 0; i <= monthDiff; i++)
            {
                var days = DateTime.DaysInMonth(s.Year, s.Month) - s.Day;

                if (toTime.Year == s.Year && toTime.Month == s.Month)
                {
                    e = toTime;
                }
                else
                {
                    e = s.AddDays(days);
                }
                heatings.ForEach(f =>
                {
                    // The day after the period's last day is passed as the end, so a period ending
                    // 31 January asks for 1 January to 1 February.
                    var consumption = Core.DistrictHeatingOrCoolingConsumption(s, e.AddDays(1), f.CalorimeterId);
                    var prce = Core.GetDistrictHeatingPrice(f.CalorimeterId, s.Year);
                    var item = Core.GetDistrictHeatingRatePlan(f.DistrictHeatingRatePlanId.GetValueOrDefault());
                    var unit = Core.GetDistrictHeatingRate(f.CalorimeterId, s.Year, s.Month);
                    // Consumption is stored at one thousandth of the Core value, so 250000 becomes
                    // 250.
                    Items.Add(new DistrictHeatingCostItem()
                    {
                        CalorimeterId = f.CalorimeterId,
                        MeterName = f.CalorimeterName,
                        FromTime = s,
                        ToTime = e,
                        PricingPlan = item.DistrictHeatingRatePlanName,
                        Consumption = consumption / 1000,
                        UnitPrice = unit
                    });
                });
                coolings.ForEach(f =>
                {
                    var consumption = Core.DistrictHeatingOrCoolingConsumption(s, e.AddDays(1), f.CalorimeterId);
                    var price = Core.GetDistrictHeatingPrice(f.CalorimeterId, s.Year);
                    var item = Core.GetDistrictHeatingRatePlan(f.DistrictHeatingRatePlanId.GetValueOrDefault());
                    var unit = Core.GetDistrictHeatingRate(f.CalorimeterId, s.Year, s.Month);
                    Items.Add(new DistrictHeatingCostItem()
                    {
                        CalorimeterId = f.CalorimeterId,
                        MeterName = f.CalorimeterName,
                        FromTime = s,
                        ToTime = e,
                        PricingPlan = item.DistrictHeatingRatePlanName,
                        Consumption = consumption / 1000,
                        UnitPrice = unit
                    });
                });

                // Advances to the first day of the next month, as in the other constructor.
                s = e.AddDays(1);
            }
        }
    }
}
