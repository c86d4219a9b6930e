/*
 * Holds one building's daily reduction goal for one energy source. The name properties open a
 * fresh BemsEntities context on every read and query by the stored ids, so each access costs one
 * database round trip. NewPlan gives an unsaved copy with a new timestamp.
 */
using System;
using System.Data.Entity;
using System.Linq;

namespace MelroLix
{
    public class DailyPlan
    {
        public DateTime TargetDate { get; set; }
        public int EnergySourceId { get; set; }

        public Guid BuildingId { get; set; }
        public int ReductionTarget { get; set; }
        public DateTime CreateTime { get; set; }

        public virtual Building Building { get; set; }
        public virtual EnergySource EnergySource { get; set; }

        public string BuildingName
        {
            get
            {
                using ( BemsEntities bems = new BemsEntities( Helper.ConnectionString ) )
                {
                    // Null when no building has this id; SingleOrDefault throws if more than one
                    // row matches.
                    return bems.Building.Where( w => w.BuildingId == BuildingId ).SingleOrDefault()?.BuildingName;
                }
            }
        }
        public string EnergySourceName
        {
            get
            {
                using ( BemsEntities bems = new BemsEntities( Helper.ConnectionString ) )
                {
                    // Null when the id is missing; throws on duplicate ids.
                    return bems.EnergySource.Where( w => w.EnergySourceId == EnergySourceId ).SingleOrDefault()?.EnergySourceName;
                }
            }
        }
        public string TargetDateText { get => $"{TargetDate:yyyy-MM-dd}"; }
        public string ReductionTargetText
        {
            get
            {
                // N0 groups digits and drops decimals, so 12500 with source id 2 reads "12,500㎥"
                // under comma-grouping cultures; ids other than 1 and 2 get kcal.
                if ( EnergySourceId == 1 ) return $"{ReductionTarget:N0}kWh";
                else if ( EnergySourceId == 2 ) return $"{ReductionTarget:N0}㎥";
                else return $"{ReductionTarget:N0}kcal";
            }
        }

        /// <summary>
        /// Navigation properties are left unset, and CreateTime is set to the time of copying.
        /// </summary>
        public DailyPlan NewPlan()
        {
            return new DailyPlan
            {
                TargetDate = TargetDate, EnergySourceId = EnergySourceId, BuildingId = BuildingId
                , ReductionTarget = ReductionTarget, CreateTime = DateTime.Now
            };
        }
    }
}
