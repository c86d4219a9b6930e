/*
 * The analysis pages as MainForm opens them, on one building seeded once: each test picks the
 * building and period, clicks Search and checks a figure the page shows against the seed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Forms.Tests;
using MelroLix;
using MelroLix.ZeroEnergy;
using Xunit;

namespace Charts.Tests
{
    /// <summary>
    /// One building with a power meter (1, 2, 4 kWh read at 00:00, 00:15, 00:30 today: 3 kWh), a gas
    /// meter (10, 11, 13 m³: 3 m³) and a district-heating meter (100, 150, 250 Mcal: 150 Mcal), and
    /// prices that are the same in every season: power 100 a kWh, gas 10 (correction 1), heat 2.
    /// </summary>
    public class AnalysisDatabase : FormsDatabase
    {
        public static readonly DateTime Day = DateTime.Today;
        public readonly Building Building;
        public readonly PowerMeter Power;
        public readonly GasMeter Gas;
        public readonly Calorimeter Heat;

        public AnalysisDatabase()
        {
            var program = typeof(SettingManager).Assembly.GetType("MelroLix.Program");
            program.GetProperty("ValueManager").SetValue(null, Activator.CreateInstance(program.GetProperty("ValueManager").PropertyType, true));
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                Building = new Building { BuildingName = "Analysis hall", Address = string.Empty, BuildingTypeId = 1, PowerRatePlanId = 1, TotalFloorArea = 100 }.NewBuilding();
                Power = new PowerMeter { BuildingId = Building.BuildingId, PowerMeterName = "Main power", EnergyPurposeId = (int)EnergyUse.Lighting, CalibrationCycle = string.Empty, HighCurrent = 1, LowCurrent = 1, HighVoltage = 1, LowVoltage = 1 }.NewPowerMeter();
                Gas = new GasMeter { BuildingId = Building.BuildingId, GasMeterName = "Boiler gas", EnergyPurposeId = (int)EnergyUse.Heating, GasRatePlanTypeId = 1, CalibrationCycle = string.Empty }.NewGasMeter();
                Heat = new Calorimeter { BuildingId = Building.BuildingId, CalorimeterName = "District heat", CalibrationCycle = string.Empty, DistrictHeatingUse = true, DistrictHeatingRatePlanId = 1 }.NewCalorimeter();
                db.Building.Add(Building);
                db.PowerMeter.Add(Power);
                db.GasMeter.Add(Gas);
                db.Calorimeter.Add(Heat);
                db.PowerPrice.Add(new PowerPrice { BuildingId = Building.BuildingId, BillingYear = Day.Year, SummerRate = 100, WinterRate = 100, OtherRate = 100 }.NewPowerPrice());
                db.GasPrice.Add(new GasPrice { GasMeterId = Gas.GasMeterId, BillingYear = Day.Year, VolumeCorrectionFactor = 1, BatchRate = 10 }.NewGasPrice());
                db.DistrictHeatingPrice.Add(new DistrictHeatingPrice { CalorimeterId = Heat.CalorimeterId, BillingYear = Day.Year, SummerRate = 2, OtherRate = 2 }.NewDistrictHeatingPrice());
                var readings = new[] { (1.0, 10.0, 100.0), (2.0, 11.0, 150.0), (4.0, 13.0, 250.0) };
                for (int i = 0; i < readings.Length; i++)
                {
                    var time = Day.AddMinutes(15 * i);
                    db.PowerRecord.Add(new PowerRecord { PowerMeterId = Power.PowerMeterId, RecordTime = time, WattHour = readings[i].Item1 * 1000, CreateTime = time });
                    db.GasRecord.Add(new GasRecord { GasMeterId = Gas.GasMeterId, RecordTime = time, CubicMeter = readings[i].Item2, CreateTime = time });
                    db.CalorieRecord.Add(new CalorieRecord { CalorimeterId = Heat.CalorimeterId, RecordTime = time, Kilocalorie = readings[i].Item3 * 1000, CreateTime = time });
                }
                db.SaveChanges();
            }
        }
    }

    public class AnalysisPageTests : IClassFixture<AnalysisDatabase>
    {
        readonly AnalysisDatabase _seed;

        public AnalysisPageTests(AnalysisDatabase seed) => _seed = seed;

        static T Get<T>(object form, string name) => FormsDatabase.Control<T>(form, name);

        /// <summary>
        /// Picks the seeded building and the period on a page with Buildings, Periods and FromDate,
        /// clicks Search and returns what the action reads from the page.
        /// </summary>
        TResult Search<TPage, TResult>(Func<TPage> page, SearchPeriod period, Func<TPage, TResult> read) where TPage : Form
        {
            TResult result = default(TResult);
            FormsDatabase.Run(page, p =>
            {
                Get<ComboBox>(p, "Buildings").SelectedValue = _seed.Building.BuildingId;
                Get<ComboBox>(p, "Periods").SelectedItem = period;
                Get<DateTimePicker>(p, "FromDate").Value = AnalysisDatabase.Day;
                FormsDatabase.Click(p, "Search");
                result = read(p);
            });
            return result;
        }

        static double?[] Points(Series series) => series.Points.Select(p => p.IsEmpty ? (double?)null : Math.Round(p.YValues[0], 6)).ToArray();

        static Series SeriesOf(Form page, int index) => Get<Chart>(page, "Chart").Series[index];

        [Fact]
        public void HomeShowsThisMonthsConsumptionAndCost()
        {
            double?[][] series = null;
            FormsDatabase.Run(() => new HomeForm(new MainForm()), page =>
            {
                Get<ComboBox>(page, "Buildings").SelectedValue = _seed.Building.BuildingId;
                FormsDatabase.Click(page, "Search");
                series = new[] { Points(SeriesOf(page, 0)), Points(SeriesOf(page, 1)) };
            });

            // 3 kWh + 3 m³ + 150 Mcal; cost 3 × 100 + 3 × 1 × 42.7 × 10 + 150 × 2.
            Assert.Equal(156, series[0].Last());
            Assert.Equal(1881, series[1].Last());
        }

        [Fact]
        public void CostOverviewShowsTheDaysCostOfEachSource()
        {
            var costs = Search(() => new CostOverviewForm(), SearchPeriod.Daily,
                page => Enumerable.Range(0, 3).Select(i => Points(SeriesOf(page, i)).Single()).ToArray());

            Assert.Equal(new double?[] { 300, 1281, 300 }, costs);
        }

        [Fact]
        public void PowerCostShowsTheDaysCostAndConsumption()
        {
            var points = Search(() => new PowerCostAnalysisForm(), SearchPeriod.Daily,
                page => new[] { Points(SeriesOf(page, 0)).Single(), Points(SeriesOf(page, 1)).Single() });

            Assert.Equal(new double?[] { 300, 3 }, points);
        }

        [Fact]
        public void GasCostShowsTheDaysCost()
        {
            // The last of twelve monthly points is this month: 3 m³ × 1 × 42.7 × 10.
            var cost = Search(() => new GasCostAnalysisForm(), SearchPeriod.Monthly, page => Points(SeriesOf(page, 0)).Last());

            Assert.Equal(1281, cost);
        }
    }
}
