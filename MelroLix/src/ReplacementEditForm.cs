/*
 * Records one consumable replacement of a meter in a modal dialog, for a new entry or for the one
 * passed to the constructor. The meter list holds the five meter kinds of the selected building, since
 * ReplacementHistory.MeterId may name any of them. Registration writes the inputs onto ReplacementHistory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class ReplacementEditForm : Form
    {
        /// <summary>
        /// A fresh instance in create mode, or the caller's own instance in edit mode; Registration
        /// copies the inputs onto it and the caller's view model writes it to the database.
        /// </summary>
        public ReplacementHistory ReplacementHistory { get; set; }
        public delegate void ContinueEventHandler(object sender, ContinueEventArgs e);
        /// <summary>
        /// Raised by Continue after a valid registration, carrying the filled entity so the caller can
        /// store it while the dialog stays open for the next one.
        /// </summary>
        public event ContinueEventHandler RaiseContinueEvent;

        public ReplacementEditForm(ReplacementHistory history = null)
        {
            InitializeComponent();
            DataBinding();
            ClearControls();

            // Without a building no BuildingId can be filled, so both save buttons are disabled.
            if (Buildings.Items.Count > 0)
            {
                if (history == null)
                {
                    Text = Translation.CreateNew;
                    OK.Text = Translation.Registration;
                    ReplacementHistory = new ReplacementHistory();
                }
                else
                {
                    Text = Translation.Edit;
                    OK.Text = Translation.SaveChanges;
                    ReplacementHistory = history;
                    // Rebuilt now that the entity is known, so a meter is never offered as its own parent.
                    BindBuildingItems();

                    Meters.SelectedValue = history.MeterId;
                    ReplacementDate.Value = history.ReplacementDate;
                    Remarks.Text = history.Remarks;
                    Manager.Text = history.Manager;
                    // The building is not stored with the entry; it is the meter's own.
                    var meterBuilding = GetMeterBuildingId(history.MeterId);
                    if (meterBuilding != Guid.Empty)
                    {
                        Buildings.SelectedValue = meterBuilding;
                        Meters.SelectedValue = history.MeterId;
                    }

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

        private void ReplacementEditForm_FormClosing(object sender, FormClosingEventArgs e)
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
                RaiseContinueEvent?.Invoke(this, new ContinueEventArgs(ReplacementHistory));

                // The handed-on entity stays with the caller; the next entry gets its own instance.
                ReplacementHistory = new ReplacementHistory();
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

            Meters.DataSource = Core.GetPowerMeters(buildingId, true).Select(s => new { Name = s.PowerMeterName, Id = s.PowerMeterId })
                .Concat(Core.GetGasMeters(buildingId, true).Select(s => new { Name = s.GasMeterName, Id = s.GasMeterId }))
                .Concat(Core.GetCalorimeters(buildingId, true).Select(s => new { Name = s.CalorimeterName, Id = s.CalorimeterId }))
                .Concat(Core.GetAirQualityMeters(buildingId, true).Select(s => new { Name = s.AirQualityMeterName, Id = s.AirQualityMeterId }))
                .Concat(Core.GetWaterMeters(buildingId, true).Select(s => new { Name = s.WaterMeterName, Id = s.WaterMeterId })).ToList();
        }

        private void ClearControls()
        {
            if (Buildings.Items.Count > 0)
                Buildings.SelectedIndex = 0;
            if (Meters.Items.Count > 0)
                Meters.SelectedIndex = 0;
            ReplacementDate.Value = DateTime.Today;
            Remarks.Text = string.Empty;
            Manager.Text = string.Empty;
        }

        private void ShowValidateMessage(Control control)
        {
            AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            control.Focus();
            // Retry keeps the dialog open with the focus on the control at fault.
            DialogResult = DialogResult.Retry;
        }

        /// <summary>
        /// Checks the inputs and copies them onto ReplacementHistory. Returns false after a refused input.
        /// </summary>
        private bool Registration()
        {
            if (Buildings.SelectedValue == null)
            {
                ShowValidateMessage(Buildings);
                return false;
            }

            if (Meters.SelectedValue == null)
            {
                ShowValidateMessage(Meters);
                return false;
            }

            ReplacementHistory.MeterId = (Guid)Meters.SelectedValue;
            ReplacementHistory.ReplacementDate = ReplacementDate.Value.Date;
            ReplacementHistory.Remarks = Remarks.Text.Trim();
            ReplacementHistory.Manager = Manager.Text.Trim();
            return true;
        }

        private static Guid GetMeterBuildingId(Guid meterId)
        {
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                return db.PowerMeter.Where(w => w.PowerMeterId == meterId).Select(s => s.BuildingId).FirstOrDefault() is var id && id != Guid.Empty ? id
                    : db.GasMeter.Where(w => w.GasMeterId == meterId).Select(s => s.BuildingId).FirstOrDefault() is var gasId && gasId != Guid.Empty ? gasId
                    : db.Calorimeter.Where(w => w.CalorimeterId == meterId).Select(s => s.BuildingId).FirstOrDefault() is var calorieId && calorieId != Guid.Empty ? calorieId
                    : db.AirQualityMeter.Where(w => w.AirQualityMeterId == meterId).Select(s => s.BuildingId).FirstOrDefault() is var airId && airId != Guid.Empty ? airId
                    : db.WaterMeter.Where(w => w.WaterMeterId == meterId).Select(s => s.BuildingId).FirstOrDefault();
            }
        }
    }
}
