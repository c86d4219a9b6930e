namespace MelroLix
{
    partial class ModbusTcpDriverSetEditForm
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
            this.DriverSetName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.DriverSetEnabled = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.IpAddress = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.PortNumber = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.SendTimeout = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.ReceiveTimeout = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.RequestInterval = new System.Windows.Forms.NumericUpDown();
            this.Continue = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.PortNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SendTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReceiveTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequestInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // label0
            // 
            this.label0.AutoSize = true;
            this.label0.Location = new System.Drawing.Point(12, 18);
            this.label0.Name = "label0";
            this.label0.Text = string.Empty;
            // 
            // DriverSetName
            // 
            this.DriverSetName.Location = new System.Drawing.Point(170, 15);
            this.DriverSetName.Name = "DriverSetName";
            this.DriverSetName.Size = new System.Drawing.Size(250, 23);
            this.DriverSetName.TabIndex = 0;
            this.DriverSetName.MaxLength = 100;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 51);
            this.label1.Name = "label1";
            this.label1.Text = string.Empty;
            // 
            // DriverSetEnabled
            // 
            this.DriverSetEnabled.Location = new System.Drawing.Point(170, 48);
            this.DriverSetEnabled.Name = "DriverSetEnabled";
            this.DriverSetEnabled.Size = new System.Drawing.Size(250, 23);
            this.DriverSetEnabled.TabIndex = 1;
            this.DriverSetEnabled.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 84);
            this.label2.Name = "label2";
            this.label2.Text = string.Empty;
            // 
            // IpAddress
            // 
            this.IpAddress.Location = new System.Drawing.Point(170, 81);
            this.IpAddress.Name = "IpAddress";
            this.IpAddress.Size = new System.Drawing.Size(250, 23);
            this.IpAddress.TabIndex = 2;
            this.IpAddress.MaxLength = 100;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 117);
            this.label3.Name = "label3";
            this.label3.Text = string.Empty;
            // 
            // PortNumber
            // 
            this.PortNumber.Location = new System.Drawing.Point(170, 114);
            this.PortNumber.Name = "PortNumber";
            this.PortNumber.Size = new System.Drawing.Size(250, 23);
            this.PortNumber.TabIndex = 3;
            this.PortNumber.Minimum = new decimal(0);
            this.PortNumber.Maximum = new decimal(65535);
            this.PortNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 150);
            this.label4.Name = "label4";
            this.label4.Text = string.Empty;
            // 
            // SendTimeout
            // 
            this.SendTimeout.Location = new System.Drawing.Point(170, 147);
            this.SendTimeout.Name = "SendTimeout";
            this.SendTimeout.Size = new System.Drawing.Size(250, 23);
            this.SendTimeout.TabIndex = 4;
            this.SendTimeout.Minimum = new decimal(0);
            this.SendTimeout.Maximum = new decimal(600000);
            this.SendTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 183);
            this.label5.Name = "label5";
            this.label5.Text = string.Empty;
            // 
            // ReceiveTimeout
            // 
            this.ReceiveTimeout.Location = new System.Drawing.Point(170, 180);
            this.ReceiveTimeout.Name = "ReceiveTimeout";
            this.ReceiveTimeout.Size = new System.Drawing.Size(250, 23);
            this.ReceiveTimeout.TabIndex = 5;
            this.ReceiveTimeout.Minimum = new decimal(0);
            this.ReceiveTimeout.Maximum = new decimal(600000);
            this.ReceiveTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 216);
            this.label6.Name = "label6";
            this.label6.Text = string.Empty;
            // 
            // RequestInterval
            // 
            this.RequestInterval.Location = new System.Drawing.Point(170, 213);
            this.RequestInterval.Name = "RequestInterval";
            this.RequestInterval.Size = new System.Drawing.Size(250, 23);
            this.RequestInterval.TabIndex = 6;
            this.RequestInterval.Minimum = new decimal(0);
            this.RequestInterval.Maximum = new decimal(3600000);
            this.RequestInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Continue
            // 
            this.Continue.Location = new System.Drawing.Point(174, 256);
            this.Continue.Name = "Continue";
            this.Continue.Size = new System.Drawing.Size(80, 27);
            this.Continue.TabIndex = 7;
            this.Continue.UseVisualStyleBackColor = true;
            this.Continue.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.Continue.Click += new System.EventHandler(this.Continue_Click);
            this.Continue.Text = "Continue.Text";
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(262, 256);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(80, 27);
            this.OK.TabIndex = 8;
            this.OK.UseVisualStyleBackColor = true;
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            this.OK.Text = Translation.Registration;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(350, 256);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(80, 27);
            this.Cancel.TabIndex = 9;
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Text = "Cancel.Text";
            // 
            // ModbusTcpDriverSetEditForm
            // 
            this.AcceptButton = this.OK;
            this.CancelButton = this.Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 296);
            this.Controls.Add(this.DriverSetName);
            this.Controls.Add(this.DriverSetEnabled);
            this.Controls.Add(this.IpAddress);
            this.Controls.Add(this.PortNumber);
            this.Controls.Add(this.SendTimeout);
            this.Controls.Add(this.ReceiveTimeout);
            this.Controls.Add(this.RequestInterval);
            this.Controls.Add(this.label0);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.Continue);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModbusTcpDriverSetEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ModbusTcpDriverSetEditForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.PortNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SendTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReceiveTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequestInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.TextBox DriverSetName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox DriverSetEnabled;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox IpAddress;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown PortNumber;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown SendTimeout;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown ReceiveTimeout;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown RequestInterval;
        private System.Windows.Forms.Button Continue;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
    }
}
