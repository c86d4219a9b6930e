/*
 * Collects one gas meter's properties in a modal dialog, for a new meter or for the one passed to the
 * constructor. Registration checks the name and writes the inputs back onto GasMeter; the caller's view
 * model stores it. A Retry dialog result keeps the dialog open after a refused input or Continue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class GasMeterEditForm : Form
    {
        /// <summary>
        /// A fresh instance in create mode, or the caller's own instance in edit mode; Registration
        /// copies the inputs onto it and the caller's view model writes it to the database.
        /// </summary>
        public GasMeter GasMeter { get; set; }
        public delegate void ContinueEventHandler(object sender, ContinueEventArgs e);
        /// <summary>
        /// Raised by Continue after a valid registration, carrying the filled entity so the caller can
        /// store it while the dialog stays open for the next one.
        /// </summary>
        public event ContinueEventHandler RaiseContinueEvent;

        public GasMeterEditForm(GasMeter gasMeter = null)
        {
            InitializeComponent();
            DataBinding();
            ClearControls();

            // Without a building no BuildingId can be filled, so both save buttons are disabled.
            if (Buildings.Items.Count > 0)
            {
                if (gasMeter == null)
                {
                    Text = Translation.CreateNew;
                    OK.Text = Translation.Registration;
                    GasMeter = new GasMeter();
                }
                else
                {
                    Text = Translation.Edit;
                    OK.Text = Translation.SaveChanges;
                    GasMeter = gasMeter;
                    // Rebuilt now that the entity is known, so a meter is never offered as its own parent.
                    BindBuildingItems();

                    GasMeterName.Text = gasMeter.GasMeterName;
                    Buildings.SelectedValue = gasMeter.BuildingId;
                    EnergyPurposes.SelectedValue = gasMeter.EnergyPurposeId;
                    GasRatePlanTypes.SelectedValue = gasMeter.GasRatePlanTypeId;
                    GasRepeaters.SelectedValue = gasMeter.GasRepeaterId ?? 0;
                    Parents.SelectedValue = gasMeter.ParentId ?? Guid.Empty;
                    Manufacturer.Text = gasMeter.Manufacturer;
                    ModelName.Text = gasMeter.ModelName;
                    InstalledLocation.Text = gasMeter.Location;
                    ManagementLevel.SelectedIndex = gasMeter.ManagementLevel;
                    CalibrationCycle.Text = gasMeter.CalibrationCycle;
                    Correction.Value = (decimal)(gasMeter.Correction);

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

        private void GasMeterEditForm_FormClosing(object sender, FormClosingEventArgs e)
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
                RaiseContinueEvent?.Invoke(this, new ContinueEventArgs(GasMeter));

                // The handed-on entity stays with the caller; the next entry gets its own instance.
                GasMeter = new GasMeter();
                ClearControls();
            }
        }

        private void DataBinding()
        {
            // Lists are loaded before the context is disposed; index 0 is the default in ClearControls.
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                EnergyPurposes.DataSource = db.EnergyPurpose.OrderBy(o => o.EnergyPurposeId).ToList();
                GasRatePlanTypes.DataSource = db.GasRatePlanType.OrderBy(o => o.GasRatePlanTypeId).ToList();
                Buildings.DataSource = db.Building.OrderBy(o => o.CreateTime).ToList();
                // Id 0 stands for no repeater, as Registration reads it.
                GasRepeaters.DataSource = new[] { new { Name = string.Empty, Id = 0 } }
                    .Concat(db.GasRepeater.OrderBy(o => o.GasRepeaterId).ToList().Select(s => new { Name = s.GasRepeaterName, Id = s.GasRepeaterId })).ToList();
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

            Parents.DataSource = new[] { new { Name = string.Empty, Id = Guid.Empty } }
                .Concat(Core.GetGasMeters(buildingId, true).Where(w => w.GasMeterId != (GasMeter?.GasMeterId ?? Guid.Empty))
                .Select(s => new { Name = s.GasMeterName, Id = s.GasMeterId })).ToList();
        }

        private void ClearControls()
        {
            GasMeterName.Text = string.Empty;
            if (Buildings.Items.Count > 0)
                Buildings.SelectedIndex = 0;
            if (EnergyPurposes.Items.Count > 0)
                EnergyPurposes.SelectedIndex = 0;
            if (GasRatePlanTypes.Items.Count > 0)
                GasRatePlanTypes.SelectedIndex = 0;
            if (GasRepeaters.Items.Count > 0)
                GasRepeaters.SelectedIndex = 0;
            if (Parents.Items.Count > 0)
                Parents.SelectedIndex = 0;
            Manufacturer.Text = string.Empty;
            ModelName.Text = string.Empty;
            InstalledLocation.Text = string.Empty;
            ManagementLevel.SelectedIndex = 3;
            CalibrationCycle.Text = string.Empty;
            Correction.Value = 0;
        }

        private void ShowValidateMessage(Control control)
        {
            AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            control.Focus();
            // Retry keeps the dialog open with the focus on the control at fault.
            DialogResult = DialogResult.Retry;
        }

        /// <summary>
        /// Checks the inputs and copies them onto GasMeter. Returns false after a refused input.
        /// </summary>
        private bool Registration()
        {
            if (string.IsNullOrWhiteSpace(GasMeterName.Text))
            {
                ShowValidateMessage(GasMeterName);
                return false;
            }

            if (Buildings.SelectedValue == null)
            {
                ShowValidateMessage(Buildings);
                return false;
            }

            if (EnergyPurposes.SelectedValue == null)
            {
                ShowValidateMessage(EnergyPurposes);
                return false;
            }

            if (GasRatePlanTypes.SelectedValue == null)
            {
                ShowValidateMessage(GasRatePlanTypes);
                return false;
            }

            GasMeter.GasMeterName = GasMeterName.Text.Trim();
            GasMeter.BuildingId = (Guid)Buildings.SelectedValue;
            GasMeter.EnergyPurposeId = (int)EnergyPurposes.SelectedValue;
            GasMeter.GasRatePlanTypeId = (int)GasRatePlanTypes.SelectedValue;
            GasMeter.GasRepeaterId = (int)GasRepeaters.SelectedValue == 0 ? null : (int?)GasRepeaters.SelectedValue;
            GasMeter.ParentId = (Guid)Parents.SelectedValue == Guid.Empty ? null : (Guid?)Parents.SelectedValue;
            GasMeter.Manufacturer = Manufacturer.Text.Trim();
            GasMeter.ModelName = ModelName.Text.Trim();
            GasMeter.Location = InstalledLocation.Text.Trim();
            GasMeter.ManagementLevel = ManagementLevel.SelectedIndex;
            GasMeter.CalibrationCycle = CalibrationCycle.Text.Trim();
            GasMeter.Correction = (double)Correction.Value;
            return true;
        }
    }
}
