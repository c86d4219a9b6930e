/*
 * Collects one water meter's properties in a modal dialog, for a new meter or for the one passed to the
 * constructor. Registration checks the name and writes the inputs back onto WaterMeter; the caller's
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
    public partial class WaterMeterEditForm : Form
    {
        /// <summary>
        /// A fresh instance in create mode, or the caller's own instance in edit mode; Registration
        /// copies the inputs onto it and the caller's view model writes it to the database.
        /// </summary>
        public WaterMeter WaterMeter { get; set; }
        public delegate void ContinueEventHandler(object sender, ContinueEventArgs e);
        /// <summary>
        /// Raised by Continue after a valid registration, carrying the filled entity so the caller can
        /// store it while the dialog stays open for the next one.
        /// </summary>
        public event ContinueEventHandler RaiseContinueEvent;

        public WaterMeterEditForm(WaterMeter waterMeter = null)
        {
            InitializeComponent();
            DataBinding();
            ClearControls();

            // Without a building no BuildingId can be filled, so both save buttons are disabled.
            if (Buildings.Items.Count > 0)
            {
                if (waterMeter == null)
                {
                    Text = Translation.CreateNew;
                    OK.Text = Translation.Registration;
                    WaterMeter = new WaterMeter();
                }
                else
                {
                    Text = Translation.Edit;
                    OK.Text = Translation.SaveChanges;
                    WaterMeter = waterMeter;
                    // Rebuilt now that the entity is known, so a meter is never offered as its own parent.
                    BindBuildingItems();

                    WaterMeterName.Text = waterMeter.WaterMeterName;
                    Buildings.SelectedValue = waterMeter.BuildingId;
                    Parents.SelectedValue = waterMeter.ParentId ?? Guid.Empty;
                    Manufacturer.Text = waterMeter.Manufacturer;
                    ModelName.Text = waterMeter.ModelName;
                    InstalledLocation.Text = waterMeter.Location;
                    ManagementLevel.SelectedIndex = waterMeter.ManagementLevel;
                    CalibrationCycle.Text = waterMeter.CalibrationCycle;
                    Correction.Value = (decimal)(waterMeter.Correction);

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

        private void WaterMeterEditForm_FormClosing(object sender, FormClosingEventArgs e)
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
                RaiseContinueEvent?.Invoke(this, new ContinueEventArgs(WaterMeter));

                // The handed-on entity stays with the caller; the next entry gets its own instance.
                WaterMeter = new WaterMeter();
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

            Parents.DataSource = new[] { new { Name = string.Empty, Id = Guid.Empty } }
                .Concat(Core.GetWaterMeters(buildingId, true).Where(w => w.WaterMeterId != (WaterMeter?.WaterMeterId ?? Guid.Empty))
                .Select(s => new { Name = s.WaterMeterName, Id = s.WaterMeterId })).ToList();
        }

        private void ClearControls()
        {
            WaterMeterName.Text = string.Empty;
            if (Buildings.Items.Count > 0)
                Buildings.SelectedIndex = 0;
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
        /// Checks the inputs and copies them onto WaterMeter. Returns false after a refused input.
        /// </summary>
        private bool Registration()
        {
            if (string.IsNullOrWhiteSpace(WaterMeterName.Text))
            {
                ShowValidateMessage(WaterMeterName);
                return false;
            }

            if (Buildings.SelectedValue == null)
            {
                ShowValidateMessage(Buildings);
                return false;
            }

            WaterMeter.WaterMeterName = WaterMeterName.Text.Trim();
            WaterMeter.BuildingId = (Guid)Buildings.SelectedValue;
            WaterMeter.ParentId = (Guid)Parents.SelectedValue == Guid.Empty ? null : (Guid?)Parents.SelectedValue;
            WaterMeter.Manufacturer = Manufacturer.Text.Trim();
            WaterMeter.ModelName = ModelName.Text.Trim();
            WaterMeter.Location = InstalledLocation.Text.Trim();
            WaterMeter.ManagementLevel = ManagementLevel.SelectedIndex;
            WaterMeter.CalibrationCycle = CalibrationCycle.Text.Trim();
            WaterMeter.Correction = (double)Correction.Value;
            return true;
        }
    }
}
