/*
 * Holds one water meter row, with Entity Framework links to its Building and WaterRecord entries,
 * plus display values that are worked out on every read. BuildingName and ParentName each open
 * their own database context, while PresentValue, IsLinked and the grade icon come from
 * Program.SettingsManager. CorrectedValue adds Correction to the live value. NewWaterMeter and
 * Duplicate build unsaved copies with fresh ids and the current local time.
 */
using System;
using System.Linq;
using MelroLix.Properties;

namespace MelroLix
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    public class WaterMeter
    {
        public WaterMeter()
        {
            // The constructor fills the navigation set, so a new meter, including each copy below,
            // starts with an empty record set rather than null.
            WaterRecord = new HashSet<WaterRecord>();
        }

        public Guid WaterMeterId { get; set; }
        public Guid BuildingId { get; set; }
        public Guid? ParentId { get; set; }
        public string WaterMeterName { get; set; }
        public string Manufacturer { get; set; }
        public string ModelName { get; set; }
        public string Location { get; set; }
        public string CalibrationCycle { get; set; }
        public int ManagementLevel { get; set; }
        public double Correction { get; set; }
        public bool Enabled { get; set; }
        public DateTime CreateTime { get; set; }
        
        public virtual Building Building { get; set; }
        public virtual ICollection<WaterRecord> WaterRecord { get; set; }


        #region Extention

        // 기계실 호기명 추가(SMART-2953)
        public string BuildingName
        {
            get
            {
                // Nothing is cached: every read opens a new context and runs one query.
                using (BemsEntities dbContext = new BemsEntities(Helper.ConnectionString))
                {
                    // SingleOrDefault returns null when no building matches, which gives a null
                    // name, and throws if more than one row matches.
                    var building = dbContext.Building.Where(w => w.BuildingId == BuildingId).SingleOrDefault();

                    return building?.BuildingName;
                }
            }
        }

        // 상위계량기 호기명 추가(SMART-2959)
        public string ParentName
        {
            get
            {
                using (BemsEntities dbContext = new BemsEntities(Helper.ConnectionString))
                {
                    // A meter whose ParentId is null matches no row here, so ParentName comes back
                    // null.
                    var temporaryWaterMeter = dbContext.WaterMeter.Where(w => w.WaterMeterId == ParentId).SingleOrDefault();

                    return temporaryWaterMeter?.WaterMeterName;
                }
            }
        }

        public double? PresentValue
        {
            // Each read asks the settings manager again; the value is not stored on the entity.
            get { return GetPresentValue(); }
        }

        public double? CorrectedValue
        {
            get
            {
                // PresentValue is read twice, so the live value can change between the null check
                // and the sum. For example, live 12.5 with Correction -0.3 gives 12.2.
                if (PresentValue == null) return null;
                return PresentValue + Correction;
            }
        }

        public bool IsLinked
        {
            get
            {
                // Linking is decided only by this meter's id appearing in the configured data
                // connections; the database is not consulted.
                return Program.SettingsManager.Settings.DataConnections.ContainsMeter(this.WaterMeterId);
            }
        }

        // 계량관리 등급 설정
        public Image ManagementLevelIcon
        {
            get
            {
                return GetManagementLevelIcon();
            }
        }

        private Image GetManagementLevelIcon()
        {
            // Only an exact "en-US" culture name picks the English icons; any other name, such as
            // "en-GB", falls to the second set.
            if (Program.SettingsManager.Settings.CultureName == "en-US")
            {
                switch (this.ManagementLevel)
                {

                    case 0:
                        return Resources.NoGrade_en;

                    case 1:

                        return Resources.Grade_C_en;

                    case 2:

                        return Resources.Grade_B_en;

                    default:
                    // Default shares this branch, so an out-of-range level such as 4 or -1 shows
                    // the grade A icon.
                    case 3:

                        return Resources.Grade_A_en;

                }
            }
            else
            {
                switch (this.ManagementLevel)
                {

                    case 0:
                        return Resources.Grade_0;

                    case 1:
                        return Resources.Grade_C;

                    case 2:
                        return Resources.Grade_B;

                    default:
                    case 3:
                        return Resources.Grade_A;
                }
            }
        }

        private double? GetPresentValue()
        {
            // The settings manager returns null when it has no reading for this id, and that null
            // passes straight through.
            double? value = Program.SettingsManager.GetPresentValue(this.WaterMeterId);
            if (value != null)
            {
                return (double)value;
            }
            return null;
        }

        #endregion

        #region 계량관리 정보 설정

        // 계량관리 정보 추가
        public WaterMeter NewWaterMeter()
        {
            // The new meter starts enabled; the source meter keeps its own Enabled value.
            bool enabled = true;

            var newWaterMeter = new WaterMeter()
            {
                WaterMeterId = Guid.NewGuid(),
                BuildingId = this.BuildingId,
                ParentId = this.ParentId,
                WaterMeterName = this.WaterMeterName,
                Manufacturer = this.Manufacturer,
                ModelName = this.ModelName,
                Location = this.Location,
                CalibrationCycle = this.CalibrationCycle,
                ManagementLevel = this.ManagementLevel,
                Correction = this.Correction,
                Enabled = enabled,
                CreateTime = DateTime.Now
            };

            return newWaterMeter;
        }

        // 계량관리 정보 복사
        public WaterMeter Duplicate(string name)
        {
            // Unlike NewWaterMeter, Enabled is copied as it stands, and the name comes from the
            // caller. Building stays null, so only BuildingId ties the copy to its building.
            var duplicateWaterMeter = new WaterMeter()
            {
                WaterMeterId = Guid.NewGuid(),
                WaterMeterName = name,
                BuildingId = this.BuildingId,
                ParentId = this.ParentId,
                Manufacturer = this.Manufacturer,
                ModelName = this.ModelName,
                Location = this.Location,
                CalibrationCycle = this.CalibrationCycle,
                ManagementLevel = this.ManagementLevel,
                Correction = this.Correction,
                Enabled = this.Enabled,
                CreateTime = DateTime.Now
            };

            return duplicateWaterMeter;
        }
        #endregion
    }
}
