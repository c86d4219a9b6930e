/*
 * Edits one SQL Server reader driver: the external server and database it reads, the login, the
 * read interval and its query (written and tried in SqlEditorForm). The dialog works on a clone, so
 * Cancel leaves the caller's driver as it was; OK hands the clone back in Driver.
 */
using System;
using System.Windows.Forms;
using Renmevik.Drivers.SqlServer;

namespace MelroLix
{
    public partial class SqlServerEditForm : Form
    {
        public SqlServerReader Driver { get; set; }

        public SqlServerEditForm(SqlServerReader driver, bool edit)
        {
            InitializeComponent();

            Driver = (SqlServerReader)driver.Clone();
            Text = edit ? Translation.Edit : Translation.CreateNew;
            OK.Text = edit ? Translation.SaveChanges : Translation.Registration;

            DriverName.Text = Driver.Name;
            DriverEnabled.Checked = Driver.Enabled;
            DataSource.Text = Driver.DataSource;
            InitialCatalog.Text = Driver.InitialCatalog;
            UserId.Text = Driver.UserId;
            Password.Text = Driver.Password;
            ReadInterval.Value = Math.Max(ReadInterval.Minimum, Math.Min(ReadInterval.Maximum, Driver.ReadInterval));
        }

        private void SqlServerEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A refused input leaves DialogResult at Retry, which keeps the dialog open.
            if (DialogResult == DialogResult.Retry)
                e.Cancel = true;
        }

        private void CopyConnection()
        {
            Driver.DataSource = DataSource.Text.Trim();
            Driver.InitialCatalog = InitialCatalog.Text.Trim();
            Driver.UserId = UserId.Text.Trim();
            Driver.Password = Password.Text;
        }

        private void EditQuery_Click(object sender, EventArgs e)
        {
            // The query editor runs the query against the typed connection and keeps it on the driver.
            CopyConnection();
            using (var form = new SqlEditorForm(Driver))
                form.ShowDialog();
        }

        private void OK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(DriverName.Text) || string.IsNullOrWhiteSpace(DataSource.Text))
            {
                AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.Retry;
                return;
            }

            Driver.Name = DriverName.Text.Trim();
            Driver.Enabled = DriverEnabled.Checked;
            Driver.ReadInterval = (int)ReadInterval.Value;
            CopyConnection();
        }
    }
}
