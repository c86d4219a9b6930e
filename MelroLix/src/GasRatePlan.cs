/*
 * Entity for a gas rate plan, with a link to its type, a location and four optional rates for
 * summer, other, winter and batch billing. GasRatePlanType navigates to the type.
 */
using System;

namespace MelroLix
{
    public class GasRatePlan
    {
        public int GasRatePlanId { get; set; }
        public int GasRatePlanTypeId { get; set; }
        public string Location { get; set; }
        public Nullable<double> SummerRate { get; set; }
        public Nullable<double> OtherRate { get; set; }
        public Nullable<double> WinterRate { get; set; }
        public Nullable<double> BatchRate { get; set; }
    
        public virtual GasRatePlanType GasRatePlanType { get; set; }
    }
}
