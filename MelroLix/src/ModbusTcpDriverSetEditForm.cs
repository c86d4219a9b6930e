/*
 * Edits one Modbus TCP driver set: the connection that the drivers inside it share. The dialog works
 * on a clone, so Cancel leaves the caller's set as it was; OK hands the clone back in DriverSet.
 * Continue hands the set to RaiseContinueEvent and starts the next one as a duplicate with a new id.
 */
using System;
using System.Windows.Forms;
using Renmevik.Drivers;

namespace MelroLix
{
    public partial class ModbusTcpDriverSetEditForm : Form
    {
        public ModbusTcpDriverSet DriverSet { get; set; }
        public delegate void ContinueEventHandler(object sender, ContinueEventArgs e);
        public event ContinueEventHandler RaiseContinueEvent;

        public ModbusTcpDriverSetEditForm(ModbusTcpDriverSet driverSet, bool edit)
        {
            InitializeComponent();

            DriverSet = (ModbusTcpDriverSet)driverSet.Clone();
            Text = edit ? Translation.Edit : Translation.CreateNew;
            OK.Text = edit ? Translation.SaveChanges : Translation.Registration;
            Continue.Visible = !edit;

            DriverSetName.Text = DriverSet.Name;
            DriverSetEnabled.Checked = DriverSet.Enabled;
            IpAddress.Text = DriverSet.IpAddress;
            SetValue(PortNumber, DriverSet.PortNumber);
            SetValue(SendTimeout, DriverSet.SendTimeout);
            SetValue(ReceiveTimeout, DriverSet.ReceiveTimeout);
            SetValue(RequestInterval, DriverSet.RequestInterval);
        }

        private static void SetValue(NumericUpDown control, decimal value)
        {
            control.Value = Math.Max(control.Minimum, Math.Min(control.Maximum, value));
        }

        private void ModbusTcpDriverSetEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Continue and refused inputs leave DialogResult at Retry, which keeps the dialog open.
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
                RaiseContinueEvent?.Invoke(this, new ContinueEventArgs(DriverSet));

                DriverSet = (ModbusTcpDriverSet)DriverSet.Duplicate();
                DriverSetName.Text = string.Empty;
                DriverSetName.Focus();
            }
        }

        private bool Registration()
        {
            if (string.IsNullOrWhiteSpace(DriverSetName.Text) || string.IsNullOrWhiteSpace(IpAddress.Text))
            {
                AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.Retry;
                return false;
            }

            DriverSet.Name = DriverSetName.Text.Trim();
            DriverSet.Enabled = DriverSetEnabled.Checked;
            DriverSet.IpAddress = IpAddress.Text.Trim();
            DriverSet.PortNumber = (int)PortNumber.Value;
            DriverSet.SendTimeout = (int)SendTimeout.Value;
            DriverSet.ReceiveTimeout = (int)ReceiveTimeout.Value;
            DriverSet.RequestInterval = (int)RequestInterval.Value;
            return true;
        }
    }
}
