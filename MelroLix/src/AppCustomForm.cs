/*
 * Edits the program's own name, company and icon file: the user-scoped settings that MainForm shows
 * in its title bar and icon and AboutForm on its page. OK saves them; they show from the next start.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class AppCustomForm : Form
    {
        public AppCustomForm()
        {
            InitializeComponent();

            AppName.Text = Properties.Settings.Default.AppName;
            Company.Text = Properties.Settings.Default.Company;
            AppIcon.Text = Properties.Settings.Default.AppIcon;
        }

        private void AppCustomForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A refused input leaves DialogResult at Retry, which keeps the dialog open.
            if (DialogResult == DialogResult.Retry)
                e.Cancel = true;
        }

        private void BrowseIcon_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "ICO (*.ico)|*.ico", FileName = AppIcon.Text })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    AppIcon.Text = dialog.FileName;
            }
        }

        private void OK_Click(object sender, EventArgs e)
        {
            // MainForm loads the icon file at start, so a missing file is refused here.
            if (string.IsNullOrWhiteSpace(AppName.Text) || !File.Exists(AppIcon.Text))
            {
                AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.Retry;
                return;
            }

            Properties.Settings.Default.AppName = AppName.Text.Trim();
            Properties.Settings.Default.Company = Company.Text.Trim();
            Properties.Settings.Default.AppIcon = AppIcon.Text;
            // Mono's Save writes every user setting and leaves those never set empty, so each is set
            // to its own value.
            foreach (SettingsProperty property in Properties.Settings.Default.Properties)
                Properties.Settings.Default[property.Name] = Properties.Settings.Default[property.Name];
            Properties.Settings.Default.Save();
        }
    }
}
