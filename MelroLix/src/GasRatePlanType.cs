/*
 * Holds one gas rate plan kind with a seasonal flag, linked to the rate plans and meters using it.
 */
using System.Collections.Generic;

namespace MelroLix
{
    public class GasRatePlanType
    {
#pragma warning disable CS1591

        public GasRatePlanType()
        {
            // Empty sets let a new instance take items without null checks.
            this.GasRatePlan = new HashSet<GasRatePlan>();
            this.GasMeter = new HashSet<GasMeter>();
        }
    
        public int GasRatePlanTypeId { get; set; }
        public string GasRatePlanTypeName { get; set; }
        public bool IsSeasonal { get; set; }
    
        public virtual ICollection<GasRatePlan> GasRatePlan { get; set; }
        public virtual ICollection<GasMeter> GasMeter { get; set; }
#pragma warning restore CS1591

    }
}
