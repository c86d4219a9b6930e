using System;
using System.Linq;
using System.Windows.Forms;
using MelroLix;
using ModbusDevice;
using Renmevik.Drivers;
using Xunit;

namespace Forms.Tests
{
    public class ScreenTests : IClassFixture<FormsDatabase>
    {
        static T Get<T>(object form, string name) => FormsDatabase.Control<T>(form, name);

        static SettingManager Settings => (SettingManager)typeof(SettingManager).Assembly.GetType("MelroLix.Program").GetProperty("SettingsManager").GetValue(null);

        static BemsEntities Db() => new BemsEntities(Helper.ConnectionString);

        static Building SeedBuilding(string name)
        {
            using (var db = Db())
            {
                var building = new Building
                {
                    BuildingName = name, Address = string.Empty, Floors = 1,
                    BuildingTypeId = db.BuildingType.First().BuildingTypeId, PowerRatePlanId = db.PowerRatePlan.First().PowerRatePlanId
                }.NewBuilding();
                db.Building.Add(building);
                db.SaveChanges();
                return building;
            }
        }

        /// <summary>Pumps the screen's message loop until done holds, for at most 20 s.</summary>
        static bool WaitFor(Func<bool> done)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (!done() && watch.Elapsed.TotalSeconds < 20)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }

        [Fact]
        public void ListPageShowsTheTextOfItsRows()
        {
            var building = SeedBuilding("Text hall");
            using (var db = Db())
            {
                db.PowerMeter.Add(new PowerMeter { PowerMeterName = "Roof meter", BuildingId = building.BuildingId, CalibrationCycle = string.Empty, Location = "Roof" }.NewPowerMeter());
                db.SaveChanges();
            }

            object[] shown = null;
            FormsDatabase.Run(() => new PowerMeterForm(), page =>
            {
                var row = Get<DataGridView>(page, "ItemTable").Rows.Cast<DataGridViewRow>().Single(r => ((PowerMeter)r.DataBoundItem).BuildingId == building.BuildingId);
                shown = new[] { row.Cells["NameColumn"].FormattedValue, row.Cells["BuildingColumn"].FormattedValue, row.Cells["LocationColumn"].FormattedValue };
            });

            Assert.Equal(new object[] { "Roof meter", "Text hall", "Roof" }, shown);
        }

        [Fact]
        public void DriverMonitorShowsThePolledValuesOfItsDriver()
        {
            var device = new ModbusTcpDevice();
            device.Set("hr@0=1500,42");
            device.Start(0);
            // Polled every 5 ms, faster than the screen can show each read.
            var driver = new CustomModbus { Name = "Boiler room", Enabled = true, IpAddress = "127.0.0.1", PortNumber = device.Port, RequestInterval = 5 };
            foreach (int address in new[] { 0, 1 })
                driver.Points.Add(new ModbusHoldingRegister { Name = "hr" + address, Address = (ushort)address, Format = ModbusRegisterFormat.Uint16 });
            Settings.Settings.Terminals.Add(driver);
            try
            {
                string[] shown = null;
                FormsDatabase.Run(() => new DriverMonitorForm(), page =>
                {
                    var values = Get<DataGridView>(page, "Values");
                    Settings.StartMonitoring();
                    WaitFor(() => values.Rows.Count == 2 && (string)values.Rows[1].Cells[2].Value == 42.ToString("N3"));
                    shown = values.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value).ToArray();
                });

                Assert.Equal(new[] { 1500.ToString("N3"), 42.ToString("N3") }, shown);
            }
            finally
            {
                Settings.StopMonitoring();
                device.Stop();
                Settings.Settings.Terminals.Clear();
            }
        }
    }
}
