/*
 * An Entity Framework entity for an indoor air-conditioning unit, with foreign keys to its
 * building, a power or gas meter and a controller. The display properties open a new BemsEntities
 * context on every read to look up a related name. The reading properties go through Value, which
 * asks Program.ValueManager for live data only when the unit has a controller and a unit code.
 * Three factory methods create new units: one from a template, one as a copy and one from five
 * text fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix
{
    public class IndoorUnit
    {
        public IndoorUnit()
        {
            // Starts with an empty record set so the collection is never null on a new instance,
            // including the copies made by the factory methods.
            this.IndoorUnitRecord = new HashSet<IndoorUnitRecord>();
        }
    
        public System.Guid IndoorUnitId { get; set; }
        public System.Guid BuildingId { get; set; }
        public Nullable<System.Guid> PowerMeterId { get; set; }
        public Nullable<System.Guid> GasMeterId { get; set; }
        public Nullable<System.Guid> IndoorUnitControllerId { get; set; }
        public string IndoorUnitName { get; set; }
        public string UnitCode { get; set; }
        public string Manufacturer { get; set; }
        public string ModelName { get; set; }
        public string Location { get; set; }
        public bool Enabled { get; set; }
        public System.DateTime CreateTime { get; set; }
    
        public virtual Building Building { get; set; }
        public virtual GasMeter GasMeter { get; set; }
        public virtual IndoorUnitController IndoorUnitController { get; set; }
        public virtual PowerMeter PowerMeter { get; set; }
        public virtual ICollection<IndoorUnitRecord> IndoorUnitRecord { get; set; }
        
        public string BuildingName
        {
            get
            {
                // Runs a query on every get. A missing building yields null, and SingleOrDefault
                // throws if more than one row matches.
                using (var db = new BemsEntities(Helper.ConnectionString))
                    return db.Building.Where(w => w.BuildingId == this.BuildingId).SingleOrDefault()?.BuildingName;
            }
        }

        public string MeterName
        {
            get
            {
                // The power meter takes precedence. If both ids are set, the gas meter name is
                // never returned.
                if (this.PowerMeterId != null)
                {
                    using (var db = new BemsEntities(Helper.ConnectionString))
                        return db.PowerMeter.Where(w => w.PowerMeterId == this.PowerMeterId).SingleOrDefault()?.PowerMeterName;
                }
                else if (this.GasMeterId != null)
                {
                    using (var db = new BemsEntities(Helper.ConnectionString))
                        return db.GasMeter.Where(w => w.GasMeterId == this.GasMeterId).SingleOrDefault()?.GasMeterName;
                }
                // Returned only when neither meter id is set. An id whose row is missing returns
                // null instead.
                return "없음";
            }
        }

        public string IndoorUnitControllerName
        {
            get
            {
                if (this.IndoorUnitControllerId != null)
                {
                    using (var db = new BemsEntities(Helper.ConnectionString))
                        return db.IndoorUnitController.Where(w => w.IndoorUnitControllerId == this.IndoorUnitControllerId).SingleOrDefault()?.IndoorUnitControllerName;
                }
                return "없음";
            }
        }

        public IndoorUnitValue Value
        {
            get
            {
                // Both a controller id and a non-empty UnitCode are needed for a live reading.
                // Otherwise a new value carrying only identity fields is returned, whose
                // controller name costs another database query.
                if (this.IndoorUnitControllerId != null && !string.IsNullOrEmpty(this.UnitCode))
                    return Program.ValueManager.GetIndoorUnitValue(this);
                else
                    return new IndoorUnitValue()
                    {
                        IndoorUnitId = this.IndoorUnitId,
                        IndoorUnitName = this.IndoorUnitName,
                        IndoorUnitControllerName = this.IndoorUnitControllerName
                    };
            }
        }

        public double? Temperature
        {
            get
            {
                // Each reading property calls Value again, so reading Temperature and then
                // OperationMode makes two separate lookups.
                return this.Value?.Temperature;
            }
        }

        public int? DesiredTemperature
        {
            get
            {
                return this.Value?.DesiredTemperature;
            }
        }

        public int? WindControl
        {
            get
            {
                return this.Value?.WindControl;
            }
        }

        public int? OperationMode
        {
            get
            {
                return this.Value?.OperationMode;
            }
        }
        
        public bool? Running
        {
            get
            {
                return this.Value.Running;
            }
        }

        /// <summary>
        /// The new unit is always enabled; this instance keeps its own Enabled value. Records are not
        /// copied.
        /// </summary>
        public IndoorUnit NewIndoorUnit()
        {
            return new IndoorUnit()
            {
                IndoorUnitId = Guid.NewGuid(),
                BuildingId = this.BuildingId,
                PowerMeterId = this.PowerMeterId,
                GasMeterId = this.GasMeterId,
                IndoorUnitControllerId = this.IndoorUnitControllerId,
                IndoorUnitName = this.IndoorUnitName,
                UnitCode = this.UnitCode,
                Manufacturer = this.Manufacturer,
                ModelName = this.ModelName,
                Location = this.Location,
                Enabled = true,
                CreateTime = DateTime.Now
            };
        }

        /// <summary>
        /// Copies all keys, including the meter and controller ids, but gets a fresh id, the given
        /// name and the current time. Records are not copied.
        /// </summary>
        public IndoorUnit Duplicate(string name)
        {
            return new IndoorUnit()
            {
                IndoorUnitId = Guid.NewGuid(),
                BuildingId = this.BuildingId,
                PowerMeterId = this.PowerMeterId,
                GasMeterId = this.GasMeterId,
                IndoorUnitControllerId = this.IndoorUnitControllerId,
                IndoorUnitName = name,
                UnitCode = this.UnitCode,
                Manufacturer = this.Manufacturer,
                ModelName = this.ModelName,
                Location = this.Location,
                Enabled = this.Enabled,
                CreateTime = DateTime.Now
            };
        }

        /// <summary>
        /// Expects exactly five fields in the order name, code, manufacturer, model, location, for
        /// example ["Unit A", "01", "M", "X", "Lobby"]. Any other length, or an empty name, returns
        /// null.
        /// </summary>
        public static IndoorUnit Substitute(Guid buildingId, string[] fields)
        {
            if (fields.Length == 5)
            {
                if (string.IsNullOrEmpty(fields[0]))
                    return null;
                return new IndoorUnit()
                {
                    IndoorUnitId = Guid.NewGuid(),
                    BuildingId = buildingId,
                    IndoorUnitName = fields[0],
                    UnitCode = fields[1],
                    Manufacturer = fields[2],
                    ModelName = fields[3],
                    Location = fields[4],
                    Enabled = true,
                    CreateTime = DateTime.Now
                };
            }
            return null;
        }
    }
}
