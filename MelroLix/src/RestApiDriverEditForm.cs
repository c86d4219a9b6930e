/*
 * Edits one REST API driver: the address it requests and how often. The request method and content
 * type belong to the driver kind and are shown only. The dialog works on a clone, so Cancel leaves
 * the caller's driver as it was; OK hands the clone back in Driver.
 */
using System;
using System.Windows.Forms;
using Renmevik.Drivers;

namespace MelroLix
{
    public partial class RestApiDriverEditForm : Form
    {
        public RestApiDriver Driver { get; set; }

        public RestApiDriverEditForm(RestApiDriver driver, bool edit)
        {
            InitializeComponent();

            Driver = (RestApiDriver)driver.Clone();
            Text = edit ? Translation.Edit : Translation.CreateNew;
            OK.Text = edit ? Translation.SaveChanges : Translation.Registration;

            DriverName.Text = Driver.Name;
            DriverEnabled.Checked = Driver.Enabled;
            RequestUri.Text = Driver.RequestUri;
            RequestMethod.Text = Driver.RequestMethod;
            ContentType.Text = Driver.ContentType;
            RequestInterval.Value = Math.Max(RequestInterval.Minimum, Math.Min(RequestInterval.Maximum, Driver.RequestInterval));
        }

        private void RestApiDriverEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A refused input leaves DialogResult at Retry, which keeps the dialog open.
            if (DialogResult == DialogResult.Retry)
                e.Cancel = true;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(DriverName.Text) || !Uri.IsWellFormedUriString(RequestUri.Text.Trim(), UriKind.Absolute))
            {
                AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.Retry;
                return;
            }

            Driver.Name = DriverName.Text.Trim();
            Driver.Enabled = DriverEnabled.Checked;
            Driver.RequestUri = RequestUri.Text.Trim();
            Driver.RequestInterval = (int)RequestInterval.Value;
        }
    }
}
