namespace MelroLix
{
    partial class PowerMeterEditForm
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
            this.PowerMeterName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Buildings = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.EnergyPurposes = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.Parents = new System.Windows.Forms.ComboBox();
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
            this.HighCurrent = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.LowCurrent = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.HighVoltage = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.LowVoltage = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.Correction = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.ForGeothermal = new System.Windows.Forms.CheckBox();
            this.Continue = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.HighCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LowCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HighVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LowVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Correction)).BeginInit();
            this.SuspendLayout();
            // 
            // label0
            // 
            this.label0.AutoSize = true;
            this.label0.Location = new System.Drawing.Point(12, 18);
            this.label0.Name = "label0";
            this.label0.Text = Translation.PowerMeter;
            // 
            // PowerMeterName
            // 
            this.PowerMeterName.Location = new System.Drawing.Point(170, 15);
            this.PowerMeterName.Name = "PowerMeterName";
            this.PowerMeterName.Size = new System.Drawing.Size(250, 23);
            this.PowerMeterName.TabIndex = 0;
            this.PowerMeterName.MaxLength = 50;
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
            this.Buildings.SelectedIndexChanged += new System.EventHandler(this.Buildings_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 84);
            this.label2.Name = "label2";
            this.label2.Text = string.Empty;
            // 
            // EnergyPurposes
            // 
            this.EnergyPurposes.Location = new System.Drawing.Point(170, 81);
            this.EnergyPurposes.Name = "EnergyPurposes";
            this.EnergyPurposes.Size = new System.Drawing.Size(250, 23);
            this.EnergyPurposes.TabIndex = 2;
            this.EnergyPurposes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EnergyPurposes.DisplayMember = "EnergyPurposeName";
            this.EnergyPurposes.ValueMember = "EnergyPurposeId";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 117);
            this.label3.Name = "label3";
            this.label3.Text = string.Empty;
            // 
            // Parents
            // 
            this.Parents.Location = new System.Drawing.Point(170, 114);
            this.Parents.Name = "Parents";
            this.Parents.Size = new System.Drawing.Size(250, 23);
            this.Parents.TabIndex = 3;
            this.Parents.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Parents.DisplayMember = "Name";
            this.Parents.ValueMember = "Id";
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
            // HighCurrent
            // 
            this.HighCurrent.Location = new System.Drawing.Point(170, 312);
            this.HighCurrent.Name = "HighCurrent";
            this.HighCurrent.Size = new System.Drawing.Size(250, 23);
            this.HighCurrent.TabIndex = 9;
            this.HighCurrent.DecimalPlaces = 1;
            this.HighCurrent.Minimum = new decimal(0);
            this.HighCurrent.Maximum = new decimal(1000000);
            this.HighCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 348);
            this.label10.Name = "label10";
            this.label10.Text = string.Empty;
            // 
            // LowCurrent
            // 
            this.LowCurrent.Location = new System.Drawing.Point(170, 345);
            this.LowCurrent.Name = "LowCurrent";
            this.LowCurrent.Size = new System.Drawing.Size(250, 23);
            this.LowCurrent.TabIndex = 10;
            this.LowCurrent.DecimalPlaces = 1;
            this.LowCurrent.Minimum = new decimal(1);
            this.LowCurrent.Maximum = new decimal(1000000);
            this.LowCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 381);
            this.label11.Name = "label11";
            this.label11.Text = string.Empty;
            // 
            // HighVoltage
            // 
            this.HighVoltage.Location = new System.Drawing.Point(170, 378);
            this.HighVoltage.Name = "HighVoltage";
            this.HighVoltage.Size = new System.Drawing.Size(250, 23);
            this.HighVoltage.TabIndex = 11;
            this.HighVoltage.DecimalPlaces = 1;
            this.HighVoltage.Minimum = new decimal(0);
            this.HighVoltage.Maximum = new decimal(1000000);
            this.HighVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 414);
            this.label12.Name = "label12";
            this.label12.Text = string.Empty;
            // 
            // LowVoltage
            // 
            this.LowVoltage.Location = new System.Drawing.Point(170, 411);
            this.LowVoltage.Name = "LowVoltage";
            this.LowVoltage.Size = new System.Drawing.Size(250, 23);
            this.LowVoltage.TabIndex = 12;
            this.LowVoltage.DecimalPlaces = 1;
            this.LowVoltage.Minimum = new decimal(1);
            this.LowVoltage.Maximum = new decimal(1000000);
            this.LowVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 447);
            this.label13.Name = "label13";
            this.label13.Text = string.Empty;
            // 
            // Correction
            // 
            this.Correction.Location = new System.Drawing.Point(170, 444);
            this.Correction.Name = "Correction";
            this.Correction.Size = new System.Drawing.Size(250, 23);
            this.Correction.TabIndex = 13;
            this.Correction.DecimalPlaces = 3;
            this.Correction.Minimum = new decimal(-1000000000);
            this.Correction.Maximum = new decimal(1000000000);
            this.Correction.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 480);
            this.label14.Name = "label14";
            this.label14.Text = Translation.Geothermal;
            // 
            // ForGeothermal
            // 
            this.ForGeothermal.Location = new System.Drawing.Point(170, 477);
            this.ForGeothermal.Name = "ForGeothermal";
            this.ForGeothermal.Size = new System.Drawing.Size(250, 23);
            this.ForGeothermal.TabIndex = 14;
            this.ForGeothermal.UseVisualStyleBackColor = true;
            // 
            // Continue
            // 
            this.Continue.Location = new System.Drawing.Point(174, 520);
            this.Continue.Name = "Continue";
            this.Continue.Size = new System.Drawing.Size(80, 27);
            this.Continue.TabIndex = 15;
            this.Continue.UseVisualStyleBackColor = true;
            this.Continue.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.Continue.Click += new System.EventHandler(this.Continue_Click);
            this.Continue.Text = "Continue.Text";
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(262, 520);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(80, 27);
            this.OK.TabIndex = 16;
            this.OK.UseVisualStyleBackColor = true;
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            this.OK.Text = Translation.Registration;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(350, 520);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(80, 27);
            this.Cancel.TabIndex = 17;
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Text = "Cancel.Text";
            // 
            // PowerMeterEditForm
            // 
            this.AcceptButton = this.OK;
            this.CancelButton = this.Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 560);
            this.Controls.Add(this.PowerMeterName);
            this.Controls.Add(this.Buildings);
            this.Controls.Add(this.EnergyPurposes);
            this.Controls.Add(this.Parents);
            this.Controls.Add(this.Manufacturer);
            this.Controls.Add(this.ModelName);
            this.Controls.Add(this.InstalledLocation);
            this.Controls.Add(this.ManagementLevel);
            this.Controls.Add(this.CalibrationCycle);
            this.Controls.Add(this.HighCurrent);
            this.Controls.Add(this.LowCurrent);
            this.Controls.Add(this.HighVoltage);
            this.Controls.Add(this.LowVoltage);
            this.Controls.Add(this.Correction);
            this.Controls.Add(this.ForGeothermal);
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
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.Continue);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PowerMeterEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PowerMeterEditForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.HighCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LowCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HighVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LowVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Correction)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.TextBox PowerMeterName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox Buildings;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox EnergyPurposes;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox Parents;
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
        private System.Windows.Forms.NumericUpDown HighCurrent;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown LowCurrent;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown HighVoltage;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown LowVoltage;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown Correction;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox ForGeothermal;
        private System.Windows.Forms.Button Continue;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
    }
}
