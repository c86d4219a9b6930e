/*
 * Represents one heat meter as an Entity Framework entity: its scalar columns, links to its
 * building, rate plan and readings, and read-only display properties for grid binding.
 * BuildingName and DistrictHeatingRatePlanName each open their own BemsEntities context on every
 * read. That lets them work on detached instances, but each access costs a query.
 * ManagementLevelIcon, PresentValue and IsLinked read from the program's settings manager instead
 * of the database. NewCalorimeter and Duplicate build fresh instances with new IDs and the current
 * time, copying scalar fields only, so the new meter starts with empty reading collections.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace MelroLix
{
    public class Calorimeter
    {
        /// <summary>
        /// Starts the three collections empty so code can add readings or prices before any are
        /// loaded, instead of meeting null.
        /// </summary>
        public Calorimeter()
        {
            this.CalorieRecord = new HashSet<CalorieRecord>();
            this.EfficiencyByCalorie = new HashSet<EfficiencyByCalorie>();
            this.DistrictHeatingPrice = new HashSet<DistrictHeatingPrice>();
        }

        public System.Guid CalorimeterId { get; set; }
        public System.Guid BuildingId { get; set; }
        public string CalorimeterName { get; set; }
        public string Manufacturer { get; set; }
        public string ModelName { get; set; }
        public string Location { get; set; }
        public string CalibrationCycle { get; set; }
        public int ManagementLevel { get; set; }
        public bool Enabled { get; set; }
        public System.DateTime CreateTime { get; set; }
        public Nullable<int> DistrictHeatingRatePlanId { get; set; }
        public bool DistrictHeatingUse { get; set; }

        public virtual Building Building { get; set; }
        public virtual ICollection<CalorieRecord> CalorieRecord { get; set; }
        public virtual ICollection<EfficiencyByCalorie> EfficiencyByCalorie { get; set; }
        public virtual DistrictHeatingRatePlan DistrictHeatingRatePlan { get; set; }
        public virtual ICollection<DistrictHeatingPrice> DistrictHeatingPrice { get; set; }

        /// <summary>
        /// Looks up the building by BuildingId in a new context on each read; yields null when no
        /// building matches, and SingleOrDefault throws if more than one does.
        /// </summary>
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

        public Image ManagementLevelIcon
        {
            get
            {
                return GetManagementLevelIcon();
            }
        }

        public double? PresentValue
        {
            get
            {
                return GetPresentValue();
            }
        }

        /// <summary>
        /// True when the settings' data connections list this meter's ID; the database is not
        /// consulted.
        /// </summary>
        public bool IsLinked
        {
            get
            {
                return Program.SettingsManager.Settings.DataConnections.ContainsMeter(this.CalorimeterId);
            }
        }

        /// <summary>
        /// Yields "-" without a query when district heating is off; otherwise finds the plan by
        /// DistrictHeatingRatePlanId and falls back to "-" when none matches.
        /// </summary>
        public string DistrictHeatingRatePlanName
        {
            get
            {
                string str = "-";

                if (DistrictHeatingUse)
                {
                    using (BemsEntities entities = new BemsEntities(Helper.ConnectionString))
                    {
                        var data = entities.DistrictHeatingRatePlan.Where(w => w.DistrictHeatingRatePlanId == DistrictHeatingRatePlanId)
                                                                    .SingleOrDefault();
                        return data != null ? data.DistrictHeatingRatePlanName : str;
                    }
                }
                else
                {
                    return str;
                }
            }
        }

        /// <summary>
        /// Level 0 maps to the no-grade icon, 1 to C, 2 to B, and every other value, including
        /// negatives, to A; for example, level 5 with culture "en-US" shows Grade_A_en. Any culture
        /// other than exactly "en-US" uses the images without the _en suffix.
        /// </summary>
        private Image GetManagementLevelIcon()
        {
            if (Program.SettingsManager.Settings.CultureName == "en-US")
            {
                switch (ManagementLevel)
                {
                    case 0:
                        return Properties.Resources.NoGrade_en;
                    case 1:
                        return Properties.Resources.Grade_C_en;
                    case 2:
                        return Properties.Resources.Grade_B_en;
                    default:
                        return Properties.Resources.Grade_A_en;
                }
            }
            else
            {
                switch (ManagementLevel)
                {
                    case 0:
                        return Properties.Resources.Grade_0;
                    case 1:
                        return Properties.Resources.Grade_C;
                    case 2:
                        return Properties.Resources.Grade_B;
                    default:
                        return Properties.Resources.Grade_A;
                }
            }
        }

        /// <summary>
        /// The value comes from the settings manager keyed by this meter's ID; null stays null.
        /// </summary>
        private double? GetPresentValue()
        {
            double? value = Program.SettingsManager.GetPresentValue(this.CalorimeterId);
            return value.HasValue ? new double?(value.Value) : null;
        }

        /// <summary>
        /// The new meter is enabled, while this instance keeps its own Enabled value. The copy keeps
        /// the name and all other scalar fields but gets a new ID and CreateTime.
        /// </summary>
        public Calorimeter NewCalorimeter()
        {
            Calorimeter calorimeter = new Calorimeter()
            {
                CalorimeterId = Guid.NewGuid(),
                CalorimeterName = this.CalorimeterName,
                BuildingId = this.BuildingId,
                Manufacturer = this.Manufacturer,
                ModelName = this.ModelName,
                Location = this.Location,
                CalibrationCycle = this.CalibrationCycle,
                ManagementLevel = this.ManagementLevel,
                DistrictHeatingUse = this.DistrictHeatingUse,
                DistrictHeatingRatePlanId = this.DistrictHeatingRatePlanId,
                Enabled = true,
                CreateTime = DateTime.Now,
            };

            return calorimeter;
        }

        /// <summary>
        /// Copies scalar fields under the given name with a new ID and CreateTime; Enabled is kept
        /// as it is on the source, and the source is left unchanged.
        /// </summary>
        public Calorimeter Duplicate(string name)
        {
            Calorimeter calorimeter = new Calorimeter()
            {
                CalorimeterId = Guid.NewGuid(),
                CalorimeterName = name,
                BuildingId = this.BuildingId,
                Manufacturer = this.Manufacturer,
                ModelName = this.ModelName,
                Location = this.Location,
                CalibrationCycle = this.CalibrationCycle,
                ManagementLevel = this.ManagementLevel,
                DistrictHeatingUse = this.DistrictHeatingUse,
                DistrictHeatingRatePlanId = this.DistrictHeatingRatePlanId,
                Enabled = this.Enabled,
                CreateTime = DateTime.Now,
            };

            return calorimeter;
        }
    }
}
