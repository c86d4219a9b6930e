namespace MelroLix
{
    partial class EfficiencyAnalyzerEditForm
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
            this.EfficiencyAnalyzerName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Buildings = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.LowerLimit = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.PowerMeters = new System.Windows.Forms.CheckedListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.GasMeters = new System.Windows.Forms.CheckedListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.Calorimeters = new System.Windows.Forms.CheckedListBox();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.LowerLimit)).BeginInit();
            this.SuspendLayout();
            // 
            // label0
            // 
            this.label0.AutoSize = true;
            this.label0.Location = new System.Drawing.Point(12, 18);
            this.label0.Name = "label0";
            this.label0.Text = string.Empty;
            // 
            // EfficiencyAnalyzerName
            // 
            this.EfficiencyAnalyzerName.Location = new System.Drawing.Point(170, 15);
            this.EfficiencyAnalyzerName.Name = "EfficiencyAnalyzerName";
            this.EfficiencyAnalyzerName.Size = new System.Drawing.Size(250, 23);
            this.EfficiencyAnalyzerName.TabIndex = 0;
            this.EfficiencyAnalyzerName.MaxLength = 50;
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
            this.label2.Text = Translation.Ratio;
            // 
            // LowerLimit
            // 
            this.LowerLimit.Location = new System.Drawing.Point(170, 81);
            this.LowerLimit.Name = "LowerLimit";
            this.LowerLimit.Size = new System.Drawing.Size(250, 23);
            this.LowerLimit.TabIndex = 2;
            this.LowerLimit.DecimalPlaces = 0;
            this.LowerLimit.Minimum = new decimal(0);
            this.LowerLimit.Maximum = new decimal(1000);
            this.LowerLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 117);
            this.label3.Name = "label3";
            this.label3.Text = Translation.PowerMeter;
            // 
            // PowerMeters
            // 
            this.PowerMeters.Location = new System.Drawing.Point(170, 114);
            this.PowerMeters.Name = "PowerMeters";
            this.PowerMeters.Size = new System.Drawing.Size(250, 100);
            this.PowerMeters.TabIndex = 3;
            this.PowerMeters.CheckOnClick = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 227);
            this.label4.Name = "label4";
            this.label4.Text = Translation.GasMeter;
            // 
            // GasMeters
            // 
            this.GasMeters.Location = new System.Drawing.Point(170, 224);
            this.GasMeters.Name = "GasMeters";
            this.GasMeters.Size = new System.Drawing.Size(250, 100);
            this.GasMeters.TabIndex = 4;
            this.GasMeters.CheckOnClick = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 337);
            this.label5.Name = "label5";
            this.label5.Text = Translation.Meter;
            // 
            // Calorimeters
            // 
            this.Calorimeters.Location = new System.Drawing.Point(170, 334);
            this.Calorimeters.Name = "Calorimeters";
            this.Calorimeters.Size = new System.Drawing.Size(250, 100);
            this.Calorimeters.TabIndex = 5;
            this.Calorimeters.CheckOnClick = true;
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(262, 454);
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
            this.Cancel.Location = new System.Drawing.Point(350, 454);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(80, 27);
            this.Cancel.TabIndex = 7;
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Text = "Cancel.Text";
            // 
            // EfficiencyAnalyzerEditForm
            // 
            this.AcceptButton = this.OK;
            this.CancelButton = this.Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 494);
            this.Controls.Add(this.EfficiencyAnalyzerName);
            this.Controls.Add(this.Buildings);
            this.Controls.Add(this.LowerLimit);
            this.Controls.Add(this.PowerMeters);
            this.Controls.Add(this.GasMeters);
            this.Controls.Add(this.Calorimeters);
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
            this.Name = "EfficiencyAnalyzerEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EfficiencyAnalyzerEditForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.LowerLimit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.TextBox EfficiencyAnalyzerName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox Buildings;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown LowerLimit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckedListBox PowerMeters;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckedListBox GasMeters;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckedListBox Calorimeters;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
    }
}
