/*
 * Keeps one meter's summer and other-season heating rates for a billing year and adds display
 * values for a grid or form. The building and meter names are read from the database on every get,
 * by the meter ID. NewDistrictHeatingPrice copies the record as it is. Duplicate copies it into
 * the year after the latest year stored for the same meter. Both copies stamp the current local
 * time as the creation time.
 */
using System;
using System.Linq;

namespace MelroLix
{
    /// <summary>
    /// 연도별 지역난방 단가 테이블 클래스
    /// </summary>
    public class DistrictHeatingPrice
    {
        public int BillingYear { get; set; }
        /// <summary>
        /// Key for every lookup here: it finds the meter, and through the meter, the building.
        /// </summary>
        public Guid CalorimeterId { get; set; }
        public double SummerRate { get; set; }
        public double OtherRate { get; set; }
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 네비게이션 프로퍼티
        /// </summary>
        public virtual Calorimeter Calorimeter { get; set; }

        /// <summary>
        /// 건물 ID
        /// </summary>
        private Guid GetBuildingId()
        {
            // Each lookup opens and disposes its own context, so BuildingName makes two database
            // trips per read.
            using (BemsEntities db = new BemsEntities(Helper.ConnectionString))
            {
                // SingleOrDefault throws if more than one meter row has this ID.
                Calorimeter calorimeter = db.Calorimeter.Where(w => w.CalorimeterId == this.CalorimeterId).SingleOrDefault();

                if (calorimeter != null)
                    return calorimeter.BuildingId;
            }

            // Guid.Empty means no meter matched; BuildingName then returns an empty string instead
            // of querying.
            return Guid.Empty;
        }

        /// <summary>
        /// 건물 이름
        /// </summary>
        public string BuildingName
        {
            get
            {
                Guid buildingId = GetBuildingId();

                if (buildingId != Guid.Empty)
                {
                    using (BemsEntities db = new BemsEntities(Helper.ConnectionString))
                    {
                        // This returns null when the meter exists but its building row does not,
                        // so callers can get either null or an empty string.
                        return db.Building.Where(w => w.BuildingId == buildingId).SingleOrDefault()?.BuildingName;
                    }
                }
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// 과금 년도 문자열
        /// </summary>
        public string BillingYearText
        {
            get
            {
                return $"{this.BillingYear}";
            }
        }

        /// <summary>
        /// 열량계 이름
        /// </summary>
        public string CalorimeterName
        {
            get
            {
                using (BemsEntities db = new BemsEntities(Helper.ConnectionString))
                {
                    var target = db.Calorimeter.Where(w => w.CalorimeterId == this.CalorimeterId).SingleOrDefault();
                    if (target != null)
                        return target.CalorimeterName;
                }

                // Unlike BuildingName, a missing meter gives null here, not an empty string.
                return null;
            }
        }

        /// <summary>
        /// 하절기 단가 문자열
        /// </summary>
        public string SummerRateText
        {
            get
            {
                // N2 rounds to two decimals with the current culture's group separator, so
                // 1234.567 shows as "1,234.57원/Mcal" under a comma-grouping culture.
                return $"{this.SummerRate:N2}원/Mcal";
            }
        }

        /// <summary>
        /// 동절기 및 준중간기 단가 문자열
        /// </summary>
        public string OtherRateText
        {
            get
            {
                return $"{this.OtherRate:N2}원/Mcal";
            }
        }

        /// <summary>
        /// 새로운 지역난방 단가 테이블 클래스 객체 생성
        /// </summary>
        /// <returns>새로운 지역난방 단가 테이블 클래스 객체</returns>
        public DistrictHeatingPrice NewDistrictHeatingPrice()
        {
            // BillingYear is kept as it is, so the copy has the same year as the source.
            return new DistrictHeatingPrice()
            {
                BillingYear = this.BillingYear,
                CalorimeterId = this.CalorimeterId,
                SummerRate = this.SummerRate,
                OtherRate = this.OtherRate,
                CreateTime = DateTime.Now,
            };
        }

        /// <summary>
        /// 지역난방 단가 복제
        /// </summary>
        /// <returns>복제된 지역난방 단가</returns>
        public DistrictHeatingPrice Duplicate()
        {
            using (BemsEntities db = new BemsEntities(Helper.ConnectionString))
            {
                // The year comes from the newest stored row for this meter, not from this record.
                // With stored years 7 and 9, a copy made from year 7 gets year 10.
                int billingYear = db.DistrictHeatingPrice.Where(w => w.CalorimeterId == this.CalorimeterId).OrderByDescending(o => o.BillingYear)
                    .FirstOrDefault().BillingYear + 1;
                return new DistrictHeatingPrice()
                {
                    BillingYear = billingYear,
                    CalorimeterId = this.CalorimeterId,
                    SummerRate = this.SummerRate,
                    OtherRate = this.OtherRate,
                    CreateTime = DateTime.Now,
                };
            }
        }
    }
}
