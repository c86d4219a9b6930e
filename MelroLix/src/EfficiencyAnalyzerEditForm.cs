/*
 * Collects one efficiency analyzer in a modal dialog, for a new analyzer or for the one passed to the
 * constructor: its name, lower limit and the building's meters it compares, power and gas as input and
 * calorimeters as output. The checked meters are handed back in SelectedPowers, SelectedGas and
 * SelectedCalories, which the caller's view model writes as the analyzer's links.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class EfficiencyAnalyzerEditForm : Form
    {
        /// <summary>
        /// A fresh instance in create mode, or the caller's own instance in edit mode; Registration
        /// copies the inputs onto it and the caller's view model writes it to the database.
        /// </summary>
        public EfficiencyAnalyzer EfficiencyAnalyzer { get; set; }
        public List<Guid> SelectedPowers { get; private set; } = new List<Guid>();
        public List<Guid> SelectedGas { get; private set; } = new List<Guid>();
        public List<Guid> SelectedCalories { get; private set; } = new List<Guid>();

        public EfficiencyAnalyzerEditForm(EfficiencyAnalyzer efficiencyAnalyzer = null)
        {
            InitializeComponent();
            DataBinding();
            ClearControls();

            // Without a building no BuildingId can be filled, so both save buttons are disabled.
            if (Buildings.Items.Count > 0)
            {
                if (efficiencyAnalyzer == null)
                {
                    Text = Translation.CreateNew;
                    OK.Text = Translation.Registration;
                    EfficiencyAnalyzer = new EfficiencyAnalyzer();
                }
                else
                {
                    Text = Translation.Edit;
                    OK.Text = Translation.SaveChanges;
                    EfficiencyAnalyzer = efficiencyAnalyzer;
                    // Rebuilt now that the entity is known, so a meter is never offered as its own parent.
                    BindBuildingItems();

                    EfficiencyAnalyzerName.Text = efficiencyAnalyzer.EfficiencyAnalyzerName;
                    Buildings.SelectedValue = efficiencyAnalyzer.BuildingId;
                    LowerLimit.Value = (decimal)(efficiencyAnalyzer.LowerLimit);
                    // The analyzer's present links are checked.
                    var powers = Core.GetEfficiencyByPower(efficiencyAnalyzer.EfficiencyAnalyzerId).Select(s => s.PowerMeterId).ToList();
                    var gases = Core.GetEfficiencyByGas(efficiencyAnalyzer.EfficiencyAnalyzerId).Select(s => s.GasMeterId).ToList();
                    var calories = Core.GetEfficiencyByCalorie(efficiencyAnalyzer.EfficiencyAnalyzerId).Select(s => s.CalorimeterId).ToList();
                    for (int i = 0; i < PowerMeters.Items.Count; i++)
                        PowerMeters.SetItemChecked(i, powers.Contains(((PowerMeter)PowerMeters.Items[i]).PowerMeterId));
                    for (int i = 0; i < GasMeters.Items.Count; i++)
                        GasMeters.SetItemChecked(i, gases.Contains(((GasMeter)GasMeters.Items[i]).GasMeterId));
                    for (int i = 0; i < Calorimeters.Items.Count; i++)
                        Calorimeters.SetItemChecked(i, calories.Contains(((Calorimeter)Calorimeters.Items[i]).CalorimeterId));

                }
            }
            else
            {
                AppMessageBox.Show(Translation.Message21, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                OK.Enabled = false;
            }
        }

        private void EfficiencyAnalyzerEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Failed validation leaves DialogResult at Retry, which keeps the dialog open.
            if (DialogResult == DialogResult.Retry)
                e.Cancel = true;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            Registration();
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

            PowerMeters.DataSource = Core.GetPowerMeters(buildingId, true);
            PowerMeters.DisplayMember = "PowerMeterName";
            GasMeters.DataSource = Core.GetGasMeters(buildingId, true);
            GasMeters.DisplayMember = "GasMeterName";
            Calorimeters.DataSource = Core.GetCalorimeters(buildingId, true);
            Calorimeters.DisplayMember = "CalorimeterName";
        }

        private void ClearControls()
        {
            EfficiencyAnalyzerName.Text = string.Empty;
            if (Buildings.Items.Count > 0)
                Buildings.SelectedIndex = 0;
            LowerLimit.Value = 0;
        }

        private void ShowValidateMessage(Control control)
        {
            AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            control.Focus();
            // Retry keeps the dialog open with the focus on the control at fault.
            DialogResult = DialogResult.Retry;
        }

        /// <summary>
        /// Checks the inputs and copies them onto EfficiencyAnalyzer. Returns false after a refused input.
        /// </summary>
        private bool Registration()
        {
            if (string.IsNullOrWhiteSpace(EfficiencyAnalyzerName.Text))
            {
                ShowValidateMessage(EfficiencyAnalyzerName);
                return false;
            }

            if (Buildings.SelectedValue == null)
            {
                ShowValidateMessage(Buildings);
                return false;
            }

            EfficiencyAnalyzer.EfficiencyAnalyzerName = EfficiencyAnalyzerName.Text.Trim();
            EfficiencyAnalyzer.BuildingId = (Guid)Buildings.SelectedValue;
            EfficiencyAnalyzer.LowerLimit = (int)LowerLimit.Value;
            SelectedPowers = PowerMeters.CheckedItems.Cast<PowerMeter>().Select(s => s.PowerMeterId).ToList();
            SelectedGas = GasMeters.CheckedItems.Cast<GasMeter>().Select(s => s.GasMeterId).ToList();
            SelectedCalories = Calorimeters.CheckedItems.Cast<Calorimeter>().Select(s => s.CalorimeterId).ToList();
            return true;
        }
    }
}
