namespace MelroLix
{
    partial class RestApiDriverEditForm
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
            this.DriverName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.DriverEnabled = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.RequestUri = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.RequestMethod = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ContentType = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.RequestInterval = new System.Windows.Forms.NumericUpDown();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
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
            // DriverName
            // 
            this.DriverName.Location = new System.Drawing.Point(170, 15);
            this.DriverName.Name = "DriverName";
            this.DriverName.Size = new System.Drawing.Size(250, 23);
            this.DriverName.TabIndex = 0;
            this.DriverName.MaxLength = 100;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 51);
            this.label1.Name = "label1";
            this.label1.Text = string.Empty;
            // 
            // DriverEnabled
            // 
            this.DriverEnabled.Location = new System.Drawing.Point(170, 48);
            this.DriverEnabled.Name = "DriverEnabled";
            this.DriverEnabled.Size = new System.Drawing.Size(250, 23);
            this.DriverEnabled.TabIndex = 1;
            this.DriverEnabled.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 84);
            this.label2.Name = "label2";
            this.label2.Text = string.Empty;
            // 
            // RequestUri
            // 
            this.RequestUri.Location = new System.Drawing.Point(170, 81);
            this.RequestUri.Name = "RequestUri";
            this.RequestUri.Size = new System.Drawing.Size(250, 23);
            this.RequestUri.TabIndex = 2;
            this.RequestUri.MaxLength = 500;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 117);
            this.label3.Name = "label3";
            this.label3.Text = string.Empty;
            // 
            // RequestMethod
            // 
            this.RequestMethod.Location = new System.Drawing.Point(170, 114);
            this.RequestMethod.Name = "RequestMethod";
            this.RequestMethod.Size = new System.Drawing.Size(250, 23);
            this.RequestMethod.TabIndex = 3;
            this.RequestMethod.ReadOnly = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 150);
            this.label4.Name = "label4";
            this.label4.Text = string.Empty;
            // 
            // ContentType
            // 
            this.ContentType.Location = new System.Drawing.Point(170, 147);
            this.ContentType.Name = "ContentType";
            this.ContentType.Size = new System.Drawing.Size(250, 23);
            this.ContentType.TabIndex = 4;
            this.ContentType.ReadOnly = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 183);
            this.label5.Name = "label5";
            this.label5.Text = string.Empty;
            // 
            // RequestInterval
            // 
            this.RequestInterval.Location = new System.Drawing.Point(170, 180);
            this.RequestInterval.Name = "RequestInterval";
            this.RequestInterval.Size = new System.Drawing.Size(250, 23);
            this.RequestInterval.TabIndex = 5;
            this.RequestInterval.Minimum = new decimal(0);
            this.RequestInterval.Maximum = new decimal(3600000);
            this.RequestInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(262, 223);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(80, 27);
            this.OK.TabIndex = 6;
            this.OK.UseVisualStyleBackColor = true;
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            this.OK.Text = Translation.Registration;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(350, 223);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(80, 27);
            this.Cancel.TabIndex = 7;
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Text = "Cancel.Text";
            // 
            // RestApiDriverEditForm
            // 
            this.AcceptButton = this.OK;
            this.CancelButton = this.Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 263);
            this.Controls.Add(this.DriverName);
            this.Controls.Add(this.DriverEnabled);
            this.Controls.Add(this.RequestUri);
            this.Controls.Add(this.RequestMethod);
            this.Controls.Add(this.ContentType);
            this.Controls.Add(this.RequestInterval);
            this.Controls.Add(this.label0);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RestApiDriverEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RestApiDriverEditForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.RequestInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.TextBox DriverName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox DriverEnabled;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox RequestUri;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox RequestMethod;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox ContentType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown RequestInterval;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
    }
}
