/*
 * Models one air quality meter as a database entity tied to a building, plus read-only values that
 * are computed each time they are read. BuildingName opens its own database context. The pollutant
 * readings, IsLinked and the grade icon query Program.SettingsManager on every read, so nothing is
 * cached on the meter. MountedSensors is a bit mask that GetSensors decodes. Three factory methods
 * build new meters with fresh IDs, either from an existing meter or from a seven-field text row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace MelroLix
{
    public class AirQualityMeter
    {
        /// <summary>
        /// Starts both child collections empty so callers can add records and thresholds without a
        /// null check.
        /// </summary>
        public AirQualityMeter()
        {
            this.AirQualityRecord = new HashSet<AirQualityRecord>();
            this.AirQualityThreshold = new HashSet<AirQualityThreshold>();
        }

        public Guid AirQualityMeterId { get; set; }
        public Guid BuildingId { get; set; }
        public string AirQualityMeterName { get; set; }
        public string Manufacturer { get; set; }
        public string ModelName { get; set; }
        public string Location { get; set; }
        public string CalibrationCycle { get; set; }
        public int ManagementLevel { get; set; }
        /// <summary>
        /// Bit mask of installed sensors, one bit per sensor in the order GetSensors tests them;
        /// for example 5 means temperature and carbon dioxide.
        /// </summary>
        public short MountedSensors { get; set; }
        public bool Enabled { get; set; }
        public DateTime CreateTime { get; set; }

        public virtual Building Building { get; set; }
        public virtual ICollection<AirQualityRecord> AirQualityRecord { get; set; }
        public virtual ICollection<AirQualityThreshold> AirQualityThreshold { get; set; }

        /// <summary>
        /// Each read opens and disposes a fresh context and queries by BuildingId, so every access
        /// is a database round trip. Returns null when no building matches; SingleOrDefault throws
        /// if more than one does.
        /// </summary>
        public string BuildingName
        {
            get
            {
                using (var db = new BemsEntities(Helper.ConnectionString))
                {
                    Building building = db.Building.Where(w => w.BuildingId == BuildingId).SingleOrDefault();

                    return building?.BuildingName;
                }
            }
        }

        /// <summary>
        /// Each read asks SettingsManager for this meter's live value of one sensor kind; the eight
        /// properties below follow the same pattern and store nothing on the meter.
        /// </summary>
        public double? Temperature
        {
            get { return Program.SettingsManager.GetPresentValue(AirQualityMeterId, PresentValueType.Temperature); }
        }

        public double? RelativeHumidity
        {
            get { return Program.SettingsManager.GetPresentValue(AirQualityMeterId, PresentValueType.RelativeHumidity); }
        }

        public double? CarbonDioxide
        {
            get { return Program.SettingsManager.GetPresentValue(AirQualityMeterId, PresentValueType.CarbonDioxide); }
        }

        public double? CarbonMonoxide
        {
            get { return Program.SettingsManager.GetPresentValue(AirQualityMeterId, PresentValueType.CarbonMonoxide); }
        }

        public double? ParticulateMatterTen
        {
            get { return Program.SettingsManager.GetPresentValue(AirQualityMeterId, PresentValueType.ParticulateMatterTen); }
        }

        public double? ParticulateMatterTwoPointFive
        {
            get { return Program.SettingsManager.GetPresentValue(AirQualityMeterId, PresentValueType.ParticulateMatterTwoPointFive); }
        }

        public double? ParticulateMatterOne
        {
            get { return Program.SettingsManager.GetPresentValue(AirQualityMeterId, PresentValueType.ParticulateMatterOne); }
        }

        public double? Formaldehyde
        {
            get { return Program.SettingsManager.GetPresentValue(AirQualityMeterId, PresentValueType.Formaldehyde); }
        }

        public double? TotalVolatileOrganicCompounds
        {
            get { return Program.SettingsManager.GetPresentValue(AirQualityMeterId, PresentValueType.TotalVolatileOrganicCompounds); }
        }

        /// <summary>
        /// True when a configured data connection references this meter's ID, checked again on
        /// every read.
        /// </summary>
        public bool IsLinked
        {
            get { return Program.SettingsManager.Settings.DataConnections.ContainsMeter(AirQualityMeterId); }
        }

        public Image ManagementLevelIcon
        {
            get { return GetManagementLevelIcon(); }
        }

        /// <summary>
        /// Matches the nine mask bits, 1 through 256, tested in GetSensors, so a fully equipped
        /// meter has MountedSensors 511.
        /// </summary>
        public const int SensorCount = 9;

        /// <summary>
        /// Maps ManagementLevel to a grade badge: 0 gives no grade, 1 gives C and 2 gives B. Every
        /// other value, negative ones and 3 or more included, falls to grade A. Only the exact
        /// culture name en-US selects the English image set; any other culture gets the
        /// non-suffixed images.
        /// </summary>
        private Image GetManagementLevelIcon()
        {
            if (Program.SettingsManager.Settings.CultureName == "en-US")
            {
                switch (ManagementLevel)
                {
                    case 0: return Properties.Resources.NoGrade_en;
                    case 1: return Properties.Resources.Grade_C_en;
                    case 2: return Properties.Resources.Grade_B_en;
                    default: return Properties.Resources.Grade_A_en;
                }
            }
            else
            {
                switch (ManagementLevel)
                {
                    case 0: return Properties.Resources.Grade_0;
                    case 1: return Properties.Resources.Grade_C;
                    case 2: return Properties.Resources.Grade_B;
                    default: return Properties.Resources.Grade_A;
                }
            }
        }

        /// <summary>
        /// Copies the descriptive fields under a new ID and the current time, but always sets
        /// Enabled to true. The copy's record and threshold collections start empty because nothing
        /// is copied into them.
        /// </summary>
        public AirQualityMeter NewAirQualityMeter()
        {
            return new AirQualityMeter
            {
                AirQualityMeterId = Guid.NewGuid(),
                BuildingId = BuildingId,
                AirQualityMeterName = AirQualityMeterName,
                Manufacturer = Manufacturer,
                ModelName = ModelName,
                Location = Location,
                CalibrationCycle = CalibrationCycle,
                ManagementLevel = ManagementLevel,
                MountedSensors = MountedSensors,
                Enabled = true,
                CreateTime = DateTime.Now
            };
        }

        /// <summary>
        /// Unlike NewAirQualityMeter, this takes the caller's name and keeps this meter's Enabled
        /// flag instead of forcing it on.
        /// </summary>
        public AirQualityMeter Duplicate(string name)
        {
            return new AirQualityMeter
            {
                AirQualityMeterId = Guid.NewGuid(),
                BuildingId = BuildingId,
                AirQualityMeterName = name,
                Manufacturer = Manufacturer,
                ModelName = ModelName,
                Location = Location,
                CalibrationCycle = CalibrationCycle,
                ManagementLevel = ManagementLevel,
                MountedSensors = MountedSensors,
                Enabled = Enabled,
                CreateTime = DateTime.Now                
            };
        }

        /// <summary>
        /// Builds a meter from exactly seven text fields: name, manufacturer, model, location,
        /// calibration cycle, management level and sensor mask. Returns null for any other length,
        /// for an empty name, or when the level or mask fails to parse. For example, fields ending
        /// in "2" and "37" give level 2 and mask 37, which means temperature, carbon dioxide and
        /// PM2.5.
        /// </summary>
        public static AirQualityMeter Substitute(Guid buildingId, string[] fields)
        {
            if (fields.Length == 7)
            {
                if (string.IsNullOrEmpty(fields[0]))
                {
                    return null;
                }

                int managementLevel;
                short sensors;

                if (int.TryParse(fields[5], out managementLevel) && short.TryParse(fields[6], out sensors))
                {
                    return new AirQualityMeter
                    {
                        AirQualityMeterId = Guid.NewGuid(),
                        BuildingId = buildingId,
                        AirQualityMeterName = fields[0],
                        Manufacturer = fields[1],
                        ModelName = fields[2],
                        Location = fields[3],
                        CalibrationCycle = fields[4],
                        ManagementLevel = managementLevel,
                        MountedSensors = sensors,
                        Enabled = true,
                        CreateTime = DateTime.Now
                    };
                }
            }

            return null;
        }

        /// <summary>
        /// Tests bits from 1 upward and appends one PresentValueType per set bit, so the order is
        /// fixed and there are at most nine entries. Bits above 256 are ignored, and a mask of 0
        /// gives an empty array.
        /// </summary>
        public PresentValueType[] GetSensors()
        {
            List<PresentValueType> sensors = new List<PresentValueType>();

            if ((MountedSensors & 1) == 1)
            {
                // 온도
                sensors.Add(PresentValueType.Temperature);
            }

            if ((MountedSensors & 2) == 2)
            {
                // 상대습도
                sensors.Add(PresentValueType.RelativeHumidity);
            }

            if ((MountedSensors & 4) == 4)
            {
                // 이산화탄소
                sensors.Add(PresentValueType.CarbonDioxide);
            }

            if ((MountedSensors & 8) == 8)
            {
                // 일산화탄소
                sensors.Add(PresentValueType.CarbonMonoxide);
            }

            if ((MountedSensors & 16) == 16)
            {
                // PM10
                sensors.Add(PresentValueType.ParticulateMatterTen);
            }

            if ((MountedSensors & 32) == 32)
            {
                // PM2.5
                sensors.Add(PresentValueType.ParticulateMatterTwoPointFive);
            }

            if ((MountedSensors & 64) == 64)
            {
                // PM1.0
                sensors.Add(PresentValueType.ParticulateMatterOne);
            }

            if ((MountedSensors & 128) == 128)
            {
                // 포름알데히드
                sensors.Add(PresentValueType.Formaldehyde);
            }

            if ((MountedSensors & 256) == 256)
            {
                // TVOC
                sensors.Add(PresentValueType.TotalVolatileOrganicCompounds);
            }

            return sensors.ToArray();
        }
    }
}
