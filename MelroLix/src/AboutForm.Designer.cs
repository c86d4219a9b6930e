namespace MelroLix
{
    partial class AboutForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.AppName = new System.Windows.Forms.Label();
            this.Version = new System.Windows.Forms.Label();
            this.Company = new System.Windows.Forms.Label();
            this.Copyrights = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.Cancel = new System.Windows.Forms.Button();
            this.LicenseInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // AppName
            // 
            resources.ApplyResources(this.AppName, "AppName");
            this.AppName.ForeColor = System.Drawing.Color.FromArgb(53, 192, 156);
            this.AppName.Name = "AppName";
            // 
            // Version
            // 
            resources.ApplyResources(this.Version, "Version");
            this.Version.Name = "Version";
            // 
            // Company
            // 
            resources.ApplyResources(this.Company, "Company");
            this.Company.Name = "Company";
            this.Company.UseMnemonic = false;
            // 
            // Copyrights
            // 
            resources.ApplyResources(this.Copyrights, "Copyrights");
            this.Copyrights.Name = "Copyrights";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // Cancel
            // 
            resources.ApplyResources(this.Cancel, "Cancel");
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Name = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // LicenseInfo
            // 
            resources.ApplyResources(this.LicenseInfo, "LicenseInfo");
            this.LicenseInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LicenseInfo.ForeColor = System.Drawing.Color.FromArgb(0, 102, 204);
            this.LicenseInfo.Name = "LicenseInfo";
            this.LicenseInfo.Click += new System.EventHandler(this.LicenseInfo_Click);
            this.LicenseInfo.MouseEnter += new System.EventHandler(this.LicenseInfo_MouseEnter);
            this.LicenseInfo.MouseLeave += new System.EventHandler(this.LicenseInfo_MouseLeave);
            // 
            // AboutForm
            // 
            this.AcceptButton = this.Cancel;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.Controls.Add(this.LicenseInfo);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Copyrights);
            this.Controls.Add(this.Company);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.Version);
            this.Controls.Add(this.AppName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label AppName;
        private System.Windows.Forms.Label Version;
        private System.Windows.Forms.Label Company;
        private System.Windows.Forms.Label Copyrights;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Label LicenseInfo;
    }
}
