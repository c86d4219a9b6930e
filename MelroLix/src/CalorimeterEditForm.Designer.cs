namespace MelroLix
{
    partial class CalorimeterEditForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// One row per input: a caption label on the left, the input on the right. OK carries
        /// DialogResult.OK, Continue DialogResult.Retry and Cancel closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.label0 = new System.Windows.Forms.Label();
            this.CalorimeterName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Buildings = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.DistrictHeatingUse = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.DistrictHeatingRatePlans = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.Manufacturer = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ModelName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.InstalledLocation = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ManagementLevel = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.CalibrationCycle = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.VirtualCalorimeter = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.VirtualValue = new System.Windows.Forms.NumericUpDown();
            this.Continue = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.VirtualValue)).BeginInit();
            this.SuspendLayout();
            // 
            // label0
            // 
            this.label0.AutoSize = true;
            this.label0.Location = new System.Drawing.Point(12, 18);
            this.label0.Name = "label0";
            this.label0.Text = Translation.Meter;
            // 
            // CalorimeterName
            // 
            this.CalorimeterName.Location = new System.Drawing.Point(170, 15);
            this.CalorimeterName.Name = "CalorimeterName";
            this.CalorimeterName.Size = new System.Drawing.Size(250, 23);
            this.CalorimeterName.TabIndex = 0;
            this.CalorimeterName.MaxLength = 50;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 51);
            this.label1.Name = "label1";
            this.label1.Text = string.Empty;
            // 
            // Buildings
            // 
            this.Buildings.Location = new System.Drawing.Point(170, 48);
            this.Buildings.Name = "Buildings";
            this.Buildings.Size = new System.Drawing.Size(250, 23);
            this.Buildings.TabIndex = 1;
            this.Buildings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Buildings.DisplayMember = "BuildingName";
            this.Buildings.ValueMember = "BuildingId";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 84);
            this.label2.Name = "label2";
            this.label2.Text = string.Empty;
            // 
            // DistrictHeatingUse
            // 
            this.DistrictHeatingUse.Location = new System.Drawing.Point(170, 81);
            this.DistrictHeatingUse.Name = "DistrictHeatingUse";
            this.DistrictHeatingUse.Size = new System.Drawing.Size(250, 23);
            this.DistrictHeatingUse.TabIndex = 2;
            this.DistrictHeatingUse.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 117);
            this.label3.Name = "label3";
            this.label3.Text = Translation.RatePlan;
            // 
            // DistrictHeatingRatePlans
            // 
            this.DistrictHeatingRatePlans.Location = new System.Drawing.Point(170, 114);
            this.DistrictHeatingRatePlans.Name = "DistrictHeatingRatePlans";
            this.DistrictHeatingRatePlans.Size = new System.Drawing.Size(250, 23);
            this.DistrictHeatingRatePlans.TabIndex = 3;
            this.DistrictHeatingRatePlans.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DistrictHeatingRatePlans.DisplayMember = "Name";
            this.DistrictHeatingRatePlans.ValueMember = "Id";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 150);
            this.label4.Name = "label4";
            this.label4.Text = string.Empty;
            // 
            // Manufacturer
            // 
            this.Manufacturer.Location = new System.Drawing.Point(170, 147);
            this.Manufacturer.Name = "Manufacturer";
            this.Manufacturer.Size = new System.Drawing.Size(250, 23);
            this.Manufacturer.TabIndex = 4;
            this.Manufacturer.MaxLength = 50;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 183);
            this.label5.Name = "label5";
            this.label5.Text = string.Empty;
            // 
            // ModelName
            // 
            this.ModelName.Location = new System.Drawing.Point(170, 180);
            this.ModelName.Name = "ModelName";
            this.ModelName.Size = new System.Drawing.Size(250, 23);
            this.ModelName.TabIndex = 5;
            this.ModelName.MaxLength = 50;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 216);
            this.label6.Name = "label6";
            this.label6.Text = string.Empty;
            // 
            // InstalledLocation
            // 
            this.InstalledLocation.Location = new System.Drawing.Point(170, 213);
            this.InstalledLocation.Name = "InstalledLocation";
            this.InstalledLocation.Size = new System.Drawing.Size(250, 23);
            this.InstalledLocation.TabIndex = 6;
            this.InstalledLocation.MaxLength = 50;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 249);
            this.label7.Name = "label7";
            this.label7.Text = string.Empty;
            // 
            // ManagementLevel
            // 
            this.ManagementLevel.Location = new System.Drawing.Point(170, 246);
            this.ManagementLevel.Name = "ManagementLevel";
            this.ManagementLevel.Size = new System.Drawing.Size(250, 23);
            this.ManagementLevel.TabIndex = 7;
            this.ManagementLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ManagementLevel.Items.AddRange(new object[] { "ManagementLevel.Items", "ManagementLevel.Items1", "ManagementLevel.Items2", "ManagementLevel.Items3" });
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 282);
            this.label8.Name = "label8";
            this.label8.Text = string.Empty;
            // 
            // CalibrationCycle
            // 
            this.CalibrationCycle.Location = new System.Drawing.Point(170, 279);
            this.CalibrationCycle.Name = "CalibrationCycle";
            this.CalibrationCycle.Size = new System.Drawing.Size(250, 23);
            this.CalibrationCycle.TabIndex = 8;
            this.CalibrationCycle.MaxLength = 50;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 315);
            this.label9.Name = "label9";
            this.label9.Text = string.Empty;
            // 
            // VirtualCalorimeter
            // 
            this.VirtualCalorimeter.Location = new System.Drawing.Point(170, 312);
            this.VirtualCalorimeter.Name = "VirtualCalorimeter";
            this.VirtualCalorimeter.Size = new System.Drawing.Size(250, 23);
            this.VirtualCalorimeter.TabIndex = 9;
            this.VirtualCalorimeter.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 348);
            this.label10.Name = "label10";
            this.label10.Text = Translation.FirstValue;
            // 
            // VirtualValue
            // 
            this.VirtualValue.Location = new System.Drawing.Point(170, 345);
            this.VirtualValue.Name = "VirtualValue";
            this.VirtualValue.Size = new System.Drawing.Size(250, 23);
            this.VirtualValue.TabIndex = 10;
            this.VirtualValue.DecimalPlaces = 3;
            this.VirtualValue.Minimum = new decimal(-1000000000);
            this.VirtualValue.Maximum = new decimal(1000000000);
            this.VirtualValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Continue
            // 
            this.Continue.Location = new System.Drawing.Point(174, 388);
            this.Continue.Name = "Continue";
            this.Continue.Size = new System.Drawing.Size(80, 27);
            this.Continue.TabIndex = 11;
            this.Continue.UseVisualStyleBackColor = true;
            this.Continue.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.Continue.Click += new System.EventHandler(this.Continue_Click);
            this.Continue.Text = "Continue.Text";
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(262, 388);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(80, 27);
            this.OK.TabIndex = 12;
            this.OK.UseVisualStyleBackColor = true;
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            this.OK.Text = Translation.Registration;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(350, 388);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(80, 27);
            this.Cancel.TabIndex = 13;
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Text = "Cancel.Text";
            // 
            // CalorimeterEditForm
            // 
            this.AcceptButton = this.OK;
            this.CancelButton = this.Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 428);
            this.Controls.Add(this.CalorimeterName);
            this.Controls.Add(this.Buildings);
            this.Controls.Add(this.DistrictHeatingUse);
            this.Controls.Add(this.DistrictHeatingRatePlans);
            this.Controls.Add(this.Manufacturer);
            this.Controls.Add(this.ModelName);
            this.Controls.Add(this.InstalledLocation);
            this.Controls.Add(this.ManagementLevel);
            this.Controls.Add(this.CalibrationCycle);
            this.Controls.Add(this.VirtualCalorimeter);
            this.Controls.Add(this.VirtualValue);
            this.Controls.Add(this.label0);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.Continue);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalorimeterEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CalorimeterEditForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.VirtualValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.TextBox CalorimeterName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox Buildings;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox DistrictHeatingUse;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox DistrictHeatingRatePlans;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox Manufacturer;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox ModelName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox InstalledLocation;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox ManagementLevel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox CalibrationCycle;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox VirtualCalorimeter;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown VirtualValue;
        private System.Windows.Forms.Button Continue;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
    }
}
