/*
 * Rate plan record: a whole-number base rate, summer, winter and other rates as doubles, and the
 * linked buildings, a set that starts empty rather than null.
 */
namespace MelroLix
{
    using System.Collections.Generic;
    
    public class PowerRatePlan
    {
        public int PowerRatePlanId { get; set; }
        public string PowerRatePlanName { get; set; }
        public int BaseRate { get; set; }
        public double SummerRate { get; set; }
        public double OtherRate { get; set; }
        public double WinterRate { get; set; }
    
        public virtual ICollection<Building> Building { get; set; }
    
        public PowerRatePlan()
        {
            this.Building = new HashSet<Building>();
        }
    }
}
