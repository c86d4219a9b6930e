/*
 * Holds one water-use total for a period, either for a whole building or for a single meter. Core
 * fetches the total at construction, and it is read-only afterwards. The building overloads call
 * WaterTotalConsumption, while the meter overloads call WaterConsumption with the meter id alone.
 * The parameterless constructor produces a random value instead of querying anything.
 */
using System;

namespace MelroLix.ZeroEnergy
{
    public class WaterConsumption
    {
        private Guid _buildingId;

        public double? Total { get; private set; }

        #region Constructors

        /// <summary>
        /// NextDouble returns a value in [0, 1), so Total falls in [0, 50); for example, 0.3 gives
        /// 15. Each instance seeds its own Random.
        /// </summary>
        public WaterConsumption()
        {
            var random = new Random();
            var value = random.NextDouble();

            Total = value * 50.0;
        }

        /// <summary>
        /// Stores a precomputed total exactly as given, null included, without a Core call.
        /// </summary>
        internal WaterConsumption(double? total)
        {
            Total = total;
        }

        public WaterConsumption(Guid buildingId, DateTime time)
        {
            _buildingId = buildingId;

            Total = Core.WaterTotalConsumption(buildingId, time);
        }

        public WaterConsumption(Guid buildingId, int year, int month, int day)
        {
            _buildingId = buildingId;

            Total = Core.WaterTotalConsumption(buildingId, year, month, day);
        }

        public WaterConsumption(Guid buildingId, int year, int month)
        {
            _buildingId = buildingId;

            Total = Core.WaterTotalConsumption(buildingId, year, month);
        }

        public WaterConsumption(Guid buildingId, int year)
        {
            _buildingId = buildingId;

            Total = Core.WaterTotalConsumption(buildingId, year);
        }

        public WaterConsumption(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            _buildingId = buildingId;

            Total = Core.WaterTotalConsumption(buildingId, fromTime, toTime);
        }

        /// <summary>
        /// Meter-level overloads look up only by meterId for the matching period shape.
        /// </summary>
        public WaterConsumption(Guid buildingId, Guid meterId, DateTime time)
        {
            Total = Core.WaterConsumption(meterId, time);
        }

        public WaterConsumption(Guid buildingId, Guid meterId, int year, int month, int day)
        {
            Total = Core.WaterConsumption(meterId, year, month, day);
        }

        public WaterConsumption(Guid buildingId, Guid meterId, int year, int month)
        {
            Total = Core.WaterConsumption(meterId, year, month);
        }

        public WaterConsumption(Guid buildingId, Guid meterId, int year)
        {
            Total = Core.WaterConsumption(meterId, year);
        }

        public WaterConsumption(Guid buildingId, Guid meterId, DateTime fromTime, DateTime toTime)
        {
            Total = Core.WaterConsumption(meterId, fromTime, toTime);
        }

        #endregion
    }
}
