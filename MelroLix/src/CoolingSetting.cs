/*
 * Which months of the year are cooling season in a building (true) or heating season (false);
 * one row per building, its id given by the database. Each month also has an icon for the grid.
 * NewCoolingSetting copies the months with a new CreateTime.
 */
using System;
using System.Drawing;
using System.Linq;

namespace MelroLix
{
    /// <summary>
    /// Holds twelve season flags per building; the grid reads the Icon properties, which turn each
    /// flag into an image at every get, so they need no separate update after a flag changes.
    /// </summary>
    public class CoolingSetting
    {
        public int CoolingSettingId { get; set; }
        public System.Guid BuildingId { get; set; }
        public bool January { get; set; }
        public bool February { get; set; }
        public bool March { get; set; }
        public bool April { get; set; }
        public bool May { get; set; }
        public bool June { get; set; }
        public bool July { get; set; }
        public bool August { get; set; }
        public bool September { get; set; }
        public bool October { get; set; }
        public bool November { get; set; }
        public bool December { get; set; }
        public System.DateTime CreateTime { get; set; }

        public virtual Building Building { get; set; }

        public string BuildingName
        {
            get
            {
                // Opens a new BemsEntities context on every read and queries by BuildingId, so the
                // name does not depend on Building being loaded; with no matching building the
                // result is null, and SingleOrDefault throws if more than one row shares the id. A
                // grid showing this column runs one query per row it reads.
                using (BemsEntities entities = new BemsEntities(Helper.ConnectionString))
                {
                    return entities.Building.Where(w => w.BuildingId == BuildingId).SingleOrDefault()?.BuildingName;
                }
            }
        }

        public Image JanuaryIcon { get { return GetSeasonIcon(January); } }
        public Image FebruaryIcon { get { return GetSeasonIcon(February); } }
        public Image MarchIcon { get { return GetSeasonIcon(March); } }
        public Image AprilIcon { get { return GetSeasonIcon(April); } }
        public Image MayIcon { get { return GetSeasonIcon(May); } }
        public Image JuneIcon { get { return GetSeasonIcon(June); } }
        public Image JulyIcon { get { return GetSeasonIcon(July); } }
        public Image AugustIcon { get { return GetSeasonIcon(August); } }
        public Image SeptemberIcon { get { return GetSeasonIcon(September); } }
        public Image OctoberIcon { get { return GetSeasonIcon(October); } }
        public Image NovemberIcon { get { return GetSeasonIcon(November); } }
        public Image DecemberIcon { get { return GetSeasonIcon(December); } }

        /// <summary>
        /// Only the exact culture name "en-US" selects the _en images; any other value, including
        /// another English culture such as "en-GB", falls through to the default Cooling and
        /// Heating pair.
        /// </summary>
        private Image GetSeasonIcon(bool cooling)
        {
            if (Program.SettingsManager.Settings.CultureName == "en-US")
            {
                return cooling ? Properties.Resources.Cooling_en : Properties.Resources.Heating_en;
            }
            return cooling ? Properties.Resources.Cooling : Properties.Resources.Heating;
        }

        /// <summary>
        /// Copies BuildingId and all twelve month flags, but leaves CoolingSettingId at 0 and
        /// Building unset, so the result is a separate record rather than a clone. CreateTime takes
        /// local time from DateTime.Now, not the source's time.
        /// </summary>
        public CoolingSetting NewCoolingSetting()
        {
            return new CoolingSetting()
            {
                BuildingId = BuildingId,
                January = January,
                February = February,
                March = March,
                April = April,
                May = May,
                June = June,
                July = July,
                August = August,
                September = September,
                October = October,
                November = November,
                December = December,
                CreateTime = DateTime.Now,
            };
        }
    }
}
