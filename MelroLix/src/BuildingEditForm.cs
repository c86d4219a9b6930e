/*
 * Collects one building's properties in a modal dialog, for a new building or for the one passed to the
 * constructor. Registration checks the name and writes the inputs onto Building; the caller stores it
 * (MainForm through Building.NewBuilding, BuildingForm through BuildingViewModel).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class BuildingEditForm : Form
    {
        /// <summary>
        /// A fresh instance in create mode, or the caller's own instance in edit mode; Registration
        /// copies the inputs onto it and the caller's view model writes it to the database.
        /// </summary>
        public Building Building { get; set; }

        public BuildingEditForm(Building building = null)
        {
            InitializeComponent();
            DataBinding();
            ClearControls();

            if (building == null)
            {
                Text = Translation.CreateNew;
                OK.Text = Translation.Registration;
                Building = new Building();
            }
            else
            {
                Text = Translation.Edit;
                OK.Text = Translation.SaveChanges;
                Building = building;

                BuildingName.Text = building.BuildingName;
                BuildingTypes.SelectedValue = building.BuildingTypeId;
                Floors.Value = (decimal)(building.Floors);
                Address.Text = building.Address;
                TotalFloorArea.Value = (decimal)(building.TotalFloorArea);
                People.Value = (decimal)(building.People);
                ElectricityBillDate.Value = (decimal)(building.ElectricityBillDate ?? 1);
                GasBillDate.Value = (decimal)(building.GasBillDate ?? 1);
                PowerRatePlans.SelectedValue = building.PowerRatePlanId;
                ContractPower.Value = (decimal)(building.ContractPower);
                BuildingEnabled.Checked = building.Enabled;

            }
        }

        private void BuildingEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Failed validation leaves DialogResult at Retry, which keeps the dialog open.
            if (DialogResult == DialogResult.Retry)
                e.Cancel = true;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            Registration();
        }

        private void DataBinding()
        {
            // Lists are loaded before the context is disposed; index 0 is the default in ClearControls.
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                BuildingTypes.DataSource = db.BuildingType.OrderBy(o => o.BuildingTypeId).ToList();
                PowerRatePlans.DataSource = db.PowerRatePlan.OrderBy(o => o.PowerRatePlanId).ToList();
            }
        }

        private void ClearControls()
        {
            BuildingName.Text = string.Empty;
            if (BuildingTypes.Items.Count > 0)
                BuildingTypes.SelectedIndex = 0;
            Floors.Value = 1;
            Address.Text = string.Empty;
            TotalFloorArea.Value = 0;
            People.Value = 0;
            ElectricityBillDate.Value = 1;
            GasBillDate.Value = 1;
            if (PowerRatePlans.Items.Count > 0)
                PowerRatePlans.SelectedIndex = 0;
            ContractPower.Value = 0;
            BuildingEnabled.Checked = true;
        }

        private void ShowValidateMessage(Control control)
        {
            AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            control.Focus();
            // Retry keeps the dialog open with the focus on the control at fault.
            DialogResult = DialogResult.Retry;
        }

        /// <summary>
        /// Checks the inputs and copies them onto Building. Returns false after a refused input.
        /// </summary>
        private bool Registration()
        {
            if (string.IsNullOrWhiteSpace(BuildingName.Text))
            {
                ShowValidateMessage(BuildingName);
                return false;
            }

            if (BuildingTypes.SelectedValue == null)
            {
                ShowValidateMessage(BuildingTypes);
                return false;
            }

            if (PowerRatePlans.SelectedValue == null)
            {
                ShowValidateMessage(PowerRatePlans);
                return false;
            }

            Building.BuildingName = BuildingName.Text.Trim();
            Building.BuildingTypeId = (int)BuildingTypes.SelectedValue;
            Building.Floors = (int)Floors.Value;
            Building.Address = Address.Text.Trim();
            Building.TotalFloorArea = (double)TotalFloorArea.Value;
            Building.People = (int)People.Value;
            Building.ElectricityBillDate = (int)ElectricityBillDate.Value;
            Building.GasBillDate = (int)GasBillDate.Value;
            Building.PowerRatePlanId = (int)PowerRatePlans.SelectedValue;
            Building.ContractPower = (double)ContractPower.Value;
            Building.Enabled = BuildingEnabled.Checked;
            return true;
        }
    }
}
