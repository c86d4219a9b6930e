/*
 * Exercises the data-link editor form against the fixture's database. A helper adds a building and
 * a power meter through their view models. One test builds a constant-calculator-meter graph,
 * saves it, and reloads it into a second form; another checks that loading the driver list twice
 * does not duplicate a driver. Private form members are reached by name through App.Call and
 * App.Field, so renaming SaveCanvas, LoadCanvas, LoadDrivers, NodeEditor or DriverTree breaks
 * these tests.
 */
using System;
using System.Linq;
using MelroLix;
using MelroLix.ViewModels;
using Xunit;
using Editor = PntNodeEditor.PntNodeEditor;

namespace App.Tests
{
    public class CanvasTests : IClassFixture<AppDatabase>
    {
        public CanvasTests(AppDatabase db)
        {
            App.SettingsManager.Settings.Database = db.Name;
        }

        /// <summary>
        /// Adds a building and one meter under it, and returns the meter as PowerMeterViewModel
        /// reads it back by its unique name; that copy supplies the PowerMeterId the tests use, and
        /// CentralBemsTests reuses this helper.
        /// </summary>
        internal static PowerMeter AddPowerMeter()
        {
            var building = new Building
            {
                BuildingTypeId = 1, BuildingName = "B" + Guid.NewGuid().ToString("N"), Floors = 1, Address = "-",
                TotalFloorArea = 100, People = 4, ElectricityBillDate = 15, PowerRatePlanId = 1, ContractPower = 30,
            };
            Assert.Equal(ActionState.Success, new BuildingViewModel().Add(building).State);
            // The meter takes its BuildingId from the building as read back by name; both names
            // carry a GUID so Single matches only this call's rows in the shared database.
            building = new BuildingViewModel(building.BuildingName).Buildings.Single();
            var meter = new PowerMeter
            {
                BuildingId = building.BuildingId, PowerMeterName = "M" + Guid.NewGuid().ToString("N"), EnergyPurposeId = 16,
                HighCurrent = 200, LowCurrent = 5, HighVoltage = 1, LowVoltage = 1, ManagementLevel = 3,
            };
            Assert.Equal(ActionState.Success, new PowerMeterViewModel().Add(meter).State);
            return new PowerMeterViewModel(meter.PowerMeterName).PowerMeters.Single();
        }

        [Fact]
        public void CanvasWithMeterAndCalculatorSavesAndLoadsBack()
        {
            PowerMeter powerMeter = AddPowerMeter();
            string previous = Environment.CurrentDirectory;
            // The save runs in a fresh temporary working directory, so anything it writes relative
            // to that directory cannot mix with other tests; finally restores the old one.
            Environment.CurrentDirectory = App.TempDirectory();
            try
            {
                var form = new DataLinkEditForm();
                var editor = App.Field<Editor>(form, "NodeEditor");
                var meter = new MeterNode(powerMeter.PowerMeterId);
                var calculator = new CalculatorNode(CalculateFunction.Multiply);
                var constant = new DecimalValueNode(3);
                editor.Nodes.Add(meter);
                editor.Nodes.Add(calculator);
                editor.Nodes.Add(constant);
                // constant -> calculator input 0; calculator output -> the meter's watt-hour input.
                Assert.True(editor.Connect(constant, constant.OutputOptions[0], calculator, calculator.InputOptions[1]));
                // Both Connect calls must succeed; calculator output 1 feeding meter input 0 is
                // the link that the reload check below expects to find with the watt-hour value
                // type.
                Assert.True(editor.Connect(calculator, calculator.OutputOptions[1], meter, meter.InputOptions[0]));
                // SaveCanvas may show message boxes, so it runs under AnsweringMessageBoxes, whose
                // timer closes them every 100 ms instead of leaving the test blocked.
                App.AnsweringMessageBoxes(() => App.Call(form, "SaveCanvas"));

                // After the save, the form's own collections hold the result: two connections, one
                // calculator whose InputZero is owned by the constant, and the constant's value of
                // 3.
                Assert.Equal(2, form.DataConnections.Count);
                Calculator saved = form.Calculators.Cast<Calculator>().Single();
                Assert.Equal(constant.DecimalValueId, saved.InputZero.Owner);
                Assert.Equal(3, form.DecimalValues.Cast<DecimalValue>().Single().Value);

                // A second form loads the canvas back, so the checks below compare identities
                // across the round trip: the same meter id, function, calculator id and input
                // owner.
                var reopened = new DataLinkEditForm();
                App.Call(reopened, "LoadCanvas");
                var loaded = App.Field<Editor>(reopened, "NodeEditor");

                // Exactly three nodes means the load neither dropped a node nor added a duplicate.
                Assert.Equal(3, loaded.Nodes.Count);
                MeterNode loadedMeter = loaded.Nodes.OfType<MeterNode>().Single();
                CalculatorNode loadedCalculator = loaded.Nodes.OfType<CalculatorNode>().Single();
                Assert.Equal(powerMeter.PowerMeterId, loadedMeter.MeterId);
                Assert.Equal(CalculateFunction.Multiply, loadedCalculator.Function);
                Assert.Equal(calculator.CalculatorId, loadedCalculator.CalculatorId);
                Assert.Equal(constant.DecimalValueId, loadedCalculator.InputZero.Owner);
                var links = loaded.GetConnectionInfo().ToList();
                Assert.Equal(2, links.Count);
                // Of the two links, the one into the meter must carry the watt-hour value type and
                // come from the loaded calculator, which ties the reloaded objects to each other
                // rather than only counting them.
                Assert.Contains(links, l => l.InputNode == loadedMeter && ((MeterNodePoint)l.Input.Data).ValueType == PresentValueType.WattHour
                                            && l.OutputNode == loadedCalculator);
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }
        }

        [Fact]
        public void DriverTreeListsAnUnplacedDriverOnceAfterReloading()
        {
            // A driver is added to the shared Terminals list without being placed on any canvas;
            // finally removes it so that other tests see the settings unchanged.
            var driver = new Renmevik.Drivers.CustomModbus { Name = "Boiler room", Enabled = true };
            App.SettingsManager.Settings.Terminals.Add(driver);
            try
            {
                var form = new DataLinkEditForm();
                // Opening the editor loads the driver list; clearing the canvas loads it again.
                App.Call(form, "LoadDrivers");
                App.Call(form, "LoadDrivers");

                // The first root of the driver tree must hold a single child after both loads; a
                // second LoadDrivers that appended the driver again would leave two.
                Assert.Single(App.Field<System.Windows.Forms.TreeView>(form, "DriverTree").Nodes[0].Nodes);
            }
            finally
            {
                App.SettingsManager.Settings.Terminals.Remove(driver);
            }
        }
    }
}
