/*
 * Edits one Modbus TCP driver of the field-device tree, new (a preset from the Add menu) or existing.
 * The dialog works on a clone, so Cancel leaves the caller's driver as it was; OK hands the clone back
 * in Driver. A driver inside a driver set talks through the set's connection, so the set's address and
 * timings are shown but not edited. A custom driver also edits its register list (ModbusPointsEditForm).
 * Continue hands the driver to RaiseContinueEvent and starts the next one as a duplicate with a new id.
 */
using System;
using System.Windows.Forms;
using Renmevik.Drivers;

namespace MelroLix
{
    public partial class ModbusTcpDriverEditForm : Form
    {
        public ModbusTcpDriver Driver { get; set; }
        public delegate void ContinueEventHandler(object sender, ContinueEventArgs e);
        public event ContinueEventHandler RaiseContinueEvent;

        public ModbusTcpDriverEditForm(ModbusTcpDriver driver, ModbusTcpDriverSet driverSet, bool edit, bool custom)
        {
            InitializeComponent();

            Driver = (ModbusTcpDriver)driver.Clone();
            Text = edit ? Translation.Edit : Translation.CreateNew;
            OK.Text = edit ? Translation.SaveChanges : Translation.Registration;
            Continue.Visible = !edit;
            EditPoints.Visible = custom && Driver is CustomModbus;

            DriverName.Text = Driver.Name;
            DriverEnabled.Checked = Driver.Enabled;
            SetValue(SlaveId, Driver.SlaveId);

            // Inside a set the connection belongs to the set.
            bool inSet = driverSet != null;
            IpAddress.Text = inSet ? driverSet.IpAddress : Driver.IpAddress;
            SetValue(PortNumber, inSet ? driverSet.PortNumber : Driver.PortNumber);
            SetValue(SendTimeout, inSet ? driverSet.SendTimeout : Driver.SendTimeout);
            SetValue(ReceiveTimeout, inSet ? driverSet.ReceiveTimeout : Driver.ReceiveTimeout);
            SetValue(RequestInterval, inSet ? driverSet.RequestInterval : Driver.RequestInterval);
            IpAddress.Enabled = PortNumber.Enabled = SendTimeout.Enabled = ReceiveTimeout.Enabled = RequestInterval.Enabled = !inSet;
        }

        private static void SetValue(NumericUpDown control, decimal value)
        {
            control.Value = Math.Max(control.Minimum, Math.Min(control.Maximum, value));
        }

        private void ModbusTcpDriverEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Continue and refused inputs leave DialogResult at Retry, which keeps the dialog open.
            if (DialogResult == DialogResult.Retry)
                e.Cancel = true;
        }

        private void EditPoints_Click(object sender, EventArgs e)
        {
            // The points dialog changes the driver's own collection in place on OK.
            using (var form = new ModbusPointsEditForm(((CustomModbus)Driver).Points))
                form.ShowDialog();
        }

        private void OK_Click(object sender, EventArgs e)
        {
            Registration();
        }

        private void Continue_Click(object sender, EventArgs e)
        {
            if (Registration())
            {
                RaiseContinueEvent?.Invoke(this, new ContinueEventArgs(Driver));

                // The next driver starts from the same settings under a new id.
                Driver = (ModbusTcpDriver)Driver.Duplicate();
                DriverName.Text = string.Empty;
                DriverName.Focus();
            }
        }

        private bool Registration()
        {
            if (string.IsNullOrWhiteSpace(DriverName.Text))
            {
                AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DriverName.Focus();
                DialogResult = DialogResult.Retry;
                return false;
            }

            Driver.Name = DriverName.Text.Trim();
            Driver.Enabled = DriverEnabled.Checked;
            Driver.SlaveId = (int)SlaveId.Value;
            if (IpAddress.Enabled)
            {
                Driver.IpAddress = IpAddress.Text.Trim();
                Driver.PortNumber = (int)PortNumber.Value;
                Driver.SendTimeout = (int)SendTimeout.Value;
                Driver.ReceiveTimeout = (int)ReceiveTimeout.Value;
                Driver.RequestInterval = (int)RequestInterval.Value;
            }
            return true;
        }
    }
}
