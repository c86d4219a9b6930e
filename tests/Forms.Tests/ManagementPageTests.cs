/*
 * Drives each management page the way a user would, against one database that
 * ManagementPageDatabase seeds with a building and its power, water and air-quality meters. Most
 * tests open a page, click CreateNew and fill and confirm the dialog through FormsDatabase. They
 * then check the rows the page lists and, where it matters, what Core or the entities read back.
 * All tests of the class share the seeded database, so each picks out its own rows by a name or by
 * a filter no other test uses. One test swaps in a second, empty database and puts the program's
 * managers back afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DmsController;
using MelroLix;
using MelroLix.ZeroEnergy;
using Xunit;

namespace Forms.Tests
{
    /// <summary>
    /// One building with a power meter (two readings last year: 1,000,000 and 1,250,000 Wh), a water
    /// meter and an air-quality meter, made once for all management page tests.
    /// </summary>
    public class ManagementPageDatabase : FormsDatabase
    {
        /// <summary>
        /// Seeded rows, kept so tests can pick them in dialogs and compare ids against them.
        /// </summary>
        public readonly Building Building;
        public readonly PowerMeter PowerMeter;
        public readonly WaterMeter WaterMeter;
        public readonly AirQualityMeter AirQualityMeter;

        /// <summary>
        /// Runs after the FormsDatabase constructor, so the fresh database and the program's
        /// managers already exist when seeding starts.
        /// </summary>
        public ManagementPageDatabase()
        {
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                // The meters read BuildingId before SaveChanges, so it must already be set when
                // NewBuilding returns; the same holds for each meter's id.
                Building = new Building
                {
                    BuildingName = "Main hall", Address = string.Empty, Floors = 1,
                    BuildingTypeId = db.BuildingType.First().BuildingTypeId, PowerRatePlanId = db.PowerRatePlan.First().PowerRatePlanId
                }.NewBuilding();
                db.Building.Add(Building);
                db.PowerMeter.Add(PowerMeter = new PowerMeter
                {
                    PowerMeterName = "Seed power", BuildingId = Building.BuildingId, EnergyPurposeId = db.EnergyPurpose.First().EnergyPurposeId,
                    Manufacturer = string.Empty, ModelName = string.Empty, Location = string.Empty, CalibrationCycle = string.Empty,
                    HighCurrent = 1, LowCurrent = 1, HighVoltage = 1, LowVoltage = 1
                }.NewPowerMeter());
                // Both readings fall in last calendar year, six months apart, so the yearly plan
                // dialog finds 1,250,000 - 1,000,000 = 250,000 Wh, shown as 250.0 kWh.
                var lastYear = new DateTime(DateTime.Today.Year - 1, 3, 1);
                foreach (var (time, wattHour) in new[] { (lastYear, 1000000.0), (lastYear.AddMonths(6), 1250000.0) })
                    db.PowerRecord.Add(new PowerRecord { PowerMeterId = PowerMeter.PowerMeterId, RecordTime = time, WattHour = wattHour, CreateTime = time });
                db.WaterMeter.Add(WaterMeter = new WaterMeter
                {
                    WaterMeterName = "Seed water", BuildingId = Building.BuildingId, Manufacturer = string.Empty, ModelName = string.Empty,
                    Location = string.Empty, CalibrationCycle = string.Empty
                }.NewWaterMeter());
                db.AirQualityMeter.Add(AirQualityMeter = new AirQualityMeter
                {
                    AirQualityMeterName = "Seed air", BuildingId = Building.BuildingId, Manufacturer = string.Empty, ModelName = string.Empty,
                    Location = string.Empty, CalibrationCycle = string.Empty, MountedSensors = 1
                }.NewAirQualityMeter());
                // One save writes the building, the meters and the readings together.
                db.SaveChanges();
            }
        }
    }

    /// <summary>
    /// xUnit builds ManagementPageDatabase once for the class and hands the same instance to every
    /// test through the constructor.
    /// </summary>
    public class ManagementPageTests : IClassFixture<ManagementPageDatabase>
    {
        readonly ManagementPageDatabase seed;

        public ManagementPageTests(ManagementPageDatabase seed) => this.seed = seed;

        static readonly Type Program = typeof(SettingManager).Assembly.GetType("MelroLix.Program");
        /// <summary>
        /// Read from Program on each use rather than kept, so after a test swaps the SettingManager
        /// and puts it back, this reaches the manager in use again.
        /// </summary>
        static SettingObject Settings => ((SettingManager)Program.GetProperty("SettingsManager").GetValue(null)).Settings;

        static T Get<T>(object form, string name) => FormsDatabase.Control<T>(form, name);

        /// <summary>
        /// OfType drops null DataBoundItems, so a grid's blank new-row line is not counted among
        /// the listed rows.
        /// </summary>
        static List<T> Listed<T>(Form page) =>
            Get<DataGridView>(page, "ItemTable").Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).OfType<T>().ToList();

        /// <summary>Sets the dialog's controls, then clicks its OK.</summary>
        static Action<Form> Answer(Action<Form> set) => dialog => { set(dialog); FormsDatabase.Click(dialog, "OK"); };

        /// <summary>Opens the page, clicks CreateNew, answers the dialog and returns the rows the page then lists.</summary>
        static List<T> CreateAndList<T>(Func<Form> page, Action<Form> set, Action<Form> before = null)
        {
            List<T> listed = null;
            var boxes = FormsDatabase.Run(page, p =>
            {
                // before runs on the page first, to set filters the list depends on, such as the
                // meter chosen on the air-quality threshold page.
                before?.Invoke(p);
                FormsDatabase.Click(p, "CreateNew");
                // Read after CreateNew within the same run, so it holds the list once the dialog's
                // answer has been handled.
                listed = Listed<T>(p);
            }, Answer(set));
            // Any message box, such as a validation warning, fails the test.
            Assert.Empty(boxes);
            return listed;
        }

        /// <summary>
        /// A ToolStripComboBox exposes its bound value only through the ComboBox it hosts, so the
        /// value is set there.
        /// </summary>
        static void Pick(ToolStripComboBox box, object value) => box.ComboBox.SelectedValue = value;

        [Fact]
        public void PowerMeterPageCreatesAMeter()
        {
            var listed = CreateAndList<PowerMeter>(() => new PowerMeterForm(), d =>
            {
                Get<TextBox>(d, "PowerMeterName").Text = "Boiler room";
                Get<NumericUpDown>(d, "HighCurrent").Value = 100;
                Get<NumericUpDown>(d, "LowCurrent").Value = 5;
                // The seeded power meter is made the parent, and its id is expected back as
                // ParentId.
                Get<ComboBox>(d, "Parents").SelectedValue = seed.PowerMeter.PowerMeterId;
            });

            var meter = listed.Single(m => m.PowerMeterName == "Boiler room");
            Assert.Equal(20, meter.CTRatio); // 100 / 5
            Assert.Equal(seed.PowerMeter.PowerMeterId, meter.ParentId);
        }

        [Fact]
        public void PowerMeterPageImportsTheMetersOfACsvFile()
        {
            // A folder of its own under the temp path; the finally block deletes it whether or not
            // the run succeeds.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "meters.csv");
            // Header, then name, purpose, maker, model, location, grade, cycle, high/low current, high/low voltage, correction.
            File.WriteAllText(file, "Name,Purpose,Manufacturer,Model,Location,ManagementLevel,CalibrationCycel,HighCurrent,LowCurrent,HighVoltage,LowVoltage,Correction\n"
                + "Import A,,Maker,M1,Floor 1,2,24,200,5,,,0\n"
                + "Import B,,,,,,,,,,,\n", Encoding.UTF8);
            List<PowerMeter> listed = null;
            try
            {
                // The import asks for a building first and a file second. Answers go to dialogs in
                // the order they open, so the building answer has to be listed first.
                var boxes = FormsDatabase.Run(() => new PowerMeterForm(), page =>
                {
                    // PerformButtonClick fires the split button's main part rather than opening
                    // its drop-down.
                    Get<ToolStripSplitButton>(page, "Import").PerformButtonClick();
                    listed = Listed<PowerMeter>(page);
                },
                Answer(d => Get<ComboBox>(d, "Buildings").SelectedValue = seed.Building.BuildingId),
                d => FormsDatabase.ChooseFile(d, file));
                Assert.Empty(boxes);
            }
            finally { Directory.Delete(folder, true); }

            // Import A's 200 and 5 give a CT ratio of 40, and Import B's empty fields fall back to
            // 1.0 and management level 3. Both meters go to the building chosen in the first
            // dialog.
            var a = listed.Single(m => m.PowerMeterName == "Import A");
            var b = listed.Single(m => m.PowerMeterName == "Import B");
            Assert.Equal(new object[] { seed.Building.BuildingId, 40.0, 2, "Floor 1" }, new object[] { a.BuildingId, a.CTRatio, a.ManagementLevel, a.Location }); // 200 / 5
            Assert.Equal(new object[] { seed.Building.BuildingId, 1.0, 3 }, new object[] { b.BuildingId, b.CTRatio, b.ManagementLevel }); // defaults
        }

        [Fact]
        public void AirQualityMeterPageSavesTheSensorsOfTheChosenModel()
        {
            var listed = CreateAndList<AirQualityMeter>(() => new AirQualityMeterForm(), d =>
            {
                Get<TextBox>(d, "AirQualityMeterName").Text = "Lobby air";
                Get<ComboBox>(d, "ModelName").SelectedIndex = 1; // BLU ECO D100: temperature, humidity, CO2
            });

            // 0b111 is 7, one bit for each of the model's three sensors.
            Assert.Equal(0b111, listed.Single(m => m.AirQualityMeterName == "Lobby air").MountedSensors);
        }

        [Fact]
        public void AirQualityMeterDialogHandsOnNoMeterWhenContinueIsRefused()
        {
            var boxes = FormsDatabase.Run(() => new AirQualityMeterForm(), page => FormsDatabase.Click(page, "CreateNew"), d =>
            {
                Get<ComboBox>(d, "ModelName").SelectedIndex = 1; // sensors checked, name left empty
                FormsDatabase.Click(d, "Continue");
            });

            // The missing name's warning alone: no meter is handed on to be saved.
            Assert.Equal(new[] { "필수항목" }, boxes);
        }

        [Fact]
        public void WaterMeterPageCreatesASubMeter()
        {
            var listed = CreateAndList<WaterMeter>(() => new WaterMeterForm(), d =>
            {
                Get<TextBox>(d, "WaterMeterName").Text = "Kitchen water";
                Get<ComboBox>(d, "Parents").SelectedValue = seed.WaterMeter.WaterMeterId;
            });

            // ParentName is expected to come from the parent meter, here the seeded one.
            Assert.Equal("Seed water", listed.Single(m => m.WaterMeterName == "Kitchen water").ParentName);
        }

        [Fact]
        public void CalibrationHistoryPageListsTheRecordWithItsMeterAndBuilding()
        {
            var listed = CreateAndList<CalibrationHistory>(() => new CalibrationHistoryForm(), d =>
            {
                // The kind of meter is set before Meters is filled in, so the seeded id is chosen
                // from the water meters.
                Get<RadioButton>(d, "WaterMeter").Checked = true;
                Get<ComboBox>(d, "Meters").SelectedValue = seed.WaterMeter.WaterMeterId;
                Get<DateTimePicker>(d, "CalibrationDate").Value = new DateTime(2026, 5, 4);
                Get<NumericUpDown>(d, "ErrorRate").Value = 1.5m;
                Get<TextBox>(d, "Manager").Text = "Kim";
            });

            var history = listed.Single(h => h.Manager == "Kim");
            // Only the Date part is compared, so any time the picker carries doesn't matter; the
            // meter and building names come from the seeded rows.
            Assert.Equal(new object[] { "Seed water", "Main hall", new DateTime(2026, 5, 4), 1.5 },
                         new object[] { history.MeterName, history.BuildingName, history.CalibrationDate.Date, history.ErrorRate });
        }

        [Fact]
        public void CalibrationDialogSavesNoRecordWhenContinueIsRefused()
        {
            // Manager, the one required entry, left empty.
            var boxes = FormsDatabase.Run(() => new CalibrationHistoryForm(), page => FormsDatabase.Click(page, "CreateNew"), d => FormsDatabase.Click(d, "Continue"));

            Assert.Single(boxes); // the missing manager's warning
            // No calibration record has an empty manager, so the refused Continue saved nothing.
            using (var db = new BemsEntities(Helper.ConnectionString))
                Assert.DoesNotContain(db.CalibrationHistory.ToList(), h => string.IsNullOrEmpty(h.Manager));
        }

        [Fact]
        public void ReplacementHistoryPageListsTheRecordWithItsMeter()
        {
            var listed = CreateAndList<ReplacementHistory>(() => new ReplacementHistoryForm(), d =>
            {
                Get<ComboBox>(d, "Meters").SelectedValue = seed.WaterMeter.WaterMeterId;
                // A time of 15:30 is set, but the listed ReplacementDate is compared with midnight
                // of that day, so only the date part is expected to be kept.
                Get<DateTimePicker>(d, "ReplacementDate").Value = new DateTime(2026, 6, 7, 15, 30, 0);
                Get<TextBox>(d, "Manager").Text = "Lee";
            });

            var history = listed.Single(h => h.Manager == "Lee");
            Assert.Equal(new object[] { "Seed water", new DateTime(2026, 6, 7) }, new object[] { history.MeterName, history.ReplacementDate });
        }

        [Fact]
        public void SolarPageCreatesASystem()
        {
            var listed = CreateAndList<Solar>(() => new SolarForm(), d =>
            {
                Get<TextBox>(d, "SolarName").Text = "Roof PV";
                Get<ComboBox>(d, "SolarTypes").SelectedIndex = 1;
                Get<NumericUpDown>(d, "InverterCount").Value = 3;
            });

            var solar = listed.Single(s => s.SolarName == "Roof PV");
            int secondType;
            using (var db = new BemsEntities(Helper.ConnectionString))
                secondType = db.SolarType.OrderBy(o => o.SolarTypeId).ToList()[1].SolarTypeId;
            Assert.Equal(new object[] { secondType, 3 }, new object[] { solar.SolarTypeId, solar.InverterCount });
        }

        [Fact]
        public void GeothermalPageCreatesASystemThatMakesGeothermalAvailable()
        {
            var listed = CreateAndList<Geothermal>(() => new GeothermalForm(), d =>
            {
                Get<TextBox>(d, "GeothermalName").Text = "Ground loop";
                Get<NumericUpDown>(d, "HeatPumpCount").Value = 4;
            });

            Assert.Equal(4, listed.Single(g => g.GeothermalName == "Ground loop").HeatPumpCount);
            // No building is picked in the dialog, so this holds only if the system lands on the
            // seeded building, the only one in this class's database.
            Assert.True(Core.GetRenewableEnergyAvailability(seed.Building.BuildingId).Geothermal);
        }

        [Fact]
        public void FuelCellPageCreatesASystemThatMakesFuelCellAvailable()
        {
            var listed = CreateAndList<FuelCell>(() => new FuelCellForm(), d =>
            {
                Get<TextBox>(d, "FuelCellName").Text = "Stack 1";
                Get<NumericUpDown>(d, "FuelCellCount").Value = 2;
            });

            Assert.Equal(2, listed.Single(f => f.FuelCellName == "Stack 1").FuelCellCount);
            // As with geothermal, availability is checked on the seeded building.
            Assert.True(Core.GetRenewableEnergyAvailability(seed.Building.BuildingId).FuelCell);
        }

        [Fact]
        public void AirConControllerPageCreatesAControllerThatRestartedCollectionReads()
        {
            // A simulated DMS controller with one unit; the wait below expects the 18.5 in that
            // unit's description.
            var dms = new DmsControllerDevice();
            dms.Units.Add(DmsUnit.Parse("11.00.00:Room 1:off:heat:auto:20:18.5"));
            dms.Start(0);
            // ValueManager is made through reflection and put on Program, so the restarted
            // monitoring runs on a manager this test can read and stop.
            var valueManager = Activator.CreateInstance(typeof(SettingManager).Assembly.GetType("MelroLix.ValueManager"));
            Program.GetProperty("ValueManager").SetValue(null, valueManager);
            Settings.BuildingId = seed.Building.BuildingId;
            List<IndoorUnitController> listed = null;
            try
            {
                var boxes = FormsDatabase.Run(() => new IndoorUnitControllerForm(), page =>
                {
                    FormsDatabase.Click(page, "CreateNew");
                    listed = Listed<IndoorUnitController>(page);
                    // RestartMonitoring runs after the controller is saved, so the restarted
                    // collection includes it; its notice is the one message box expected.
                    FormsDatabase.Click(page, "RestartMonitoring");
                }, Answer(d =>
                {
                    Get<TextBox>(d, "IndoorUnitControllerName").Text = "DMS 1";
                    Get<TextBox>(d, "Manufacturer").Text = "Samsung";
                    Get<TextBox>(d, "IpAddress").Text = "127.0.0.1";
                    // The port is the one the simulated device listens on.
                    Get<NumericUpDown>(d, "PortNumber").Value = dms.Port;
                    Get<NumericUpDown>(d, "RequestInterval").Value = 100;
                }));
                Assert.Single(boxes); // the restart notice

                // A unit built from the new controller's id and the simulated unit's code, used to
                // look up the value collected for it.
                var unit = new IndoorUnit { IndoorUnitControllerId = listed.Single(c => c.IndoorUnitControllerName == "DMS 1").IndoorUnitControllerId, UnitCode = "11.00.00" };
                var read = valueManager.GetType().GetMethod("GetIndoorUnitValue");
                // WaitFor polls from the test's thread for up to 20 s until the collected
                // temperature reaches 18.5.
                FormsDatabase.WaitFor(() => ((IndoorUnitValue)read.Invoke(valueManager, new object[] { unit })).Temperature == 18.5);
            }
            finally
            {
                // Monitoring and the device are stopped even when the wait fails, so neither keeps
                // running into later tests.
                valueManager.GetType().GetMethod("StopMonitoring").Invoke(valueManager, null);
                dms.Stop();
            }
        }

        [Fact]
        public void DailyPlanPageListsThePlanUnderItsMonth()
        {
            // No other daily plan in this class uses next year, so the single row expected in that
            // month is this one.
            int year = DateTime.Today.Year + 1;
            List<DailyPlan> listed = null;
            var boxes = FormsDatabase.Run(() => new DailyPlanForm(), page =>
            {
                FormsDatabase.Click(page, "CreateNew");
                // The filters are set after the dialog is answered, and Search lists again, so the
                // grid shows the picked month only.
                Pick(Get<ToolStripComboBox>(page, "Years"), year);
                Pick(Get<ToolStripComboBox>(page, "Monthes"), 3);
                FormsDatabase.Click(page, "Search");
                listed = Listed<DailyPlan>(page);
            }, Answer(d =>
            {
                Get<ComboBox>(d, "Energies").SelectedValue = (int)Energy.Gas;
                Get<DateTimePicker>(d, "TargetDate").Value = new DateTime(year, 3, 10);
                Get<NumericUpDown>(d, "ReductionTarget").Value = 7;
            }));

            Assert.Empty(boxes);
            var plan = Assert.Single(listed);
            Assert.Equal(new object[] { (int)Energy.Gas, new DateTime(year, 3, 10), 7 }, new object[] { plan.EnergySourceId, plan.TargetDate, plan.ReductionTarget });
        }

        [Fact]
        public void DailyPlanPageOpensWhenThereIsNoBuilding()
        {
            // A database of its own with no building, for this page only.
            object settings = Program.GetProperty("SettingsManager").GetValue(null), alarms = Program.GetProperty("AlarmManager").GetValue(null);
            try
            {
                // A new FormsDatabase puts fresh managers on Program that point at a new, empty
                // database. The finally block puts the seeded ones back, so later tests reach the
                // seeded database again.
                new FormsDatabase();
                // Stays -1 if the action never reads the grid, which then fails the check for 0
                // rows.
                int rows = -1;
                var boxes = FormsDatabase.Run(() => new DailyPlanForm(), page => rows = Get<DataGridView>(page, "ItemTable").Rows.Count);

                Assert.Empty(boxes);
                Assert.Equal(0, rows);
            }
            finally
            {
                Program.GetProperty("SettingsManager").SetValue(null, settings);
                Program.GetProperty("AlarmManager").SetValue(null, alarms);
            }
        }

        [Fact]
        public void MonthlyPlanPageListsThePlanUnderItsYear()
        {
            int year = DateTime.Today.Year + 1;
            List<MonthlyPlan> listed = null;
            var boxes = FormsDatabase.Run(() => new MonthlyPlanForm(), page =>
            {
                FormsDatabase.Click(page, "CreateNew");
                Pick(Get<ToolStripComboBox>(page, "Years"), year);
                FormsDatabase.Click(page, "Search");
                listed = Listed<MonthlyPlan>(page);
            }, Answer(d =>
            {
                Get<ComboBox>(d, "Years").SelectedValue = year;
                // The energy is not chosen in this dialog, so the plan is expected under
                // Energy.Power.
                Get<ComboBox>(d, "Months").SelectedValue = 5;
                Get<NumericUpDown>(d, "ReductionTarget").Value = 12;
            }));

            Assert.Empty(boxes);
            var plan = Assert.Single(listed);
            Assert.Equal(new object[] { (int)Energy.Power, year, 5, 12 }, new object[] { plan.EnergySourceId, plan.TargetYear, plan.TargetMonth, plan.ReductionTarget });
        }

        [Fact]
        public void YearlyPlanDialogShowsLastYearsConsumptionAndThePageListsThePlan()
        {
            string lastYear = null;
            var listed = CreateAndList<YearlyPlan>(() => new YearlyPlanForm(), d =>
            {
                // The label is read inside the answer, before OK closes the dialog.
                lastYear = Get<Label>(d, "LastYearConsumption").Text;
                Get<NumericUpDown>(d, "ReductionTarget").Value = 30;
            });

            // 250.0 is formatted with N1 under the current culture, matching the label's format.
            Assert.Equal($"{250.0:N1}kWh", lastYear); // (1,250,000 - 1,000,000) Wh / 1000
            var plan = Assert.Single(listed);
            // The plan targets this year, the one after the seeded readings.
            Assert.Equal(new object[] { (int)Energy.Power, DateTime.Today.Year, 30 }, new object[] { plan.EnergySourceId, plan.TargetYear, plan.ReductionTarget });
        }

        [Fact]
        public void EnergyThresholdPageListsTheLimitUnderItsMonth()
        {
            // No other threshold in this class uses next year, so one row is expected under the
            // picked month.
            int year = DateTime.Today.Year + 1;
            List<EnergyThreshold> listed = null;
            var boxes = FormsDatabase.Run(() => new EnergyThresholdForm(), page =>
            {
                FormsDatabase.Click(page, "CreateNew");
                Pick(Get<ToolStripComboBox>(page, "Years"), year);
                Pick(Get<ToolStripComboBox>(page, "Monthes"), 4);
                FormsDatabase.Click(page, "Search");
                listed = Listed<EnergyThreshold>(page);
            }, Answer(d =>
            {
                Get<ComboBox>(d, "Energies").SelectedValue = (int)Energy.Gas;
                Get<ComboBox>(d, "Years").SelectedValue = year;
                Get<ComboBox>(d, "Months").SelectedValue = 4;
                Get<NumericUpDown>(d, "UpperLimit").Value = 850;
            }));

            Assert.Empty(boxes);
            var threshold = Assert.Single(listed);
            // 850 is typed as a decimal and read back as the double 850.0.
            Assert.Equal(new object[] { (int)Energy.Gas, 850.0 }, new object[] { threshold.EnergySourceId, threshold.UpperLimit });
        }

        [Fact]
        public void AirQualityThresholdPageListsTheMetersLimits()
        {
            // The standard is read before the page opens, so the untouched limits can be compared
            // against it.
            var standard = Settings.ThresholdStandard;
            // before sets the page's own meter filter first, so the list holds only this meter's
            // threshold.
            var listed = CreateAndList<AirQualityThreshold>(() => new AirQualityThresholdForm(), d =>
            {
                Get<ComboBox>(d, "AirQualityMeters").SelectedValue = seed.AirQualityMeter.AirQualityMeterId;
                Get<NumericUpDown>(d, "CarbonDioxideUpperLimit").Value = 900;
            }, page => Pick(Get<ToolStripComboBox>(page, "AirQualityMeters"), seed.AirQualityMeter.AirQualityMeterId));

            var threshold = Assert.Single(listed);
            // CO2 as typed, the untouched limits from the settings' standard.
            Assert.Equal(new object[] { seed.AirQualityMeter.AirQualityMeterId, DateTime.Today.Year, 900, (int)standard.TvocUpperLimit },
                         new object[] { threshold.AirQualityMeterId, threshold.TargetYear, threshold.CarbonDioxideUpperLimit, threshold.TvocUpperLimit });
        }

        [Fact]
        public void EfficiencyAnalyzerPageCreatesAnAnalyzerWithItsInputMeter()
        {
            var listed = CreateAndList<EfficiencyAnalyzer>(() => new EfficiencyAnalyzerForm(), d =>
            {
                Get<TextBox>(d, "EfficiencyAnalyzerName").Text = "Chiller";
                Get<NumericUpDown>(d, "LowerLimit").Value = 60;
                var meters = Get<CheckedListBox>(d, "PowerMeters");
                // The seeded meter is checked at its index among the PowerMeter items listed.
                meters.SetItemChecked(meters.Items.Cast<PowerMeter>().ToList().FindIndex(m => m.PowerMeterId == seed.PowerMeter.PowerMeterId), true);
            });

            var analyzer = listed.Single(a => a.EfficiencyAnalyzerName == "Chiller");
            Assert.Equal(60, analyzer.LowerLimit);
            // The analyzer's input meters are exactly the seeded one.
            Assert.Equal(new[] { seed.PowerMeter.PowerMeterId }, Core.GetEfficiencyByPower(analyzer.EfficiencyAnalyzerId).Select(s => s.PowerMeterId));
        }

        [Fact]
        public void EquipmentPageCreatesEquipment()
        {
            var listed = CreateAndList<Equipment>(() => new EquipmentForm(), d =>
            {
                Get<TextBox>(d, "EquipmentName").Text = "AHU 1";
                // The text of InstalledLocation is expected back as the equipment's Location.
                Get<TextBox>(d, "InstalledLocation").Text = "Roof";
            });

            Assert.Equal("Roof", listed.Single(e => e.EquipmentName == "AHU 1").Location);
        }

        [Fact]
        public void MeterGroupPageCreatesAGroupAndMapsItsMembers()
        {
            List<MeterGroup> listed = null;
            // Here the group's name and building are typed on the page itself. The one answer
            // therefore goes to the dialog Members opens, which has to be the first dialog to
            // appear.
            var boxes = FormsDatabase.Run(() => new MeterGroupForm(), page =>
            {
                Get<ComboBox>(page, "Buildings").SelectedValue = seed.Building.BuildingId;
                Get<TextBox>(page, "GroupName").Text = "East wing";
                FormsDatabase.Click(page, "CreateNew");
                var table = Get<DataGridView>(page, "ItemTable");
                // The new group's row is made current so that Members acts on it.
                table.CurrentCell = table.Rows.Cast<DataGridViewRow>().Single(r => ((MeterGroup)r.DataBoundItem).MeterGroupName == "East wing").Cells[0];
                FormsDatabase.Click(page, "Members");
                listed = Listed<MeterGroup>(page);
            }, Answer(d =>
            {
                Get<RadioButton>(d, "PowerMeter").Checked = true;
                Get<ComboBox>(d, "Meters").SelectedValue = seed.PowerMeter.PowerMeterId;
                // AddMeter maps the chosen power meter to the group, and OK then closes the
                // dialog.
                FormsDatabase.Click(d, "AddMeter");
            }));

            Assert.Empty(boxes);
            var group = listed.Single(g => g.MeterGroupName == "East wing");
            // The group maps exactly one meter, the seeded one.
            using (var db = new BemsEntities(Helper.ConnectionString))
                Assert.Equal(new[] { seed.PowerMeter.PowerMeterId }, db.MeterGroupMap.Where(w => w.MeterGroupId == group.MeterGroupId).Select(s => s.MeterId).ToList());
        }

        [Fact]
        public void CoolingSettingPageSavesTheMonthsCountedAsCooling()
        {
            // Only January is checked.
            var listed = CreateAndList<CoolingSetting>(() => new CoolingSettingForm(), d => Get<CheckBox>(d, "January").Checked = true);

            Assert.True(Assert.Single(listed).January);
            // January counts as cooling and July, left unchecked, does not.
            Assert.True(Core.IsCoolingSeason(seed.Building.BuildingId, 1));
            Assert.False(Core.IsCoolingSeason(seed.Building.BuildingId, 7));
        }
    }
}
