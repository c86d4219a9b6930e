/*
 * Collects one calorimeter's properties in a modal dialog, for a new meter or for the one passed to the
 * constructor. A virtual calorimeter has no device: the caller links it to a fixed DecimalValue holding
 * VirtualCalorimeterValue (CalorimeterForm.ApplyVirtualCalorimeter). OriginalVirtualCalorimeter tells
 * whether the meter was virtual when the dialog opened, read from the settings' data connections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class CalorimeterEditForm : Form
    {
        /// <summary>
        /// A fresh instance in create mode, or the caller's own instance in edit mode; Registration
        /// copies the inputs onto it and the caller's view model writes it to the database.
        /// </summary>
        public Calorimeter Calorimeter { get; set; }
        /// <summary>
        /// True when the meter is to be fed by a fixed value instead of a device.
        /// </summary>
        public bool IsVirtualCalorimeter { get; private set; }
        /// <summary>
        /// True when the edited meter was already virtual, so the caller can remove its value when
        /// the meter is switched back to a device.
        /// </summary>
        public bool OriginalVirtualCalorimeter { get; private set; }
        public double VirtualCalorimeterValue { get; private set; }
        public delegate void ContinueEventHandler(object sender, ContinueEventArgs e);
        /// <summary>
        /// Raised by Continue after a valid registration, carrying the filled entity so the caller can
        /// store it while the dialog stays open for the next one.
        /// </summary>
        public event ContinueEventHandler RaiseContinueEvent;

        public CalorimeterEditForm(Calorimeter calorimeter = null)
        {
            InitializeComponent();
            DataBinding();
            ClearControls();

            // Without a building no BuildingId can be filled, so both save buttons are disabled.
            if (Buildings.Items.Count > 0)
            {
                if (calorimeter == null)
                {
                    Text = Translation.CreateNew;
                    OK.Text = Translation.Registration;
                    Calorimeter = new Calorimeter();
                }
                else
                {
                    Text = Translation.Edit;
                    OK.Text = Translation.SaveChanges;
                    Calorimeter = calorimeter;

                    CalorimeterName.Text = calorimeter.CalorimeterName;
                    Buildings.SelectedValue = calorimeter.BuildingId;
                    DistrictHeatingUse.Checked = calorimeter.DistrictHeatingUse;
                    DistrictHeatingRatePlans.SelectedValue = calorimeter.DistrictHeatingRatePlanId ?? 0;
                    Manufacturer.Text = calorimeter.Manufacturer;
                    ModelName.Text = calorimeter.ModelName;
                    InstalledLocation.Text = calorimeter.Location;
                    ManagementLevel.SelectedIndex = calorimeter.ManagementLevel;
                    CalibrationCycle.Text = calorimeter.CalibrationCycle;
                    // A meter is virtual while a data connection leads from it to a DecimalValue.
                    var virtualValue = GetVirtualValue(calorimeter.CalorimeterId);
                    OriginalVirtualCalorimeter = virtualValue != null;
                    VirtualCalorimeter.Checked = OriginalVirtualCalorimeter;
                    VirtualValue.Value = (decimal)(virtualValue?.Value ?? 0);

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

        private void CalorimeterEditForm_FormClosing(object sender, FormClosingEventArgs e)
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
                RaiseContinueEvent?.Invoke(this, new ContinueEventArgs(Calorimeter));

                // The handed-on entity stays with the caller; the next entry gets its own instance.
                Calorimeter = new Calorimeter();
                ClearControls();
            }
        }

        private void DataBinding()
        {
            // Lists are loaded before the context is disposed; index 0 is the default in ClearControls.
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                Buildings.DataSource = db.Building.OrderBy(o => o.CreateTime).ToList();
                // Id 0 stands for no rate plan, as Registration reads it.
                DistrictHeatingRatePlans.DataSource = new[] { new { Name = string.Empty, Id = 0 } }
                    .Concat(db.DistrictHeatingRatePlan.OrderBy(o => o.DistrictHeatingRatePlanId).ToList().Select(s => new { Name = s.DistrictHeatingRatePlanName, Id = s.DistrictHeatingRatePlanId })).ToList();
            }
        }

        private void ClearControls()
        {
            CalorimeterName.Text = string.Empty;
            if (Buildings.Items.Count > 0)
                Buildings.SelectedIndex = 0;
            DistrictHeatingUse.Checked = false;
            if (DistrictHeatingRatePlans.Items.Count > 0)
                DistrictHeatingRatePlans.SelectedIndex = 0;
            Manufacturer.Text = string.Empty;
            ModelName.Text = string.Empty;
            InstalledLocation.Text = string.Empty;
            ManagementLevel.SelectedIndex = 3;
            CalibrationCycle.Text = string.Empty;
            VirtualCalorimeter.Checked = false;
            VirtualValue.Value = 0;
        }

        private void ShowValidateMessage(Control control)
        {
            AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            control.Focus();
            // Retry keeps the dialog open with the focus on the control at fault.
            DialogResult = DialogResult.Retry;
        }

        /// <summary>
        /// Checks the inputs and copies them onto Calorimeter. Returns false after a refused input.
        /// </summary>
        private bool Registration()
        {
            if (string.IsNullOrWhiteSpace(CalorimeterName.Text))
            {
                ShowValidateMessage(CalorimeterName);
                return false;
            }

            if (Buildings.SelectedValue == null)
            {
                ShowValidateMessage(Buildings);
                return false;
            }

            Calorimeter.CalorimeterName = CalorimeterName.Text.Trim();
            Calorimeter.BuildingId = (Guid)Buildings.SelectedValue;
            Calorimeter.DistrictHeatingUse = DistrictHeatingUse.Checked;
            Calorimeter.DistrictHeatingRatePlanId = (int)DistrictHeatingRatePlans.SelectedValue == 0 ? null : (int?)DistrictHeatingRatePlans.SelectedValue;
            Calorimeter.Manufacturer = Manufacturer.Text.Trim();
            Calorimeter.ModelName = ModelName.Text.Trim();
            Calorimeter.Location = InstalledLocation.Text.Trim();
            Calorimeter.ManagementLevel = ManagementLevel.SelectedIndex;
            Calorimeter.CalibrationCycle = CalibrationCycle.Text.Trim();
            IsVirtualCalorimeter = VirtualCalorimeter.Checked;
            VirtualCalorimeterValue = (double)VirtualValue.Value;
            return true;
        }

        private DecimalValue GetVirtualValue(Guid calorimeterId)
        {
            foreach (DataConnection dataConnection in Program.SettingsManager.Settings.DataConnections)
            {
                if (dataConnection != null && dataConnection.Validate() && dataConnection.Input.Owner == calorimeterId
                    && dataConnection.Output is DecimalValueNodePoint nodePoint)
                    return Program.SettingsManager.GetDecimalValue(nodePoint.Owner);
            }

            return null;
        }
    }
}
