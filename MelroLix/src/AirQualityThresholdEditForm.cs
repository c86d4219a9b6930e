/*
 * Collects one air-quality meter's yearly limits in a modal dialog, for a new threshold or for the one
 * passed to the constructor. A threshold is keyed by meter and year, so those stay fixed when editing.
 * New entries start from the standard limits in the settings. Registration writes the inputs onto Threshold.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class AirQualityThresholdEditForm : Form
    {
        /// <summary>
        /// A fresh instance in create mode, or the caller's own instance in edit mode; Registration
        /// copies the inputs onto it and the caller's view model writes it to the database.
        /// </summary>
        public AirQualityThreshold Threshold { get; set; }
        public delegate void ContinueEventHandler(object sender, ContinueEventArgs e);
        /// <summary>
        /// Raised by Continue after a valid registration, carrying the filled entity so the caller can
        /// store it while the dialog stays open for the next one.
        /// </summary>
        public event ContinueEventHandler RaiseContinueEvent;

        public AirQualityThresholdEditForm(AirQualityThreshold threshold = null)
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
                    Threshold = new AirQualityThreshold();
                }
                else
                {
                    Text = Translation.Edit;
                    OK.Text = Translation.SaveChanges;
                    Threshold = threshold;
                    // Rebuilt now that the entity is known, so a meter is never offered as its own parent.
                    BindBuildingItems();

                    AirQualityMeters.SelectedValue = threshold.AirQualityMeterId;
                    Years.SelectedValue = threshold.TargetYear;
                    TemperatureUpperLimit.Value = (decimal)(threshold.TemperatureUpperLimit ?? 0);
                    TemperatureLowerLimit.Value = (decimal)(threshold.TemperatureLowerLimit ?? 0);
                    HumidityUpperLimit.Value = (decimal)(threshold.HumidityUpperLimit ?? 0);
                    HumidityLowerLimit.Value = (decimal)(threshold.HumidityLowerLimit ?? 0);
                    CarbonDioxideUpperLimit.Value = (decimal)(threshold.CarbonDioxideUpperLimit ?? 0);
                    FineDustGoodLimit.Value = (decimal)(threshold.FineDustGoodLimit ?? 0);
                    FineDustNormalLimit.Value = (decimal)(threshold.FineDustNormalLimit ?? 0);
                    FineDustBadLimit.Value = (decimal)(threshold.FineDustBadLimit ?? 0);
                    UltraFineDustGoodLimit.Value = (decimal)(threshold.UltraFineDustGoodLimit ?? 0);
                    UltraFineDustNormalLimit.Value = (decimal)(threshold.UltraFineDustNormalLimit ?? 0);
                    UltraFineDustBadLimit.Value = (decimal)(threshold.UltraFineDustBadLimit ?? 0);
                    HchoUpperLimit.Value = (decimal)(threshold.HchoUpperLimit ?? 0);
                    TvocUpperLimit.Value = (decimal)(threshold.TvocUpperLimit ?? 0);
                    Buildings.SelectedValue = Core.GetAirQualityMeter(threshold.AirQualityMeterId, false)?.BuildingId ?? Guid.Empty;
                    AirQualityMeters.SelectedValue = threshold.AirQualityMeterId;
                    Buildings.Enabled = false;
                    AirQualityMeters.Enabled = false;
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

        private void AirQualityThresholdEditForm_FormClosing(object sender, FormClosingEventArgs e)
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
                Threshold = new AirQualityThreshold();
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

            AirQualityMeters.DataSource = Core.GetAirQualityMeters(buildingId, true);
        }

        private void ClearControls()
        {
            if (Buildings.Items.Count > 0)
                Buildings.SelectedIndex = 0;
            if (AirQualityMeters.Items.Count > 0)
                AirQualityMeters.SelectedIndex = 0;
            Years.SelectedValue = DateTime.Today.Year;
            TemperatureUpperLimit.Value = 0;
            TemperatureLowerLimit.Value = 0;
            HumidityUpperLimit.Value = 0;
            HumidityLowerLimit.Value = 0;
            CarbonDioxideUpperLimit.Value = 0;
            FineDustGoodLimit.Value = 0;
            FineDustNormalLimit.Value = 0;
            FineDustBadLimit.Value = 0;
            UltraFineDustGoodLimit.Value = 0;
            UltraFineDustNormalLimit.Value = 0;
            UltraFineDustBadLimit.Value = 0;
            HchoUpperLimit.Value = 0;
            TvocUpperLimit.Value = 0;
            // New entries start from the standard limits of the settings.
            var standard = Program.SettingsManager.Settings.ThresholdStandard;
            TemperatureUpperLimit.Value = standard.TemperatureUpperLimit;
            TemperatureLowerLimit.Value = standard.TemperatureLowerLimit;
            HumidityUpperLimit.Value = standard.HumidityUpperLimit;
            HumidityLowerLimit.Value = standard.HumidityLowerLimit;
            CarbonDioxideUpperLimit.Value = standard.CarbonDioxideUpperLimit;
            FineDustGoodLimit.Value = standard.FineDustGoodLimit;
            FineDustNormalLimit.Value = standard.FineDustNormalLimit;
            FineDustBadLimit.Value = standard.FineDustBadLimit;
            UltraFineDustGoodLimit.Value = standard.UltraFineDustGoodLimit;
            UltraFineDustNormalLimit.Value = standard.UltraFineDustNormalLimit;
            UltraFineDustBadLimit.Value = standard.UltraFineDustBadLimit;
            HchoUpperLimit.Value = standard.HchoUpperLimit;
            TvocUpperLimit.Value = standard.TvocUpperLimit;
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

            if (AirQualityMeters.SelectedValue == null)
            {
                ShowValidateMessage(AirQualityMeters);
                return false;
            }

            if (Years.SelectedValue == null)
            {
                ShowValidateMessage(Years);
                return false;
            }

            Threshold.AirQualityMeterId = (Guid)AirQualityMeters.SelectedValue;
            Threshold.TargetYear = (int)Years.SelectedValue;
            Threshold.TemperatureUpperLimit = (int)TemperatureUpperLimit.Value;
            Threshold.TemperatureLowerLimit = (int)TemperatureLowerLimit.Value;
            Threshold.HumidityUpperLimit = (int)HumidityUpperLimit.Value;
            Threshold.HumidityLowerLimit = (int)HumidityLowerLimit.Value;
            Threshold.CarbonDioxideUpperLimit = (int)CarbonDioxideUpperLimit.Value;
            Threshold.FineDustGoodLimit = (int)FineDustGoodLimit.Value;
            Threshold.FineDustNormalLimit = (int)FineDustNormalLimit.Value;
            Threshold.FineDustBadLimit = (int)FineDustBadLimit.Value;
            Threshold.UltraFineDustGoodLimit = (int)UltraFineDustGoodLimit.Value;
            Threshold.UltraFineDustNormalLimit = (int)UltraFineDustNormalLimit.Value;
            Threshold.UltraFineDustBadLimit = (int)UltraFineDustBadLimit.Value;
            Threshold.HchoUpperLimit = (int)HchoUpperLimit.Value;
            Threshold.TvocUpperLimit = (int)TvocUpperLimit.Value;
            return true;
        }
    }
}
