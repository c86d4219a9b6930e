/*
 * Collects one daily energy-reduction target in a modal dialog, for a new plan or for the one passed to
 * the constructor. A plan is keyed by building, energy and date, so those stay fixed when editing.
 * Registration refuses a zero target and writes the inputs onto Plan; the caller's view model stores it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class DailyPlanEditForm : Form
    {
        /// <summary>
        /// A fresh instance in create mode, or the caller's own instance in edit mode; Registration
        /// copies the inputs onto it and the caller's view model writes it to the database.
        /// </summary>
        public DailyPlan Plan { get; set; }
        public delegate void ContinueEventHandler(object sender, ContinueEventArgs e);
        /// <summary>
        /// Raised by Continue after a valid registration, carrying the filled entity so the caller can
        /// store it while the dialog stays open for the next one.
        /// </summary>
        public event ContinueEventHandler RaiseContinueEvent;

        public DailyPlanEditForm(DailyPlan plan = null)
        {
            InitializeComponent();
            DataBinding();
            ClearControls();

            // Without a building no BuildingId can be filled, so both save buttons are disabled.
            if (Buildings.Items.Count > 0)
            {
                if (plan == null)
                {
                    Text = Translation.CreateNew;
                    OK.Text = Translation.Registration;
                    Plan = new DailyPlan();
                }
                else
                {
                    Text = Translation.Edit;
                    OK.Text = Translation.SaveChanges;
                    Plan = plan;

                    Buildings.SelectedValue = plan.BuildingId;
                    Energies.SelectedValue = plan.EnergySourceId;
                    TargetDate.Value = plan.TargetDate;
                    ReductionTarget.Value = (decimal)(plan.ReductionTarget);
                    Buildings.Enabled = false;
                    Energies.Enabled = false;
                    TargetDate.Enabled = false;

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

        private void DailyPlanEditForm_FormClosing(object sender, FormClosingEventArgs e)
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
                RaiseContinueEvent?.Invoke(this, new ContinueEventArgs(Plan));

                // The handed-on entity stays with the caller; the next entry gets its own instance.
                Plan = new DailyPlan();
                ClearControls();
            }
        }

        private void DataBinding()
        {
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
            TargetDate.Value = DateTime.Today;
            ReductionTarget.Value = 0;
        }

        private void ShowValidateMessage(Control control)
        {
            AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            control.Focus();
            // Retry keeps the dialog open with the focus on the control at fault.
            DialogResult = DialogResult.Retry;
        }

        /// <summary>
        /// Checks the inputs and copies them onto Plan. Returns false after a refused input.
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

            if (ReductionTarget.Value == decimal.Zero)
            {
                ShowValidateMessage(ReductionTarget);
                return false;
            }

            Plan.BuildingId = (Guid)Buildings.SelectedValue;
            Plan.EnergySourceId = (int)Energies.SelectedValue;
            Plan.TargetDate = TargetDate.Value.Date;
            Plan.ReductionTarget = (int)ReductionTarget.Value;
            return true;
        }
    }
}
