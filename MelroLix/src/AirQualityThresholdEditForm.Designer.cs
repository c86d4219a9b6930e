namespace MelroLix
{
    partial class AirQualityThresholdEditForm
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
            this.Buildings = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.AirQualityMeters = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Years = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TemperatureUpperLimit = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.TemperatureLowerLimit = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.HumidityUpperLimit = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.HumidityLowerLimit = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.CarbonDioxideUpperLimit = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.FineDustGoodLimit = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.FineDustNormalLimit = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.FineDustBadLimit = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.UltraFineDustGoodLimit = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.UltraFineDustNormalLimit = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.UltraFineDustBadLimit = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.HchoUpperLimit = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.TvocUpperLimit = new System.Windows.Forms.NumericUpDown();
            this.Continue = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.TemperatureUpperLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TemperatureLowerLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HumidityUpperLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HumidityLowerLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CarbonDioxideUpperLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FineDustGoodLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FineDustNormalLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FineDustBadLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UltraFineDustGoodLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UltraFineDustNormalLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UltraFineDustBadLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HchoUpperLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TvocUpperLimit)).BeginInit();
            this.SuspendLayout();
            // 
            // label0
            // 
            this.label0.AutoSize = true;
            this.label0.Location = new System.Drawing.Point(12, 18);
            this.label0.Name = "label0";
            this.label0.Text = string.Empty;
            // 
            // Buildings
            // 
            this.Buildings.Location = new System.Drawing.Point(170, 15);
            this.Buildings.Name = "Buildings";
            this.Buildings.Size = new System.Drawing.Size(250, 23);
            this.Buildings.TabIndex = 0;
            this.Buildings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Buildings.DisplayMember = "BuildingName";
            this.Buildings.ValueMember = "BuildingId";
            this.Buildings.SelectedIndexChanged += new System.EventHandler(this.Buildings_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 51);
            this.label1.Name = "label1";
            this.label1.Text = Translation.Meter;
            // 
            // AirQualityMeters
            // 
            this.AirQualityMeters.Location = new System.Drawing.Point(170, 48);
            this.AirQualityMeters.Name = "AirQualityMeters";
            this.AirQualityMeters.Size = new System.Drawing.Size(250, 23);
            this.AirQualityMeters.TabIndex = 1;
            this.AirQualityMeters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AirQualityMeters.DisplayMember = "AirQualityMeterName";
            this.AirQualityMeters.ValueMember = "AirQualityMeterId";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 84);
            this.label2.Name = "label2";
            this.label2.Text = Translation.Year;
            // 
            // Years
            // 
            this.Years.Location = new System.Drawing.Point(170, 81);
            this.Years.Name = "Years";
            this.Years.Size = new System.Drawing.Size(250, 23);
            this.Years.TabIndex = 2;
            this.Years.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Years.DisplayMember = "Name";
            this.Years.ValueMember = "Value";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 117);
            this.label3.Name = "label3";
            this.label3.Text = string.Empty;
            // 
            // TemperatureUpperLimit
            // 
            this.TemperatureUpperLimit.Location = new System.Drawing.Point(170, 114);
            this.TemperatureUpperLimit.Name = "TemperatureUpperLimit";
            this.TemperatureUpperLimit.Size = new System.Drawing.Size(250, 23);
            this.TemperatureUpperLimit.TabIndex = 3;
            this.TemperatureUpperLimit.DecimalPlaces = 0;
            this.TemperatureUpperLimit.Minimum = new decimal(-1000);
            this.TemperatureUpperLimit.Maximum = new decimal(10000);
            this.TemperatureUpperLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 150);
            this.label4.Name = "label4";
            this.label4.Text = string.Empty;
            // 
            // TemperatureLowerLimit
            // 
            this.TemperatureLowerLimit.Location = new System.Drawing.Point(170, 147);
            this.TemperatureLowerLimit.Name = "TemperatureLowerLimit";
            this.TemperatureLowerLimit.Size = new System.Drawing.Size(250, 23);
            this.TemperatureLowerLimit.TabIndex = 4;
            this.TemperatureLowerLimit.DecimalPlaces = 0;
            this.TemperatureLowerLimit.Minimum = new decimal(-1000);
            this.TemperatureLowerLimit.Maximum = new decimal(10000);
            this.TemperatureLowerLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 183);
            this.label5.Name = "label5";
            this.label5.Text = string.Empty;
            // 
            // HumidityUpperLimit
            // 
            this.HumidityUpperLimit.Location = new System.Drawing.Point(170, 180);
            this.HumidityUpperLimit.Name = "HumidityUpperLimit";
            this.HumidityUpperLimit.Size = new System.Drawing.Size(250, 23);
            this.HumidityUpperLimit.TabIndex = 5;
            this.HumidityUpperLimit.DecimalPlaces = 0;
            this.HumidityUpperLimit.Minimum = new decimal(-1000);
            this.HumidityUpperLimit.Maximum = new decimal(10000);
            this.HumidityUpperLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 216);
            this.label6.Name = "label6";
            this.label6.Text = string.Empty;
            // 
            // HumidityLowerLimit
            // 
            this.HumidityLowerLimit.Location = new System.Drawing.Point(170, 213);
            this.HumidityLowerLimit.Name = "HumidityLowerLimit";
            this.HumidityLowerLimit.Size = new System.Drawing.Size(250, 23);
            this.HumidityLowerLimit.TabIndex = 6;
            this.HumidityLowerLimit.DecimalPlaces = 0;
            this.HumidityLowerLimit.Minimum = new decimal(-1000);
            this.HumidityLowerLimit.Maximum = new decimal(10000);
            this.HumidityLowerLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 249);
            this.label7.Name = "label7";
            this.label7.Text = string.Empty;
            // 
            // CarbonDioxideUpperLimit
            // 
            this.CarbonDioxideUpperLimit.Location = new System.Drawing.Point(170, 246);
            this.CarbonDioxideUpperLimit.Name = "CarbonDioxideUpperLimit";
            this.CarbonDioxideUpperLimit.Size = new System.Drawing.Size(250, 23);
            this.CarbonDioxideUpperLimit.TabIndex = 7;
            this.CarbonDioxideUpperLimit.DecimalPlaces = 0;
            this.CarbonDioxideUpperLimit.Minimum = new decimal(-1000);
            this.CarbonDioxideUpperLimit.Maximum = new decimal(10000);
            this.CarbonDioxideUpperLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 282);
            this.label8.Name = "label8";
            this.label8.Text = string.Empty;
            // 
            // FineDustGoodLimit
            // 
            this.FineDustGoodLimit.Location = new System.Drawing.Point(170, 279);
            this.FineDustGoodLimit.Name = "FineDustGoodLimit";
            this.FineDustGoodLimit.Size = new System.Drawing.Size(250, 23);
            this.FineDustGoodLimit.TabIndex = 8;
            this.FineDustGoodLimit.DecimalPlaces = 0;
            this.FineDustGoodLimit.Minimum = new decimal(-1000);
            this.FineDustGoodLimit.Maximum = new decimal(10000);
            this.FineDustGoodLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 315);
            this.label9.Name = "label9";
            this.label9.Text = string.Empty;
            // 
            // FineDustNormalLimit
            // 
            this.FineDustNormalLimit.Location = new System.Drawing.Point(170, 312);
            this.FineDustNormalLimit.Name = "FineDustNormalLimit";
            this.FineDustNormalLimit.Size = new System.Drawing.Size(250, 23);
            this.FineDustNormalLimit.TabIndex = 9;
            this.FineDustNormalLimit.DecimalPlaces = 0;
            this.FineDustNormalLimit.Minimum = new decimal(-1000);
            this.FineDustNormalLimit.Maximum = new decimal(10000);
            this.FineDustNormalLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 348);
            this.label10.Name = "label10";
            this.label10.Text = string.Empty;
            // 
            // FineDustBadLimit
            // 
            this.FineDustBadLimit.Location = new System.Drawing.Point(170, 345);
            this.FineDustBadLimit.Name = "FineDustBadLimit";
            this.FineDustBadLimit.Size = new System.Drawing.Size(250, 23);
            this.FineDustBadLimit.TabIndex = 10;
            this.FineDustBadLimit.DecimalPlaces = 0;
            this.FineDustBadLimit.Minimum = new decimal(-1000);
            this.FineDustBadLimit.Maximum = new decimal(10000);
            this.FineDustBadLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 381);
            this.label11.Name = "label11";
            this.label11.Text = string.Empty;
            // 
            // UltraFineDustGoodLimit
            // 
            this.UltraFineDustGoodLimit.Location = new System.Drawing.Point(170, 378);
            this.UltraFineDustGoodLimit.Name = "UltraFineDustGoodLimit";
            this.UltraFineDustGoodLimit.Size = new System.Drawing.Size(250, 23);
            this.UltraFineDustGoodLimit.TabIndex = 11;
            this.UltraFineDustGoodLimit.DecimalPlaces = 0;
            this.UltraFineDustGoodLimit.Minimum = new decimal(-1000);
            this.UltraFineDustGoodLimit.Maximum = new decimal(10000);
            this.UltraFineDustGoodLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 414);
            this.label12.Name = "label12";
            this.label12.Text = string.Empty;
            // 
            // UltraFineDustNormalLimit
            // 
            this.UltraFineDustNormalLimit.Location = new System.Drawing.Point(170, 411);
            this.UltraFineDustNormalLimit.Name = "UltraFineDustNormalLimit";
            this.UltraFineDustNormalLimit.Size = new System.Drawing.Size(250, 23);
            this.UltraFineDustNormalLimit.TabIndex = 12;
            this.UltraFineDustNormalLimit.DecimalPlaces = 0;
            this.UltraFineDustNormalLimit.Minimum = new decimal(-1000);
            this.UltraFineDustNormalLimit.Maximum = new decimal(10000);
            this.UltraFineDustNormalLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 447);
            this.label13.Name = "label13";
            this.label13.Text = string.Empty;
            // 
            // UltraFineDustBadLimit
            // 
            this.UltraFineDustBadLimit.Location = new System.Drawing.Point(170, 444);
            this.UltraFineDustBadLimit.Name = "UltraFineDustBadLimit";
            this.UltraFineDustBadLimit.Size = new System.Drawing.Size(250, 23);
            this.UltraFineDustBadLimit.TabIndex = 13;
            this.UltraFineDustBadLimit.DecimalPlaces = 0;
            this.UltraFineDustBadLimit.Minimum = new decimal(-1000);
            this.UltraFineDustBadLimit.Maximum = new decimal(10000);
            this.UltraFineDustBadLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 480);
            this.label14.Name = "label14";
            this.label14.Text = string.Empty;
            // 
            // HchoUpperLimit
            // 
            this.HchoUpperLimit.Location = new System.Drawing.Point(170, 477);
            this.HchoUpperLimit.Name = "HchoUpperLimit";
            this.HchoUpperLimit.Size = new System.Drawing.Size(250, 23);
            this.HchoUpperLimit.TabIndex = 14;
            this.HchoUpperLimit.DecimalPlaces = 0;
            this.HchoUpperLimit.Minimum = new decimal(-1000);
            this.HchoUpperLimit.Maximum = new decimal(10000);
            this.HchoUpperLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 513);
            this.label15.Name = "label15";
            this.label15.Text = string.Empty;
            // 
            // TvocUpperLimit
            // 
            this.TvocUpperLimit.Location = new System.Drawing.Point(170, 510);
            this.TvocUpperLimit.Name = "TvocUpperLimit";
            this.TvocUpperLimit.Size = new System.Drawing.Size(250, 23);
            this.TvocUpperLimit.TabIndex = 15;
            this.TvocUpperLimit.DecimalPlaces = 0;
            this.TvocUpperLimit.Minimum = new decimal(-1000);
            this.TvocUpperLimit.Maximum = new decimal(10000);
            this.TvocUpperLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Continue
            // 
            this.Continue.Location = new System.Drawing.Point(174, 553);
            this.Continue.Name = "Continue";
            this.Continue.Size = new System.Drawing.Size(80, 27);
            this.Continue.TabIndex = 16;
            this.Continue.UseVisualStyleBackColor = true;
            this.Continue.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.Continue.Click += new System.EventHandler(this.Continue_Click);
            this.Continue.Text = "Continue.Text";
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(262, 553);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(80, 27);
            this.OK.TabIndex = 17;
            this.OK.UseVisualStyleBackColor = true;
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            this.OK.Text = Translation.Registration;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(350, 553);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(80, 27);
            this.Cancel.TabIndex = 18;
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Text = "Cancel.Text";
            // 
            // AirQualityThresholdEditForm
            // 
            this.AcceptButton = this.OK;
            this.CancelButton = this.Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 593);
            this.Controls.Add(this.Buildings);
            this.Controls.Add(this.AirQualityMeters);
            this.Controls.Add(this.Years);
            this.Controls.Add(this.TemperatureUpperLimit);
            this.Controls.Add(this.TemperatureLowerLimit);
            this.Controls.Add(this.HumidityUpperLimit);
            this.Controls.Add(this.HumidityLowerLimit);
            this.Controls.Add(this.CarbonDioxideUpperLimit);
            this.Controls.Add(this.FineDustGoodLimit);
            this.Controls.Add(this.FineDustNormalLimit);
            this.Controls.Add(this.FineDustBadLimit);
            this.Controls.Add(this.UltraFineDustGoodLimit);
            this.Controls.Add(this.UltraFineDustNormalLimit);
            this.Controls.Add(this.UltraFineDustBadLimit);
            this.Controls.Add(this.HchoUpperLimit);
            this.Controls.Add(this.TvocUpperLimit);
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
            this.Controls.Add(this.label15);
            this.Controls.Add(this.Continue);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AirQualityThresholdEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AirQualityThresholdEditForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.TemperatureUpperLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TemperatureLowerLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HumidityUpperLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HumidityLowerLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CarbonDioxideUpperLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FineDustGoodLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FineDustNormalLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FineDustBadLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UltraFineDustGoodLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UltraFineDustNormalLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UltraFineDustBadLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HchoUpperLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TvocUpperLimit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.ComboBox Buildings;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox AirQualityMeters;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox Years;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown TemperatureUpperLimit;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown TemperatureLowerLimit;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown HumidityUpperLimit;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown HumidityLowerLimit;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown CarbonDioxideUpperLimit;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown FineDustGoodLimit;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown FineDustNormalLimit;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown FineDustBadLimit;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown UltraFineDustGoodLimit;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown UltraFineDustNormalLimit;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown UltraFineDustBadLimit;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown HchoUpperLimit;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown TvocUpperLimit;
        private System.Windows.Forms.Button Continue;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
    }
}
