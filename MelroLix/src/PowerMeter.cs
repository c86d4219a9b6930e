/*
 * Represents an electricity meter row and adds read-only helpers for display. Name lookups each
 * open their own BemsEntities context, and transformer ratios are computed from the stored current
 * and voltage pairs. Live readings come through Program.SettingsManager by PowerMeterId, and icons
 * are chosen by culture, energy purpose and management grade. NewPowerMeter and Duplicate build
 * unsaved copies with a fresh id and creation time, and Substitute builds a meter for a given
 * building from a twelve-field table row. None of these methods saves the meter they return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using Renmevik.Drivers.Bacnet;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public class PowerMeter
    {
        /// <summary>
        /// Starts the three navigation sets as empty HashSets, so a new meter that never came from
        /// the database can be enumerated or added to without null checks.
        /// </summary>
        public PowerMeter()
        {
            this.PowerRecord = new HashSet<PowerRecord>();
            this.EfficiencyByPower = new HashSet<EfficiencyByPower>();
            this.IndoorUnit = new HashSet<IndoorUnit>();
        }

        public System.Guid PowerMeterId { get; set; }
        public System.Guid BuildingId { get; set; }
        /// <summary>
        /// Optional parent meter in the same table; null means no parent, and ParentName then finds
        /// no row.
        /// </summary>
        public System.Guid? ParentId { get; set; }
        /// <summary>
        /// Stored as an int but cast to EnergyUse when picking the purpose icon; Substitute fills
        /// it from the same enum.
        /// </summary>
        public int EnergyPurposeId { get; set; }
        public string PowerMeterName { get; set; }
        public string Manufacturer { get; set; }
        public string ModelName { get; set; }
        /// <summary>
        /// HighCurrent/LowCurrent and HighVoltage/LowVoltage are the pairs that CTRatio and PTRatio
        /// divide; Substitute defaults each to 1, so an imported meter without them has ratio 1.
        /// </summary>
        public double HighCurrent { get; set; }
        public double LowCurrent { get; set; }
        public double HighVoltage { get; set; }
        public double LowVoltage { get; set; }
        public string Location { get; set; }
        public string CalibrationCycle { get; set; }
        /// <summary>
        /// Grade index for the icon: 0 shows no grade, 1 shows C, 2 shows B, and any other value,
        /// including the import default of 3, shows A.
        /// </summary>
        public int ManagementLevel { get; set; }
        public double Correction { get; set; }
        public bool Enabled { get; set; }
        public System.DateTime CreateTime { get; set; }
        public bool ForGeothermal { get; set; }

        public virtual Building Building { get; set; }
        public virtual EnergyPurpose EnergyPurpose { get; set; }
        public virtual ICollection<PowerRecord> PowerRecord { get; set; }
        public virtual ICollection<EfficiencyByPower> EfficiencyByPower { get; set; }
        public virtual ICollection<IndoorUnit> IndoorUnit { get; set; }

        public string BuildingName
        {
            // Opens a short-lived context on every read, so each access is a separate query;
            // SingleOrDefault with ?. yields null when the building row is missing, and it throws
            // if more than one row matches.
            get
            {
                using (BemsEntities bems = new BemsEntities(Helper.ConnectionString))
                    return bems.Building.Where(w => w.BuildingId == BuildingId).SingleOrDefault()?.BuildingName;
            }
        }

        public string EnergyPurposeName
        {
            get
            {
                using (BemsEntities bems = new BemsEntities(Helper.ConnectionString))
                    return bems.EnergyPurpose.Where(w => w.EnergyPurposeId == EnergyPurposeId).SingleOrDefault()?.EnergyPurposeName;
            }
        }

        public string ParentName
        {
            get
            {
                // ParentId is nullable, so a meter without a parent matches no row and the name is
                // null.
                using (BemsEntities bems = new BemsEntities(Helper.ConnectionString))
                    return bems.PowerMeter.Where(w => w.PowerMeterId == ParentId).SingleOrDefault()?.PowerMeterName;
            }
        }

        public double CTRatio
        {
            // Plain double division: a 200 A primary over a 5 A secondary gives 40, shown by
            // CTRatioText as 200/5A = 40; a LowCurrent of 0 gives infinity (NaN for 0/0) rather
            // than an exception.
            get { return HighCurrent / LowCurrent; }
        }

        public string CTRatioText
        {
            get { return string.Format("{0}/{1}A = {2}", HighCurrent, LowCurrent, CTRatio); }
        }

        public double PTRatio
        {
            // Same division for voltage, e.g. 22900/110 gives about 208.18; a LowVoltage of 0
            // gives infinity.
            get { return HighVoltage / LowVoltage; }
        }

        public string PTRatioText
        {
            get { return string.Format("{0}/{1}V = {2}", HighVoltage, LowVoltage, PTRatio); }
        }

        /// <summary>
        /// The three live values are read from SettingsManager on every access rather than stored
        /// on the entity, and a null from GetPresentValue comes through unchanged.
        /// </summary>
        public double? ActiveEnergy
        {
            get { return GetActiveEnergy(); }
        }

        public double? ReverseActiveEnergy
        {
            get { return GetReverseActiveEnergy(); }
        }

        public double? ActivePower
        {
            get { return GetActivePower(); }
        }

        public double? CorrectedActiveEnergy
        {
            // Null stays null instead of becoming the correction alone; otherwise a reading of
            // 1200.5 with Correction 30 gives 1230.5.
            get { return ActiveEnergy == null ? null : ActiveEnergy + Correction; }
        }

        public bool IsLinked
        {
            // True when the configured data connections include this meter's id; the settings are
            // read on every access.
            get { return Program.SettingsManager.Settings.DataConnections.ContainsMeter(PowerMeterId); }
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
            // Only the exact culture name en-US picks the English images; every other culture uses
            // the default set.
            if (Program.SettingsManager.Settings.CultureName == "en-US")
            {
                switch (ManagementLevel)
                {
                    case 0: return Properties.Resources.NoGrade_en;
                    case 1: return Properties.Resources.Grade_C_en;
                    case 2: return Properties.Resources.Grade_B_en;
                    // Catches 3 and every out-of-range value, so negative or large levels also
                    // show grade A.
                    default:
                        return Properties.Resources.Grade_A_en;
                }
            }
            else
            {
                switch (ManagementLevel)
                {
                    case 0: return Properties.Resources.Grade_0;
                    case 1: return Properties.Resources.Grade_C;
                    case 2: return Properties.Resources.Grade_B;
                    default:
                        return Properties.Resources.Grade_A;
                }
            }
        }

        private Image GetEnergyPurposeIcon()
        {
            if (Program.SettingsManager.Settings.CultureName == "en-US")
            {
                // The stored id is cast straight to EnergyUse; an id with no case here falls to
                // default and shows the empty image, the same as None.
                switch ((EnergyUse)EnergyPurposeId)
                {
                    case EnergyUse.None: return Properties.Resources.Empty;
                    case EnergyUse.Cooling: return Properties.Resources.Cooling_en;
                    case EnergyUse.Heating: return Properties.Resources.Heating_en;
                    case EnergyUse.CoolingAndHeating: return Properties.Resources.CoolingAndHeating_en;
                    case EnergyUse.HotWaterSupply: return Properties.Resources.Hotwater_en;
                    case EnergyUse.Ventilation: return Properties.Resources.Ventilation_en;
                    case EnergyUse.Lighting: return Properties.Resources.Lighting_en;
                    case EnergyUse.ElectricHeat: return Properties.Resources.Outlet_en;
                    case EnergyUse.Transit: return Properties.Resources.Transportation_en;
                    case EnergyUse.Other: return Properties.Resources.Etc_en;
                    default:
                        return Properties.Resources.Empty;
                }
            }
            else
            {
                switch ((EnergyUse)EnergyPurposeId)
                {
                    case EnergyUse.None: return Properties.Resources.Empty;
                    case EnergyUse.Cooling: return Properties.Resources.Cooling;
                    case EnergyUse.Heating: return Properties.Resources.Heating;
                    case EnergyUse.CoolingAndHeating: return Properties.Resources.CoolingAndHeating;
                    case EnergyUse.HotWaterSupply: return Properties.Resources.Hotwater;
                    case EnergyUse.Ventilation: return Properties.Resources.Ventilation;
                    case EnergyUse.Lighting: return Properties.Resources.Lighting;
                    case EnergyUse.ElectricHeat: return Properties.Resources.Outlet;
                    case EnergyUse.Transit: return Properties.Resources.Transit;
                    case EnergyUse.Other: return Properties.Resources.Other;
                    default:
                        return Properties.Resources.Empty;
                }
            }
        }

        private double? GetActiveEnergy()
        {
            // The three helpers differ only in the PresentValueType they request for this meter
            // id.
            return Program.SettingsManager.GetPresentValue(PowerMeterId, PresentValueType.WattHour);
        }

        private double? GetReverseActiveEnergy()
        {
            return Program.SettingsManager.GetPresentValue(PowerMeterId, PresentValueType.ReverseWattHour);
        }

        private double? GetActivePower()
        {
            return Program.SettingsManager.GetPresentValue(PowerMeterId, PresentValueType.Watt);
        }

        /// <summary>
        /// Copies every editable field into a new unsaved meter with a new id and the current time;
        /// the copy is enabled, while this instance keeps its own Enabled value.
        /// </summary>
        public PowerMeter NewPowerMeter()
        {
            // The constructor runs before the initializer, so the copy starts with empty
            // PowerRecord, EfficiencyByPower and IndoorUnit sets, and related rows are not carried
            // over.
            return new PowerMeter
            {
                PowerMeterId = Guid.NewGuid(),
                PowerMeterName = PowerMeterName,
                BuildingId = BuildingId,
                ParentId = ParentId,
                EnergyPurposeId = EnergyPurposeId,
                Manufacturer = Manufacturer,
                ModelName = ModelName,
                HighCurrent = HighCurrent,
                LowCurrent = LowCurrent,
                HighVoltage = HighVoltage,
                LowVoltage = LowVoltage,
                Location = Location,
                CalibrationCycle = CalibrationCycle,
                ManagementLevel = ManagementLevel,
                Correction = Correction,
                ForGeothermal = ForGeothermal,
                Enabled = true,
                CreateTime = DateTime.Now
            };
        }

        /// <summary>
        /// Works like NewPowerMeter, but the new name comes from the caller and this meter's
        /// Enabled value is copied as is, leaving the source unchanged.
        /// </summary>
        public PowerMeter Duplicate(string name)
        {
            return new PowerMeter
            {
                PowerMeterId = Guid.NewGuid(),
                PowerMeterName = name,
                BuildingId = BuildingId,
                ParentId = ParentId,
                EnergyPurposeId = EnergyPurposeId,
                Manufacturer = Manufacturer,
                ModelName = ModelName,
                HighCurrent = HighCurrent,
                LowCurrent = LowCurrent,
                HighVoltage = HighVoltage,
                LowVoltage = LowVoltage,
                Location = Location,
                CalibrationCycle = CalibrationCycle,
                ManagementLevel = ManagementLevel,
                Correction = Correction,
                ForGeothermal = ForGeothermal,
                Enabled = Enabled,
                CreateTime = DateTime.Now
            };
        }

        /// <summary>
        /// Builds a meter for buildingId from one imported row of exactly 12 fields in fixed order:
        /// name, purpose, manufacturer, model, location, management level, calibration cycle, high
        /// current, low current, high voltage, low voltage, correction. Any other length, an empty
        /// name, or a non-empty numeric field that fails to parse returns null for the whole row.
        /// </summary>
        public static PowerMeter Substitute(Guid buildingId, string[] fields)
        {
            if (fields.Length == 12)
            {
                if (string.IsNullOrEmpty(fields[0])) return null;

                // Defaults for empty numeric fields: TryParse is skipped for empty text, so these
                // values survive.
                int managementLevel = 3;
                double highCurrent = 1, lowCurrent = 1, highVoltage = 1, lowVoltage = 1, correction = 0;

                // Each clause passes for empty text or a successful parse, and && stops at the
                // first failure; parsing uses the current culture. A row with 200 and 5 in fields
                // 7 and 8 and the other numeric fields empty yields CTRatio 40, PTRatio 1,
                // correction 0 and grade 3.
                if ((string.IsNullOrEmpty(fields[5]) || int.TryParse(fields[5], out managementLevel))
                    && (string.IsNullOrEmpty(fields[7]) || double.TryParse(fields[7], out highCurrent))
                    && (string.IsNullOrEmpty(fields[8]) || double.TryParse(fields[8], out lowCurrent))
                    && (string.IsNullOrEmpty(fields[9]) || double.TryParse(fields[9], out highVoltage))
                    && (string.IsNullOrEmpty(fields[10]) || double.TryParse(fields[10], out lowVoltage))
                    && (string.IsNullOrEmpty(fields[11]) || double.TryParse(fields[11], out correction)))
                {
                    // Imported meters never get a parent, are always enabled and are never marked
                    // geothermal; an empty purpose maps to EnergyUse.None, and any other text goes
                    // through Core.GetEnergyPurpose.
                    return new PowerMeter
                    {
                        // Read-Only
                        PowerMeterId = Guid.NewGuid(),
                        BuildingId = buildingId,
                        ParentId = null,

                        // Modifiable
                        PowerMeterName = fields[0],
                        EnergyPurposeId = string.IsNullOrEmpty(fields[1]) ? (int)EnergyUse.None : (int)Core.GetEnergyPurpose(fields[1]).Value,
                        Manufacturer = fields[2],
                        ModelName = fields[3],
                        Location = fields[4],
                        ManagementLevel = string.IsNullOrEmpty(fields[5]) ? 3 : managementLevel,
                        CalibrationCycle = fields[6],
                        HighCurrent = string.IsNullOrEmpty(fields[7]) ? 1 : highCurrent,
                        LowCurrent = string.IsNullOrEmpty(fields[8]) ? 1 : lowCurrent,
                        HighVoltage = string.IsNullOrEmpty(fields[9]) ? 1 : highVoltage,
                        LowVoltage = string.IsNullOrEmpty(fields[10]) ? 1 : lowVoltage,
                        Correction = string.IsNullOrEmpty(fields[11]) ? 0 : correction,

                        // Default Values
                        ForGeothermal = false,
                        Enabled = true,
                        CreateTime = DateTime.Now
                    };
                }
            }

            return null;
        }
    }
}
