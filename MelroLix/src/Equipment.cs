/*
 * A piece of heat-source equipment whose running state comes from its linked data point. The
 * running state is read from the settings manager on every access: null while nothing is linked
 * or no value has arrived, otherwise true for any non-zero value. NewEquipment and Duplicate build
 * unsaved copies with a fresh id and creation time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix
{
    public class Equipment
    {
        public Equipment()
        {
            this.EquipmentRecord = new HashSet<EquipmentRecord>();
        }

        public System.Guid EquipmentId { get; set; }
        public System.Guid BuildingId { get; set; }
        public string EquipmentName { get; set; }
        public string Manufacturer { get; set; }
        public string ModelName { get; set; }
        public string Location { get; set; }
        public bool Enabled { get; set; }
        public System.DateTime CreateTime { get; set; }

        public virtual Building Building { get; set; }
        public virtual ICollection<EquipmentRecord> EquipmentRecord { get; set; }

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

        public bool? Running
        {
            get
            {
                double? value = Program.SettingsManager.GetPresentValue(this.EquipmentId);
                return value.HasValue ? value.Value != 0 : (bool?)null;
            }
        }

        public bool IsLinked
        {
            get { return Program.SettingsManager.Settings.DataConnections.ContainsMeter(this.EquipmentId); }
        }

        public Equipment NewEquipment()
        {
            Equipment equipment = Duplicate(this.EquipmentName);
            equipment.Enabled = true;

            return equipment;
        }

        public Equipment Duplicate(string name)
        {
            return new Equipment()
            {
                EquipmentId = Guid.NewGuid(),
                BuildingId = this.BuildingId,
                EquipmentName = name,
                Manufacturer = this.Manufacturer,
                ModelName = this.ModelName,
                Location = this.Location,
                Enabled = this.Enabled,
                CreateTime = DateTime.Now,
            };
        }
    }
}
