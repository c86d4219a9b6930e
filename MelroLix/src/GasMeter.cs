/*
 * Describes a gas meter with its building, parent meter, repeater, energy purpose and rate plan,
 * and adds display values computed on every access. Each name property opens its own database
 * context and looks up one row by the matching id. The present value and link status come from the
 * settings manager, keyed by GasMeterId. Icons are chosen from resources by the configured culture
 * name, with en-US taking the English images. NewGasMeter and Duplicate copy a meter under a new
 * id, and Substitute builds a meter from a ten-field imported row, returning null when the row
 * cannot be used.
 */
using MelroLix.Properties;
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace MelroLix
{
    public class GasMeter
    {
        public string BuildingName
        {
            get
            {
                // Like the other name lookups below, this creates and disposes a context on every
                // read, and a missing row yields null through the null-conditional.
                using (BemsEntities entities = new BemsEntities(Helper.ConnectionString))
                {
                    return entities.Building.Where(w => w.BuildingId == BuildingId).SingleOrDefault()?.BuildingName;
                }
            }
        }

        public string EnergyPurposeName
        {
            get
            {
                using (BemsEntities entities = new BemsEntities(Helper.ConnectionString))
                {
                    return entities.EnergyPurpose.Where(w => w.EnergyPurposeId == EnergyPurposeId).SingleOrDefault()?.EnergyPurposeName;
                }
            }
        }

        public string ParentName
        {
            get
            {
                using (BemsEntities entities = new BemsEntities(Helper.ConnectionString))
                {
                    // ParentName reads the name of another GasMeter row, the one whose id equals
                    // ParentId.
                    return entities.GasMeter.Where(w => w.GasMeterId == ParentId).SingleOrDefault()?.GasMeterName;
                }
            }
        }

        public string GasRatePlanTypeName
        {
            get
            {
                using (BemsEntities entities = new BemsEntities(Helper.ConnectionString))
                {
                    return entities.GasRatePlanType.Where(w => w.GasRatePlanTypeId == GasRatePlanTypeId).SingleOrDefault()?.GasRatePlanTypeName;
                }
            }
        }

        public string GasRepeaterName
        {
            get
            {
                using (BemsEntities entities = new BemsEntities(Helper.ConnectionString))
                {
                    return entities.GasRepeater.Where(w => w.GasRepeaterId == GasRepeaterId).SingleOrDefault()?.GasRepeaterName;
                }
            }
        }

        public double? PresentValue
        {
            get { return GetPresentValue(); }
        }

        public double? CorrectedValue
        {
            // The stored Correction offset is added to the live reading, and the result stays null
            // when there is no reading; for example, a reading of 120.0 with Correction -2.5 shows
            // 117.5.
            get { return PresentValue == null ? (double?)null : PresentValue + Correction; }
        }

        public bool IsLinked
        {
            get { return Program.SettingsManager.Settings.DataConnections.ContainsMeter(GasMeterId); }
        }

        public Image EnergyPurposeIcon
        {
            get { return GetEnergyPurposeIcon(); }
        }

        public Image ManagementLevelIcon
        {
            get { return GetManagementLevelIcon(); }
        }

        private Image GetManagementLevelIcon()
        {
            // Any culture other than exactly en-US falls to the second set of images.
            if (Program.SettingsManager.Settings.CultureName == "en-US")
            {
                // Levels 0, 1 and 2 map to no grade, C and B. Every other value shows grade A,
                // including the 3 that Substitute assigns to rows with no level.
                switch (ManagementLevel)
                {
                    case 0: return Resources.NoGrade_en;
                    case 1: return Resources.Grade_C_en;
                    case 2: return Resources.Grade_B_en;
                    default: return Resources.Grade_A_en;
                }
            }
            else
            {
                switch (ManagementLevel)
                {
                    case 0: return Resources.Grade_0;
                    case 1: return Resources.Grade_C;
                    case 2: return Resources.Grade_B;
                    default: return Resources.Grade_A;
                }
            }
        }

        private Image GetEnergyPurposeIcon()
        {
            if (Program.SettingsManager.Settings.CultureName == "en-US")
            {
                // EnergyPurposeId is cast to EnergyUse, so an id outside the enum's named values
                // reaches default and shows the empty image, as None does.
                switch ((EnergyUse)EnergyPurposeId)
                {
                    case EnergyUse.None: return Resources.Empty;
                    case EnergyUse.Cooling: return Resources.Cooling_en;
                    case EnergyUse.Heating: return Resources.Heating_en;
                    case EnergyUse.CoolingAndHeating: return Resources.CoolingAndHeating_en;
                    case EnergyUse.HotWaterSupply: return Resources.Hotwater_en;
                    case EnergyUse.Ventilation: return Resources.Ventilation_en;
                    case EnergyUse.Lighting: return Resources.Lighting_en;
                    case EnergyUse.ElectricHeat: return Resources.Outlet_en;
                    case EnergyUse.Transit: return Resources.Transportation_en;
                    case EnergyUse.Other: return Resources.Etc_en;
                    default: return Resources.Empty;
                }
            }
            else
            {
                switch ((EnergyUse)EnergyPurposeId)
                {
                    case EnergyUse.None: return Resources.Empty;
                    case EnergyUse.Cooling: return Resources.Cooling;
                    case EnergyUse.Heating: return Resources.Heating;
                    case EnergyUse.CoolingAndHeating: return Resources.CoolingAndHeating;
                    case EnergyUse.HotWaterSupply: return Resources.Hotwater;
                    case EnergyUse.Ventilation: return Resources.Ventilation;
                    case EnergyUse.Lighting: return Resources.Lighting;
                    case EnergyUse.ElectricHeat: return Resources.Outlet;
                    case EnergyUse.Transit: return Resources.Transit;
                    case EnergyUse.Other: return Resources.Other;
                    default: return Resources.Empty;
                }
            }
        }

        private double? GetPresentValue()
        {
            return Program.SettingsManager.GetPresentValue(GasMeterId);
        }

        public GasMeter NewGasMeter()
        {
            // The copy is marked enabled, while the source meter keeps its own Enabled value.

            // Every stored field is copied except the id and CreateTime, which are fresh; the
            // navigation collections start empty from the constructor.
            GasMeter gasMeter = new GasMeter()
            {
                GasMeterId = Guid.NewGuid(),
                BuildingId = BuildingId,
                ParentId = ParentId,
                GasRepeaterId = GasRepeaterId,
                EnergyPurposeId = EnergyPurposeId,
                GasRatePlanTypeId = GasRatePlanTypeId,
                GasMeterName = GasMeterName,
                Manufacturer = Manufacturer,
                ModelName = ModelName,
                Location = Location,
                CalibrationCycle = CalibrationCycle,
                ManagementLevel = ManagementLevel,
                Correction = Correction,
                Enabled = true,
                CreateTime = DateTime.Now,
            };

            return gasMeter;
        }

        public GasMeter Duplicate(string name)
        {
            // This is the same copy as NewGasMeter, except that the name comes from the caller and
            // Enabled is kept as it is.
            GasMeter result = new GasMeter()
            {
                GasMeterId = Guid.NewGuid(),
                GasMeterName = name,
                BuildingId = BuildingId,
                ParentId = ParentId,
                GasRepeaterId = GasRepeaterId,
                EnergyPurposeId = EnergyPurposeId,
                GasRatePlanTypeId = GasRatePlanTypeId,
                Manufacturer = Manufacturer,
                ModelName = ModelName,
                Location = Location,
                CalibrationCycle = CalibrationCycle,
                ManagementLevel = ManagementLevel,
                Correction = Correction,
                Enabled = Enabled,
                CreateTime = DateTime.Now,
            };

            return result;
        }

        /// <summary>
        /// The field order is name, energy purpose, manufacturer, model, location, management
        /// level, calibration cycle, rate plan, repeater and correction.
        /// </summary>
        public static GasMeter Substitute(Guid buildingId, string[] fields)
        {
            // A row with any other field count, or with an empty name, is rejected as null.
            if (fields.Length != 10)
                return null;

            if (string.IsNullOrEmpty(fields[0]))
                return null;

            int managementLevel = 0;
            double correction = 0;

            // An empty level or correction skips TryParse through short-circuiting, while a
            // non-empty value that fails to parse rejects the whole row. For example, level "x"
            // returns null, while an empty level with correction "1.5" passes.
            if ((string.IsNullOrEmpty(fields[5]) || int.TryParse(fields[5], out managementLevel)) && (string.IsNullOrEmpty(fields[9]) || double.TryParse(fields[9], out correction)))
            {
                // The rate plan and repeater ids are resolved from their text before the meter is
                // built.
                int gasRatePlanTypeId = ZeroEnergy.Core.GetGasRatePlanTypeId(fields[7]);
                int gasRepeatrId = ZeroEnergy.Core.GetGasReapterId(fields[8]);

                // Imported meters always start with no parent, enabled, and with a fresh id and
                // CreateTime. An empty purpose maps to EnergyUse.None, an empty level becomes 3
                // and an empty correction becomes 0. So a row with the level and correction both
                // empty yields ManagementLevel 3 and Correction 0.
                GasMeter gasMeter = new GasMeter()
                {
                    GasMeterId = Guid.NewGuid(),
                    BuildingId = buildingId,
                    ParentId = null,
                    GasMeterName = fields[0],
                    EnergyPurposeId = (int)(string.IsNullOrEmpty(fields[1]) ? ZeroEnergy.EnergyUse.None : ZeroEnergy.Core.GetEnergyPurpose(fields[1]).Value),
                    Manufacturer = fields[2],
                    ModelName = fields[3],
                    Location = fields[4],
                    ManagementLevel = string.IsNullOrEmpty(fields[5]) ? 3 : managementLevel,
                    CalibrationCycle = fields[6],
                    GasRatePlanTypeId = gasRatePlanTypeId,
                    GasRepeaterId = gasRepeatrId,
                    Correction = string.IsNullOrEmpty(fields[9]) ? 0 : correction,
                    Enabled = true,
                    CreateTime = DateTime.Now,
                };

                return gasMeter;
            }

            // This is reached only when a non-empty level or correction fails to parse.
            return null;
        }

        public GasMeter()
        {
            // The collections start empty, so a fresh meter has no related prices, records,
            // efficiencies or indoor units instead of null collections.
            this.GasPrice = new HashSet<GasPrice>();
            this.GasRecord = new HashSet<GasRecord>();
            this.EfficiencyByGas = new HashSet<EfficiencyByGas>();
            this.IndoorUnit = new HashSet<IndoorUnit>();
        }

        public Guid GasMeterId { get; set; }
        public Guid BuildingId { get; set; }
        /// <summary>
        /// This is null for top-level meters; ParentName resolves it to another meter's name.
        /// </summary>
        public Guid? ParentId { get; set; }
        public int? GasRepeaterId { get; set; }
        public int EnergyPurposeId { get; set; }
        public int GasRatePlanTypeId { get; set; }
        public string GasMeterName { get; set; }
        public string Manufacturer { get; set; }
        public string ModelName { get; set; }
        public string Location { get; set; }
        public string CalibrationCycle { get; set; }
        /// <summary>
        /// GetManagementLevelIcon reads this: values 0 to 2 select specific grades, and anything
        /// else selects grade A.
        /// </summary>
        public int ManagementLevel { get; set; }
        /// <summary>
        /// This is an additive offset that CorrectedValue applies to PresentValue; Substitute
        /// defaults it to 0.
        /// </summary>
        public double Correction { get; set; }
        public bool Enabled { get; set; }
        public DateTime CreateTime { get; set; }

        public virtual Building Building { get; set; }
        public virtual EnergyPurpose EnergyPurpose { get; set; }
        public virtual GasRatePlanType GasRatePlanType { get; set; }
        public virtual GasRepeater GasRepeater { get; set; }
        public virtual ICollection<GasPrice> GasPrice { get; set; }
        public virtual ICollection<GasRecord> GasRecord { get; set; }
        public virtual ICollection<EfficiencyByGas> EfficiencyByGas { get; set; }
        public virtual ICollection<IndoorUnit> IndoorUnit { get; set; }
    }
}
