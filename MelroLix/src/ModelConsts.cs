/*
 * Holds update version records and yearly energy reduction targets for each building and energy
 * source. A plan's building and source names are read by opening a new database context on every
 * property read, while the year and target texts are built only from the plan's own fields.
 * NewPlan copies the key fields and the target into a fresh object stamped with the current time.
 */
using System;
using System.Linq;

namespace MelroLix
{
    /// <summary>
    /// 업데이트 버전 정보를 보유합니다.
    /// </summary>
    public class Version
    {
        /// <summary>
        /// 버전 Id를 획득, 설정합니다.
        /// </summary>
        public int VersionId { get; set; }
        /// <summary>
        /// 제조자를 획득, 설정합니다.
        /// </summary>
        public string Manufacturer { get; set; }
        /// <summary>
        /// 버전 코드를 획득, 설정합니다.
        /// </summary>
        public int VersionCode { get; set; }
        /// <summary>
        /// 버전 명칭을 획득, 설정합니다.
        /// </summary>
        public string VersionName { get; set; }
        /// <summary>
        /// 배포 시간을 획득, 설정합니다.
        /// </summary>
        public DateTime ReleaseDate { get; set; }
        /// <summary>
        /// 데이터 생성 시간을 획득, 설정합니다.
        /// </summary>
        public DateTime CreateTime { get; set; }
    }

    /// <summary>
    /// 연간 목표를 보유합니다.
    /// </summary>
    public class YearlyPlan
    {
        /// <summary>
        /// 목표년도를 획득, 설정합니다.
        /// </summary>
        public int TargetYear { get; set; }
        /// <summary>
        /// 에너지원 Id를 획득, 설정합니다.
        /// </summary>
        public int EnergySourceId { get; set; }
        /// <summary>
        /// 건물 Id를 획득, 설정합니다.
        /// </summary>
        public System.Guid BuildingId { get; set; }
        /// <summary>
        /// 목표량을 획득, 설정합니다.
        /// </summary>
        public int ReductionTarget { get; set; }
        /// <summary>
        /// 데이터 생성 시간을 획득, 설정합니다.
        /// </summary>
        public System.DateTime CreateTime { get; set; }
        /// <summary>
        /// 건물 정보를 획득, 설정합니다.
        /// </summary>
        public virtual Building Building { get; set; }
        /// <summary>
        /// 에너지원 정보를 획득, 설정합니다.
        /// </summary>
        public virtual EnergySource EnergySource { get; set; }
        /// <summary>
        /// 건물 명을 획득합니다.
        /// </summary>
        public string BuildingName
        {
            get
            {
                // Each read opens and disposes its own context, so every access is a separate
                // database query and the Building navigation property is not consulted.
                using (var db = new BemsEntities(Helper.ConnectionString))
                {
                    // SingleOrDefault gives null when no building matches, and the
                    // null-conditional then returns null instead of throwing; more than one match
                    // throws.
                    return db.Building.Where(w => w.BuildingId == BuildingId).SingleOrDefault()?.BuildingName;
                }
            }
        }
        /// <summary>
        /// 에너지원 명을 획득합니다.
        /// </summary>
        public string EnergySourceName
        {
            get
            {
                using (var db = new BemsEntities(Helper.ConnectionString))
                {
                    // Same lookup rules as BuildingName: a missing source yields null, and
                    // duplicate ids throw.
                    return db.EnergySource.Where(w => w.EnergySourceId == EnergySourceId).SingleOrDefault()?.EnergySourceName;
                }
            }
        }
        /// <summary>
        /// 목표년도 문자열을 획득합니다.
        /// </summary>
        public string TargetYearText
        {
            // A TargetYear of 2024 gives "2024년".
            get { return string.Format("{0}년", TargetYear); }
        }
        /// <summary>
        /// 목표량 문자열을 획득합니다.
        /// </summary>
        public string ReductionTargetText
        {
            get
            {
                // Only ids 1 and 2 get their own unit; every other id, including 0, falls through
                // to kcal.
                if (EnergySourceId == 1)
                {
                    // N0 adds group separators and drops decimals according to the current
                    // culture, so 1500000 gives "1,500,000kWh" under a culture that groups with
                    // commas.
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
        /// <summary>
        /// 연간계획의 데이터를 획득합니다.
        /// </summary>
        /// <returns>연간계획의 데이터를 반환합니다.</returns>
        public YearlyPlan NewPlan()
        {
            // The copy carries only the ids, year and target; Building and EnergySource stay null,
            // and CreateTime is the local time of this call rather than the source's time.
            return new YearlyPlan()
            {
                TargetYear = TargetYear,
                EnergySourceId = EnergySourceId,
                BuildingId = BuildingId,
                ReductionTarget = ReductionTarget,
                CreateTime = DateTime.Now
            };
        }
    }
}
