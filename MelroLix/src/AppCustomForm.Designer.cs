namespace MelroLix
{
    partial class AppCustomForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// One row per input: a caption label on the left, the input on the right, the buttons below.
        /// </summary>
        private void InitializeComponent()
        {
            this.label0 = new System.Windows.Forms.Label();
            this.AppName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Company = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.AppIcon = new System.Windows.Forms.TextBox();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label0
            // 
            this.label0.AutoSize = true;
            this.label0.Location = new System.Drawing.Point(12, 18);
            this.label0.Name = "label0";
            this.label0.Text = string.Empty;
            // 
            // AppName
            // 
            this.AppName.Location = new System.Drawing.Point(170, 15);
            this.AppName.Name = "AppName";
            this.AppName.Size = new System.Drawing.Size(250, 23);
            this.AppName.TabIndex = 0;
            this.AppName.MaxLength = 100;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 51);
            this.label1.Name = "label1";
            this.label1.Text = string.Empty;
            // 
            // Company
            // 
            this.Company.Location = new System.Drawing.Point(170, 48);
            this.Company.Name = "Company";
            this.Company.Size = new System.Drawing.Size(250, 23);
            this.Company.TabIndex = 1;
            this.Company.MaxLength = 100;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 84);
            this.label2.Name = "label2";
            this.label2.Text = string.Empty;
            // 
            // AppIcon
            // 
            this.AppIcon.Location = new System.Drawing.Point(170, 81);
            this.AppIcon.Name = "AppIcon";
            this.AppIcon.Size = new System.Drawing.Size(200, 23);
            this.AppIcon.TabIndex = 2;
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(262, 124);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(80, 27);
            this.OK.TabIndex = 3;
            this.OK.UseVisualStyleBackColor = true;
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            this.OK.Text = Translation.Registration;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(350, 124);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(80, 27);
            this.Cancel.TabIndex = 4;
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Text = "Cancel.Text";
            // 
            // BrowseIcon
            // 
            this.BrowseIcon = new System.Windows.Forms.Button();
            this.BrowseIcon.Location = new System.Drawing.Point(375, 81);
            this.BrowseIcon.Name = "BrowseIcon";
            this.BrowseIcon.Size = new System.Drawing.Size(55, 25);
            this.BrowseIcon.TabIndex = 3;
            this.BrowseIcon.Text = "...";
            this.BrowseIcon.UseVisualStyleBackColor = true;
            this.BrowseIcon.Click += new System.EventHandler(this.BrowseIcon_Click);
            this.Controls.Add(this.BrowseIcon);
            // 
            // AppCustomForm
            // 
            this.AcceptButton = this.OK;
            this.CancelButton = this.Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 164);
            this.Controls.Add(this.AppName);
            this.Controls.Add(this.Company);
            this.Controls.Add(this.AppIcon);
            this.Controls.Add(this.label0);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AppCustomForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AppCustomForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.TextBox AppName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox Company;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox AppIcon;
        private System.Windows.Forms.Button BrowseIcon;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
    }
}
