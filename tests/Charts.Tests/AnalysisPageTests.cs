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
    /// One building (100 m²) with meters read at 00:00, 00:15 and 00:30 today: power 1, 2, 4 kWh
    /// (3 kWh), gas 10, 11, 13 m³ (3 m³), district heat 1000, 1100, 1229 Mcal (229 Mcal, which is
    /// 229000 / 2290 = 100 kWh), solar 10, 10.5, 11 kWh (1 kWh); the power meter also read 1 kWh on
    /// this day two years ago and 2 kWh a year ago. Prices are the same in every season: power 100
    /// a kWh, gas 10 (correction 1), heat 2 a Mcal. Beside them: an air-quality meter (22 and 24 °C
    /// at 00:15 and 00:20), equipment running at 00:00 and 00:15 and stopped at 00:30, an indoor unit
    /// on the gas meter, an efficiency analyzer (gas in, heat out) and a meter group (power, heat).
    /// </summary>
    public class AnalysisDatabase : FormsDatabase
    {
        /// <summary>
        /// DateTime.Today is read once, so the seed and every search use the same day even if the
        /// run crosses midnight.
        /// </summary>
        public static readonly DateTime Day = DateTime.Today;
        public readonly Building Building;
        public readonly PowerMeter Power;
        public readonly GasMeter Gas;
        public readonly Calorimeter Heat;
        public readonly Solar Solar;
        /// <summary>
        /// These hold only the ids of rows seeded without keeping the entity; tests pick them in
        /// the pages' item boxes.
        /// </summary>
        public readonly Guid AirQuality, Equipment, IndoorUnit, Analyzer, Group;

        public AnalysisDatabase()
        {
            var program = typeof(SettingManager).Assembly.GetType("MelroLix.Program");
            // A fresh ValueManager is created through its non-public constructor before any
            // seeding.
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
                db.Solar.Add(Solar = new Solar { BuildingId = Building.BuildingId, SolarName = "Roof", SolarTypeId = 1 }.NewSolar());
                // DbSet.Add returns the entity it was given, so its id is read straight from the
                // call.
                AirQuality = db.AirQualityMeter.Add(new AirQualityMeter { BuildingId = Building.BuildingId, AirQualityMeterName = "Lobby air", CalibrationCycle = string.Empty, MountedSensors = 1 }.NewAirQualityMeter()).AirQualityMeterId;
                Equipment = db.Equipment.Add(new Equipment { BuildingId = Building.BuildingId, EquipmentName = "Pump" }.NewEquipment()).EquipmentId;
                // The indoor unit points at the gas meter, so the indoor-unit page reports that
                // meter's 3 m³.
                IndoorUnit = db.IndoorUnit.Add(new IndoorUnit { IndoorUnitId = Guid.NewGuid(), BuildingId = Building.BuildingId, IndoorUnitName = "Room 1", UnitCode = "01", GasMeterId = Gas.GasMeterId, Enabled = true, CreateTime = Day }).IndoorUnitId;
                Analyzer = db.EfficiencyAnalyzer.Add(new EfficiencyAnalyzer { BuildingId = Building.BuildingId, EfficiencyAnalyzerName = "Boiler" }.NewEfficiencyAnalyzer()).EfficiencyAnalyzerId;
                // Gas is the analyzer's input and district heat is its output, giving 30570 kcal
                // in and 229000 kcal out in the efficiency test.
                db.EfficiencyByGas.Add(new EfficiencyByGas { EfficiencyAnalyzerId = Analyzer, GasMeterId = Gas.GasMeterId, CreateTime = Day });
                db.EfficiencyByCalorie.Add(new EfficiencyByCalorie { EfficiencyAnalyzerId = Analyzer, CalorimeterId = Heat.CalorimeterId, CreateTime = Day });
                Group = db.MeterGroup.Add(new MeterGroup { BuildingId = Building.BuildingId, MeterGroupName = "Plant" }.NewMeterGroup()).MeterGroupId;
                // The group maps the power meter and the calorimeter, so its day totals 3 + 100 =
                // 103 kWh.
                db.MeterGroupMap.Add(new MeterGroupMap { MeterGroupId = Group, MeterId = Power.PowerMeterId, CreateTime = Day });
                db.MeterGroupMap.Add(new MeterGroupMap { MeterGroupId = Group, MeterId = Heat.CalorimeterId, CreateTime = Day });
                // Every season has the same rate, so the day's cost does not depend on today's
                // season: 3 kWh × 100 = 300, and 229 Mcal × 2 = 458.
                db.PowerPrice.Add(new PowerPrice { BuildingId = Building.BuildingId, BillingYear = Day.Year, SummerRate = 100, WinterRate = 100, OtherRate = 100 }.NewPowerPrice());
                db.GasPrice.Add(new GasPrice { GasMeterId = Gas.GasMeterId, BillingYear = Day.Year, VolumeCorrectionFactor = 1, BatchRate = 10 }.NewGasPrice());
                db.DistrictHeatingPrice.Add(new DistrictHeatingPrice { CalorimeterId = Heat.CalorimeterId, BillingYear = Day.Year, SummerRate = 2, OtherRate = 2 }.NewDistrictHeatingPrice());
                // Each tuple is one cumulative reading of (power kWh, gas m³, heat Mcal, solar
                // kWh); the quarter-hour use is the difference between rows, for example power
                // 1→2→4 gives 1 and 2 kWh.
                var readings = new[] { (1.0, 10.0, 1000.0, 10.0), (2.0, 11.0, 1100.0, 10.5), (4.0, 13.0, 1229.0, 11.0) };
                for (int i = 0; i < readings.Length; i++)
                {
                    var time = Day.AddMinutes(15 * i);
                    // Power is stored in Wh and heat in kcal, hence the × 1000 on both.
                    db.PowerRecord.Add(new PowerRecord { PowerMeterId = Power.PowerMeterId, RecordTime = time, WattHour = readings[i].Item1 * 1000, CreateTime = time });
                    db.GasRecord.Add(new GasRecord { GasMeterId = Gas.GasMeterId, RecordTime = time, CubicMeter = readings[i].Item2, CreateTime = time });
                    db.CalorieRecord.Add(new CalorieRecord { CalorimeterId = Heat.CalorimeterId, RecordTime = time, Kilocalorie = readings[i].Item3 * 1000, CreateTime = time });
                    db.SolarRecord.Add(new SolarRecord { SolarId = Solar.SolarId, RecordTime = time, KilowattHour = readings[i].Item4, CreateTime = time });
                    // Running is true for the 00:00 and 00:15 readings and false for 00:30.
                    db.EquipmentRecord.Add(new EquipmentRecord { EquipmentId = Equipment, RecordTime = time, Runnig = i < 2, CreateTime = time });
                }
                // Both readings fall in the 00:15 quarter hour, which therefore averages 23 °C.
                foreach (var (time, temperature) in new[] { (Day.AddMinutes(15), 22.0), (Day.AddMinutes(20), 24.0) })
                    db.AirQualityRecord.Add(new AirQualityRecord { AirQualityMeterId = AirQuality, RecordTime = time, Temperature = temperature, CreateTime = time });
                // Each past year has two readings 15 minutes apart: 1000→2000 Wh is 1 kWh two
                // years ago, and 1000→3000 Wh is 2 kWh a year ago.
                foreach (var (time, wattHour) in new[] { (Day.AddYears(-2), 1000.0), (Day.AddYears(-2).AddMinutes(15), 2000.0), (Day.AddYears(-1), 1000.0), (Day.AddYears(-1).AddMinutes(15), 3000.0) })
                    db.PowerRecord.Add(new PowerRecord { PowerMeterId = Power.PowerMeterId, RecordTime = time, WattHour = wattHour, CreateTime = time });
                db.SaveChanges();
            }
        }
    }

    public class AnalysisPageTests : IClassFixture<AnalysisDatabase>
    {
        readonly AnalysisDatabase _seed;

        /// <summary>
        /// xUnit creates the class fixture once for all tests in this class, so every test reads
        /// the same seed, and rows a test adds stay for the rest.
        /// </summary>
        public AnalysisPageTests(AnalysisDatabase seed) => _seed = seed;

        static T Get<T>(object form, string name) => FormsDatabase.Control<T>(form, name);

        /// <summary>
        /// Picks the seeded building, the period and today on a page with a plain search bar
        /// (Buildings, Periods, FromDate), then what choose picks, clicks Search and returns what
        /// read takes from the page. Dialogs the page opens get the answers.
        /// </summary>
        TResult Search<TPage, TResult>(Func<TPage> page, SearchPeriod period, Func<TPage, TResult> read, Action<TPage> choose = null, params Action<Form>[] answers) where TPage : Form
        {
            TResult result = default(TResult);
            FormsDatabase.Run(page, p =>
            {
                // The building, the period and the date are set before choose runs and before
                // Search is clicked; the result is captured inside Run and returned after it.
                Get<ComboBox>(p, "Buildings").SelectedValue = _seed.Building.BuildingId;
                Get<ComboBox>(p, "Periods").SelectedItem = period;
                Get<DateTimePicker>(p, "FromDate").Value = AnalysisDatabase.Day;
                choose?.Invoke(p);
                FormsDatabase.Click(p, "Search");
                result = read(p);
            }, answers);
            return result;
        }

        /// <summary>
        /// The same on a page with a tool-strip search bar (Buildings, Ranges set to daily, a date
        /// picker).
        /// </summary>
        TResult SearchDay<TPage, TResult>(Func<TPage> page, Func<TPage, TResult> read, Action<TPage> choose = null, string picker = "StartDatePicker", bool ranges = true) where TPage : Form
        {
            TResult result = default(TResult);
            FormsDatabase.Run(page, p =>
            {
                // A ToolStripComboBox has no SelectedValue, so the value goes through its inner
                // ComboBox.
                Get<ToolStripComboBox>(p, "Buildings").ComboBox.SelectedValue = _seed.Building.BuildingId;
                if (ranges)
                    Get<ToolStripComboBox>(p, "Ranges").SelectedIndex = 0;
                choose?.Invoke(p);
                // Here the date is set after choose, whereas Search sets it before.
                Get<DateTimePicker>(p, picker).Value = AnalysisDatabase.Day;
                FormsDatabase.Click(p, "Search");
                result = read(p);
            });
            return result;
        }

        /// <summary>
        /// The same on a cost page whose range selector is set to daily.
        /// </summary>
        TResult SearchCostDay<TPage, TResult>(Func<TPage> page, Func<TPage, TResult> read) where TPage : Form => SearchDay(page, read, p =>
        {
            // The range selector is a private field, so its RangeMode box is reached by
            // reflection; ranges: false skips the Ranges box, which this kind of page does not
            // use.
            var selector = Get<object>(p, "_RangeSelector");
            ((ToolStripComboBox)selector.GetType().GetProperty("RangeMode").GetValue(selector)).SelectedIndex = 0;
        }, ranges: false);

        /// <summary>
        /// Empty points become null and the others are rounded to six places, so floating-point
        /// error does not break the equality checks.
        /// </summary>
        static double?[] Points(Series series) => series.Points.Select(p => p.IsEmpty ? (double?)null : Math.Round(p.YValues[0], 6)).ToArray();

        static double?[] Points(Form page, int series, int count = 2) => Points(Get<Chart>(page, "Chart").Series[series]).Take(count).ToArray();

        static double?[] Trend(Form page, int series, int count = 2) => Points(Get<Chart>(page, "TrendChart").Series[series]).Take(count).ToArray();

        /// <summary>
        /// Null when ActualValue is not a double; otherwise the value is rounded to six places.
        /// </summary>
        static double? Label(Form page, string name) => Get<ValueLabel>(page, name).ActualValue is double v ? Math.Round(v, 6) : (double?)null;

        /// <summary>
        /// Single demands that exactly one row has text in the column, so the table must show one
        /// filled entry.
        /// </summary>
        static string Row(ListView table, int column) => table.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).Single(t => t != "");

        // Gas 3 m³ is 3 × 10190 / 2290 kWh.
        static readonly double GasKwh = Math.Round(3 * 10190 / 2290.0, 6);

        /// <summary>
        /// Primary energy (factors 2.75 power, 1.1 fuel, 0.728 district heat) of solar against the
        /// consumption of power, gas (m³ × 10190 / 2290 kWh) and heat (kcal / 2290 kWh), in percent.
        /// </summary>
        static double Independence(double solar, double power, double gas, double heat) =>
            solar * 2.75 / (power * 2.75 + gas * 1.1 * 10190 / 2290 + heat * 0.728 / 2290) * 100;

        [Fact]
        public void HomeShowsThisMonthsConsumptionAndCost()
        {
            double?[][] series = null;
            string summary = null;
            FormsDatabase.Run(() => new HomeForm(new MainForm()), page =>
            {
                Get<ComboBox>(page, "Buildings").SelectedValue = _seed.Building.BuildingId;
                FormsDatabase.Click(page, "Search");
                // Twelve monthly points per series, the last being this month.
                series = new[] { Points(page, 0, 12), Points(page, 1, 12) };
                summary = Get<Label>(page, "Summary").Text;
            });

            // 3 kWh + 3 m³ + 229 Mcal; cost 3 × 100 + 3 × 1 × 42.7 × 10 + 229 × 2.
            Assert.Equal(235, series[0].Last());
            // 300 + 1281 + 458 = 2039.
            Assert.Equal(2039, series[1].Last());
            // This year's rate, the last one shown (this year's only readings are today's): solar 1 kWh; power 3 kWh, gas 3 m³, heat 229000 kcal.
            Assert.EndsWith($"{Independence(1, 3, 3, 229000):N1}%", summary);
        }

        [Fact]
        public void IndependenceRateShowsTheQuarterHoursRatio()
        {
            // Only the first daily point is taken: the 00:00 quarter hour.
            var first = Search(() => new EnergyIndependenceRateForm(new MainForm()), SearchPeriod.Daily, page => Points(page, 0, 1).Single());

            // First quarter: solar 0.5 kWh; power 1 kWh, gas 1 m³, heat 100000 kcal.
            Assert.Equal(Math.Round(Independence(0.5, 1, 1, 100000), 6), first);
        }

        [Fact]
        public void CalculationProcessShowsTheDaysSteps()
        {
            string[] steps = null;
            // choose is passed as null explicitly so the dialog lambda fills answers. The read
            // clicks Calculation and returns a dummy 0, and the dialog answer copies three labels
            // and then closes the dialog so Run can finish.
            Search(() => new EnergyIndependenceRateForm(new MainForm()), SearchPeriod.Daily, page => { FormsDatabase.Click(page, "Calculation"); return 0; }, null, dialog =>
            {
                steps = new[] { "GenSolar1", "ConPower1", "Result2" }.Select(n => Get<Label>(dialog, n).Text).ToArray();
                dialog.Close();
            });

            // The day's solar 1 kWh and power 3 kWh, each times the 2.75 factor, then the rate to
            // one decimal.
            Assert.Equal(new[] { $"= {1.0:N3} × {2.75:N2}", $"= {3.0:N3} × {2.75:N2}", $"= {Independence(1, 3, 3, 229000):N1}" }, steps);
        }

        [Fact]
        public void EnergyStatusShowsTheDaysProductionAndConsumption()
        {
            var shown = SearchDay(() => new EnergyStatusForm(new MainForm()), page => new[] { Label(page, "TotalYield"), Label(page, "TotalConsumption") });

            // Solar 1 kWh; power 3 + gas + heat 100 kWh.
            Assert.Equal(new double?[] { 1, Math.Round(103 + GasKwh, 6) }, shown);
        }

        [Fact]
        public void GenerationShowsTheSolarQuarterHours()
        {
            // Series 3 of the trend chart is solar: 10→10.5→11 gives 0.5 and 0.5 kWh.
            var solar = SearchDay(() => new GenerationAnalysisForm(new MainForm()), page => Trend(page, 3));

            Assert.Equal(new double?[] { 0.5, 0.5 }, solar);
        }

        [Fact]
        public void ConsumptionSummaryShowsPowerAndItsQuarterHours()
        {
            // The Power label comes first, then the first two points of trend series 3: 3 kWh for
            // the day, then 1 and 2 kWh per quarter hour.
            var shown = SearchDay(() => new ConsumptionAnalysisForm(new MainForm()), page => new[] { Label(page, "Power") }.Concat(Trend(page, 3)).ToArray());

            Assert.Equal(new double?[] { 3, 1, 2 }, shown);
        }

        [Fact]
        public void ConsumptionExportWritesTheDistrictHeatTotalAndSlots()
        {
            // A unique temp path; the file is deleted once it has been read.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "consumption-" + Guid.NewGuid().ToString("N") + ".csv");
            FormsDatabase.Run(() => new ConsumptionAnalysisForm(new MainForm()), page =>
            {
                Get<ToolStripComboBox>(page, "Buildings").ComboBox.SelectedValue = _seed.Building.BuildingId;
                Get<ToolStripComboBox>(page, "Ranges").SelectedIndex = 0;
                Get<DateTimePicker>(page, "StartDatePicker").Value = AnalysisDatabase.Day;
                FormsDatabase.Click(page, "Search");
                FormsDatabase.Click(page, "Export");
            }, dialog => FormsDatabase.ChooseFile(dialog, path));

            string[] lines = System.IO.File.ReadAllLines(path);
            System.IO.File.Delete(path);
            // Heat 229 Mcal is 100 kWh, in the totals and over the slots of the per-source table.
            Assert.Contains(lines, l => l.StartsWith("지역냉난방(kWh),100,"));
            // The per-source table is found by its heat column header; each cell below that is not
            // a number counts as 0, so the slots must add up to 100.
            int header = Array.FindIndex(lines, l => l.Contains(",지역냉난방(kWh)"));
            Assert.True(header >= 0);
            int column = Array.IndexOf(lines[header].Split(','), "지역냉난방(kWh)");
            Assert.Equal(100, Math.Round(lines.Skip(header + 1).Sum(l => double.TryParse(l.Split(',')[column], out double v) ? v : 0), 6));
        }

        [Fact]
        public void MonthlyConsumptionShowsNothingForDaysTheLastMonthLacks()
        {
            // The power meter read 2 kWh on 1 February 2001 and nothing else that month.
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                // 1000 to 3000 Wh is 2 kWh on 1 February 2001, the only use recorded that month.
                foreach (var (time, wattHour) in new[] { (new DateTime(2001, 2, 1), 1000.0), (new DateTime(2001, 2, 1, 0, 15, 0), 3000.0) })
                    db.PowerRecord.Add(new PowerRecord { PowerMeterId = _seed.Power.PowerMeterId, RecordTime = time, WattHour = wattHour, CreateTime = time });
                db.SaveChanges();
            }

            // The view model is built directly for March 2001; PreviousPoints are February's
            // values laid out day by day beside March.
            var previous = new MelroLix.ViewModels.ConsumptionAnalysisViewModel(_seed.Building.BuildingId, SearchPeriod.Monthly, new DateTime(2001, 3, 1), new DateTime(2001, 4, 1)).PreviousPoints;

            // March's 1st and 29th to 31st beside February's: there is no 29 February.
            Assert.Equal(new double?[] { 2, null, null, null }, new[] { 0, 28, 29, 30 }.Select(i => previous[i].Value));
        }

        [Fact]
        public void ByEnergyForecastsFromTheSameDayOfPastYearsAndSavesTheForecast()
        {
            var expected = SearchDay(() => new ConsumptionAnalysisByEnergyForm(new MainForm()), page => Label(page, "ExpectedPower"), picker: "DatePicker");

            double? saved;
            // Single requires exactly one saved daily power forecast for the building.
            using (var db = new BemsEntities(Helper.ConnectionString))
                saved = db.Database.SqlQuery<double?>("SELECT PredictedValue FROM dbo.EnergyPredictionResult WHERE BuildingId = @p0 AND EnergyType = 'Power' AND PeriodType = 'Daily'",
                    new System.Data.SqlClient.SqlParameter("@p0", _seed.Building.BuildingId)).Single();
            // 1 kWh two years ago, 2 kWh a year ago: the line through them gives 3 kWh this year.
            Assert.Equal(3, expected);
            Assert.Equal(3, saved);
        }

        [Fact]
        public void ByGroupAddsItsMetersDay()
        {
            // The group combo picks the power-and-heat group after the building is set.
            var total = SearchDay(() => new ConsumptionAnalysisByGroupForm(new MainForm()), page => Label(page, "TotalConsumption"),
                page => Get<ToolStripComboBox>(page, "MeterGroups").ComboBox.SelectedValue = _seed.Group);

            // Power 3 kWh and heat 100 kWh.
            Assert.Equal(103, total);
        }

        [Fact]
        public void ByFieldShowsTheDaysConsumptionPerSquareMetre()
        {
            var perArea = SearchDay(() => new ConsumptionAnalysisByFieldForm(new MainForm()), page => Label(page, "PerUnitArea"));

            // (3 + gas + 100) kWh over 100 m².
            Assert.Equal(Math.Round((103 + GasKwh) / 100, 6), perArea);
        }

        [Fact]
        public void ByMetersListsTheHeatMetersDay()
        {
            // Index 2 of Meters picks the calorimeter; columns 1 and 2 of its row are the name and
            // the kcal figure.
            var row = SearchDay(() => new ConsumptionAnalysisByMetersForm(new MainForm()),
                page => Row(Get<ListView>(page, "ConsumptionTable"), 1) + " " + Row(Get<ListView>(page, "ConsumptionTable"), 2),
                page => Get<ToolStripComboBox>(page, "Meters").SelectedIndex = 2);

            // N1 follows the current culture, as the page's text does.
            Assert.Equal("District heat " + 229000.0.ToString("N1") + "kcal", row);
        }

        [Fact]
        public void AirQualityPageSetsTheQuarterHoursTemperatureBesideTheirEnergy()
        {
            // Index 1 of each series is the 00:15 quarter hour: series 0 is energy and series 1 is
            // temperature.
            var shown = Search(() => new AirQualityAnalysisForm(new MainForm()), SearchPeriod.Daily, page => new[] { Points(page, 0)[1], Points(page, 1)[1] },
                page => Get<ComboBox>(page, "Items").SelectedValue = _seed.AirQuality);

            // Second quarter: power 2 kWh, gas 2 m³ (× 10190 / 2290) and heat 129000 kcal (/ 2290); the
            // readings in it (22, 24 °C) average 23.
            Assert.Equal(new double?[] { Math.Round(2 + (2 * 10190 + 129000) / 2290.0, 6), 23 }, shown);
        }

        [Fact]
        public void PurposeAnalysisShowsTheLightingQuarterHours()
        {
            // The power meter is the only lighting meter, so the series shows its 1 and 2 kWh.
            var lighting = Search(() => new ConsumptionAnalysisByPurposeForm(new MainForm()), SearchPeriod.Daily, page => Points(page, 0),
                page => Get<ComboBox>(page, "Purposes").SelectedItem = EnergyUse.Lighting);

            Assert.Equal(new double?[] { 1, 2 }, lighting);
        }

        [Fact]
        public void PurposeExportHeadsEveryColumnOfItsRows()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "purpose-" + Guid.NewGuid().ToString("N") + ".csv");
            FormsDatabase.Run(() => new ConsumptionByPurposeForm(new MainForm()), page =>
            {
                Get<ToolStripComboBox>(page, "Buildings").ComboBox.SelectedValue = _seed.Building.BuildingId;
                Get<ToolStripComboBox>(page, "Ranges").SelectedIndex = 0;
                Get<DateTimePicker>(page, "StartDatePicker").Value = AnalysisDatabase.Day;
                FormsDatabase.Click(page, "Search");
                FormsDatabase.Click(page, "Export");
            }, dialog => FormsDatabase.ChooseFile(dialog, path));

            string[] lines = System.IO.File.ReadAllLines(path);
            System.IO.File.Delete(path);
            // The per-slot table's header stands right above its first row, the 00:00 slot.
            int first = Array.FindIndex(lines, l => l.StartsWith("00:00,"));
            // The header must have as many cells as the first data row.
            Assert.Equal(lines[first].Split(',').Length, lines[first - 1].Split(',').Length);
        }

        [Fact]
        public void CostOverviewShowsTheDaysCostOfEachSource()
        {
            // One daily point in each of three series: power 3 × 100 = 300, gas 3 × 42.7 × 10 =
            // 1281, heat 229 × 2 = 458.
            var costs = Search(() => new CostOverviewForm(), SearchPeriod.Daily, page => Enumerable.Range(0, 3).Select(i => Points(page, i).Single()).ToArray());

            Assert.Equal(new double?[] { 300, 1281, 458 }, costs);
        }

        [Fact]
        public void PowerCostShowsTheDaysCostAndConsumption()
        {
            // Series 0 is cost and series 1 is consumption, each holding a single daily point.
            var points = Search(() => new PowerCostAnalysisForm(), SearchPeriod.Daily, page => new[] { Points(page, 0).Single(), Points(page, 1).Single() });

            Assert.Equal(new double?[] { 300, 3 }, points);
        }

        [Fact]
        public void GasCostShowsThisMonthsCost()
        {
            // The last of twelve monthly points is this month: 3 m³ × 1 × 42.7 × 10.
            var cost = Search(() => new GasCostAnalysisForm(), SearchPeriod.Monthly, page => Points(page, 0, 12).Last());

            Assert.Equal(1281, cost);
        }

        [Fact]
        public void DistrictHeatingCostShowsTheDaysHeatCost()
        {
            // Columns 1 and 3 of the cost table are consumption in Mcal and cost, shown as N1
            // text.
            var shown = SearchCostDay(() => new DistrictHeatingCostAnalysisForm(), page =>
                new object[] { Label(page, "SelectedPeriodCost"), Row(Get<ListView>(page, "CostTable"), 1), Row(Get<ListView>(page, "CostTable"), 3) });

            // 229 Mcal × 2.
            Assert.Equal(new object[] { 458.0, 229.0.ToString("N1"), 458.0.ToString("N1") }, shown);
        }

        [Fact]
        public void CostReportShowsTheDaysPowerAndGasCost()
        {
            // The power figure sits in column 3 of its table and the gas figure in column 5 of its
            // own.
            var shown = SearchCostDay(() => new CostAnalysisForm(), page =>
                new object[] { Label(page, "PowerCost"), Label(page, "GasCost"), Row(Get<ListView>(page, "PowerCostTable"), 3), Row(Get<ListView>(page, "GasCostTable"), 5) });

            Assert.Equal(new object[] { 300.0, 1281.0, 300.0.ToString("N1"), 1281.0.ToString("N1") }, shown);
        }

        [Fact]
        public void EfficiencyPageSetsHeatOutAgainstGasIn()
        {
            // The analyzer combo selects the seeded analyzer before the search.
            var shown = SearchDay(() => new EfficiencyAnalysisForm(new MainForm()), page => new[] { Label(page, "TotalInputCalories"), Label(page, "TotalOutputCalories"), Label(page, "Efficiency") },
                page => Get<ToolStripComboBox>(page, "Analyzers").ComboBox.SelectedValue = _seed.Analyzer);

            // 3 m³ × 10190 kcal in, 229000 kcal out.
            Assert.Equal(new double?[] { 30570, 229000, Math.Round(229000 / 30570.0 * 100, 6) }, shown);
        }

        [Fact]
        public void IndoorUnitPageShowsItsGasMetersDay()
        {
            // The figure is the indoor unit's gas meter use: 10→13 m³ is 3.
            var consumption = SearchDay(() => new IndoorUnitAnalysisForm(new MainForm()), page => Label(page, "Consumption"),
                page => Get<ToolStripComboBox>(page, "IndoorUnits").ComboBox.SelectedValue = _seed.IndoorUnit);

            Assert.Equal(3, consumption);
        }

        [Fact]
        public void EquipmentPageShowsTheQuarterHoursUptime()
        {
            // Three daily points, one per seeded quarter hour.
            var uptime = Search(() => new EquipmentAnalysisForm(new MainForm()), SearchPeriod.Daily, page => Points(page, 0, 3),
                page => Get<ComboBox>(page, "Items").SelectedValue = _seed.Equipment);

            // One reading a quarter hour: running, running, stopped.
            Assert.Equal(new double?[] { 100, 100, 0 }, uptime);
        }

        [Fact]
        public void EquipmentPageCountsTheDaysRuns()
        {
            // The summary's parts are split on runs of three spaces.
            var summary = Search(() => new EquipmentAnalysisForm(new MainForm()), SearchPeriod.Daily, page => Get<Control>(page, "Summary").Text,
                page => Get<ComboBox>(page, "Items").SelectedValue = _seed.Equipment);

            // Running at 00:00 and 00:15, stopped at 00:30: two runs, shown second in the summary.
            Assert.EndsWith(": " + 2.ToString("N1"), summary.Split(new[] { "   " }, StringSplitOptions.None)[1]);
        }
    }
}
