/*
 * Describes one fuel cell installation of a building and adds read-only display values that are
 * computed on each access. The building name comes from a fresh database context on every read.
 * Electric and heat readings come from the settings manager's live present values, keyed by
 * FuelCellId. Heat in kilocalories is converted to kilowatt-hours and added to the electric
 * reading to give a total. NewFuelCell and Duplicate build unsaved copies with a new id and the
 * current CreateTime for the caller to store.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix
{
    public class FuelCell
    {
        public string BuildingName
        {
            get
            {
                // Each read opens and disposes its own context, so the name is fetched anew every
                // time, and a missing building gives null through the null-conditional.
                using (BemsEntities entities = new BemsEntities(Helper.ConnectionString))
                {
                    return entities.Building.Where(w => w.BuildingId == BuildingId).SingleOrDefault()?.BuildingName;
                }
            }
        }

        public string FuelCellCountText
        {
            get
            {
                // A null FuelCellCount formats as an empty string, which leaves only the suffix.
                return string.Format("{0}{1}", FuelCellCount, Translation.Each);
            }
        }

        public double? KilowattHour
        {
            get
            {
                return GetKilowattHour();
            }
        }

        public double? Kilocalorie
        {
            get
            {
                return GetKilocalorie();
            }
        }

        public double? KilocalorieToKilowattHour
        {
            get
            {
                return GetCaloriesToKilowattHour();
            }
        }

        public double? TotalKilowattHour
        {
            get
            {
                double? kilowattHour = KilowattHour;
                double? kilocalorieToKilowattHour = KilocalorieToKilowattHour;

                // The total is null when either reading is missing, rather than counting the
                // missing part as zero; for example, 10 kWh electric plus 2 kWh of converted heat
                // gives 12.
                return (kilowattHour == null || kilocalorieToKilowattHour == null) ? (double?)null : (kilowattHour.GetValueOrDefault() + kilocalorieToKilowattHour.GetValueOrDefault());
            }
        }

        public bool IsLinked
        {
            get
            {
                return Program.SettingsManager.Settings.DataConnections.ContainsMeter(FuelCellId);
            }
        }

        private double? GetKilowattHour()
        {
            double? value = Program.SettingsManager.GetPresentValue(FuelCellId, PresentValueType.KilowattHour);

            return value != null ? (double?)(double)value : null;
        }

        private double? GetKilocalorie()
        {
            double? value = Program.SettingsManager.GetPresentValue(FuelCellId, PresentValueType.Kilocalorie);

            return value != null ? (double?)(double)value : null;
        }

        private double? GetCaloriesToKilowattHour()
        {
            double? kilocalorie = Kilocalorie;

            // The kilocalorie reading is checked for null before conversion, so a missing heat
            // reading comes back as null.
            return kilocalorie != null ? (double?)ZeroEnergy.Core.CalorieToPower((double)kilocalorie) : null;
        }

        public FuelCell NewFuelCell()
        {
            // The copy is enabled, while this source object keeps its own Enabled value.
            FuelCell fuelCell = new FuelCell()
            {
                FuelCellId = Guid.NewGuid(),
                BuildingId = BuildingId,
                FuelCellName = FuelCellName,
                FuelCellCount = FuelCellCount,
                Enabled = true,
                CreateTime = DateTime.Now,
            };

            return fuelCell;
        }

        /// <summary>
        /// Unlike NewFuelCell, this keeps the current Enabled value and takes the new name from the
        /// caller.
        /// </summary>
        public FuelCell Duplicate(string name)
        {
            FuelCell fuelCell = new FuelCell()
            {
                FuelCellId = Guid.NewGuid(),
                BuildingId = BuildingId,
                FuelCellName = name,
                FuelCellCount = FuelCellCount,
                Enabled = Enabled,
                CreateTime = DateTime.Now,
            };

            return fuelCell;
        }

        public FuelCell()
        {
            // The record collection starts empty, so a freshly built instance has an empty
            // collection rather than null.
            this.FuelCellRecord = new HashSet<FuelCellRecord>();
        }

        public Guid FuelCellId { get; set; }
        public Guid BuildingId { get; set; }
        public string FuelCellName { get; set; }
        public int? FuelCellCount { get; set; }
        public bool Enabled { get; set; }
        public DateTime CreateTime { get; set; }

        public virtual Building Building { get; set; }
        public virtual ICollection<FuelCellRecord> FuelCellRecord { get; set; }
    }
}
