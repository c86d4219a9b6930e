/*
 * The monitoring pages, each opened as MainForm opens it, on one building (the settings' building)
 * whose live values come the program's own way: a Modbus driver polling the device stand-in through
 * SettingsManager's data links, and ValueManager polling an LG air-con controller stand-in. Records
 * of the first day of this month and of today feed the pages that read the database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MelroLix;
using ModbusDevice;
using Renmevik.Drivers;
using Xunit;

namespace Forms.Tests
{
    public class MonitorDatabase : FormsDatabase, IDisposable
    {
        /// <summary>
        /// Reached by name through reflection; its static SettingsManager and ValueManager
        /// properties are read here, and ValueManager is also replaced.
        /// </summary>
        static readonly Type Program = typeof(SettingManager).Assembly.GetType("MelroLix.Program");
        /// <summary>
        /// Midnight on the first day of the current month. The day-1 records sit 60, 75 and 120
        /// minutes after it, at 01:00, 01:15 and 02:00.
        /// </summary>
        public static readonly DateTime Day1 = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        public readonly SettingManager Settings;
        /// <summary>
        /// A fresh instance of the ValueManager property's declared type, created with nonPublic:
        /// true so a non-public constructor is also accepted. The constructor installs it into that
        /// static property, so the pages opened later read from this instance.
        /// </summary>
        public readonly object ValueManager = Activator.CreateInstance(Program.GetProperty("ValueManager").PropertyType, true);
        /// <summary>
        /// Its BuildingId keys every seeded row and becomes the settings' BuildingId.
        /// </summary>
        public readonly Building Building = new Building { BuildingName = "Monitor hall", Address = string.Empty, BuildingTypeId = 1, PowerRatePlanId = 1 }.NewBuilding();
        public readonly ModbusTcpDevice Meters = new ModbusTcpDevice(), AirCon = new ModbusTcpDevice();

        public MonitorDatabase()
        {
            Settings = (SettingManager)Program.GetProperty("SettingsManager").GetValue(null);
            // Set before monitoring starts and before any page opens, so every call below and
            // every page use this same object.
            Program.GetProperty("ValueManager").SetValue(null, ValueManager);
            // MainForm, the parent of two pages, loads app.ico from the working directory.
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(MonitorDatabase).Assembly.Location);
            Guid id = Building.BuildingId;
            var power = new PowerMeter { BuildingId = id, PowerMeterName = "Main power", EnergyPurposeId = 1, CalibrationCycle = string.Empty, HighCurrent = 1, LowCurrent = 1, HighVoltage = 1, LowVoltage = 1 }.NewPowerMeter();
            var gas = new GasMeter { BuildingId = id, GasMeterName = "Boiler gas", EnergyPurposeId = 1, GasRatePlanTypeId = 1, CalibrationCycle = string.Empty }.NewGasMeter();
            var water = new WaterMeter { BuildingId = id, WaterMeterName = "Main water", CalibrationCycle = string.Empty }.NewWaterMeter();
            var air = new AirQualityMeter { BuildingId = id, AirQualityMeterName = "Lobby air", Location = "Lobby", CalibrationCycle = string.Empty }.NewAirQualityMeter();
            // The pump has no meter row. Its only live value comes from register 2 through the
            // data connection added below.
            var pump = new Equipment { EquipmentId = Guid.NewGuid(), BuildingId = id, EquipmentName = "Pump", Enabled = true, CreateTime = DateTime.Now };
            var controller = new IndoorUnitController
            {
                IndoorUnitControllerId = Guid.NewGuid(), BuildingId = id, IndoorUnitControllerName = "LG ACP", Manufacturer = "LG전자", IpAddress = "127.0.0.1",
                PortNumber = 0, SendTimeout = 3000, ReceiveTimeout = 3000, RequestInterval = 1, SlaveId = 1, Enabled = true, CreateTime = DateTime.Now,
            };
            // UnitCode "00" is the unit that the AirCon register layout below describes.
            var unit = new IndoorUnit { IndoorUnitId = Guid.NewGuid(), BuildingId = id, IndoorUnitControllerId = controller.IndoorUnitControllerId, IndoorUnitName = "Room 1", UnitCode = "00", Enabled = true, CreateTime = DateTime.Now };
            // The rows are saved together in one context. The thresholds fix this month's power
            // limit at 2.5, below the 3 kWh recorded, and the CO2 limit at 1000, below the live
            // 1250, so both rows turn red in the threshold test.
            var rows = new List<object>
            {
                Building, power, gas, water, air, pump, controller, unit,
                new EnergyThreshold { BuildingId = id, EnergySourceId = 1, TargetYear = Day1.Year, TargetMonth = Day1.Month, UpperLimit = 2.5, CreateTime = DateTime.Now },
                new AirQualityThreshold { AirQualityMeterId = air.AirQualityMeterId, TargetYear = Day1.Year, CarbonDioxideUpperLimit = 1000, CreateTime = DateTime.Now },
            };
            // Day 1: power 1000 -> 4000 Wh (3 kWh), water 10 -> 12.5 -> 20 m3 (10 m3, 2.5 of it in 01:00-01:15).
            foreach (var (minutes, wattHour, flow) in new[] { (60, 1000.0, 10.0), (75, 2000.0, 12.5), (120, 4000.0, 20.0) })
            {
                // For example, minutes 75 gives 01:15, where water reads 12.5. With 10 at 01:00,
                // that quarter hour used 2.5 m3.
                DateTime t = Day1.AddMinutes(minutes);
                // RecordTime and CreateTime share t, so the readings land exactly on the
                // quarter-hour boundaries.
                rows.Add(new PowerRecord { PowerMeterId = power.PowerMeterId, RecordTime = t, WattHour = wattHour, CreateTime = t });
                rows.Add(new WaterRecord { WaterMeterId = water.WaterMeterId, RecordTime = t, TotalFlow = flow, CreateTime = t });
            }
            // Today's CO2 at 09:00, 10:00, 11:00.
            foreach (var (hour, co2) in new[] { (9, 1400.0), (10, 1600.0), (11, 900.0) })
                rows.Add(new AirQualityRecord { AirQualityMeterId = air.AirQualityMeterId, RecordTime = DateTime.Today.AddHours(hour), CarbonDioxide = co2, CreateTime = DateTime.Now });

            // Registers 0-3: power 1500 Wh, gas 320 m3, pump running, CO2 1250 ppm.
            Meters.Set("hr@0=1500,320,1,1250");
            // Started before the driver is built, because the driver's PortNumber is taken from
            // Meters.Port.
            Meters.Start(0);
            // LG ACP unit 00: running, cooling, fan high, set 24, room 27.
            AirCon.Set("co@0=1,0,0,0,0,0,0");
            // The value layout that the earlier comment describes: running, cooling, fan high, set
            // 24, room 27.
            AirCon.Set("hr@0=1,3,24,0,0,27,0,0,0,0,0");
            AirCon.Start(0);
            controller.PortNumber = AirCon.Port;
            // Calling db.Set(row.GetType()) lets one loop add rows of mixed entity types, and the
            // single SaveChanges commits them all.
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                foreach (object row in rows)
                    db.Set(row.GetType()).Add(row);
                db.SaveChanges();
            }

            // RequestInterval 1 keeps polling frequent, so the wait below ends soon after startup.
            var driver = new CustomModbus { Name = "Meters", Enabled = true, IpAddress = "127.0.0.1", PortNumber = Meters.Port, RequestInterval = 1 };
            // Points are added for addresses 0 to 3 in order, so a point's index in Points equals
            // its register address. PointIndex in the data connections relies on that.
            for (ushort address = 0; address < 4; address++)
                driver.Points.Add(new ModbusHoldingRegister { Name = "hr" + address, Address = address, Format = ModbusRegisterFormat.Uint16 });
            // The settings object is changed in place; nothing is reassigned into SettingManager.
            SettingObject settings = Settings.Settings;
            settings.Terminals.Add(driver);
            // Meter-to-register wiring: power to register 0 (1500), gas to 1 (320), pump to 2 (1),
            // air to 3 (1250). The water meter gets no connection, which is why its row shows a
            // null value and false for linked.
            foreach (var (meter, type, point) in new[] { (power.PowerMeterId, PresentValueType.WattHour, 0), (gas.GasMeterId, PresentValueType.CubieMeter, 1), (pump.EquipmentId, PresentValueType.WattHour, 2), (air.AirQualityMeterId, PresentValueType.CarbonDioxide, 3) })
                settings.DataConnections.Add(new DataConnection { Input = new MeterNodePoint { Owner = meter, ValueType = type }, Output = new DriverNodePoint { Owner = driver.DriverId, PointIndex = point } });
            // Set before StartMonitoring so monitoring runs for this building.
            settings.BuildingId = id;
            Settings.StartMonitoring();
            Call("StartMonitoring");
            WaitFor(() => Settings.GetDriverReceiveVersion(driver.DriverId) > 0 && ((IndoorUnitValue)Call("GetIndoorUnitValue", unit)).Temperature == 27);
        }

        /// <summary>
        /// Looks up a public method by name on the value manager's runtime type and invokes it. A
        /// missing name makes GetMethod return null and the call throw, and an overloaded name
        /// makes GetMethod throw AmbiguousMatchException.
        /// </summary>
        public object Call(string method, params object[] args) => ValueManager.GetType().GetMethod(method).Invoke(ValueManager, args);

        public void Dispose()
        {
            Settings.StopMonitoring();
            Call("StopMonitoring");
            Meters.Stop();
            AirCon.Stop();
        }
    }

    public class MonitoringPageTests : IClassFixture<MonitorDatabase>
    {
        /// <summary>
        /// Finds a control by name on a form through the fixture base class helper.
        /// </summary>
        static T Get<T>(object form, string name) => FormsDatabase.Control<T>(form, name);

        /// <summary>
        /// Copies each row's raw cell values, not their formatted text, into one array per row,
        /// keeping display order. The tests therefore compare numbers as doubles and flags as
        /// bools.
        /// </summary>
        static List<object[]> Grid(DataGridView grid) =>
            grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray()).ToList();

        [Fact]
        public void RealTimeMetersShowTheLinkedDevicesValues()
        {
            List<object[]> rows = null;
            // The page callback reads the item table while the page is open.
            FormsDatabase.Run(() => new MetersMonitorForm(), page => rows = Grid(Get<DataGridView>(page, "ItemTable")));

            // Name, kind, value, linked; the water meter has no link.
            Assert.Equal(new object[] { "Main power", 1500.0, true }, new[] { rows[0][0], rows[0][2], rows[0][3] });
            // Column 1 (the kind) is skipped in each check, and columns 0, 2 and 3 are compared.
            Assert.Equal(new object[] { "Boiler gas", 320.0, true }, new[] { rows[1][0], rows[1][2], rows[1][3] });
            // Water has no data connection, so there is no value and linked is false.
            Assert.Equal(new object[] { "Main water", null, false }, new[] { rows[2][0], rows[2][2], rows[2][3] });
            // The air meter shows its CO2 reading from register 3.
            Assert.Equal(new object[] { "Lobby air", 1250.0, true }, new[] { rows[3][0], rows[3][2], rows[3][3] });
        }

        [Fact]
        public void IndoorUnitMonitorShowsTheControllersReadings()
        {
            List<object[]> rows = null;
            // Closed as a user closes it, which stops the page's one-second refresh.
            FormsDatabase.Run(() => new IndoorUnitMonitorForm(), page => { rows = Grid(Get<DataGridView>(page, "IndoorUnitGridView")); page.Close(); });

            // Name, controller, unit code, room and set temperature.
            Assert.Equal(new object[] { "Room 1", "LG ACP", "00", "27.0℃", "24℃" }, rows.Single().Take(5));
        }

        [Fact]
        public void EquipmentMonitorShowsTheLinkedPumpRunning()
        {
            List<object[]> rows = null;
            // Closed as a user closes it, which stops the page's one-second refresh.
            FormsDatabase.Run(() => new EquipmentMonitorForm(), page => { rows = Grid(Get<DataGridView>(page, "EquipmentGridView")); page.Close(); });

            // Single also asserts that the building has exactly one piece of equipment.
            Assert.Equal("Pump", rows.Single()[0]);
            // The running-state text in column 2 comes from register 2 holding 1.
            Assert.Equal("가동", rows.Single()[2]);
        }

        [Fact]
        public void ThresholdMonitorSetsThisMonthsPowerAndTheLiveCo2AgainstTheirLimits()
        {
            List<object[]> rows = null;
            bool[] red = null;
            // The page is given a new MainForm as its parent.
            FormsDatabase.Run(() => new ThresholdsForm(new MainForm()), page =>
            {
                // Both the row values and each row's fore colour are read from this same table.
                var table = Get<DataGridView>(page, "ItemTable");
                rows = Grid(table);
                // One flag per row: a red fore colour marks a value above its limit.
                red = table.Rows.Cast<DataGridViewRow>().Select(r => r.DefaultCellStyle.ForeColor == System.Drawing.Color.Red).ToArray();
            });

            // Row 0 after its name: limit 2.5, then this month's value 3.0.
            Assert.Equal(new object[] { 2.5, 3.0 }, rows[0].Skip(1)); // power: (4000 - 1000) Wh = 3 kWh this month
            Assert.Equal(new object[] { "Lobby air CO2", 1000.0, 1250.0 }, rows[2]);
            // Power and CO2 above their limits; gas and the other sensors have no value or limit.
            Assert.Equal(new[] { true, false, true, false, false, false, false }, red);
        }

        [Fact]
        public void WaterConsumptionMonitorShowsTheDayInItsMonthAndItsQuarterHours()
        {
            double? day = null, quarter = null;
            FormsDatabase.Run(() => new WaterConsumptionAnalysisForm(new MainForm()), page =>
            {
                // Moved to day 1 before searching, because that is the only day with power and
                // water records.
                Get<DateTimePicker>(page, "FromDate").Value = MonitorDatabase.Day1;
                FormsDatabase.Click(page, "Search");
                // Series 2, point 0 is the day's water use: 20 − 10 = 10.
                day = Get<Chart>(page, "Chart").Series[2].Points[0].YValues[0];
                // Row 4 is the fifth quarter hour counted from 00:00, that is 01:00–01:15, where
                // the flow rose from 10 to 12.5.
                quarter = ((DataValue)Get<DataGridView>(page, "Table").Rows[4].DataBoundItem).Value;
            });

            Assert.Equal(10, day);     // 20 - 10 on day 1 of this month
            Assert.Equal(2.5, quarter); // 01:00-01:15: 12.5 - 10
        }

        [Fact]
        public void CompactDashboardChartsTheDaysPowerAndWater()
        {
            double[] last = null;
            FormsDatabase.Run(() => new CompactDashboardForm(), page =>
            {
                Get<DateTimePicker>(page, "FromDate").Value = MonitorDatabase.Day1;
                FormsDatabase.Click(page, "Search");
                // Takes the last point of every series, in series order.
                last = Get<Chart>(page, "Chart").Series.Select(s => s.Points.Last().YValues[0]).ToArray();
            });

            // Power: (4000 − 1000) Wh = 3 kWh.
            Assert.Equal(3, last[0]);  // power, kWh
            Assert.Equal(10, last[2]); // water, m3
        }

        [Fact]
        public void AirQualityDashboardHistoryListsTodaysExceedancesAndExportsThem()
        {
            // A new file name per run keeps one export from reading another run's file.
            string path = Path.Combine(Path.GetTempPath(), "aq-history-" + Guid.NewGuid().ToString("N") + ".csv");
            List<object[]> shown = null;
            FormsDatabase.Run(() => new AirQualityDashboardForm(), page =>
            {
                // The History button is found by its text among the buttons of the page's
                // top-level flow panels.
                page.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).Single(b => b.Text == "History").PerformClick();
                // The grid sits deeper than the page's direct children, so all descendants are
                // searched, and Single asserts there is just one grid.
                shown = Grid(Descendants(page).OfType<DataGridView>().Single());
                // The export button is also found by its text. The dialog callback answers the
                // file dialog with path.
                Descendants(page).OfType<Button>().Single(b => b.Text == "CSV 내보내기").PerformClick();
            }, dialog => FormsDatabase.ChooseFile(dialog, path));

            // Date prefix with a trailing space, so that "10:00" can be appended to match the
            // grid's time column.
            string today = DateTime.Today.ToString("yyyy-MM-dd ");
            // Newest first; 1600 > 1.5 x 1000 is bad, 1400 only above the limit, 900 not listed.
            Assert.Equal(new[] { today + "10:00", "Lobby", "Lobby air", "CO₂", "1,600.0 ppm", "1,000.0 ppm", "나쁨", "-" }, shown[0]);
            // The 09:00 row (1400 ppm) carries the grade shown only for readings above the limit.
            Assert.Equal(new[] { today + "09:00", "주의" }, new[] { shown[1][0], shown[1][6] });
            // The file is read and then deleted before the asserts, so a failing assert leaves no
            // file behind.
            string[] lines = File.ReadAllLines(path);
            File.Delete(path);
            // One header line plus the two listed readings; 900 ppm is below the limit and is not
            // exported.
            Assert.Equal(3, lines.Length);
            // lines[2] is the 09:00 row, newest first as in the grid, with every field quoted.
            Assert.Equal("\"" + today + "09:00\",\"Lobby\",\"Lobby air\",\"CO₂\",\"1,400.0 ppm\",\"1,000.0 ppm\",\"주의\",\"-\"", lines[2]);
        }

        /// <summary>
        /// Depth-first walk over the control tree, listing each control before its children.
        /// </summary>
        static IEnumerable<Control> Descendants(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
    }
}
