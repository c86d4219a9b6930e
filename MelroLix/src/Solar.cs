/*
 * Solar generator entity with its building, type and records, plus display values read from
 * outside the entity. BuildingName and SolarTypeName each open their own BemsEntities context and
 * query by id on every read, returning null when no row matches. PresentValue and IsLinked look up
 * SolarId in the shared settings manager. NewSolar and Duplicate build a copy with a fresh id and
 * the current time, and no records.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix
{
    public class Solar
    {
        public Solar()
        {
            this.SolarRecord = new HashSet<SolarRecord>();
        }
    
        public System.Guid SolarId { get; set; }
        public System.Guid BuildingId { get; set; }
        public int SolarTypeId { get; set; }
        public string SolarName { get; set; }
        public Nullable<int> InverterCount { get; set; }
        public bool Enabled { get; set; }
        public System.DateTime CreateTime { get; set; }
    
        public virtual Building Building { get; set; }
        public virtual SolarType SolarType { get; set; }
        public virtual ICollection<SolarRecord> SolarRecord { get; set; }

        public string BuildingName
        {
            get
            {
                using (BemsEntities bems = new BemsEntities(Helper.ConnectionString))
                {
                    // SingleOrDefault gives null when no building has the id and throws if more
                    // than one does.
                    Building building = bems.Building.Where(w => w.BuildingId == BuildingId).SingleOrDefault();
                    return (building == null) ? null : building.BuildingName;
                }
            }
        }

        public string SolarTypeName
        {
            get
            {
                using (BemsEntities bems = new BemsEntities(Helper.ConnectionString))
                {
                    SolarType solarType = bems.SolarType.Where(w => w.SolarTypeId == SolarTypeId).SingleOrDefault();
                    return (solarType == null) ? null : solarType.SolarTypeName;
                }
            }
        }

        public string InverterCountText
        {
            get
            {
                // A null InverterCount formats as empty text, leaving only the Translation.Each
                // suffix.
                return $"{InverterCount}{Translation.Each}";
            }
        }

        public double? PresentValue
        {
            get
            {
                return GetPresentValue();
            }
        }

        public bool IsLinked
        {
            get
            {
                return Program.SettingsManager.Settings.DataConnections.ContainsMeter(SolarId);
            }
        }

        private double? GetPresentValue()
        {
            double? value = Program.SettingsManager.GetPresentValue(SolarId);
            if (value.HasValue)
            {
                return value.Value;
            }
            return null;
        }

        /// <summary>
        /// The new generator is enabled, while this instance keeps its own Enabled value; the name is
        /// kept.
        /// </summary>
        public Solar NewSolar()
        {
            return new Solar
            {
                SolarId = Guid.NewGuid(),
                BuildingId = BuildingId,
                SolarTypeId = SolarTypeId,
                SolarName = SolarName,
                InverterCount = InverterCount,
                Enabled = true,
                CreateTime = DateTime.Now
            };
        }

        /// <summary>
        /// Copies under the given name and keeps the source's Enabled flag; this instance is not
        /// changed.
        /// </summary>
        public Solar Duplicate(string name)
        {
            return new Solar
            {
                SolarId = Guid.NewGuid(),
                BuildingId = BuildingId,
                SolarTypeId = SolarTypeId,
                SolarName = name,
                InverterCount = InverterCount,
                Enabled = Enabled,
                CreateTime = DateTime.Now
            };
        }
    }
}
