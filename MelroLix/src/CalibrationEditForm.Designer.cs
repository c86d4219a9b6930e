namespace MelroLix
{
    partial class CalibrationEditForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrationEditForm));
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Meters = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.CalibrationDate = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.Remarks = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.ErrorRate = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.Manager = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.Continue = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.PowerMeter = new System.Windows.Forms.RadioButton();
            this.GasMeter = new System.Windows.Forms.RadioButton();
            this.Calorimeter = new System.Windows.Forms.RadioButton();
            this.Buildings = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.AirQualityMeter = new System.Windows.Forms.RadioButton();
            this.WaterMeter = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorRate)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // Meters
            // 
            this.Meters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Meters.FormattingEnabled = true;
            resources.ApplyResources(this.Meters, "Meters");
            this.Meters.Name = "Meters";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.ForeColor = System.Drawing.Color.Red;
            this.label28.Name = "label28";
            // 
            // CalibrationDate
            // 
            resources.ApplyResources(this.CalibrationDate, "CalibrationDate");
            this.CalibrationDate.Name = "CalibrationDate";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Name = "label3";
            // 
            // Remarks
            // 
            resources.ApplyResources(this.Remarks, "Remarks");
            this.Remarks.Name = "Remarks";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // ErrorRate
            // 
            this.ErrorRate.DecimalPlaces = 1;
            resources.ApplyResources(this.ErrorRate, "ErrorRate");
            this.ErrorRate.Name = "ErrorRate";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label9.Name = "label9";
            // 
            // Manager
            // 
            resources.ApplyResources(this.Manager, "Manager");
            this.Manager.Name = "Manager";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.Red;
            this.label10.Name = "label10";
            // 
            // Continue
            // 
            resources.ApplyResources(this.Continue, "Continue");
            this.Continue.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.Continue.Name = "Continue";
            this.Continue.UseVisualStyleBackColor = true;
            this.Continue.Click += new System.EventHandler(this.Continue_Click);
            // 
            // OK
            // 
            resources.ApplyResources(this.OK, "OK");
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Name = "OK";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Cancel
            // 
            resources.ApplyResources(this.Cancel, "Cancel");
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Name = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // PowerMeter
            // 
            resources.ApplyResources(this.PowerMeter, "PowerMeter");
            this.PowerMeter.Name = "PowerMeter";
            this.PowerMeter.TabStop = true;
            this.PowerMeter.UseVisualStyleBackColor = true;
            this.PowerMeter.CheckedChanged += new System.EventHandler(this.PowerMeter_CheckedChanged);
            // 
            // GasMeter
            // 
            resources.ApplyResources(this.GasMeter, "GasMeter");
            this.GasMeter.Name = "GasMeter";
            this.GasMeter.TabStop = true;
            this.GasMeter.UseVisualStyleBackColor = true;
            this.GasMeter.CheckedChanged += new System.EventHandler(this.GasMeter_CheckedChanged);
            // 
            // Calorimeter
            // 
            resources.ApplyResources(this.Calorimeter, "Calorimeter");
            this.Calorimeter.Name = "Calorimeter";
            this.Calorimeter.TabStop = true;
            this.Calorimeter.UseVisualStyleBackColor = true;
            this.Calorimeter.CheckedChanged += new System.EventHandler(this.Calorimeter_CheckedChanged);
            // 
            // Buildings
            // 
            this.Buildings.DisplayMember = "BuildingName";
            this.Buildings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Buildings.FormattingEnabled = true;
            resources.ApplyResources(this.Buildings, "Buildings");
            this.Buildings.Name = "Buildings";
            this.Buildings.ValueMember = "BuildingId";
            this.Buildings.SelectedIndexChanged += new System.EventHandler(this.Buildings_SelectedIndexChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.Color.Red;
            this.label11.Name = "label11";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label19.Name = "label19";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // AirQualityMeter
            // 
            resources.ApplyResources(this.AirQualityMeter, "AirQualityMeter");
            this.AirQualityMeter.Name = "AirQualityMeter";
            this.AirQualityMeter.TabStop = true;
            this.AirQualityMeter.UseVisualStyleBackColor = true;
            this.AirQualityMeter.CheckedChanged += new System.EventHandler(this.AirQualityMeter_CheckedChanged);
            // 
            // WaterMeter
            // 
            resources.ApplyResources(this.WaterMeter, "WaterMeter");
            this.WaterMeter.Name = "WaterMeter";
            this.WaterMeter.TabStop = true;
            this.WaterMeter.UseVisualStyleBackColor = true;
            this.WaterMeter.CheckedChanged += new System.EventHandler(this.WaterMeter_CheckedChanged);
            // 
            // CalibrationEditForm
            // 
            this.AcceptButton = this.OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.Controls.Add(this.Buildings);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.WaterMeter);
            this.Controls.Add(this.AirQualityMeter);
            this.Controls.Add(this.Calorimeter);
            this.Controls.Add(this.GasMeter);
            this.Controls.Add(this.PowerMeter);
            this.Controls.Add(this.Continue);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.ErrorRate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.Manager);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.Remarks);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.CalibrationDate);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.Meters);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalibrationEditForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CalibrationEditForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorRate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox Meters;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.DateTimePicker CalibrationDate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox Remarks;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown ErrorRate;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox Manager;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button Continue;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.RadioButton PowerMeter;
        private System.Windows.Forms.RadioButton GasMeter;
        private System.Windows.Forms.RadioButton Calorimeter;
        private System.Windows.Forms.ComboBox Buildings;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.RadioButton AirQualityMeter;
        private System.Windows.Forms.RadioButton WaterMeter;
    }
}
