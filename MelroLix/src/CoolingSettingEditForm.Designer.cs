namespace MelroLix
{
    partial class CoolingSettingEditForm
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
            this.Buildings = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.January = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.February = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.March = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.April = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.May = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.June = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.July = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.August = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.September = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.October = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.November = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.December = new System.Windows.Forms.CheckBox();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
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
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 51);
            this.label1.Name = "label1";
            this.label1.Text = string.Empty;
            // 
            // January
            // 
            this.January.Location = new System.Drawing.Point(170, 48);
            this.January.Name = "January";
            this.January.Size = new System.Drawing.Size(250, 23);
            this.January.TabIndex = 1;
            this.January.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 84);
            this.label2.Name = "label2";
            this.label2.Text = string.Empty;
            // 
            // February
            // 
            this.February.Location = new System.Drawing.Point(170, 81);
            this.February.Name = "February";
            this.February.Size = new System.Drawing.Size(250, 23);
            this.February.TabIndex = 2;
            this.February.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 117);
            this.label3.Name = "label3";
            this.label3.Text = string.Empty;
            // 
            // March
            // 
            this.March.Location = new System.Drawing.Point(170, 114);
            this.March.Name = "March";
            this.March.Size = new System.Drawing.Size(250, 23);
            this.March.TabIndex = 3;
            this.March.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 150);
            this.label4.Name = "label4";
            this.label4.Text = string.Empty;
            // 
            // April
            // 
            this.April.Location = new System.Drawing.Point(170, 147);
            this.April.Name = "April";
            this.April.Size = new System.Drawing.Size(250, 23);
            this.April.TabIndex = 4;
            this.April.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 183);
            this.label5.Name = "label5";
            this.label5.Text = string.Empty;
            // 
            // May
            // 
            this.May.Location = new System.Drawing.Point(170, 180);
            this.May.Name = "May";
            this.May.Size = new System.Drawing.Size(250, 23);
            this.May.TabIndex = 5;
            this.May.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 216);
            this.label6.Name = "label6";
            this.label6.Text = string.Empty;
            // 
            // June
            // 
            this.June.Location = new System.Drawing.Point(170, 213);
            this.June.Name = "June";
            this.June.Size = new System.Drawing.Size(250, 23);
            this.June.TabIndex = 6;
            this.June.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 249);
            this.label7.Name = "label7";
            this.label7.Text = string.Empty;
            // 
            // July
            // 
            this.July.Location = new System.Drawing.Point(170, 246);
            this.July.Name = "July";
            this.July.Size = new System.Drawing.Size(250, 23);
            this.July.TabIndex = 7;
            this.July.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 282);
            this.label8.Name = "label8";
            this.label8.Text = string.Empty;
            // 
            // August
            // 
            this.August.Location = new System.Drawing.Point(170, 279);
            this.August.Name = "August";
            this.August.Size = new System.Drawing.Size(250, 23);
            this.August.TabIndex = 8;
            this.August.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 315);
            this.label9.Name = "label9";
            this.label9.Text = string.Empty;
            // 
            // September
            // 
            this.September.Location = new System.Drawing.Point(170, 312);
            this.September.Name = "September";
            this.September.Size = new System.Drawing.Size(250, 23);
            this.September.TabIndex = 9;
            this.September.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 348);
            this.label10.Name = "label10";
            this.label10.Text = string.Empty;
            // 
            // October
            // 
            this.October.Location = new System.Drawing.Point(170, 345);
            this.October.Name = "October";
            this.October.Size = new System.Drawing.Size(250, 23);
            this.October.TabIndex = 10;
            this.October.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 381);
            this.label11.Name = "label11";
            this.label11.Text = string.Empty;
            // 
            // November
            // 
            this.November.Location = new System.Drawing.Point(170, 378);
            this.November.Name = "November";
            this.November.Size = new System.Drawing.Size(250, 23);
            this.November.TabIndex = 11;
            this.November.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 414);
            this.label12.Name = "label12";
            this.label12.Text = string.Empty;
            // 
            // December
            // 
            this.December.Location = new System.Drawing.Point(170, 411);
            this.December.Name = "December";
            this.December.Size = new System.Drawing.Size(250, 23);
            this.December.TabIndex = 12;
            this.December.UseVisualStyleBackColor = true;
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(262, 454);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(80, 27);
            this.OK.TabIndex = 13;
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
            this.Cancel.TabIndex = 14;
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Text = "Cancel.Text";
            // 
            // CoolingSettingEditForm
            // 
            this.AcceptButton = this.OK;
            this.CancelButton = this.Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 494);
            this.Controls.Add(this.Buildings);
            this.Controls.Add(this.January);
            this.Controls.Add(this.February);
            this.Controls.Add(this.March);
            this.Controls.Add(this.April);
            this.Controls.Add(this.May);
            this.Controls.Add(this.June);
            this.Controls.Add(this.July);
            this.Controls.Add(this.August);
            this.Controls.Add(this.September);
            this.Controls.Add(this.October);
            this.Controls.Add(this.November);
            this.Controls.Add(this.December);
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
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CoolingSettingEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CoolingSettingEditForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.ComboBox Buildings;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox January;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox February;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox March;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox April;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox May;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox June;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox July;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox August;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox September;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox October;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox November;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox December;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
    }
}
