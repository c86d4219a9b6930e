/*
 * Collects one building's cooling-season months in a modal dialog, for a new setting or for the one
 * passed to the constructor. Each checked month counts as a cooling month. A setting belongs to one
 * building, so the building stays fixed when editing. Registration writes the inputs onto CoolingSetting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class CoolingSettingEditForm : Form
    {
        /// <summary>
        /// A fresh instance in create mode, or the caller's own instance in edit mode; Registration
        /// copies the inputs onto it and the caller's view model writes it to the database.
        /// </summary>
        public CoolingSetting CoolingSetting { get; set; }

        public CoolingSettingEditForm(CoolingSetting coolingSetting = null)
        {
            InitializeComponent();
            DataBinding();
            ClearControls();

            // Without a building no BuildingId can be filled, so both save buttons are disabled.
            if (Buildings.Items.Count > 0)
            {
                if (coolingSetting == null)
                {
                    Text = Translation.CreateNew;
                    OK.Text = Translation.Registration;
                    CoolingSetting = new CoolingSetting();
                }
                else
                {
                    Text = Translation.Edit;
                    OK.Text = Translation.SaveChanges;
                    CoolingSetting = coolingSetting;

                    Buildings.SelectedValue = coolingSetting.BuildingId;
                    January.Checked = coolingSetting.January;
                    February.Checked = coolingSetting.February;
                    March.Checked = coolingSetting.March;
                    April.Checked = coolingSetting.April;
                    May.Checked = coolingSetting.May;
                    June.Checked = coolingSetting.June;
                    July.Checked = coolingSetting.July;
                    August.Checked = coolingSetting.August;
                    September.Checked = coolingSetting.September;
                    October.Checked = coolingSetting.October;
                    November.Checked = coolingSetting.November;
                    December.Checked = coolingSetting.December;
                    Buildings.Enabled = false;

                }
            }
            else
            {
                AppMessageBox.Show(Translation.Message21, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                OK.Enabled = false;
            }
        }

        private void CoolingSettingEditForm_FormClosing(object sender, FormClosingEventArgs e)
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

        private void ClearControls()
        {
            if (Buildings.Items.Count > 0)
                Buildings.SelectedIndex = 0;
            January.Checked = false;
            February.Checked = false;
            March.Checked = false;
            April.Checked = false;
            May.Checked = false;
            June.Checked = false;
            July.Checked = false;
            August.Checked = false;
            September.Checked = false;
            October.Checked = false;
            November.Checked = false;
            December.Checked = false;
        }

        private void ShowValidateMessage(Control control)
        {
            AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            control.Focus();
            // Retry keeps the dialog open with the focus on the control at fault.
            DialogResult = DialogResult.Retry;
        }

        /// <summary>
        /// Checks the inputs and copies them onto CoolingSetting. Returns false after a refused input.
        /// </summary>
        private bool Registration()
        {
            if (Buildings.SelectedValue == null)
            {
                ShowValidateMessage(Buildings);
                return false;
            }

            CoolingSetting.BuildingId = (Guid)Buildings.SelectedValue;
            CoolingSetting.January = January.Checked;
            CoolingSetting.February = February.Checked;
            CoolingSetting.March = March.Checked;
            CoolingSetting.April = April.Checked;
            CoolingSetting.May = May.Checked;
            CoolingSetting.June = June.Checked;
            CoolingSetting.July = July.Checked;
            CoolingSetting.August = August.Checked;
            CoolingSetting.September = September.Checked;
            CoolingSetting.October = October.Checked;
            CoolingSetting.November = November.Checked;
            CoolingSetting.December = December.Checked;
            return true;
        }
    }
}
