namespace MelroLix
{
    partial class DistrictHeatingPriceEditForm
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
            this.Calorimeters = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Years = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SummerRate = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.OtherRate = new System.Windows.Forms.NumericUpDown();
            this.Continue = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.SummerRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OtherRate)).BeginInit();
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
            // Calorimeters
            // 
            this.Calorimeters.Location = new System.Drawing.Point(170, 48);
            this.Calorimeters.Name = "Calorimeters";
            this.Calorimeters.Size = new System.Drawing.Size(250, 23);
            this.Calorimeters.TabIndex = 1;
            this.Calorimeters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Calorimeters.DisplayMember = "CalorimeterName";
            this.Calorimeters.ValueMember = "CalorimeterId";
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
            this.label3.Text = Translation.UnitPrice;
            // 
            // SummerRate
            // 
            this.SummerRate.Location = new System.Drawing.Point(170, 114);
            this.SummerRate.Name = "SummerRate";
            this.SummerRate.Size = new System.Drawing.Size(250, 23);
            this.SummerRate.TabIndex = 3;
            this.SummerRate.DecimalPlaces = 3;
            this.SummerRate.Minimum = new decimal(0);
            this.SummerRate.Maximum = new decimal(1000000);
            this.SummerRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 150);
            this.label4.Name = "label4";
            this.label4.Text = Translation.UnitPrice;
            // 
            // OtherRate
            // 
            this.OtherRate.Location = new System.Drawing.Point(170, 147);
            this.OtherRate.Name = "OtherRate";
            this.OtherRate.Size = new System.Drawing.Size(250, 23);
            this.OtherRate.TabIndex = 4;
            this.OtherRate.DecimalPlaces = 3;
            this.OtherRate.Minimum = new decimal(0);
            this.OtherRate.Maximum = new decimal(1000000);
            this.OtherRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Continue
            // 
            this.Continue.Location = new System.Drawing.Point(174, 190);
            this.Continue.Name = "Continue";
            this.Continue.Size = new System.Drawing.Size(80, 27);
            this.Continue.TabIndex = 5;
            this.Continue.UseVisualStyleBackColor = true;
            this.Continue.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.Continue.Click += new System.EventHandler(this.Continue_Click);
            this.Continue.Text = "Continue.Text";
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(262, 190);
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
            this.Cancel.Location = new System.Drawing.Point(350, 190);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(80, 27);
            this.Cancel.TabIndex = 7;
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Text = "Cancel.Text";
            // 
            // DistrictHeatingPriceEditForm
            // 
            this.AcceptButton = this.OK;
            this.CancelButton = this.Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 230);
            this.Controls.Add(this.Buildings);
            this.Controls.Add(this.Calorimeters);
            this.Controls.Add(this.Years);
            this.Controls.Add(this.SummerRate);
            this.Controls.Add(this.OtherRate);
            this.Controls.Add(this.label0);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.Continue);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DistrictHeatingPriceEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DistrictHeatingPriceEditForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.SummerRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OtherRate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.ComboBox Buildings;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox Calorimeters;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox Years;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown SummerRate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown OtherRate;
        private System.Windows.Forms.Button Continue;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
    }
}
