/*
 * Collects one calorimeter's yearly district-heating rates in a modal dialog, for a new price or for the
 * one passed to the constructor. A price is keyed by calorimeter and year, so those stay fixed when
 * editing. Registration writes the inputs onto DistrictHeatingPrice; the caller's view model stores it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class DistrictHeatingPriceEditForm : Form
    {
        /// <summary>
        /// A fresh instance in create mode, or the caller's own instance in edit mode; Registration
        /// copies the inputs onto it and the caller's view model writes it to the database.
        /// </summary>
        public DistrictHeatingPrice DistrictHeatingPrice { get; set; }
        public delegate void ContinueEventHandler(object sender, ContinueEventArgs e);
        /// <summary>
        /// Raised by Continue after a valid registration, carrying the filled entity so the caller can
        /// store it while the dialog stays open for the next one.
        /// </summary>
        public event ContinueEventHandler RaiseContinueEvent;

        public DistrictHeatingPriceEditForm(DistrictHeatingPrice price = null)
        {
            InitializeComponent();
            DataBinding();
            ClearControls();

            // Without a building no BuildingId can be filled, so both save buttons are disabled.
            if (Buildings.Items.Count > 0)
            {
                if (price == null)
                {
                    Text = Translation.CreateNew;
                    OK.Text = Translation.Registration;
                    DistrictHeatingPrice = new DistrictHeatingPrice();
                }
                else
                {
                    Text = Translation.Edit;
                    OK.Text = Translation.SaveChanges;
                    DistrictHeatingPrice = price;
                    // Rebuilt now that the entity is known, so a meter is never offered as its own parent.
                    BindBuildingItems();

                    Calorimeters.SelectedValue = price.CalorimeterId;
                    Years.SelectedValue = price.BillingYear;
                    SummerRate.Value = (decimal)(price.SummerRate);
                    OtherRate.Value = (decimal)(price.OtherRate);
                    Buildings.SelectedValue = Core.GetCalorimeter(price.CalorimeterId)?.BuildingId ?? Guid.Empty;
                    Calorimeters.SelectedValue = price.CalorimeterId;
                    Buildings.Enabled = false;
                    Calorimeters.Enabled = false;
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

        private void DistrictHeatingPriceEditForm_FormClosing(object sender, FormClosingEventArgs e)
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
                RaiseContinueEvent?.Invoke(this, new ContinueEventArgs(DistrictHeatingPrice));

                // The handed-on entity stays with the caller; the next entry gets its own instance.
                DistrictHeatingPrice = new DistrictHeatingPrice();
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

            Calorimeters.DataSource = Core.GetCalorimeters(buildingId, true);
        }

        private void ClearControls()
        {
            if (Buildings.Items.Count > 0)
                Buildings.SelectedIndex = 0;
            if (Calorimeters.Items.Count > 0)
                Calorimeters.SelectedIndex = 0;
            Years.SelectedValue = DateTime.Today.Year;
            SummerRate.Value = 0;
            OtherRate.Value = 0;
        }

        private void ShowValidateMessage(Control control)
        {
            AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            control.Focus();
            // Retry keeps the dialog open with the focus on the control at fault.
            DialogResult = DialogResult.Retry;
        }

        /// <summary>
        /// Checks the inputs and copies them onto DistrictHeatingPrice. Returns false after a refused input.
        /// </summary>
        private bool Registration()
        {
            if (Buildings.SelectedValue == null)
            {
                ShowValidateMessage(Buildings);
                return false;
            }

            if (Calorimeters.SelectedValue == null)
            {
                ShowValidateMessage(Calorimeters);
                return false;
            }

            if (Years.SelectedValue == null)
            {
                ShowValidateMessage(Years);
                return false;
            }

            DistrictHeatingPrice.CalorimeterId = (Guid)Calorimeters.SelectedValue;
            DistrictHeatingPrice.BillingYear = (int)Years.SelectedValue;
            DistrictHeatingPrice.SummerRate = (double)SummerRate.Value;
            DistrictHeatingPrice.OtherRate = (double)OtherRate.Value;
            return true;
        }
    }
}
