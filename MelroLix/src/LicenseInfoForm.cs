/*
 * Shows the licence the program runs under, as LicenseChecker found it: its id, the network address
 * it is bound to, the system type and its dates. Without a valid licence the fields stay empty. The
 * button beside the address shows this machine's Ethernet adapters (MacAddressForm).
 */
using System;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class LicenseInfoForm : Form
    {
        public LicenseInfoForm()
        {
            InitializeComponent();

            var info = Program.LicenseChecker?.LicenseInfo;
            if (info != null)
            {
                LicenseId.Text = info.LicenseId;
                PhysicalAddress.Text = info.PhysicalAddress;
                SystemType.Text = info.SystemType.ToString();
                IssuedDate.Text = info.IssuedDate.ToString("yyyy-MM-dd");
                StartDate.Text = info.StartDate.ToString("yyyy-MM-dd");
            }

            Validated.Checked = Program.LicenseChecker?.Validated ?? false;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void MacAddresses_Click(object sender, EventArgs e)
        {
            using (var form = new MacAddressForm())
                form.ShowDialog(this);
        }
    }
}
