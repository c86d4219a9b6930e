/*
 * District heating and cooling rate plan: a whole-number base rate, summer, winter and other
 * rates as doubles, and the heat meters billed by it. The plan ids are RatePlanDistrictHeating and
 * RatePlanDistrictCooling.
 */
namespace MelroLix
{
    using System.Collections.Generic;

    public class DistrictHeatingRatePlan
    {
        public int DistrictHeatingRatePlanId { get; set; }
        public string DistrictHeatingRatePlanName { get; set; }
        public int BaseRate { get; set; }
        public double SummerRate { get; set; }
        public double OtherRate { get; set; }
        public double WinterRate { get; set; }

        public virtual ICollection<Calorimeter> Calorimeter { get; set; }

        public DistrictHeatingRatePlan()
        {
            this.Calorimeter = new HashSet<Calorimeter>();
        }
    }

    /// <summary>
    /// Ids of the district heating rate plans (DistrictHeatingRatePlan rows 1 and 2).
    /// </summary>
    public enum RatePlanDistrictHeating
    {
        Dedicated = 1,
        Public = 2,
    }

    /// <summary>
    /// Ids of the district cooling rate plans (DistrictHeatingRatePlan rows 3 and 4).
    /// </summary>
    public enum RatePlanDistrictCooling
    {
        Dedicated = 3,
        Public = 4,
    }
}
