/*
 * Builds the figures for one building's cost analysis screen over a period: total power and gas
 * cost, how each total compares with the same period a year earlier, and one point per day for
 * power and gas cost and consumption. The constructor computes all of it once, either from
 * PowerCost and GasCost calculations or, in demonstration mode, with random daily values. After
 * that the object is only read. The building list, the building's top gas meters and its power
 * rate plan name are fetched alongside for the screen. GetBillingDay gives the building's
 * electricity bill day.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;

namespace MelroLix.ViewModels
{
    public class CostAnalysisViewModel
    {
        #region Private Fields

        /// <summary>
        /// These are the query inputs that both binding methods read, so the constructor sets them
        /// before either method runs.
        /// </summary>
        private Guid _buildingId;
        private DateTime _fromTime;
        private DateTime _toTime;
        private PowerCost _powerCost;
        private GasCost _gasCost;

        private string _powerRatePlanName;
        /// <summary>
        /// Nullable, taking whatever Helper.GetRelativeRatio returns; only the binding methods set
        /// it.
        /// </summary>
        private double? _powerComparison;
        private double? _gasComparison;

        #endregion Private Fields

        #region Public Properties

        public PowerCost PowerCost => _powerCost;
        public GasCost GasCost => _gasCost;

        public double? PowerComparison => _powerComparison;
        public double? GasComparison => _gasComparison;

        public string PowerRatePlanName => _powerRatePlanName;

        /// <summary>
        /// Each list holds one entry per day of the period, named yyyy-MM-dd. The four lists stay
        /// aligned by index because every loop pass appends to all four.
        /// </summary>
        public List<DataValue> PowerCostPoints { get; }
        public List<DataValue> PowerConsumptionPoints { get; }

        public List<DataValue> GasCostPoints { get; }
        public List<DataValue> GasConsumptionPoints { get; }

        /// <summary>
        /// Fetched from Core again on every read, since the property has no backing field.
        /// </summary>
        public static List<Building> Buildings => Core.GetBuildings(true);
        public List<GasMeter> GetGasMeters { get; }

        #endregion Public Properties

        #region Constructors

        public CostAnalysisViewModel(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            PowerCostPoints = new List<DataValue>();
            PowerConsumptionPoints = new List<DataValue>();
            GasCostPoints = new List<DataValue>();
            GasConsumptionPoints = new List<DataValue>();

            GetGasMeters = Core.GetTopGasMeters(buildingId);

            // The building must be found, because its PowerRatePlanName is read without a null
            // check.
            var building = Core.GetBuilding(buildingId, true);

            _buildingId = buildingId;
            _fromTime = fromTime;
            _toTime = toTime;
            _powerRatePlanName = building.PowerRatePlanName;

            // The lists and fields are assigned before this branch because both binding methods
            // read the fields and append to the lists.
            if (!Program.SettingsManager.Settings.Demonstration)
            {
                DataBinding();
            }
            else
            {
                DemoBinding();
            }
        }

        #endregion Constructors

        #region Methods

        private void DataBinding()
        {
            // The period totals come from one PowerCost and one GasCost over the whole range, not
            // from summing the daily points below.
            _powerCost = new PowerCost(_buildingId, _fromTime, _toTime);
            _gasCost = new GasCost(_buildingId, _fromTime, _toTime);

            // Last year's window is the same range shifted by AddYears(-1). A bound on 29 February
            // lands on 28 February, which is how DateTime.AddYears works.
            var prePowerCost = new PowerCost(_buildingId, _fromTime.AddYears(-1), _toTime.AddYears(-1));
            var preGasCost = new GasCost(_buildingId, _fromTime.AddYears(-1), _toTime.AddYears(-1));

            _powerComparison = Helper.GetRelativeRatio(_powerCost.TotalCost, prePowerCost.TotalCost);
            _gasComparison = Helper.GetRelativeRatio(_gasCost.TotalCost, preGasCost.TotalCost);

            // TotalDays is fractional, so a partial last day still gets a point. From day 1 00:00
            // to day 3 12:00 is 2.5 days, giving i = 0, 1, 2 and a third point that covers day 3
            // to day 4. Equal bounds give no points.
            var totalDays = _toTime.Subtract(_fromTime).TotalDays;
            for (int i = 0; i < totalDays; i++)
            {
                var time = _fromTime.AddDays(i);
                // Each day builds its own PowerCost and GasCost over a 24-hour window, so a period
                // of N days runs 2N cost calculations after the four totals.
                var powerData = new PowerCost(_buildingId, time, time.AddDays(1));
                var gasData = new GasCost(_buildingId, time, time.AddDays(1));

                PowerCostPoints.Add(new DataValue
                {
                    Name = string.Format("{0:yyyy-MM-dd}", time),
                    Value = powerData.TotalCost
                });
                PowerConsumptionPoints.Add(new DataValue
                {
                    Name = string.Format("{0:yyyy-MM-dd}", time),
                    Value = powerData.TotalConsumption
                });
                GasCostPoints.Add(new DataValue
                {
                    Name = string.Format("{0:yyyy-MM-dd}", time),
                    Value = gasData.TotalCost
                });
                GasConsumptionPoints.Add(new DataValue
                {
                    Name = string.Format("{0:yyyy-MM-dd}", time),
                    Value = gasData.TotalConsumption
                });
            }
        }

        private void DemoBinding()
        {
            // There is one generator per series. The daily values are random and unrelated to the
            // demo totals computed just below.
            var r = new Random();
            var r2 = new Random(r.Next());
            var r3 = new Random(r.Next());
            var r4 = new Random(r.Next());

            // Totals and comparisons go through the same classes as the real path, with true as
            // the extra argument, so only the daily series are purely random.
            _powerCost = new PowerCost(_buildingId, _fromTime, _toTime, true);
            _gasCost = new GasCost(_buildingId, _fromTime, _toTime, true);

            var prePowerCost = new PowerCost(_buildingId, _fromTime.AddYears(-1), _toTime.AddYears(-1), true);
            var preGasCost = new GasCost(_buildingId, _fromTime.AddYears(-1), _toTime.AddYears(-1), true);

            _powerComparison = Helper.GetRelativeRatio(_powerCost.TotalCost, prePowerCost.TotalCost);
            _gasComparison = Helper.GetRelativeRatio(_gasCost.TotalCost, preGasCost.TotalCost);

            var totalDays = _toTime.Subtract(_fromTime).TotalDays;
            // Uses the same day count and naming as DataBinding, so the demo lists have the same
            // length and labels.
            for (int i = 0; i < totalDays; i++)
            {
                var time = _fromTime.AddDays(i);

                // NextDouble returns values in [0, 1), so costs fall in [0, 1000) and consumptions
                // in [0, 100).
                PowerCostPoints.Add(new DataValue
                {
                    Name = string.Format("{0:yyyy-MM-dd}", time),
                    Value = r.NextDouble() * 1000
                });
                PowerConsumptionPoints.Add(new DataValue
                {
                    Name = string.Format("{0:yyyy-MM-dd}", time),
                    Value = r2.NextDouble() * 100
                });
                GasCostPoints.Add(new DataValue
                {
                    Name = string.Format("{0:yyyy-MM-dd}", time),
                    Value = r3.NextDouble() * 1000
                });
                GasConsumptionPoints.Add(new DataValue
                {
                    Name = string.Format("{0:yyyy-MM-dd}", time),
                    Value = r4.NextDouble() * 100
                });
            }
        }
        /// <summary>
        /// Returns the building's ElectricityBillDate, or 1 when the building is not found or has
        /// no value set. It is static, so a screen can call it without building an analysis.
        /// </summary>
        public static int GetBillingDay(Guid buildingId)
        {
            var building = Core.GetBuilding(buildingId, true);
            if (building != null)
            {
                return building.ElectricityBillDate ?? 1;
            }
            else
            {
                return 1;
            }
        }
        #endregion Methods
    }
}
