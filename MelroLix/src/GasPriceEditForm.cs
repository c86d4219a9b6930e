/*
 * Collects one gas meter's yearly rates in a modal dialog, for a new price or for the one passed to the
 * constructor. A price is keyed by meter and year, so those stay fixed when editing. Registration writes
 * the inputs onto GasPrice; the caller's view model stores it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class GasPriceEditForm : Form
    {
        /// <summary>
        /// A fresh instance in create mode, or the caller's own instance in edit mode; Registration
        /// copies the inputs onto it and the caller's view model writes it to the database.
        /// </summary>
        public GasPrice GasPrice { get; set; }
        public delegate void ContinueEventHandler(object sender, ContinueEventArgs e);
        /// <summary>
        /// Raised by Continue after a valid registration, carrying the filled entity so the caller can
        /// store it while the dialog stays open for the next one.
        /// </summary>
        public event ContinueEventHandler RaiseContinueEvent;

        public GasPriceEditForm(GasPrice gasPrice = null)
        {
            InitializeComponent();
            DataBinding();
            ClearControls();

            // Without a building no BuildingId can be filled, so both save buttons are disabled.
            if (Buildings.Items.Count > 0)
            {
                if (gasPrice == null)
                {
                    Text = Translation.CreateNew;
                    OK.Text = Translation.Registration;
                    GasPrice = new GasPrice();
                }
                else
                {
                    Text = Translation.Edit;
                    OK.Text = Translation.SaveChanges;
                    GasPrice = gasPrice;
                    // Rebuilt now that the entity is known, so a meter is never offered as its own parent.
                    BindBuildingItems();

                    GasMeters.SelectedValue = gasPrice.GasMeterId;
                    Years.SelectedValue = gasPrice.BillingYear;
                    VolumeCorrectionFactor.Value = (decimal)(gasPrice.VolumeCorrectionFactor);
                    SummerRate.Value = (decimal)(gasPrice.SummerRate ?? 0);
                    OtherRate.Value = (decimal)(gasPrice.OtherRate ?? 0);
                    WinterRate.Value = (decimal)(gasPrice.WinterRate ?? 0);
                    BatchRate.Value = (decimal)(gasPrice.BatchRate ?? 0);
                    Buildings.SelectedValue = Core.GetGasMeter(gasPrice.GasMeterId)?.BuildingId ?? Guid.Empty;
                    GasMeters.SelectedValue = gasPrice.GasMeterId;
                    Buildings.Enabled = false;
                    GasMeters.Enabled = false;
                    Years.Enabled = false;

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

        private void GasPriceEditForm_FormClosing(object sender, FormClosingEventArgs e)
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
                RaiseContinueEvent?.Invoke(this, new ContinueEventArgs(GasPrice));

                // The handed-on entity stays with the caller; the next entry gets its own instance.
                GasPrice = new GasPrice();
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

            GasMeters.DataSource = Core.GetGasMeters(buildingId, true);
        }

        private void ClearControls()
        {
            if (Buildings.Items.Count > 0)
                Buildings.SelectedIndex = 0;
            if (GasMeters.Items.Count > 0)
                GasMeters.SelectedIndex = 0;
            Years.SelectedValue = DateTime.Today.Year;
            VolumeCorrectionFactor.Value = 1;
            SummerRate.Value = 0;
            OtherRate.Value = 0;
            WinterRate.Value = 0;
            BatchRate.Value = 0;
        }

        private void ShowValidateMessage(Control control)
        {
            AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            control.Focus();
            // Retry keeps the dialog open with the focus on the control at fault.
            DialogResult = DialogResult.Retry;
        }

        /// <summary>
        /// Checks the inputs and copies them onto GasPrice. Returns false after a refused input.
        /// </summary>
        private bool Registration()
        {
            if (Buildings.SelectedValue == null)
            {
                ShowValidateMessage(Buildings);
                return false;
            }

            if (GasMeters.SelectedValue == null)
            {
                ShowValidateMessage(GasMeters);
                return false;
            }

            if (Years.SelectedValue == null)
            {
                ShowValidateMessage(Years);
                return false;
            }

            GasPrice.GasMeterId = (Guid)GasMeters.SelectedValue;
            GasPrice.BillingYear = (int)Years.SelectedValue;
            GasPrice.VolumeCorrectionFactor = (double)VolumeCorrectionFactor.Value;
            GasPrice.SummerRate = (double)SummerRate.Value;
            GasPrice.OtherRate = (double)OtherRate.Value;
            GasPrice.WinterRate = (double)WinterRate.Value;
            GasPrice.BatchRate = (double)BatchRate.Value;
            return true;
        }
    }
}
