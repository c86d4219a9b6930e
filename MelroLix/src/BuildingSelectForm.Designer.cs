namespace MelroLix
{
    partial class BuildingSelectForm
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
            this.Buildings = new System.Windows.Forms.ComboBox();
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
            this.Buildings.Size = new System.Drawing.Size(210, 23);
            this.Buildings.TabIndex = 0;
            this.Buildings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Buildings.DisplayMember = "BuildingName";
            this.Buildings.ValueMember = "BuildingId";
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(222, 58);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(80, 27);
            this.OK.TabIndex = 1;
            this.OK.UseVisualStyleBackColor = true;
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            this.OK.Text = Translation.Registration;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(310, 58);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(80, 27);
            this.Cancel.TabIndex = 2;
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Text = "Cancel.Text";
            // 
            // BuildingSelectForm
            // 
            this.AcceptButton = this.OK;
            this.CancelButton = this.Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 98);
            this.Controls.Add(this.Buildings);
            this.Controls.Add(this.label0);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BuildingSelectForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.ComboBox Buildings;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
    }
}
