namespace MelroLix
{
    partial class BuildingEditForm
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
        /// DialogResult.OK and Cancel closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.label0 = new System.Windows.Forms.Label();
            this.BuildingName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.BuildingTypes = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Floors = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.Address = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TotalFloorArea = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.People = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.ElectricityBillDate = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.GasBillDate = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.PowerRatePlans = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.ContractPower = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.BuildingEnabled = new System.Windows.Forms.CheckBox();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Floors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalFloorArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.People)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ElectricityBillDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GasBillDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContractPower)).BeginInit();
            this.SuspendLayout();
            // 
            // label0
            // 
            this.label0.AutoSize = true;
            this.label0.Location = new System.Drawing.Point(12, 18);
            this.label0.Name = "label0";
            this.label0.Text = string.Empty;
            // 
            // BuildingName
            // 
            this.BuildingName.Location = new System.Drawing.Point(170, 15);
            this.BuildingName.Name = "BuildingName";
            this.BuildingName.Size = new System.Drawing.Size(250, 23);
            this.BuildingName.TabIndex = 0;
            this.BuildingName.MaxLength = 50;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 51);
            this.label1.Name = "label1";
            this.label1.Text = string.Empty;
            // 
            // BuildingTypes
            // 
            this.BuildingTypes.Location = new System.Drawing.Point(170, 48);
            this.BuildingTypes.Name = "BuildingTypes";
            this.BuildingTypes.Size = new System.Drawing.Size(250, 23);
            this.BuildingTypes.TabIndex = 1;
            this.BuildingTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BuildingTypes.DisplayMember = "BuildingTypeName";
            this.BuildingTypes.ValueMember = "BuildingTypeId";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 84);
            this.label2.Name = "label2";
            this.label2.Text = string.Empty;
            // 
            // Floors
            // 
            this.Floors.Location = new System.Drawing.Point(170, 81);
            this.Floors.Name = "Floors";
            this.Floors.Size = new System.Drawing.Size(250, 23);
            this.Floors.TabIndex = 2;
            this.Floors.DecimalPlaces = 0;
            this.Floors.Minimum = new decimal(-100);
            this.Floors.Maximum = new decimal(1000);
            this.Floors.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 117);
            this.label3.Name = "label3";
            this.label3.Text = string.Empty;
            // 
            // Address
            // 
            this.Address.Location = new System.Drawing.Point(170, 114);
            this.Address.Name = "Address";
            this.Address.Size = new System.Drawing.Size(250, 23);
            this.Address.TabIndex = 3;
            this.Address.MaxLength = 200;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 150);
            this.label4.Name = "label4";
            this.label4.Text = Translation.GrossFloorArea;
            // 
            // TotalFloorArea
            // 
            this.TotalFloorArea.Location = new System.Drawing.Point(170, 147);
            this.TotalFloorArea.Name = "TotalFloorArea";
            this.TotalFloorArea.Size = new System.Drawing.Size(250, 23);
            this.TotalFloorArea.TabIndex = 4;
            this.TotalFloorArea.DecimalPlaces = 2;
            this.TotalFloorArea.Minimum = new decimal(0);
            this.TotalFloorArea.Maximum = new decimal(100000000);
            this.TotalFloorArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 183);
            this.label5.Name = "label5";
            this.label5.Text = Translation.PerPerson;
            // 
            // People
            // 
            this.People.Location = new System.Drawing.Point(170, 180);
            this.People.Name = "People";
            this.People.Size = new System.Drawing.Size(250, 23);
            this.People.TabIndex = 5;
            this.People.DecimalPlaces = 0;
            this.People.Minimum = new decimal(0);
            this.People.Maximum = new decimal(10000000);
            this.People.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 216);
            this.label6.Name = "label6";
            this.label6.Text = Translation.Day;
            // 
            // ElectricityBillDate
            // 
            this.ElectricityBillDate.Location = new System.Drawing.Point(170, 213);
            this.ElectricityBillDate.Name = "ElectricityBillDate";
            this.ElectricityBillDate.Size = new System.Drawing.Size(250, 23);
            this.ElectricityBillDate.TabIndex = 6;
            this.ElectricityBillDate.DecimalPlaces = 0;
            this.ElectricityBillDate.Minimum = new decimal(1);
            this.ElectricityBillDate.Maximum = new decimal(31);
            this.ElectricityBillDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 249);
            this.label7.Name = "label7";
            this.label7.Text = Translation.Day;
            // 
            // GasBillDate
            // 
            this.GasBillDate.Location = new System.Drawing.Point(170, 246);
            this.GasBillDate.Name = "GasBillDate";
            this.GasBillDate.Size = new System.Drawing.Size(250, 23);
            this.GasBillDate.TabIndex = 7;
            this.GasBillDate.DecimalPlaces = 0;
            this.GasBillDate.Minimum = new decimal(1);
            this.GasBillDate.Maximum = new decimal(31);
            this.GasBillDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 282);
            this.label8.Name = "label8";
            this.label8.Text = Translation.RatePlan;
            // 
            // PowerRatePlans
            // 
            this.PowerRatePlans.Location = new System.Drawing.Point(170, 279);
            this.PowerRatePlans.Name = "PowerRatePlans";
            this.PowerRatePlans.Size = new System.Drawing.Size(250, 23);
            this.PowerRatePlans.TabIndex = 8;
            this.PowerRatePlans.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PowerRatePlans.DisplayMember = "PowerRatePlanName";
            this.PowerRatePlans.ValueMember = "PowerRatePlanId";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 315);
            this.label9.Name = "label9";
            this.label9.Text = Translation.PowerUnit;
            // 
            // ContractPower
            // 
            this.ContractPower.Location = new System.Drawing.Point(170, 312);
            this.ContractPower.Name = "ContractPower";
            this.ContractPower.Size = new System.Drawing.Size(250, 23);
            this.ContractPower.TabIndex = 9;
            this.ContractPower.DecimalPlaces = 0;
            this.ContractPower.Minimum = new decimal(0);
            this.ContractPower.Maximum = new decimal(100000000);
            this.ContractPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 348);
            this.label10.Name = "label10";
            this.label10.Text = string.Empty;
            // 
            // BuildingEnabled
            // 
            this.BuildingEnabled.Location = new System.Drawing.Point(170, 345);
            this.BuildingEnabled.Name = "BuildingEnabled";
            this.BuildingEnabled.Size = new System.Drawing.Size(250, 23);
            this.BuildingEnabled.TabIndex = 10;
            this.BuildingEnabled.UseVisualStyleBackColor = true;
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(262, 388);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(80, 27);
            this.OK.TabIndex = 11;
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
            this.Cancel.TabIndex = 12;
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Text = "Cancel.Text";
            // 
            // BuildingEditForm
            // 
            this.AcceptButton = this.OK;
            this.CancelButton = this.Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 428);
            this.Controls.Add(this.BuildingName);
            this.Controls.Add(this.BuildingTypes);
            this.Controls.Add(this.Floors);
            this.Controls.Add(this.Address);
            this.Controls.Add(this.TotalFloorArea);
            this.Controls.Add(this.People);
            this.Controls.Add(this.ElectricityBillDate);
            this.Controls.Add(this.GasBillDate);
            this.Controls.Add(this.PowerRatePlans);
            this.Controls.Add(this.ContractPower);
            this.Controls.Add(this.BuildingEnabled);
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
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BuildingEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BuildingEditForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.Floors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalFloorArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.People)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ElectricityBillDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GasBillDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContractPower)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.TextBox BuildingName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox BuildingTypes;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown Floors;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox Address;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown TotalFloorArea;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown People;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown ElectricityBillDate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown GasBillDate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox PowerRatePlans;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown ContractPower;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox BuildingEnabled;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
    }
}
