/*
 * A named group of meters in a building; its members are the MeterGroupMap rows with its id.
 * NewMeterGroup builds an unsaved, enabled copy with a fresh id and creation time.
 */
using System;
using System.Linq;

namespace MelroLix
{
    public class MeterGroup
    {
        public System.Guid MeterGroupId { get; set; }
        public System.Guid BuildingId { get; set; }
        public string MeterGroupName { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public System.DateTime CreateTime { get; set; }

        public virtual Building Building { get; set; }

        public string BuildingName
        {
            get
            {
                using (BemsEntities entities = new BemsEntities(Helper.ConnectionString))
                {
                    return entities.Building.Where(w => w.BuildingId == this.BuildingId).SingleOrDefault()?.BuildingName;
                }
            }
        }

        public MeterGroup NewMeterGroup()
        {
            return new MeterGroup()
            {
                MeterGroupId = Guid.NewGuid(),
                BuildingId = this.BuildingId,
                MeterGroupName = this.MeterGroupName,
                Description = this.Description,
                Enabled = true,
                CreateTime = DateTime.Now,
            };
        }
    }
}
