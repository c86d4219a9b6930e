/*
 * A building row: its size, occupancy, billing days, power rate plan and contract power. The
 * plan name is looked up in a fresh context on every read. NewBuilding builds an unsaved, enabled
 * copy with a fresh id and creation time.
 */
using System;
using System.Linq;

namespace MelroLix
{
    public class Building
    {
        public System.Guid BuildingId { get; set; }
        public int BuildingTypeId { get; set; }
        public string BuildingName { get; set; }
        public int Floors { get; set; }
        public string Address { get; set; }
        public double TotalFloorArea { get; set; }
        public int People { get; set; }
        /// <summary>
        /// Day of the month the bills close on; null is read as day 1.
        /// </summary>
        public Nullable<int> ElectricityBillDate { get; set; }
        public Nullable<int> GasBillDate { get; set; }
        public int PowerRatePlanId { get; set; }
        public double ContractPower { get; set; }
        public bool Enabled { get; set; }
        public System.DateTime CreateTime { get; set; }

        public virtual BuildingType BuildingType { get; set; }
        public virtual PowerRatePlan PowerRatePlan { get; set; }

        public string PowerRatePlanName
        {
            get
            {
                using (BemsEntities entities = new BemsEntities(Helper.ConnectionString))
                {
                    return entities.PowerRatePlan.Where(w => w.PowerRatePlanId == PowerRatePlanId).SingleOrDefault()?.PowerRatePlanName;
                }
            }
        }

        public Building NewBuilding()
        {
            return new Building
            {
                BuildingId = Guid.NewGuid(),
                BuildingTypeId = BuildingTypeId,
                BuildingName = BuildingName,
                Floors = Floors,
                Address = Address,
                TotalFloorArea = TotalFloorArea,
                People = People,
                ElectricityBillDate = ElectricityBillDate,
                GasBillDate = GasBillDate,
                PowerRatePlanId = PowerRatePlanId,
                ContractPower = ContractPower,
                Enabled = true,
                CreateTime = DateTime.Now
            };
        }
    }
}
