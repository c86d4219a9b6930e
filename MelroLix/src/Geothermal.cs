/*
 * Describes a building's geothermal heat pump installation, adding a building name looked up on
 * each read, a heat pump count label, and a live reading and link status from the settings manager
 * keyed by GeothermalId. NewGeothermal and Duplicate make unsaved copies with a new id and
 * CreateTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix
{
    public class Geothermal
    {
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

        public string HeatPumpCountText
        {
            get
            {
                // A null HeatPumpCount leaves only the suffix from Translation.Each.
                return string.Format("{0}{1}", HeatPumpCount, Translation.Each);
            }
        }

        public double? PresentValue
        {
            get { return GetPresentValue(); }
        }

        /// <summary>
        /// This is true when the settings' data connections contain this GeothermalId.
        /// </summary>
        public bool IsLinked 
        { 
            get { return Program.SettingsManager.Settings.DataConnections.ContainsMeter(GeothermalId); } 
        }

        private double? GetPresentValue()
        {
            double? value = Program.SettingsManager.GetPresentValue(GeothermalId);

            // A missing reading passes through as null instead of zero.
            if (value != null)
            {
                return (double)value;
            }
            else
            {
                return null;
            }
        }

        public Geothermal NewGeothermal()
        {
            // The copy is enabled, while the original keeps its own Enabled value.
            Geothermal geothermal = new Geothermal()
            {
                GeothermalId = Guid.NewGuid(),
                BuildingId = BuildingId,
                GeothermalName = GeothermalName,
                HeatPumpCount = HeatPumpCount,
                Enabled = true,
                CreateTime = DateTime.Now,
            };

            return geothermal;
        }

        /// <summary>
        /// The name comes from the caller and Enabled stays unchanged, unlike NewGeothermal.
        /// </summary>
        public Geothermal Duplicate(string name)
        {
            Geothermal geothermal = new Geothermal()
            {
                GeothermalId = Guid.NewGuid(),
                BuildingId = BuildingId,
                GeothermalName = name,
                HeatPumpCount = HeatPumpCount,
                Enabled = Enabled,
                CreateTime = DateTime.Now,
            };

            return geothermal;
        }

        public Geothermal()
        {
            // A new instance gets an empty record collection rather than null.
            this.GeothermalRecord = new HashSet<GeothermalRecord>();
        }

        public Guid GeothermalId { get; set; }
        public Guid BuildingId { get; set; }
        public string GeothermalName { get; set; }
        public int? HeatPumpCount { get; set; }
        public bool Enabled { get; set; }
        public DateTime CreateTime { get; set; }

        public virtual Building Building { get; set; }
        public virtual ICollection<GeothermalRecord> GeothermalRecord { get; set; }
    }
}
