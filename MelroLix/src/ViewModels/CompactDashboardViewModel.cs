/*
 * Loads one building's daily figures for a given date into read-only nullable properties, choosing
 * at construction between stored data and random demonstration values. The constructor creates the
 * four series lists and reads the building name. It then calls exactly one of DemoBinding or
 * DataBinding, depending on the demonstration setting. Both methods fill the same fields and
 * append seven points to each list, oldest first and ending on the chosen date. Each value has a
 * matching rate against the day before; carbon has a value and rate but no series.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace MelroLix.ViewModels
{
    public class CompactDashboardViewModel
    {
        /// <summary>
        /// All backing fields start null and are assigned only by the two binding methods, so a
        /// null after construction means that figure came back null from the source.
        /// </summary>
        private String _BuildingName   = null;
        private double? _PowerValue    = null;
        private double? _PowerRate     = null;
        private double? _GasValue      = null;
        private double? _GasRate       = null;
        private double? _WaterValue    = null;
        private double? _WaterRate     = null;
        private double? _CarbonValue   = null;
        private double? _CarbonRate    = null;
        private double? _GenerationValue = null;
        private double? _GenerationRate  = null;
        
        public String BuildingName
        {
            get { return _BuildingName; }
        }

        #region Energy and Carbon
        public double? PowerValue
        {
            get { return _PowerValue; }
        }
        public double? PowerRate
        {
            get { return _PowerRate; }
        }
        public double? GasValue
        {
            get { return _GasValue; }
        }
        public double? GasRate
        {
            get { return _GasRate; }
        }
        public double? WaterValue
        {
            get { return _WaterValue; }
        }
        public double? WaterRate
        {
            get { return _WaterRate; }
        }
        public double? CarbonValue
        {
            get { return _CarbonValue; }
        }
        public double? CarbonRate
        {
            get { return _CarbonRate; }
        }
        public double? GenerationValue
        {
            get { return _GenerationValue; }
        }
        public double? GenerationRate
        {
            get { return _GenerationRate; }
        }
        /// <summary>
        /// Each series receives exactly seven DataValue entries per construction, labelled with
        /// each day's month-day text. The lists are created in the constructor before either
        /// binding method appends to them.
        /// </summary>
        public List<DataValue> PowerPoints { get; }
        public List<DataValue> GasPoints { get; }
        public List<DataValue> WaterPoints { get; }
        public List<DataValue> GenerationPoints { get; }
        #endregion

        public CompactDashboardViewModel(Guid buildingId, DateTime date)
        {
            this.PowerPoints = new List<DataValue>();
            this.GasPoints = new List<DataValue>();
            this.WaterPoints = new List<DataValue>();
            this.GenerationPoints = new List<DataValue>();
            // The name lookup is independent of the binding. If no building is found, BuildingName
            // stays null while the figures are still loaded for buildingId.
            Building building = ZeroEnergy.Core.GetBuilding(buildingId, true);
            if(building != null)
            {
                _BuildingName = building.BuildingName;
            }
            if(Program.SettingsManager.Settings.Demonstration == true)
            {
                DemoBinding(buildingId, date);
            }
            else {
                DataBinding(buildingId, date);
            }            
        }

        /// <summary>
        /// Draws every figure from fixed ranges: values from 0 up to but not including 32 through
        /// 36, rates up to 6 through 10, and series points up to 13. buildingId is not read here.
        /// </summary>
        private void DemoBinding(Guid buildingId, DateTime date)
        {
            Random gr = new Random();
            Random sr = new Random();
            this._PowerValue = gr.NextDouble() * 32;
            this._GasValue = gr.NextDouble() * 33;
            this._WaterValue = gr.NextDouble() * 34;
            this._CarbonValue = gr.NextDouble() * 35;
            this._GenerationValue = gr.NextDouble() * 36;

            this._PowerRate = gr.NextDouble() * 6;
            this._GasRate = gr.NextDouble() * 7;
            this._WaterRate = gr.NextDouble() * 8;
            this._CarbonRate = gr.NextDouble() * 9;
            this._GenerationRate = gr.NextDouble() * 10;

            // Counting i down from 6 to 0 adds the oldest day first, so for a date of 10 March the
            // labels run 4 March through 10 March.
            for (int i = 6; i >= 0; i--)
            {
                double p1 = sr.NextDouble() * 13;
                System.Threading.Thread.Sleep(1);
                double p2 = sr.NextDouble() * 13;
                System.Threading.Thread.Sleep(1);
                double p3 = sr.NextDouble() * 13;
                System.Threading.Thread.Sleep(1);
                double p4 = sr.NextDouble() * 13;
                
                // The {0:M} month-day pattern follows the current culture, for example "March 10"
                // under en-US.
                String label = String.Format("{0:M}", date.AddDays(-i));
                this.PowerPoints.Add(new DataValue() { Name = label, Value = p1});
                this.GasPoints.Add(new DataValue() { Name = label, Value = p2 });
                this.WaterPoints.Add(new DataValue() { Name = label, Value = p3 });
                this.GenerationPoints.Add(new DataValue() { Name = label, Value = p4 });
            }
        }

        private void DataBinding(Guid buildingId, DateTime date)
        {
            // Today's and yesterday's consumption and generation are both loaded so each rate can
            // compare the two days.
            DateTime yesterday = date.AddDays(-1);
            ZeroEnergy.EnergyConsumption todayEnergy = new ZeroEnergy.EnergyConsumption(buildingId, date.Year, date.Month, date.Day, false);
            ZeroEnergy.WaterConsumption todayWater   = new ZeroEnergy.WaterConsumption(buildingId, date.Year, date.Month, date.Day);
            ZeroEnergy.EnergyConsumption yesterdayEnergy = new ZeroEnergy.EnergyConsumption(buildingId, yesterday.Year, yesterday.Month, yesterday.Day, false);
            ZeroEnergy.WaterConsumption yesterdayWater  = new ZeroEnergy.WaterConsumption(buildingId, yesterday.Year, yesterday.Month, yesterday.Day);

            ZeroEnergy.EnergyGeneration todayGeneration = new ZeroEnergy.EnergyGeneration(buildingId, date.Year, date.Month, date.Day);
            ZeroEnergy.EnergyGeneration yesterdayGeneration = new ZeroEnergy.EnergyGeneration(buildingId, yesterday.Year, yesterday.Month, yesterday.Day);

            this._PowerValue = todayEnergy.Power;
            this._GasValue = todayEnergy.Gas;
            this._WaterValue = todayWater.Total;
            // Carbon is multiplied by 1000 for the displayed value only; the rate below is
            // computed from the unscaled emissions of both days.
            this._CarbonValue = todayEnergy.CarbonEmissions == null ? null : todayEnergy.CarbonEmissions * 1000;
            this._GenerationValue = todayGeneration.Total;

            // Each call passes today's figure first and yesterday's second.
            this._PowerRate = Helper.GetRelativeRatio(todayEnergy.Power, yesterdayEnergy.Power);
            this._GasRate = Helper.GetRelativeRatio(todayEnergy.Gas, yesterdayEnergy.Gas);
            this._WaterRate = Helper.GetRelativeRatio(todayWater.Total, yesterdayWater.Total);
            this._CarbonRate = Helper.GetRelativeRatio(todayEnergy.CarbonEmissions, yesterdayEnergy.CarbonEmissions);
            this._GenerationRate = Helper.GetRelativeRatio(todayGeneration.Total, yesterdayGeneration.Total);

            // Each day gets a fresh set of loads, so the last pass (i = 0) loads the chosen date
            // again rather than reusing the objects built above.
            for (int i = 6; i >= 0; --i)
            {
                DateTime targetDate = date.AddDays(-i);
                String label = String.Format("{0:M}", targetDate);
                ZeroEnergy.EnergyConsumption ee = new ZeroEnergy.EnergyConsumption(buildingId, targetDate.Year, targetDate.Month, targetDate.Day, false);
                ZeroEnergy.WaterConsumption ww = new ZeroEnergy.WaterConsumption(buildingId, targetDate.Year, targetDate.Month, targetDate.Day);
                ZeroEnergy.EnergyGeneration gg = new ZeroEnergy.EnergyGeneration(buildingId, targetDate.Year, targetDate.Month, targetDate.Day);

                // Only power, gas, water and generation are charted, and each day's four points
                // share the same label.
                this.PowerPoints.Add(new DataValue() { Name = label, Value = ee.Power });
                this.GasPoints.Add(new DataValue() { Name = label, Value = ee.Gas });
                this.WaterPoints.Add(new DataValue() { Name = label, Value = ww.Total });
                this.GenerationPoints.Add(new DataValue() { Name = label, Value = gg.Total });
                System.Threading.Thread.Sleep(1);
            }
        }
    }
}
