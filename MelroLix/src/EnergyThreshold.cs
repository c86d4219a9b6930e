/*
 * Upper limit of one month's consumption of one energy source in a building. The building and
 * source names are looked up in a fresh context on each read, and the year, month and limit are
 * formatted as text. NewThreshold copies the threshold with a new CreateTime.
 */
using System;
using System.Linq;

namespace MelroLix
{
    public class EnergyThreshold
    {
        public System.Guid BuildingId { get; set; }
        public int EnergySourceId { get; set; }
        public int TargetYear { get; set; }
        public int TargetMonth { get; set; }
        public double UpperLimit { get; set; }
        public System.DateTime CreateTime { get; set; }

        public virtual Building Building { get; set; }
        public virtual EnergySource EnergySource { get; set; }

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
            get { return string.Format("{0}년", TargetYear); }
        }

        public string TargetMonthText
        {
            get { return string.Format("{0}월", TargetMonth); }
        }

        public string UpperLimitText
        {
            get
            {
                // Same units as the plans: 1 kWh, 2 ㎥, any other id kcal.
                if (EnergySourceId == 1)
                {
                    return string.Format("{0:N0}kWh", UpperLimit);
                }
                else if (EnergySourceId == 2)
                {
                    return string.Format("{0:N0}㎥", UpperLimit);
                }
                else
                {
                    return string.Format("{0:N0}kcal", UpperLimit);
                }
            }
        }

        public EnergyThreshold NewThreshold()
        {
            return new EnergyThreshold()
            {
                BuildingId = BuildingId,
                EnergySourceId = EnergySourceId,
                TargetYear = TargetYear,
                TargetMonth = TargetMonth,
                UpperLimit = UpperLimit,
                CreateTime = DateTime.Now,
            };
        }
    }
}
