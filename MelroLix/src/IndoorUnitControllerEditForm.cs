/*
 * Collects one air-conditioner controller's connection properties in a modal dialog, for a new
 * controller or for the one passed to the constructor. Registration checks the name and address and
 * writes the inputs back onto Controller; the caller's view model stores it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class IndoorUnitControllerEditForm : Form
    {
        /// <summary>
        /// A fresh instance in create mode, or the caller's own instance in edit mode; Registration
        /// copies the inputs onto it and the caller's view model writes it to the database.
        /// </summary>
        public IndoorUnitController Controller { get; set; }

        public IndoorUnitControllerEditForm(IndoorUnitController controller = null)
        {
            InitializeComponent();
            DataBinding();
            ClearControls();

            // Without a building no BuildingId can be filled, so both save buttons are disabled.
            if (Buildings.Items.Count > 0)
            {
                if (controller == null)
                {
                    Text = Translation.CreateNew;
                    OK.Text = Translation.Registration;
                    Controller = new IndoorUnitController();
                }
                else
                {
                    Text = Translation.Edit;
                    OK.Text = Translation.SaveChanges;
                    Controller = controller;

                    IndoorUnitControllerName.Text = controller.IndoorUnitControllerName;
                    Buildings.SelectedValue = controller.BuildingId;
                    Manufacturer.Text = controller.Manufacturer;
                    IpAddress.Text = controller.IpAddress;
                    PortNumber.Value = (decimal)(controller.PortNumber);
                    SendTimeout.Value = (decimal)(controller.SendTimeout);
                    ReceiveTimeout.Value = (decimal)(controller.ReceiveTimeout);
                    RequestInterval.Value = (decimal)(controller.RequestInterval);
                    SlaveId.Value = (decimal)(controller.SlaveId ?? 0);

                }
            }
            else
            {
                AppMessageBox.Show(Translation.Message21, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                OK.Enabled = false;
            }
        }

        private void IndoorUnitControllerEditForm_FormClosing(object sender, FormClosingEventArgs e)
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
            IndoorUnitControllerName.Text = string.Empty;
            if (Buildings.Items.Count > 0)
                Buildings.SelectedIndex = 0;
            Manufacturer.Text = string.Empty;
            IpAddress.Text = string.Empty;
            PortNumber.Value = 0;
            SendTimeout.Value = 1000;
            ReceiveTimeout.Value = 1000;
            RequestInterval.Value = 1000;
            SlaveId.Value = 0;
        }

        private void ShowValidateMessage(Control control)
        {
            AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            control.Focus();
            // Retry keeps the dialog open with the focus on the control at fault.
            DialogResult = DialogResult.Retry;
        }

        /// <summary>
        /// Checks the inputs and copies them onto Controller. Returns false after a refused input.
        /// </summary>
        private bool Registration()
        {
            if (string.IsNullOrWhiteSpace(IndoorUnitControllerName.Text))
            {
                ShowValidateMessage(IndoorUnitControllerName);
                return false;
            }

            if (Buildings.SelectedValue == null)
            {
                ShowValidateMessage(Buildings);
                return false;
            }

            if (string.IsNullOrWhiteSpace(IpAddress.Text))
            {
                ShowValidateMessage(IpAddress);
                return false;
            }

            Controller.IndoorUnitControllerName = IndoorUnitControllerName.Text.Trim();
            Controller.BuildingId = (Guid)Buildings.SelectedValue;
            Controller.Manufacturer = Manufacturer.Text.Trim();
            Controller.IpAddress = IpAddress.Text.Trim();
            Controller.PortNumber = (int)PortNumber.Value;
            Controller.SendTimeout = (int)SendTimeout.Value;
            Controller.ReceiveTimeout = (int)ReceiveTimeout.Value;
            Controller.RequestInterval = (int)RequestInterval.Value;
            Controller.SlaveId = (int)SlaveId.Value;
            return true;
        }
    }
}
