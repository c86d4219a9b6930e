/*
 * Edits one BACnet/IP driver: the local address and port it binds, its read interval, its socket
 * options and the objects it reads (chosen in BacnetPointEditForm). The dialog works on a clone, so
 * Cancel leaves the caller's driver as it was; OK hands the clone back in Driver.
 */
using System;
using System.Windows.Forms;
using Renmevik.Drivers.Bacnet;

namespace MelroLix
{
    public partial class BacnetIpDriverEditForm : Form
    {
        public BacnetIpDriver Driver { get; set; }

        public BacnetIpDriverEditForm(BacnetIpDriver driver, bool edit)
        {
            InitializeComponent();

            Driver = (BacnetIpDriver)driver.Clone();
            Text = edit ? Translation.Edit : Translation.CreateNew;
            OK.Text = edit ? Translation.SaveChanges : Translation.Registration;

            DriverName.Text = Driver.Name;
            DriverEnabled.Checked = Driver.Enabled;
            IpAddress.Text = Driver.IpAddress;
            PortNumber.Value = Math.Max(PortNumber.Minimum, Math.Min(PortNumber.Maximum, Driver.PortNumber));
            ReadInterval.Value = Math.Max(ReadInterval.Minimum, Math.Min(ReadInterval.Maximum, Driver.ReadInterval));
            UdpExclusiveUseOfSocket.Checked = Driver.UdpExclusiveUseOfSocket;
            DontFragment.Checked = Driver.DontFragment;
            PointCount.Text = Driver.PointCount.ToString();
        }

        private void BacnetIpDriverEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A refused input leaves DialogResult at Retry, which keeps the dialog open.
            if (DialogResult == DialogResult.Retry)
                e.Cancel = true;
        }

        private void EditPoints_Click(object sender, EventArgs e)
        {
            // The device scan needs the typed address and port.
            Driver.IpAddress = IpAddress.Text.Trim();
            Driver.PortNumber = (int)PortNumber.Value;

            using (var form = new BacnetPointEditForm(Driver))
            {
                if (form.ShowDialog() == DialogResult.OK && form.BacnetObjects != null)
                {
                    Driver.BacnetObjects.Clear();
                    foreach (BacnetObject bacnetObject in form.BacnetObjects)
                        Driver.AddToRead(bacnetObject);

                    PointCount.Text = Driver.PointCount.ToString();
                }
            }
        }

        private void OK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(DriverName.Text))
            {
                AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DriverName.Focus();
                DialogResult = DialogResult.Retry;
                return;
            }

            Driver.Name = DriverName.Text.Trim();
            Driver.Enabled = DriverEnabled.Checked;
            Driver.IpAddress = IpAddress.Text.Trim();
            Driver.PortNumber = (int)PortNumber.Value;
            Driver.ReadInterval = (int)ReadInterval.Value;
            Driver.UdpExclusiveUseOfSocket = UdpExclusiveUseOfSocket.Checked;
            Driver.DontFragment = DontFragment.Checked;
        }
    }
}
