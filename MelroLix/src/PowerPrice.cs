/*
 * Holds one building's electricity tariff for a billing year and offers text forms of the year and
 * rates, plus a building name looked up through its own context. It has two ways to make an
 * unsaved copy: NewPowerPrice keeps the building and year, while Duplicate moves to the year after
 * the latest one stored.
 */
using System;
using System.Linq;

namespace MelroLix
{
    public class PowerPrice
    {
        public int BillingYear { get; set; }
        public System.Guid BuildingId { get; set; }
        public int BaseRate { get; set; }
        public double SummerRate { get; set; }
        public double WinterRate { get; set; }
        public double OtherRate { get; set; }
        public System.DateTime CreateTime { get; set; }

        public virtual Building Building { get; set; }

        public string BuildingName
        {
            // Opens a separate context on every read and gives null when no building row matches.
            get { using (BemsEntities bems = new BemsEntities(Helper.ConnectionString)) return bems.Building.Where(w => w.BuildingId == BuildingId).SingleOrDefault()?.BuildingName; }
        }

        public string BillingYearText
        {
            get { return string.Format("{0}", BillingYear); }
        }

        public string BaseRateText
        {
            // The base rate is an int shown with thousands separators and no decimals, e.g. 7,220
            // followed by the PowerUnit text; the energy rates below use one decimal.
            get { return string.Format("{0:N0}{1}", BaseRate, Translation.PowerUnit); }
        }

        public string SummerRateText
        {
            get { return string.Format("{0:N1}{1}", SummerRate, Translation.PowerPriceUnit); }
        }

        public string OtherRateText
        {
            get { return string.Format("{0:N1}{1}", OtherRate, Translation.PowerPriceUnit); }
        }

        public string WinterRateText
        {
            get { return string.Format("{0:N1}{1}", WinterRate, Translation.PowerPriceUnit); }
        }

        public PowerPrice NewPowerPrice()
        {
            return new PowerPrice
            {
                BuildingId = BuildingId,
                BillingYear = BillingYear,
                BaseRate = BaseRate,
                SummerRate = SummerRate,
                OtherRate = OtherRate,
                WinterRate = WinterRate,
                CreateTime = DateTime.Now
            };
        }

        public PowerPrice Duplicate()
        {
            using (var bems = new BemsEntities(Helper.ConnectionString))
            {
                // The year comes from the highest BillingYear over all PowerPrice rows, not only
                // this building's: if that is N, the copy gets N + 1 whatever this row's own year
                // is.
                int billingYear = bems.PowerPrice.OrderByDescending(o => o.BillingYear).FirstOrDefault().BillingYear + 1;

                return new PowerPrice
                {
                    BuildingId = BuildingId,
                    BillingYear = billingYear,
                    BaseRate = BaseRate,
                    SummerRate = SummerRate,
                    OtherRate = OtherRate,
                    WinterRate = WinterRate,
                    CreateTime = DateTime.Now
                };
            }
        }
    }
}
