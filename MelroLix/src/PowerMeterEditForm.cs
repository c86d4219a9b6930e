/*
 * Collects one power meter's properties in a modal dialog, for a new meter or for the one passed to the
 * constructor. Registration checks the name and writes the inputs back onto PowerMeter; the caller's
 * view model stores it. A Retry dialog result keeps the dialog open after a refused input or Continue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class PowerMeterEditForm : Form
    {
        /// <summary>
        /// A fresh instance in create mode, or the caller's own instance in edit mode; Registration
        /// copies the inputs onto it and the caller's view model writes it to the database.
        /// </summary>
        public PowerMeter PowerMeter { get; set; }
        public delegate void ContinueEventHandler(object sender, ContinueEventArgs e);
        /// <summary>
        /// Raised by Continue after a valid registration, carrying the filled entity so the caller can
        /// store it while the dialog stays open for the next one.
        /// </summary>
        public event ContinueEventHandler RaiseContinueEvent;

        public PowerMeterEditForm(PowerMeter powerMeter = null)
        {
            InitializeComponent();
            DataBinding();
            ClearControls();

            // Without a building no BuildingId can be filled, so both save buttons are disabled.
            if (Buildings.Items.Count > 0)
            {
                if (powerMeter == null)
                {
                    Text = Translation.CreateNew;
                    OK.Text = Translation.Registration;
                    PowerMeter = new PowerMeter();
                }
                else
                {
                    Text = Translation.Edit;
                    OK.Text = Translation.SaveChanges;
                    PowerMeter = powerMeter;
                    // Rebuilt now that the entity is known, so a meter is never offered as its own parent.
                    BindBuildingItems();

                    PowerMeterName.Text = powerMeter.PowerMeterName;
                    Buildings.SelectedValue = powerMeter.BuildingId;
                    EnergyPurposes.SelectedValue = powerMeter.EnergyPurposeId;
                    Parents.SelectedValue = powerMeter.ParentId ?? Guid.Empty;
                    Manufacturer.Text = powerMeter.Manufacturer;
                    ModelName.Text = powerMeter.ModelName;
                    InstalledLocation.Text = powerMeter.Location;
                    ManagementLevel.SelectedIndex = powerMeter.ManagementLevel;
                    CalibrationCycle.Text = powerMeter.CalibrationCycle;
                    HighCurrent.Value = (decimal)(powerMeter.HighCurrent);
                    LowCurrent.Value = (decimal)(powerMeter.LowCurrent);
                    HighVoltage.Value = (decimal)(powerMeter.HighVoltage);
                    LowVoltage.Value = (decimal)(powerMeter.LowVoltage);
                    Correction.Value = (decimal)(powerMeter.Correction);
                    ForGeothermal.Checked = powerMeter.ForGeothermal;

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

        private void PowerMeterEditForm_FormClosing(object sender, FormClosingEventArgs e)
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
                RaiseContinueEvent?.Invoke(this, new ContinueEventArgs(PowerMeter));

                // The handed-on entity stays with the caller; the next entry gets its own instance.
                PowerMeter = new PowerMeter();
                ClearControls();
            }
        }

        private void DataBinding()
        {
            // Lists are loaded before the context is disposed; index 0 is the default in ClearControls.
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                EnergyPurposes.DataSource = db.EnergyPurpose.OrderBy(o => o.EnergyPurposeId).ToList();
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

            Parents.DataSource = new[] { new { Name = string.Empty, Id = Guid.Empty } }
                .Concat(Core.GetPowerMeters(buildingId, true).Where(w => w.PowerMeterId != (PowerMeter?.PowerMeterId ?? Guid.Empty))
                .Select(s => new { Name = s.PowerMeterName, Id = s.PowerMeterId })).ToList();
        }

        private void ClearControls()
        {
            PowerMeterName.Text = string.Empty;
            if (Buildings.Items.Count > 0)
                Buildings.SelectedIndex = 0;
            if (EnergyPurposes.Items.Count > 0)
                EnergyPurposes.SelectedIndex = 0;
            if (Parents.Items.Count > 0)
                Parents.SelectedIndex = 0;
            Manufacturer.Text = string.Empty;
            ModelName.Text = string.Empty;
            InstalledLocation.Text = string.Empty;
            ManagementLevel.SelectedIndex = 3;
            CalibrationCycle.Text = string.Empty;
            HighCurrent.Value = 1;
            LowCurrent.Value = 1;
            HighVoltage.Value = 1;
            LowVoltage.Value = 1;
            Correction.Value = 0;
            ForGeothermal.Checked = false;
        }

        private void ShowValidateMessage(Control control)
        {
            AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            control.Focus();
            // Retry keeps the dialog open with the focus on the control at fault.
            DialogResult = DialogResult.Retry;
        }

        /// <summary>
        /// Checks the inputs and copies them onto PowerMeter. Returns false after a refused input.
        /// </summary>
        private bool Registration()
        {
            if (string.IsNullOrWhiteSpace(PowerMeterName.Text))
            {
                ShowValidateMessage(PowerMeterName);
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

            PowerMeter.PowerMeterName = PowerMeterName.Text.Trim();
            PowerMeter.BuildingId = (Guid)Buildings.SelectedValue;
            PowerMeter.EnergyPurposeId = (int)EnergyPurposes.SelectedValue;
            PowerMeter.ParentId = (Guid)Parents.SelectedValue == Guid.Empty ? null : (Guid?)Parents.SelectedValue;
            PowerMeter.Manufacturer = Manufacturer.Text.Trim();
            PowerMeter.ModelName = ModelName.Text.Trim();
            PowerMeter.Location = InstalledLocation.Text.Trim();
            PowerMeter.ManagementLevel = ManagementLevel.SelectedIndex;
            PowerMeter.CalibrationCycle = CalibrationCycle.Text.Trim();
            PowerMeter.HighCurrent = (double)HighCurrent.Value;
            PowerMeter.LowCurrent = (double)LowCurrent.Value;
            PowerMeter.HighVoltage = (double)HighVoltage.Value;
            PowerMeter.LowVoltage = (double)LowVoltage.Value;
            PowerMeter.Correction = (double)Correction.Value;
            PowerMeter.ForGeothermal = ForGeothermal.Checked;
            return true;
        }
    }
}
