/*
 * Holds one controller's network and polling settings, linked to its building and its indoor
 * units. BuildingName reads the building's name from the database each time rather than using the
 * Building property. NewController and Duplicate each build a copy with a new id and the current
 * local time; NewController's copy is enabled and this instance is left as it is, while Duplicate
 * keeps Enabled and applies a given name.
 */
namespace MelroLix {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class IndoorUnitController
    {
        public IndoorUnitController()
        {
            // Starting with an empty set lets units be added to a new controller without a null
            // check.
            this.IndoorUnit = new HashSet<IndoorUnit>();
        }

        public System.Guid IndoorUnitControllerId { get; set; }
        public System.Guid BuildingId { get; set; }
        public string IndoorUnitControllerName { get; set; }
        public string Manufacturer { get; set; }
        public string IpAddress { get; set; }
        public int PortNumber { get; set; }
        public int SendTimeout { get; set; }
        public int ReceiveTimeout { get; set; }
        public int RequestInterval { get; set; }
        public Nullable<int> SlaveId { get; set; }
        public bool Enabled { get; set; }
        public System.DateTime CreateTime { get; set; }

        public virtual Building Building { set; get; }
        public virtual ICollection<IndoorUnit> IndoorUnit { set; get; }

        public string BuildingName
        {
            get
            {
                // Every read opens and disposes its own context, so each access costs a query and
                // does not depend on Building being loaded.
                using (BemsEntities entities = new BemsEntities(Helper.ConnectionString))
                {
                    // SingleOrDefault throws if two buildings share the id, and the ?. yields null
                    // when none matches.
                    return entities.Building.Where(w => w.BuildingId == this.BuildingId).SingleOrDefault()?.BuildingName;
                }
            }
        }

        public IndoorUnitController NewController()
        {
            // Only scalar values are copied, so the copy has no Building and the empty IndoorUnit
            // set from its constructor.
            return new IndoorUnitController()
            {
                IndoorUnitControllerId = Guid.NewGuid(),
                BuildingId = BuildingId,
                IndoorUnitControllerName = this.IndoorUnitControllerName,
                Manufacturer = this.Manufacturer,
                IpAddress = this.IpAddress,
                PortNumber = this.PortNumber,
                SendTimeout = this.SendTimeout,
                ReceiveTimeout = this.ReceiveTimeout,
                RequestInterval = this.RequestInterval,
                SlaveId = this.SlaveId,
                Enabled = true,
                CreateTime = DateTime.Now
            };
        }

        public IndoorUnitController Duplicate(string name)
        {
            return new IndoorUnitController()
            {
                IndoorUnitControllerId = Guid.NewGuid(),
                BuildingId = BuildingId,
                IndoorUnitControllerName = name,
                Manufacturer = Manufacturer,
                IpAddress = IpAddress,
                PortNumber = PortNumber,
                SendTimeout = SendTimeout,
                ReceiveTimeout = ReceiveTimeout,
                RequestInterval = RequestInterval,
                SlaveId = SlaveId,
                Enabled = Enabled,
                CreateTime = DateTime.Now
            };
        }
    }
}
