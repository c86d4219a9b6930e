namespace MelroLix
{
    partial class SqlServerEditForm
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
            this.DataSource = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.InitialCatalog = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.UserId = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.Password = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ReadInterval = new System.Windows.Forms.NumericUpDown();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ReadInterval)).BeginInit();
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
            // DataSource
            // 
            this.DataSource.Location = new System.Drawing.Point(170, 81);
            this.DataSource.Name = "DataSource";
            this.DataSource.Size = new System.Drawing.Size(250, 23);
            this.DataSource.TabIndex = 2;
            this.DataSource.MaxLength = 100;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 117);
            this.label3.Name = "label3";
            this.label3.Text = string.Empty;
            // 
            // InitialCatalog
            // 
            this.InitialCatalog.Location = new System.Drawing.Point(170, 114);
            this.InitialCatalog.Name = "InitialCatalog";
            this.InitialCatalog.Size = new System.Drawing.Size(250, 23);
            this.InitialCatalog.TabIndex = 3;
            this.InitialCatalog.MaxLength = 100;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 150);
            this.label4.Name = "label4";
            this.label4.Text = string.Empty;
            // 
            // UserId
            // 
            this.UserId.Location = new System.Drawing.Point(170, 147);
            this.UserId.Name = "UserId";
            this.UserId.Size = new System.Drawing.Size(250, 23);
            this.UserId.TabIndex = 4;
            this.UserId.MaxLength = 100;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 183);
            this.label5.Name = "label5";
            this.label5.Text = string.Empty;
            // 
            // Password
            // 
            this.Password.Location = new System.Drawing.Point(170, 180);
            this.Password.Name = "Password";
            this.Password.Size = new System.Drawing.Size(250, 23);
            this.Password.TabIndex = 5;
            this.Password.MaxLength = 100;
            this.Password.UseSystemPasswordChar = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 216);
            this.label6.Name = "label6";
            this.label6.Text = string.Empty;
            // 
            // ReadInterval
            // 
            this.ReadInterval.Location = new System.Drawing.Point(170, 213);
            this.ReadInterval.Name = "ReadInterval";
            this.ReadInterval.Size = new System.Drawing.Size(250, 23);
            this.ReadInterval.TabIndex = 6;
            this.ReadInterval.Minimum = new decimal(0);
            this.ReadInterval.Maximum = new decimal(3600000);
            this.ReadInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(262, 256);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(80, 27);
            this.OK.TabIndex = 7;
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
            this.Cancel.TabIndex = 8;
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Text = "Cancel.Text";
            // 
            // EditQuery
            // 
            this.EditQuery = new System.Windows.Forms.Button();
            this.EditQuery.Location = new System.Drawing.Point(12, 256);
            this.EditQuery.Name = "EditQuery";
            this.EditQuery.Size = new System.Drawing.Size(120, 27);
            this.EditQuery.TabIndex = 20;
            this.EditQuery.Text = "EditQuery.Text";
            this.EditQuery.UseVisualStyleBackColor = true;
            this.EditQuery.Click += new System.EventHandler(this.EditQuery_Click);
            this.Controls.Add(this.EditQuery);
            // 
            // SqlServerEditForm
            // 
            this.AcceptButton = this.OK;
            this.CancelButton = this.Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 296);
            this.Controls.Add(this.DriverName);
            this.Controls.Add(this.DriverEnabled);
            this.Controls.Add(this.DataSource);
            this.Controls.Add(this.InitialCatalog);
            this.Controls.Add(this.UserId);
            this.Controls.Add(this.Password);
            this.Controls.Add(this.ReadInterval);
            this.Controls.Add(this.label0);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SqlServerEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SqlServerEditForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ReadInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.TextBox DriverName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox DriverEnabled;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox DataSource;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox InitialCatalog;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox UserId;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox Password;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown ReadInterval;
        private System.Windows.Forms.Button EditQuery;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
    }
}
