namespace MelroLix
{
    partial class LicenseInfoForm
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
            this.LicenseId = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.PhysicalAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SystemType = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.IssuedDate = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.StartDate = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.Validated = new System.Windows.Forms.CheckBox();
            this.OK = new System.Windows.Forms.Button();
            this.MacAddresses = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label0
            // 
            this.label0.AutoSize = true;
            this.label0.Location = new System.Drawing.Point(12, 18);
            this.label0.Name = "label0";
            this.label0.Text = string.Empty;
            // 
            // LicenseId
            // 
            this.LicenseId.Location = new System.Drawing.Point(170, 15);
            this.LicenseId.Name = "LicenseId";
            this.LicenseId.Size = new System.Drawing.Size(250, 23);
            this.LicenseId.TabIndex = 0;
            this.LicenseId.ReadOnly = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 51);
            this.label1.Name = "label1";
            this.label1.Text = string.Empty;
            // 
            // PhysicalAddress
            // 
            this.PhysicalAddress.Location = new System.Drawing.Point(170, 48);
            this.PhysicalAddress.Name = "PhysicalAddress";
            this.PhysicalAddress.Size = new System.Drawing.Size(200, 23);
            this.PhysicalAddress.TabIndex = 1;
            this.PhysicalAddress.ReadOnly = true;
            // 
            // MacAddresses
            // 
            this.MacAddresses.Location = new System.Drawing.Point(375, 47);
            this.MacAddresses.Name = "MacAddresses";
            this.MacAddresses.Size = new System.Drawing.Size(45, 25);
            this.MacAddresses.Text = "...";
            this.MacAddresses.UseVisualStyleBackColor = true;
            this.MacAddresses.Click += new System.EventHandler(this.MacAddresses_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 84);
            this.label2.Name = "label2";
            this.label2.Text = string.Empty;
            // 
            // SystemType
            // 
            this.SystemType.Location = new System.Drawing.Point(170, 81);
            this.SystemType.Name = "SystemType";
            this.SystemType.Size = new System.Drawing.Size(250, 23);
            this.SystemType.TabIndex = 2;
            this.SystemType.ReadOnly = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 117);
            this.label3.Name = "label3";
            this.label3.Text = string.Empty;
            // 
            // IssuedDate
            // 
            this.IssuedDate.Location = new System.Drawing.Point(170, 114);
            this.IssuedDate.Name = "IssuedDate";
            this.IssuedDate.Size = new System.Drawing.Size(250, 23);
            this.IssuedDate.TabIndex = 3;
            this.IssuedDate.ReadOnly = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 150);
            this.label4.Name = "label4";
            this.label4.Text = string.Empty;
            // 
            // StartDate
            // 
            this.StartDate.Location = new System.Drawing.Point(170, 147);
            this.StartDate.Name = "StartDate";
            this.StartDate.Size = new System.Drawing.Size(250, 23);
            this.StartDate.TabIndex = 4;
            this.StartDate.ReadOnly = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 183);
            this.label5.Name = "label5";
            this.label5.Text = string.Empty;
            // 
            // Validated
            // 
            this.Validated.Location = new System.Drawing.Point(170, 180);
            this.Validated.Name = "Validated";
            this.Validated.Size = new System.Drawing.Size(250, 23);
            this.Validated.TabIndex = 5;
            this.Validated.Enabled = false;
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(350, 223);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(80, 27);
            this.OK.TabIndex = 6;
            this.OK.UseVisualStyleBackColor = true;
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            this.OK.Text = "OK.Text";
            // 
            // LicenseInfoForm
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 263);
            this.Controls.Add(this.LicenseId);
            this.Controls.Add(this.PhysicalAddress);
            this.Controls.Add(this.MacAddresses);
            this.Controls.Add(this.SystemType);
            this.Controls.Add(this.IssuedDate);
            this.Controls.Add(this.StartDate);
            this.Controls.Add(this.Validated);
            this.Controls.Add(this.label0);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseInfoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.TextBox LicenseId;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox PhysicalAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox SystemType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox IssuedDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox StartDate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox Validated;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button MacAddresses;
    }
}
