/*
 * Compares a building's primary energy generation with its primary energy consumption for one
 * period, and reports generation as a percentage of consumption. Each constructor builds both
 * parts for the same building and period. Ratio is recomputed from their Totals on every read.
 */
using System;

namespace MelroLix.ZeroEnergy
{
    public class EnergyIndependence
    {
        public PrimaryEnergyGeneration PrimaryEnergyGeneration { get; }

        public PrimaryEnergyConsumption PrimaryEnergyConsumption { get; }

        /// <summary>
        /// Null when either part or its Total is missing, and 0 when either Total is zero.
        /// Otherwise generation divided by consumption, times 100. For example, 30 generated
        /// against 120 consumed gives 25.
        /// </summary>
        public double? Ratio => (this.PrimaryEnergyConsumption != null && this.PrimaryEnergyGeneration != null &&
                                 this.PrimaryEnergyConsumption.Total != null && this.PrimaryEnergyGeneration.Total != null) ?
                                ((this.PrimaryEnergyGeneration.Total != 0 && this.PrimaryEnergyConsumption.Total != 0) ?
                                (this.PrimaryEnergyGeneration.Total / this.PrimaryEnergyConsumption.Total) * 100 : 0) : (double?)null;

        public Guid BuildingId { get; }

        #region 생성

        /// <summary>
        /// Leaves BuildingId as Guid.Empty and builds both parts with their parameterless
        /// constructors.
        /// </summary>
        public EnergyIndependence()
        {
            BuildingId = Guid.Empty;
            PrimaryEnergyGeneration = new PrimaryEnergyGeneration();
            PrimaryEnergyConsumption = new PrimaryEnergyConsumption();
        }

        /// <summary>
        /// Builds both parts from EnergyConsumption sources the caller has already computed; the
        /// generation source is wrapped in EnergyGeneration first. The geothermal and fuel cell
        /// figures go to both parts.
        /// </summary>
        internal EnergyIndependence(Guid buildingId, EnergyConsumption generationSource, EnergyConsumption consumptionSource, double? geothermalConsumption, double? fuelCellConsumption)
        {
            this.BuildingId = buildingId;
            this.PrimaryEnergyGeneration = new PrimaryEnergyGeneration(new EnergyGeneration(generationSource), geothermalConsumption, fuelCellConsumption);
            this.PrimaryEnergyConsumption = new PrimaryEnergyConsumption(consumptionSource, geothermalConsumption, fuelCellConsumption);
        }

        /// <summary>
        /// includeGeneration is passed only to the consumption part; the generation part does not
        /// take it.
        /// </summary>
        public EnergyIndependence(Guid buildingId, DateTime time, bool includeGeneration = false)
        {
            this.BuildingId = buildingId;
            this.PrimaryEnergyGeneration = new PrimaryEnergyGeneration(buildingId, time);
            this.PrimaryEnergyConsumption = new PrimaryEnergyConsumption(buildingId, time, includeGeneration);
        }

        public EnergyIndependence(Guid buildingId, int year, int month, int day, bool includeGeneration = false)
        {
            this.BuildingId = buildingId;
            this.PrimaryEnergyGeneration = new PrimaryEnergyGeneration(buildingId, year, month, day);
            this.PrimaryEnergyConsumption = new PrimaryEnergyConsumption(buildingId, year, month, day, includeGeneration);
        }

        public EnergyIndependence(Guid buildingId, int year, int month, bool includeGeneration = false)
        {
            this.BuildingId = buildingId;
            this.PrimaryEnergyGeneration = new PrimaryEnergyGeneration(buildingId, year, month);
            this.PrimaryEnergyConsumption = new PrimaryEnergyConsumption(buildingId, year, month, includeGeneration);
        }

        public EnergyIndependence(Guid buildingId, int year, bool includeGeneration = false)
        {
            this.BuildingId = buildingId;
            this.PrimaryEnergyGeneration = new PrimaryEnergyGeneration(buildingId, year);
            this.PrimaryEnergyConsumption = new PrimaryEnergyConsumption(buildingId, year, includeGeneration);
        }

        /// <summary>
        /// Both parts cover the same range from fromTime to toTime.
        /// </summary>
        public EnergyIndependence(Guid buildingId, DateTime fromTime, DateTime toTime, bool includeGeneration = false)
        {
            this.BuildingId = buildingId;
            this.PrimaryEnergyGeneration = new PrimaryEnergyGeneration(buildingId, fromTime, toTime);
            this.PrimaryEnergyConsumption = new PrimaryEnergyConsumption(buildingId, fromTime, toTime, includeGeneration);
        } 
        #endregion
    }
}
