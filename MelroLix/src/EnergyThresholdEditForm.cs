/*
 * Collects one monthly upper limit of energy use in a modal dialog, for a new threshold or for the one
 * passed to the constructor. A threshold is keyed by building, energy, year and month, so those stay
 * fixed when editing. Registration refuses a zero limit and writes the inputs onto Threshold.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class EnergyThresholdEditForm : Form
    {
        /// <summary>
        /// A fresh instance in create mode, or the caller's own instance in edit mode; Registration
        /// copies the inputs onto it and the caller's view model writes it to the database.
        /// </summary>
        public EnergyThreshold Threshold { get; set; }
        public delegate void ContinueEventHandler(object sender, ContinueEventArgs e);
        /// <summary>
        /// Raised by Continue after a valid registration, carrying the filled entity so the caller can
        /// store it while the dialog stays open for the next one.
        /// </summary>
        public event ContinueEventHandler RaiseContinueEvent;

        public EnergyThresholdEditForm(EnergyThreshold threshold = null)
        {
            InitializeComponent();
            DataBinding();
            ClearControls();

            // Without a building no BuildingId can be filled, so both save buttons are disabled.
            if (Buildings.Items.Count > 0)
            {
                if (threshold == null)
                {
                    Text = Translation.CreateNew;
                    OK.Text = Translation.Registration;
                    Threshold = new EnergyThreshold();
                }
                else
                {
                    Text = Translation.Edit;
                    OK.Text = Translation.SaveChanges;
                    Threshold = threshold;

                    Buildings.SelectedValue = threshold.BuildingId;
                    Energies.SelectedValue = threshold.EnergySourceId;
                    Years.SelectedValue = threshold.TargetYear;
                    Months.SelectedValue = threshold.TargetMonth;
                    UpperLimit.Value = (decimal)(threshold.UpperLimit);
                    Buildings.Enabled = false;
                    Energies.Enabled = false;
                    Years.Enabled = false;
                    Months.Enabled = false;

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

        private void EnergyThresholdEditForm_FormClosing(object sender, FormClosingEventArgs e)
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
                RaiseContinueEvent?.Invoke(this, new ContinueEventArgs(Threshold));

                // The handed-on entity stays with the caller; the next entry gets its own instance.
                Threshold = new EnergyThreshold();
                ClearControls();
            }
        }

        private void DataBinding()
        {
            // Years run from the configured base year to 100 years later, as in the other plan dialogs.
            var years = new List<CustomValue>();
            for (int year = Program.SettingsManager.Settings.BaseYear; year <= Program.SettingsManager.Settings.BaseYear + 100; year++)
                years.Add(new CustomValue { Name = Helper.YearToString(year), Value = year });
            Years.DataSource = years;
            var months = new List<CustomValue>();
            for (int month = 1; month <= 12; month++)
                months.Add(new CustomValue { Name = month.ToString(), Value = month });
            Months.DataSource = months;
            // Lists are loaded before the context is disposed; index 0 is the default in ClearControls.
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                Energies.DataSource = db.EnergySource.Where(w => w.EnergySourceId <= (int)Energy.DistrictHeatingAndCooling).OrderBy(o => o.EnergySourceId).ToList();
                Buildings.DataSource = db.Building.OrderBy(o => o.CreateTime).ToList();
            }
        }

        private void ClearControls()
        {
            if (Buildings.Items.Count > 0)
                Buildings.SelectedIndex = 0;
            if (Energies.Items.Count > 0)
                Energies.SelectedIndex = 0;
            Years.SelectedValue = DateTime.Today.Year;
            Months.SelectedValue = DateTime.Today.Month;
            UpperLimit.Value = 0;
        }

        private void ShowValidateMessage(Control control)
        {
            AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            control.Focus();
            // Retry keeps the dialog open with the focus on the control at fault.
            DialogResult = DialogResult.Retry;
        }

        /// <summary>
        /// Checks the inputs and copies them onto Threshold. Returns false after a refused input.
        /// </summary>
        private bool Registration()
        {
            if (Buildings.SelectedValue == null)
            {
                ShowValidateMessage(Buildings);
                return false;
            }

            if (Energies.SelectedValue == null)
            {
                ShowValidateMessage(Energies);
                return false;
            }

            if (Years.SelectedValue == null)
            {
                ShowValidateMessage(Years);
                return false;
            }

            if (Months.SelectedValue == null)
            {
                ShowValidateMessage(Months);
                return false;
            }

            if (UpperLimit.Value == decimal.Zero)
            {
                ShowValidateMessage(UpperLimit);
                return false;
            }

            Threshold.BuildingId = (Guid)Buildings.SelectedValue;
            Threshold.EnergySourceId = (int)Energies.SelectedValue;
            Threshold.TargetYear = (int)Years.SelectedValue;
            Threshold.TargetMonth = (int)Months.SelectedValue;
            Threshold.UpperLimit = (double)UpperLimit.Value;
            return true;
        }
    }
}
