/*
 * Fills an about dialog from application settings when it loads, and makes the license label
 * behave like a link: it recolors and underlines on hover, reverts on leave, and opens a modal
 * license form on click.
 */
using System;
using System.Windows.Forms;

using Renmevik.Controls;

namespace MelroLix
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            this.InitializeComponent();
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            string appName = Properties.Settings.Default.AppName;
            string appVersion = Properties.Settings.Default.AppVersion;
            string company = Properties.Settings.Default.Company;
            int baseYear = Properties.Settings.Default.BaseYear;

            this.AppName.Text = appName;
            this.Version.Text = $"{Translation.VersionAbbr} {appVersion}";
            // The designer turns UseMnemonic off for this label, so an ampersand in the company
            // name prints as typed.
            this.Company.Text = string.Format("ⓒ {0} {1} Inc.", baseYear, company);
        }

        private void LicenseInfo_MouseEnter(object sender, EventArgs e)
        {
            this.LicenseInfo.ForeColor = System.Drawing.Color.FromArgb(255, 0, 51);
            var f = this.LicenseInfo.Font;
            this.LicenseInfo.Font = new System.Drawing.Font(f, System.Drawing.FontStyle.Underline);
        }

        private void LicenseInfo_MouseLeave(object sender, EventArgs e)
        {
            // Restores the color the designer sets, so hover and leave switch between the same two
            // looks.
            this.LicenseInfo.ForeColor = System.Drawing.Color.FromArgb(0, 102, 204);
            var f = this.LicenseInfo.Font;
            this.LicenseInfo.Font = new System.Drawing.Font(f, System.Drawing.FontStyle.Regular);
        }

        #region 메뉴 - 라이선스 정보
        private void LicenseInfo_Click(object sender, EventArgs e)
        {
            LicenseInfoForm f = new LicenseInfoForm();
            f.ShowDialog();
        }
        #endregion
    }
}
