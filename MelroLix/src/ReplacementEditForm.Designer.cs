namespace MelroLix
{
    partial class ReplacementEditForm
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
            this.Meters = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ReplacementDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.Remarks = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.Manager = new System.Windows.Forms.TextBox();
            this.Continue = new System.Windows.Forms.Button();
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
            this.Buildings.SelectedIndexChanged += new System.EventHandler(this.Buildings_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 51);
            this.label1.Name = "label1";
            this.label1.Text = Translation.Meter;
            // 
            // Meters
            // 
            this.Meters.Location = new System.Drawing.Point(170, 48);
            this.Meters.Name = "Meters";
            this.Meters.Size = new System.Drawing.Size(250, 23);
            this.Meters.TabIndex = 1;
            this.Meters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Meters.DisplayMember = "Name";
            this.Meters.ValueMember = "Id";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 84);
            this.label2.Name = "label2";
            this.label2.Text = Translation.Day;
            // 
            // ReplacementDate
            // 
            this.ReplacementDate.Location = new System.Drawing.Point(170, 81);
            this.ReplacementDate.Name = "ReplacementDate";
            this.ReplacementDate.Size = new System.Drawing.Size(250, 23);
            this.ReplacementDate.TabIndex = 2;
            this.ReplacementDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 117);
            this.label3.Name = "label3";
            this.label3.Text = string.Empty;
            // 
            // Remarks
            // 
            this.Remarks.Location = new System.Drawing.Point(170, 114);
            this.Remarks.Name = "Remarks";
            this.Remarks.Size = new System.Drawing.Size(250, 23);
            this.Remarks.TabIndex = 3;
            this.Remarks.MaxLength = 50;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 150);
            this.label4.Name = "label4";
            this.label4.Text = string.Empty;
            // 
            // Manager
            // 
            this.Manager.Location = new System.Drawing.Point(170, 147);
            this.Manager.Name = "Manager";
            this.Manager.Size = new System.Drawing.Size(250, 23);
            this.Manager.TabIndex = 4;
            this.Manager.MaxLength = 50;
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
            // ReplacementEditForm
            // 
            this.AcceptButton = this.OK;
            this.CancelButton = this.Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 230);
            this.Controls.Add(this.Buildings);
            this.Controls.Add(this.Meters);
            this.Controls.Add(this.ReplacementDate);
            this.Controls.Add(this.Remarks);
            this.Controls.Add(this.Manager);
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
            this.Name = "ReplacementEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReplacementEditForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.ComboBox Buildings;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox Meters;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker ReplacementDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox Remarks;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox Manager;
        private System.Windows.Forms.Button Continue;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
    }
}
