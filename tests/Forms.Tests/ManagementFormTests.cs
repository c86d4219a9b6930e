/*
 * Drives the building, power meter, gas price and water trend screens through FormsDatabase as a
 * user would. Each test checks both what the screen shows and what reached the database. The class
 * shares one database built by the fixture, so each test seeds or types names of its own and looks
 * its rows up by those names.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MelroLix;
using MelroLix.ZeroEnergy;
using Xunit;

namespace Forms.Tests
{
    public class ManagementFormTests : IClassFixture<FormsDatabase>
    {
        static T Get<T>(object form, string name) => FormsDatabase.Control<T>(form, name);

        [Fact]
        public void BuildingEditFormCreatesABuildingThatBuildingFormLists()
        {
            bool listed = false;
            // CreateNew opens the edit dialog, which the one answer fills and confirms. The grid
            // is read in the same action after the click, so it shows the list once the dialog has
            // been handled.
            var boxes = FormsDatabase.Run(() => new BuildingForm(), page =>
            {
                FormsDatabase.Click(page, "CreateNew");
                listed = Get<DataGridView>(page, "ItemTable").Rows.Cast<DataGridViewRow>().Any(r => ((Building)r.DataBoundItem).BuildingName == "North hall");
            },
            dialog =>
            {
                Get<TextBox>(dialog, "BuildingName").Text = "North hall";
                FormsDatabase.Click(dialog, "OK");
            });

            // No message box means the dialog took the name without a warning.
            Assert.Empty(boxes);
            Assert.True(listed);
        }

        [Fact]
        public void MeterDialogRefusesAnEmptyName()
        {
            var building = FormsDatabase.SeedBuilding("South hall");

            // OK is clicked with the name still empty, so the dialog is expected to warn instead
            // of saving.
            var boxes = FormsDatabase.Run(() => new PowerMeterForm(), page => FormsDatabase.Click(page, "CreateNew"),
                dialog => FormsDatabase.Click(dialog, "OK"));

            // The single box is the warning, and the building seeded here has no power meter
            // afterwards, so nothing was saved for it.
            Assert.Single(boxes);
            Assert.Empty(Core.GetPowerMeters(building.BuildingId));
        }

        [Fact]
        public void PriceDialogSavesWhatWasTyped()
        {
            var building = FormsDatabase.SeedBuilding("East hall");
            var meter = new GasMeter { GasMeterName = "Boiler gas", BuildingId = building.BuildingId, CalibrationCycle = string.Empty };
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                meter.EnergyPurposeId = db.EnergyPurpose.First().EnergyPurposeId;
                meter.GasRatePlanTypeId = db.GasRatePlanType.First().GasRatePlanTypeId;
                // meter is replaced by what NewGasMeter returns, so the GasMeterId picked in the
                // dialog and used in the final check is the saved entity's.
                db.GasMeter.Add(meter = meter.NewGasMeter());
                db.SaveChanges();
            }

            var boxes = FormsDatabase.Run(() => new GasPriceForm(), page => FormsDatabase.Click(page, "CreateNew"), dialog =>
            {
                Get<ComboBox>(dialog, "Buildings").SelectedValue = building.BuildingId;
                Get<ComboBox>(dialog, "GasMeters").SelectedValue = meter.GasMeterId;
                Get<NumericUpDown>(dialog, "SummerRate").Value = 812.5m;
                FormsDatabase.Click(dialog, "OK");
            });

            Assert.Empty(boxes);
            // 812.5 is typed as a decimal and read back as the double 812.5 in this year's gas
            // price.
            Assert.Equal(812.5, Core.GetGasPrice(meter.GasMeterId, DateTime.Today.Year).SummerRate);
        }

        [Fact]
        public void TrendPageShowsTheRecordsOfTheChosenMeterAndDay()
        {
            var building = FormsDatabase.SeedBuilding("West hall");
            var day = new DateTime(2024, 3, 5);
            // The records below read WaterMeterId before SaveChanges, so the id must already be
            // set once NewWaterMeter returns.
            var meter = new WaterMeter { WaterMeterName = "Main water", BuildingId = building.BuildingId, CalibrationCycle = string.Empty }.NewWaterMeter();
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                db.WaterMeter.Add(meter);
                // Two records fall on the chosen day and one falls an hour into the next day; only
                // the first two should be shown.
                foreach (var (time, flow) in new[] { (day.AddHours(1), 10.0), (day.AddHours(2), 12.5), (day.AddDays(1).AddHours(1), 99.0) })
                    db.WaterRecord.Add(new WaterRecord { WaterMeterId = meter.WaterMeterId, RecordTime = time, TotalFlow = flow, CreateTime = time });
                db.SaveChanges();
            }

            double[] shown = null;
            FormsDatabase.Run(() => new WaterTrendForm(), page =>
            {
                Get<ComboBox>(page, "Buildings").SelectedValue = building.BuildingId;
                Get<ComboBox>(page, "Items").SelectedValue = meter.WaterMeterId;
                // A daily period starting at FromDate limits the table to that one day.
                Get<ComboBox>(page, "Periods").SelectedItem = SearchPeriod.Daily;
                Get<DateTimePicker>(page, "FromDate").Value = day;
                FormsDatabase.Click(page, "Search");
                // A null Value is read as 0, which would not match any expected flow.
                shown = Get<DataGridView>(page, "Table").Rows.Cast<DataGridViewRow>().Select(r => ((DataValue)r.DataBoundItem).Value ?? 0).ToArray();
            });

            // 10.0 and 12.5 in time order; the next day's 99.0 is left out.
            Assert.Equal(new[] { 10.0, 12.5 }, shown);
        }
    }
}
