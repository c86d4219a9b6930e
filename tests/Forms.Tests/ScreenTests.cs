/*
 * Drives individual pages and their dialogs against the test database shared by the FormsDatabase
 * fixture, then checks what each one stored or displayed. Each test seeds its own building under a
 * unique name with Add, and filters or searches by that building because other tests' rows share
 * the database. FormsDatabase.Run opens the page, runs a page callback, answers any dialog with a
 * dialog callback, and returns a list that the tests expect to be empty. The driver-monitor test
 * also changes the shared settings' terminals and, in a finally block, stops monitoring and clears
 * them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MelroLix;
using MelroLix.ZeroEnergy;
using ModbusDevice;
using Renmevik.Drivers;
using Xunit;

namespace Forms.Tests
{
    public class ScreenTests : IClassFixture<FormsDatabase>
    {
        /// <summary>
        /// Finds a control by name on a form through the fixture helper.
        /// </summary>
        static T Get<T>(object form, string name) => FormsDatabase.Control<T>(form, name);

        /// <summary>
        /// Read from the program's static property on every access, so the tests use the same
        /// SettingManager instance that the pages use.
        /// </summary>
        static SettingManager Settings => (SettingManager)typeof(SettingManager).Assembly.GetType("MelroLix.Program").GetProperty("SettingsManager").GetValue(null);

        /// <summary>
        /// A new context on each call; every caller disposes it.
        /// </summary>
        static BemsEntities Db() => new BemsEntities(Helper.ConnectionString);

        /// <summary>
        /// Saves one row in its own short-lived context and returns the same object, so callers can
        /// read its ids after the save.
        /// </summary>
        static T Add<T>(T row) where T : class
        {
            using (var db = Db())
            {
                db.Set<T>().Add(row);
                db.SaveChanges();
                return row;
            }
        }

        /// <summary>
        /// The outer context is used only to look up the first EnergyPurpose and GasRatePlanType
        /// rows, and Add saves through a context of its own. If either lookup table is empty, First
        /// throws.
        /// </summary>
        static GasMeter SeedGasMeter(Building building, string name)
        {
            using (var db = Db())
                return Add(new GasMeter
                {
                    GasMeterName = name, BuildingId = building.BuildingId, CalibrationCycle = string.Empty,
                    EnergyPurposeId = db.EnergyPurpose.First().EnergyPurposeId, GasRatePlanTypeId = db.GasRatePlanType.First().GasRatePlanTypeId
                }.NewGasMeter());
        }

        /// <summary>
        /// Unlike the gas meter, a calorimeter needs no lookup rows.
        /// </summary>
        static Calorimeter SeedCalorimeter(Building building, string name) =>
            Add(new Calorimeter { CalorimeterName = name, BuildingId = building.BuildingId, CalibrationCycle = string.Empty }.NewCalorimeter());

        /// <summary>Double-clicks the first row of the page's list, which opens its edit dialog.</summary>
        static void EditFirstRow(Form page) =>
            page.GetType().GetMethod("ItemTable_CellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(page, new object[] { null, new DataGridViewCellEventArgs(1, 0) });

        /// <summary>Pumps the screen's message loop until done holds, for at most 20 s.</summary>
        static void WaitFor(Func<bool> done)
        {
            // Measures the 20-second limit.
            var watch = System.Diagnostics.Stopwatch.StartNew();
            // On timeout the loop just stops, and the caller's assertions then report the
            // mismatch.
            while (!done() && watch.Elapsed.TotalSeconds < 20)
            {
                // Lets the page's pending messages and handlers run on this thread between checks.
                Application.DoEvents();
                // A short pause keeps the loop from spinning between checks.
                System.Threading.Thread.Sleep(20);
            }
        }

        [Fact]
        public void ListPageShowsTheTextOfItsRows()
        {
            // The unique building name is what the building column is expected to show.
            var building = FormsDatabase.SeedBuilding("Text hall");
            Add(new PowerMeter { PowerMeterName = "Roof meter", BuildingId = building.BuildingId, CalibrationCycle = string.Empty, Location = "Roof" }.NewPowerMeter());

            object[] shown = null;
            FormsDatabase.Run(() => new PowerMeterForm(), page =>
            {
                // Picks the row by BuildingId, since meters seeded by other tests may also be
                // listed. Single asserts that there is exactly one such row.
                var row = Get<DataGridView>(page, "ItemTable").Rows.Cast<DataGridViewRow>().Single(r => ((PowerMeter)r.DataBoundItem).BuildingId == building.BuildingId);
                // FormattedValue gives the shown text, so the building column yields the
                // building's name.
                shown = new[] { row.Cells["NameColumn"].FormattedValue, row.Cells["BuildingColumn"].FormattedValue, row.Cells["LocationColumn"].FormattedValue };
            });

            // Name, building name and location, as displayed.
            Assert.Equal(new object[] { "Roof meter", "Text hall", "Roof" }, shown);
        }

        [Fact]
        public void DriverMonitorShowsThePolledValuesOfItsDriver()
        {
            var device = new ModbusTcpDevice();
            // Holding registers 0 and 1 hold 1500 and 42.
            device.Set("hr@0=1500,42");
            // Port 0 at start; the driver then takes device.Port.
            device.Start(0);
            // Polled every 5 ms, faster than the screen can show each read.
            var driver = new CustomModbus { Name = "Boiler room", Enabled = true, IpAddress = "127.0.0.1", PortNumber = device.Port, RequestInterval = 5 };
            // The two points read registers 0 and 1, one row each on the monitor.
            foreach (int address in new[] { 0, 1 })
                driver.Points.Add(new ModbusHoldingRegister { Name = "hr" + address, Address = (ushort)address, Format = ModbusRegisterFormat.Uint16 });
            // Added to the shared settings before the page is opened.
            Settings.Settings.Terminals.Add(driver);
            try
            {
                string[] shown = null;
                FormsDatabase.Run(() => new DriverMonitorForm(), page =>
                {
                    var values = Get<DataGridView>(page, "Values");
                    // Started only after the page exists and its grid has been found.
                    Settings.StartMonitoring();
                    // Waits for both rows and for row 1's third cell to read 42. Because the
                    // expected text uses the same N3 format, the check holds under any culture.
                    WaitFor(() => values.Rows.Count == 2 && (string)values.Rows[1].Cells[2].Value == 42.ToString("N3"));
                    shown = values.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value).ToArray();
                    // Stopped inside the callback so no further reads arrive while the page
                    // closes; the finally block stops again in case the callback threw.
                    Settings.StopMonitoring();
                });

                Assert.Equal(new[] { 1500.ToString("N3"), 42.ToString("N3") }, shown);
            }
            finally
            {
                Settings.StopMonitoring();
                device.Stop();
                // Leaves the shared settings with no terminals for later tests.
                Settings.Settings.Terminals.Clear();
            }
        }

        [Fact]
        public void GasMeterDialogSavesTheMeter()
        {
            var building = FormsDatabase.SeedBuilding("Gas hall");

            // Clicking CreateNew opens the dialog that the third callback fills in.
            var boxes = FormsDatabase.Run(() => new GasMeterForm(), page => FormsDatabase.Click(page, "CreateNew"), dialog =>
            {
                Get<TextBox>(dialog, "GasMeterName").Text = "Kitchen gas";
                // The building is chosen by its id, which is the combo box's value.
                Get<ComboBox>(dialog, "Buildings").SelectedValue = building.BuildingId;
                FormsDatabase.Click(dialog, "OK");
            });

            // The list returned by Run is expected to be empty.
            Assert.Empty(boxes);
            // Read back through Core, so only this building's meters are compared.
            Assert.Equal(new[] { "Kitchen gas" }, Core.GetGasMeters(building.BuildingId).Select(m => m.GasMeterName));
        }

        [Fact]
        public void HeatMeterDialogSavesAVirtualMeterAndItsValue()
        {
            var building = FormsDatabase.SeedBuilding("Heat hall");

            var boxes = FormsDatabase.Run(() => new CalorimeterForm(), page => FormsDatabase.Click(page, "CreateNew"), dialog =>
            {
                Get<TextBox>(dialog, "CalorimeterName").Text = "Virtual heat";
                Get<ComboBox>(dialog, "Buildings").SelectedValue = building.BuildingId;
                Get<CheckBox>(dialog, "VirtualCalorimeter").Checked = true;
                // With the Virtual box checked, this value is expected in the settings rather than
                // in a device reading.
                Get<NumericUpDown>(dialog, "VirtualValue").Value = 12.5m;
                FormsDatabase.Click(dialog, "OK");
            });

            Assert.Empty(boxes);
            // Single also asserts that the name is unique within this building.
            Guid id = Core.GetCalorimeters(building.BuildingId).Single(c => c.CalorimeterName == "Virtual heat").CalorimeterId;
            // Exactly one data connection is expected to have this calorimeter as its input owner.
            var link = Settings.Settings.DataConnections.Cast<DataConnection>().Single(c => c.Input.Owner == id);
            // The connection's output is a decimal-value node, and its owner keys the stored value
            // 12.5.
            Assert.Equal(12.5, Settings.GetDecimalValue(((DecimalValueNodePoint)link.Output).Owner).Value);
        }

        [Fact]
        public void GasAndDistrictHeatingPriceEditsAreSaved()
        {
            var building = FormsDatabase.SeedBuilding("Price hall");
            var gasMeter = SeedGasMeter(building, "Price gas");
            var calorimeter = SeedCalorimeter(building, "Price heat");
            // Both prices are seeded for the current year, one per meter.
            int year = DateTime.Today.Year;
            Add(new GasPrice { GasMeterId = gasMeter.GasMeterId, BillingYear = year, VolumeCorrectionFactor = 1, SummerRate = 700, CreateTime = DateTime.Now });
            Add(new DistrictHeatingPrice { CalorimeterId = calorimeter.CalorimeterId, BillingYear = year, SummerRate = 80, OtherRate = 90, CreateTime = DateTime.Now });

            var boxes = FormsDatabase.Run(() => new GasPriceForm(), page =>
            {
                // The building is chosen through the tool-strip combo box's inner ComboBox, which
                // carries SelectedValue.
                Get<ToolStripComboBox>(page, "Buildings").ComboBox.SelectedValue = building.BuildingId;
                FormsDatabase.Click(page, "Search");
                // Row 0 is expected to be the one price seeded for this building.
                EditFirstRow(page);
            }, dialog =>
            {
                Get<NumericUpDown>(dialog, "SummerRate").Value = 750.5m;
                FormsDatabase.Click(dialog, "OK");
            });
            // The second page's returned list is appended, so one Assert.Empty covers both runs.
            boxes.AddRange(FormsDatabase.Run(() => new DistrictHeatingPriceForm(), page =>
            {
                Get<ToolStripComboBox>(page, "Buildings").ComboBox.SelectedValue = building.BuildingId;
                FormsDatabase.Click(page, "Search");
                EditFirstRow(page);
            }, dialog =>
            {
                Get<NumericUpDown>(dialog, "SummerRate").Value = 85.5m;
                FormsDatabase.Click(dialog, "OK");
            }));

            Assert.Empty(boxes);
            using (var db = Db())
            {
                // 750.5 comes from the gas dialog and replaces the seeded 700.
                Assert.Equal(750.5, db.GasPrice.Single(p => p.GasMeterId == gasMeter.GasMeterId).SummerRate);
                // 85.5 replaces the seeded 80.
                Assert.Equal(85.5, db.DistrictHeatingPrice.Single(p => p.CalorimeterId == calorimeter.CalorimeterId).SummerRate);
            }
        }

        [Fact]
        public void GeothermalEditOpensForASystemStoredWithoutAHeatPumpCount()
        {
            var building = FormsDatabase.SeedBuilding("Geo hall");
            // Only the name and building are set, so the seeded row lacks a heat pump count.
            var geothermal = Add(new Geothermal { GeothermalName = "Old loop", BuildingId = building.BuildingId }.NewGeothermal());

            // EditFirstRow serves directly as the page callback and opens row 0.
            var boxes = FormsDatabase.Run(() => new GeothermalForm(), EditFirstRow, dialog =>
            {
                Get<TextBox>(dialog, "GeothermalName").Text = "New loop";
                FormsDatabase.Click(dialog, "OK");
            });

            Assert.Empty(boxes);
            using (var db = Db())
                Assert.Equal("New loop", db.Geothermal.Single(g => g.GeothermalId == geothermal.GeothermalId).GeothermalName);
        }

        [Fact]
        public void SolarEditOpensForASystemStoredWithoutAnInverterCount()
        {
            var building = FormsDatabase.SeedBuilding("PV hall");
            Solar solar;
            using (var db = Db())
                solar = Add(new Solar { SolarName = "Old array", BuildingId = building.BuildingId, SolarTypeId = db.SolarType.First().SolarTypeId }.NewSolar());

            var boxes = FormsDatabase.Run(() => new SolarForm(), page =>
            {
                // The search word narrows the list so that row 0 is this array.
                Get<ToolStripTextBox>(page, "SearchWord").Text = "Old array";
                FormsDatabase.Click(page, "Search");
                EditFirstRow(page);
            }, dialog =>
            {
                Get<TextBox>(dialog, "SolarName").Text = "New array";
                FormsDatabase.Click(dialog, "OK");
            });

            Assert.Empty(boxes);
            using (var db = Db())
                Assert.Equal("New array", db.Solar.Single(s => s.SolarId == solar.SolarId).SolarName);
        }

        [Fact]
        public void PowerPriceDuplicateCopiesThePriceToTheNextYear()
        {
            var building = FormsDatabase.SeedBuilding("Duplicate hall");
            int year = DateTime.Today.Year;
            // Four rates for this year; the duplicate is expected to carry all four.
            Add(new PowerPrice { BuildingId = building.BuildingId, BillingYear = year, BaseRate = 7000, SummerRate = 110.5, OtherRate = 90, WinterRate = 120, CreateTime = DateTime.Now });

            var boxes = FormsDatabase.Run(() => new PowerPriceForm(), page =>
            {
                Get<ToolStripComboBox>(page, "Buildings").ComboBox.SelectedValue = building.BuildingId;
                FormsDatabase.Click(page, "Search");
                // Ticks the first cell of row 0, the row that Duplicate acts on.
                Get<DataGridView>(page, "ItemTable").Rows[0].Cells[0].Value = true;
                FormsDatabase.Click(page, "Duplicate");
            });

            Assert.Empty(boxes);
            using (var db = Db())
            {
                // Any year after the seeded one counts as the copy; Single asserts there is
                // exactly one.
                var copy = db.PowerPrice.Single(p => p.BuildingId == building.BuildingId && p.BillingYear > year);
                // The int 7000 is promoted, so all four values are compared as doubles.
                Assert.Equal(new[] { 7000, 110.5, 90, 120 }, new[] { copy.BaseRate, copy.SummerRate, copy.OtherRate, copy.WinterRate });
            }
        }

        [Fact]
        public void IndoorUnitDialogKeepsItsControllerAndMeters()
        {
            var building = FormsDatabase.SeedBuilding("Air hall");
            // Port 502 is only a stored value; nothing in this test starts a device.
            var controller = Add(new IndoorUnitController
            {
                IndoorUnitControllerId = Guid.NewGuid(), BuildingId = building.BuildingId, IndoorUnitControllerName = "ACP", Manufacturer = string.Empty,
                IpAddress = "127.0.0.1", PortNumber = 502, Enabled = true, CreateTime = DateTime.Now
            });
            var powerMeter = Add(new PowerMeter { PowerMeterName = "Air power", BuildingId = building.BuildingId, CalibrationCycle = string.Empty }.NewPowerMeter());
            var gasMeter = SeedGasMeter(building, "Air gas");

            var boxes = FormsDatabase.Run(() => new IndoorUnitForm(), page => FormsDatabase.Click(page, "CreateNew"), dialog =>
            {
                Get<TextBox>(dialog, "IndoorUnitName").Text = "Lobby unit";
                Get<TextBox>(dialog, "UnitCode").Text = "00";
                Get<ComboBox>(dialog, "Buildings").SelectedValue = building.BuildingId;
                // The controller, power meter and gas meter are each chosen by id through its own
                // combo box.
                Get<ComboBox>(dialog, "Controllers").SelectedValue = controller.IndoorUnitControllerId;
                Get<ComboBox>(dialog, "PowerMeters").SelectedValue = powerMeter.PowerMeterId;
                Get<ComboBox>(dialog, "GasMeters").SelectedValue = gasMeter.GasMeterId;
                FormsDatabase.Click(dialog, "OK");
            });

            Assert.Empty(boxes);
            using (var db = Db())
            {
                var unit = db.IndoorUnit.Single(u => u.BuildingId == building.BuildingId);
                // Nullable Guids, since the unit's foreign keys are compared as stored.
                Assert.Equal(new Guid?[] { controller.IndoorUnitControllerId, powerMeter.PowerMeterId, gasMeter.GasMeterId },
                    new[] { unit.IndoorUnitControllerId, unit.PowerMeterId, unit.GasMeterId });
            }
        }

        [Fact]
        public void MonthlyCostRangeSearchesTheChosenMonth()
        {
            // Seeded so the cost page has a building to list.
            FormsDatabase.SeedBuilding("Cost hall");
            // The year list starts at the settings' base year, this year by default.
            var month = new DateTime(DateTime.Today.Year, 3, 1);
            string title = null;
            FormsDatabase.Run(() => new CostAnalysisForm(), page =>
            {
                var strip = Get<ToolStrip>(page, "SearchToolStrip");
                ((ToolStripComboBox)strip.Items["RangeMode"]).SelectedIndex = 1; // monthly
                ((ToolStripComboBox)strip.Items["Years"]).ComboBox.SelectedValue = month.Year;
                ((ToolStripComboBox)strip.Items["Monthes"]).ComboBox.SelectedValue = month.Month;
                FormsDatabase.Click(page, "Search");
                // The chart title ends with the searched range.
                title = Get<System.Windows.Forms.DataVisualization.Charting.Chart>(page, "TrendChart").Titles[0].Text;
            });

            // Monthly range from March 1 00:00 to April 1 00:00 of the same year.
            Assert.EndsWith($"({month:yyyy}-03-01 00:00 ~ {month:yyyy}-04-01 00:00)", title);
        }

        [Fact]
        public void IndoorUnitTrendShowsTheRunningPoint()
        {
            var building = FormsDatabase.SeedBuilding("Trend hall");
            // A bare unit with no controller.
            var unit = Add(new IndoorUnit { BuildingId = building.BuildingId, IndoorUnitName = "Trend unit" }.NewIndoorUnit());
            // A fixed day. The records at 01:00 (running) and 02:00 (stopped) are the only ones
            // for this unit.
            var day = new DateTime(2024, 5, 6);
            Add(new IndoorUnitRecord { IndoorUnitId = unit.IndoorUnitId, RecordTime = day.AddHours(1), Running = true, Temperature = 24, CreateTime = day });
            Add(new IndoorUnitRecord { IndoorUnitId = unit.IndoorUnitId, RecordTime = day.AddHours(2), Running = false, Temperature = 25, CreateTime = day });

            double?[] shown = null;
            FormsDatabase.Run(() => new IndoorUnitTrendForm(), page =>
            {
                Get<ComboBox>(page, "Buildings").SelectedValue = building.BuildingId;
                Get<ComboBox>(page, "Items").SelectedValue = unit.IndoorUnitId;
                // Point index 4 is the running point. Its values come out as 1 for running and 0
                // for stopped, per the expected {1, 0}.
                Get<ComboBox>(page, "Points").SelectedIndex = 4;
                // A daily period starting at FromDate covers both records.
                Get<ComboBox>(page, "Periods").SelectedItem = SearchPeriod.Daily;
                Get<DateTimePicker>(page, "FromDate").Value = day;
                FormsDatabase.Click(page, "Search");
                shown = Get<DataGridView>(page, "Table").Rows.Cast<DataGridViewRow>().Select(r => ((DataValue)r.DataBoundItem).Value).ToArray();
            });

            Assert.Equal(new double?[] { 1, 0 }, shown);
        }

        [Fact]
        public void FuelCellTrendExportWithNoFuelCellWritesNoFile()
        {
            // The building has no fuel cell, so the export has nothing to write.
            FormsDatabase.SeedBuilding("Cell-less hall");
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fuel-cell-trend-" + Guid.NewGuid().ToString("N") + ".csv");

            // The dialog callback still answers with a path, so the absence of a file comes from
            // the page rather than from a cancelled dialog.
            FormsDatabase.Run(() => new FuelCellTrendForm(), page => FormsDatabase.Click(page, "Export"), dialog => FormsDatabase.ChooseFile(dialog, path));

            Assert.False(System.IO.File.Exists(path));
        }

        [Fact]
        public void SolarTrendTitleShowsTheChosenMonth()
        {
            var building = FormsDatabase.SeedBuilding("Solar hall");
            using (var db = Db())
                Add(new Solar { BuildingId = building.BuildingId, SolarName = "Roof PV", SolarTypeId = db.SolarType.First().SolarTypeId }.NewSolar());

            string title = null;
            FormsDatabase.Run(() => new SolarTrendForm(), page =>
            {
                Get<ToolStripComboBox>(page, "Buildings").ComboBox.SelectedValue = building.BuildingId;
                Get<ToolStripComboBox>(page, "Ranges").SelectedIndex = 1; // monthly
                // Month 3; the year is left as selected.
                Get<ToolStripComboBox>(page, "Monthes").ComboBox.SelectedValue = 3;
                FormsDatabase.Click(page, "Search");
                // The title ends with the chosen year and month.
                title = Get<System.Windows.Forms.DataVisualization.Charting.Chart>(page, "TrendChart").Titles[0].Text;
            });

            // The year list starts at the settings' base year, this year by default, which is selected.
            Assert.EndsWith($"({DateTime.Today.Year}년 3월)", title);
        }
    }
}
