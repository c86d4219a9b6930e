using System;
using System.Linq;
using System.Windows.Forms;
using MelroLix;
using MelroLix.ViewModels;
using Xunit;

namespace Forms.Tests
{
    public class ManagementFormTests : IClassFixture<FormsDatabase>
    {
        static Building NewBuilding(string name)
        {
            var form = new BuildingEditForm(null);
            FormsDatabase.Control<TextBox>(form, "BuildingName").Text = name;
            Assert.True((bool)FormsDatabase.Call(form, "Registration"));
            Assert.Equal(ActionState.Success, new BuildingViewModel(string.Empty).Add(form.Building).State);
            return form.Building;
        }

        [Fact]
        public void BuildingEditFormCreatesABuildingThatBuildingFormLists()
        {
            NewBuilding("North hall");

            var page = new BuildingForm();
            FormsDatabase.Call(page, "Searching");
            var rows = FormsDatabase.Control<DataGridView>(page, "ItemTable").Rows.Cast<DataGridViewRow>();
            Assert.Contains(rows, r => ((Building)r.DataBoundItem).BuildingName == "North hall");
        }

        [Fact]
        public void MeterDialogRefusesAnEmptyName()
        {
            NewBuilding("South hall");
            var form = new PowerMeterEditForm(null);
            bool accepted = true;

            FormsDatabase.AnsweringMessageBoxes(() => accepted = (bool)FormsDatabase.Call(form, "Registration"));

            Assert.False(accepted);
            Assert.Equal(DialogResult.Retry, form.DialogResult);
        }

        [Fact]
        public void PriceDialogSavesWhatWasTyped()
        {
            var building = NewBuilding("East hall");
            var meterForm = new GasMeterEditForm(null);
            FormsDatabase.Control<TextBox>(meterForm, "GasMeterName").Text = "Boiler gas";
            FormsDatabase.Control<ComboBox>(meterForm, "Buildings").SelectedValue = building.BuildingId;
            FormsDatabase.Control<ComboBox>(meterForm, "EnergyPurposes").SelectedIndex = 0;
            FormsDatabase.Control<ComboBox>(meterForm, "GasRatePlanTypes").SelectedIndex = 0;
            Assert.True((bool)FormsDatabase.Call(meterForm, "Registration"));
            Assert.Equal(ActionState.Success, new GasMeterViewModel(string.Empty).Add(meterForm.GasMeter).State);
            var meter = MelroLix.ZeroEnergy.Core.GetGasMeters(building.BuildingId).Single();

            var form = new GasPriceEditForm(null);
            FormsDatabase.Control<ComboBox>(form, "Buildings").SelectedValue = building.BuildingId;
            FormsDatabase.Control<ComboBox>(form, "GasMeters").SelectedValue = meter.GasMeterId;
            FormsDatabase.Control<NumericUpDown>(form, "SummerRate").Value = 812.5m;
            Assert.True((bool)FormsDatabase.Call(form, "Registration"));
            Assert.Equal(ActionState.Success, new GasPriceViewModel(building.BuildingId, DateTime.Today.Year).Add(form.GasPrice).State);

            Assert.Equal(812.5, MelroLix.ZeroEnergy.Core.GetGasPrice(meter.GasMeterId, DateTime.Today.Year).SummerRate);
        }
    }
}
