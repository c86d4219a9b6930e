/*
 * Collects one indoor unit's properties in a modal dialog, for a new unit or for the one passed to the
 * constructor: its controller and unit code, and the power or gas meter that supplies it. Registration
 * checks the name and writes the inputs back onto IndoorUnit; the caller's view model stores it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class IndoorUnitEditForm : Form
    {
        /// <summary>
        /// A fresh instance in create mode, or the caller's own instance in edit mode; Registration
        /// copies the inputs onto it and the caller's view model writes it to the database.
        /// </summary>
        public IndoorUnit IndoorUnit { get; set; }
        public delegate void ContinueEventHandler(object sender, ContinueEventArgs e);
        /// <summary>
        /// Raised by Continue after a valid registration, carrying the filled entity so the caller can
        /// store it while the dialog stays open for the next one.
        /// </summary>
        public event ContinueEventHandler RaiseContinueEvent;

        public IndoorUnitEditForm(IndoorUnit indoorUnit = null)
        {
            InitializeComponent();
            DataBinding();
            ClearControls();

            // Without a building no BuildingId can be filled, so both save buttons are disabled.
            if (Buildings.Items.Count > 0)
            {
                if (indoorUnit == null)
                {
                    Text = Translation.CreateNew;
                    OK.Text = Translation.Registration;
                    IndoorUnit = new IndoorUnit();
                }
                else
                {
                    Text = Translation.Edit;
                    OK.Text = Translation.SaveChanges;
                    IndoorUnit = indoorUnit;
                    // Rebuilt now that the entity is known, so a meter is never offered as its own parent.
                    BindBuildingItems();

                    IndoorUnitName.Text = indoorUnit.IndoorUnitName;
                    Buildings.SelectedValue = indoorUnit.BuildingId;
                    Controllers.SelectedValue = indoorUnit.IndoorUnitControllerId ?? Guid.Empty;
                    UnitCode.Text = indoorUnit.UnitCode;
                    PowerMeters.SelectedValue = indoorUnit.PowerMeterId ?? Guid.Empty;
                    GasMeters.SelectedValue = indoorUnit.GasMeterId ?? Guid.Empty;
                    Manufacturer.Text = indoorUnit.Manufacturer;
                    ModelName.Text = indoorUnit.ModelName;
                    InstalledLocation.Text = indoorUnit.Location;

                    // Continue registers and clears the form for a further entry, which has no meaning here.
                    Continue.Visible = false;
                }
            }
            else
            {
                AppMessageBox.Show(Translation.Message21, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                OK.Enabled = false;
                Continue.Enabled = false;
            }
        }

        private void IndoorUnitEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Continue and failed validation leave DialogResult at Retry, which keeps the dialog open.
            if (DialogResult == DialogResult.Retry)
                e.Cancel = true;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            Registration();
        }

        private void Continue_Click(object sender, EventArgs e)
        {
            if (Registration())
            {
                RaiseContinueEvent?.Invoke(this, new ContinueEventArgs(IndoorUnit));

                // The handed-on entity stays with the caller; the next entry gets its own instance.
                IndoorUnit = new IndoorUnit();
                ClearControls();
            }
        }

        private void DataBinding()
        {
            // Lists are loaded before the context is disposed; index 0 is the default in ClearControls.
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                Buildings.DataSource = db.Building.OrderBy(o => o.CreateTime).ToList();
            }
        }

        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindBuildingItems();
        }

        /// <summary>
        /// Reloads the lists that belong to the selected building.
        /// </summary>
        private void BindBuildingItems()
        {
            if (!(Buildings.SelectedValue is Guid buildingId))
                return;

            Controllers.DataSource = new[] { new { Name = string.Empty, Id = Guid.Empty } }
                .Concat(Core.GetIndoorUnitControllers(buildingId, true).Select(s => new { Name = s.IndoorUnitControllerName, Id = s.IndoorUnitControllerId })).ToList();
            PowerMeters.DataSource = new[] { new { Name = string.Empty, Id = Guid.Empty } }
                .Concat(Core.GetPowerMeters(buildingId, true).Select(s => new { Name = s.PowerMeterName, Id = s.PowerMeterId })).ToList();
            GasMeters.DataSource = new[] { new { Name = string.Empty, Id = Guid.Empty } }
                .Concat(Core.GetGasMeters(buildingId, true).Select(s => new { Name = s.GasMeterName, Id = s.GasMeterId })).ToList();
        }

        private void ClearControls()
        {
            IndoorUnitName.Text = string.Empty;
            if (Buildings.Items.Count > 0)
                Buildings.SelectedIndex = 0;
            if (Controllers.Items.Count > 0)
                Controllers.SelectedIndex = 0;
            UnitCode.Text = string.Empty;
            if (PowerMeters.Items.Count > 0)
                PowerMeters.SelectedIndex = 0;
            if (GasMeters.Items.Count > 0)
                GasMeters.SelectedIndex = 0;
            Manufacturer.Text = string.Empty;
            ModelName.Text = string.Empty;
            InstalledLocation.Text = string.Empty;
        }

        private void ShowValidateMessage(Control control)
        {
            AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            control.Focus();
            // Retry keeps the dialog open with the focus on the control at fault.
            DialogResult = DialogResult.Retry;
        }

        /// <summary>
        /// Checks the inputs and copies them onto IndoorUnit. Returns false after a refused input.
        /// </summary>
        private bool Registration()
        {
            if (string.IsNullOrWhiteSpace(IndoorUnitName.Text))
            {
                ShowValidateMessage(IndoorUnitName);
                return false;
            }

            if (Buildings.SelectedValue == null)
            {
                ShowValidateMessage(Buildings);
                return false;
            }

            if (string.IsNullOrWhiteSpace(UnitCode.Text))
            {
                ShowValidateMessage(UnitCode);
                return false;
            }

            IndoorUnit.IndoorUnitName = IndoorUnitName.Text.Trim();
            IndoorUnit.BuildingId = (Guid)Buildings.SelectedValue;
            IndoorUnit.IndoorUnitControllerId = (Guid)Controllers.SelectedValue == Guid.Empty ? null : (Guid?)Controllers.SelectedValue;
            IndoorUnit.UnitCode = UnitCode.Text.Trim();
            IndoorUnit.PowerMeterId = (Guid)PowerMeters.SelectedValue == Guid.Empty ? null : (Guid?)PowerMeters.SelectedValue;
            IndoorUnit.GasMeterId = (Guid)GasMeters.SelectedValue == Guid.Empty ? null : (Guid?)GasMeters.SelectedValue;
            IndoorUnit.Manufacturer = Manufacturer.Text.Trim();
            IndoorUnit.ModelName = ModelName.Text.Trim();
            IndoorUnit.Location = InstalledLocation.Text.Trim();
            return true;
        }
    }
}
