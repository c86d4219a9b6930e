/*
 * Holds one month's energy reduction target for a building and an energy source. The building and
 * source names are looked up in a fresh database context on each read, and the year, month and
 * target are formatted as text. NewPlan copies the plan with a new CreateTime.
 */
using System;
using System.Linq;

namespace MelroLix
{
    public class MonthlyPlan
    {
        public string BuildingName
        { 
            get 
            {
                using (BemsEntities entities = new BemsEntities(Helper.ConnectionString))
                {
                    return entities.Building.Where(w => w.BuildingId == BuildingId).SingleOrDefault()?.BuildingName;
                }
            } 
        }

        public string EnergySourceName
        { 
            get 
            {
                using (BemsEntities entities = new BemsEntities(Helper.ConnectionString))
                {
                    return entities.EnergySource.Where(w => w.EnergySourceId == EnergySourceId).SingleOrDefault()?.EnergySourceName;
                }
            } 
        }

        public string TargetYearText
        { 
            // A fixed suffix is appended to the year, and the month text below does the same.
            get { return string.Format("{0}년", TargetYear); }
        }

        public string TargetMonthText
        { 
            get { return string.Format("{0}월", TargetMonth); }
        }

        public string ReductionTargetText
        { 
            get 
            {
                // The unit follows EnergySourceId: 1 gives kWh, 2 gives ㎥ and every other id gives
                // kcal. N0 adds group separators with no decimals, so 12345 with id 2 shows
                // 12,345㎥.
                if(EnergySourceId == 1)
                {
                    return string.Format("{0:N0}kWh", ReductionTarget);
                }
                else if (EnergySourceId == 2)
                {
                    return string.Format("{0:N0}㎥", ReductionTarget);
                }
                else
                {
                    return string.Format("{0:N0}kcal", ReductionTarget);
                }
            }
        }

        public MonthlyPlan NewPlan()
        {
            // Every stored field is copied as is; only CreateTime differs.
            MonthlyPlan result = new MonthlyPlan()
            {
                TargetYear = TargetYear,
                TargetMonth = TargetMonth,
                EnergySourceId = EnergySourceId,
                BuildingId = BuildingId,
                ReductionTarget = ReductionTarget,
                CreateTime = DateTime.Now,
            };

            return result;
        }

        public int TargetYear { get; set; }
        public int TargetMonth { get; set; }
        public int EnergySourceId { get; set; }
        public Guid BuildingId { get; set; }
        /// <summary>
        /// This whole number is read in the unit that ReductionTargetText picks from
        /// EnergySourceId.
        /// </summary>
        public int ReductionTarget { get; set; }
        public DateTime CreateTime { get; set; }

        public virtual Building Building { get; set; }
        public virtual EnergySource EnergySource { get; set; }
    }
}
