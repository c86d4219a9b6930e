/*
 * Records a meter replacement by meter id, where the id may belong to any of five meter tables. A
 * meter name and a building name are resolved from that id by querying all five tables.
 * NewReplacementHistory copies the entry into an unsaved one with a new creation time, leaving
 * ReplacementId at its default.
 */
using System;
using System.Linq;

namespace MelroLix
{
    public class ReplacementHistory
    {
        public int ReplacementId { get; set; }
        /// <summary>
        /// The same Guid field can hold a power, gas, calorimeter, air quality or water meter id.
        /// </summary>
        public System.Guid MeterId { get; set; }
        public System.DateTime ReplacementDate { get; set; }
        public string Remarks { get; set; }
        public string Manager { get; set; }
        public System.DateTime CreateTime { get; set; }

        public string BuildingName
        {
            get
            {
                // GetBuildingId uses its own context, so each name read costs the five meter
                // queries plus one building query.
                var buildingId = GetBuildingId();

                // Guid.Empty means no meter table has this id, and the result is then an empty
                // string, whereas MeterName returns null in that case.
                if (buildingId != Guid.Empty)
                {
                    using (var bems = new BemsEntities(Helper.ConnectionString))
                        return bems.Building.Where(w => w.BuildingId == buildingId).SingleOrDefault()?.BuildingName;
                }
                else return string.Empty;
            }
        }

        public string MeterName
        {
            get
            {
                using (var bems = new BemsEntities(Helper.ConnectionString))
                {
                    // All five lookups run on every read, even when the first one finds a match;
                    // the checks below then take the first hit in the order power, gas,
                    // calorimeter, air quality, water.
                    var power = bems.PowerMeter.Where(w => w.PowerMeterId == MeterId).SingleOrDefault();
                    var gas = bems.GasMeter.Where(w => w.GasMeterId == MeterId).SingleOrDefault();
                    var calorie = bems.Calorimeter.Where(w => w.CalorimeterId == MeterId).SingleOrDefault();
                    var air = bems.AirQualityMeter.Where(w => w.AirQualityMeterId == MeterId).SingleOrDefault();
                    var water = bems.WaterMeter.Where(w => w.WaterMeterId == MeterId).SingleOrDefault();

                    if (power != null) return power.PowerMeterName;
                    else if (gas != null) return gas.GasMeterName;
                    else if (calorie != null) return calorie.CalorimeterName;
                    else if (air != null) return air.AirQualityMeterName;
                    else if (water != null) return water.WaterMeterName;
                    else return null;
                }
            }
        }

        public ReplacementHistory NewReplacementHistory()
        {
            return new ReplacementHistory
            {
                MeterId = MeterId,
                ReplacementDate = ReplacementDate,
                Remarks = Remarks,
                Manager = Manager,
                CreateTime = DateTime.Now
            };
        }

        /// <summary>
        /// Uses the same five-table search and precedence as MeterName, returning the owning
        /// meter's BuildingId or Guid.Empty when no table matches.
        /// </summary>
        private Guid GetBuildingId()
        {
            using (var bems = new BemsEntities(Helper.ConnectionString))
            {
                var power = bems.PowerMeter.Where(w => w.PowerMeterId == MeterId).SingleOrDefault();
                var gas = bems.GasMeter.Where(w => w.GasMeterId == MeterId).SingleOrDefault();
                var calorie = bems.Calorimeter.Where(w => w.CalorimeterId == MeterId).SingleOrDefault();
                var air = bems.AirQualityMeter.Where(w => w.AirQualityMeterId == MeterId).SingleOrDefault();
                var water = bems.WaterMeter.Where(w => w.WaterMeterId == MeterId).SingleOrDefault();

                if (power != null) return power.BuildingId;
                else if (gas != null) return gas.BuildingId;
                else if (calorie != null) return calorie.BuildingId;
                else if (air != null) return air.BuildingId;
                else if (water != null) return water.BuildingId;

                return Guid.Empty;
            }
        }
    }
}
