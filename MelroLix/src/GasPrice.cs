/*
 * Holds one billing year of gas rates for a gas meter and formats them for display. The building
 * name is reached indirectly: GetBuildingId loads the meter in one context, then a second context
 * loads the building. NewGasPrice copies the rates as they are. Duplicate instead reads the stored
 * prices for the same meter and places the copy in the year after the latest one.
 */
using System;
using System.Linq;

namespace MelroLix
{
    public class GasPrice
    {
        public string BuildingName
        {
            get
            {
                Guid buildingId = GetBuildingId();

                // Unlike the meter-name lookup, an unknown meter gives an empty string rather than
                // null.
                if (buildingId != Guid.Empty)
                {
                    using (BemsEntities entities = new BemsEntities(Helper.ConnectionString))
                    {
                        return entities.Building.Where(w => w.BuildingId == buildingId).SingleOrDefault()?.BuildingName;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string BillingYearText
        {
            get
            {
                return string.Format("{0}", BillingYear);
            }
        }

        public string GasMeterName
        {
            get
            {
                using (BemsEntities entities = new BemsEntities(Helper.ConnectionString))
                {
                    // A missing meter falls through to the null return after the context is
                    // disposed.
                    var gasMeter = entities.GasMeter.Where(w => w.GasMeterId == GasMeterId).SingleOrDefault();

                    if (gasMeter != null)
                    {
                        return gasMeter.GasMeterName;
                    }
                }

                return null;
            }
        }

        public string SummerRateText
        {
            get
            {
                // N4 shows four decimals with group separators; a null rate formats as empty,
                // which leaves only the unit text.
                return string.Format("{0:N4}{1}", SummerRate, Translation.GasPriceUnit);
            }
        }

        public string OtherRateText
        {
            get
            {
                return string.Format("{0:N4}{1}", OtherRate, Translation.GasPriceUnit);
            }
        }

        public string WinterRateText
        {
            get
            {
                return string.Format("{0:N4}{1}", WinterRate, Translation.GasPriceUnit);
            }
        }

        public string BatchRateText
        {
            get
            {
                return string.Format("{0:N4}{1}", BatchRate, Translation.GasPriceUnit);
            }
        }

        public GasPrice NewGasPrice()
        {
            // The copy keeps the same BillingYear and GasMeterId as the source; only CreateTime is
            // new.
            GasPrice gasPrice = new GasPrice()
            {
                BillingYear = BillingYear,
                GasMeterId = GasMeterId,
                VolumeCorrectionFactor = VolumeCorrectionFactor,
                SummerRate = SummerRate,
                OtherRate = OtherRate,
                WinterRate = WinterRate,
                BatchRate = BatchRate,
                CreateTime = DateTime.Now,
            };

            return gasPrice;
        }

        public GasPrice Duplicate()
        {
            using (BemsEntities entities = new BemsEntities(Helper.ConnectionString))
            {
                // The year comes from the database, not from this instance: it is one more than
                // the highest stored BillingYear for the meter. So if the latest stored year is Y,
                // the copy gets Y + 1, even when an older year is being duplicated.
                int year = 1 + entities.GasPrice.Where(w => w.GasMeterId == GasMeterId).OrderByDescending(o => o.BillingYear).FirstOrDefault().BillingYear;

                GasPrice gasPrice = new GasPrice()
                {
                    BillingYear = year,
                    GasMeterId = GasMeterId,
                    VolumeCorrectionFactor = VolumeCorrectionFactor,
                    SummerRate = SummerRate,
                    OtherRate = OtherRate,
                    WinterRate = WinterRate,
                    BatchRate = BatchRate,
                    CreateTime = DateTime.Now,
                };

                return gasPrice;
            }
        }

        /// <summary>
        /// This returns Guid.Empty when GasMeterId matches no meter, and BuildingName treats that
        /// as no building.
        /// </summary>
        private Guid GetBuildingId()
        {
            using (BemsEntities entities = new BemsEntities(Helper.ConnectionString))
            {
                GasMeter gasMeter = entities.GasMeter.Where(w => w.GasMeterId == GasMeterId).SingleOrDefault();

                if (gasMeter != null)
                {
                    return gasMeter.BuildingId;
                }
            }

            return Guid.Empty;
        }

        /// <summary>
        /// BillingYear and GasMeterId tie the rates to a meter and a year; Duplicate reads both of
        /// them to find the latest stored year for the meter.
        /// </summary>
        public int BillingYear { get; set; }
        public Guid GasMeterId { get; set; }
        public double VolumeCorrectionFactor { get; set; }
        public double? SummerRate { get; set; }
        public double? OtherRate { get; set; }
        public double? WinterRate { get; set; }
        public double? BatchRate { get; set; }
        public DateTime CreateTime { get; set; }

        public virtual GasMeter GasMeter { get; set; }
    }
}
