/*
 * Lays out the edit dialog with a name box, a building combo, a pump-count spinner and the
 * Continue, OK and Cancel buttons. OK is the accept button and Cancel the cancel button, so Enter
 * and Escape trigger them.
 */
namespace MelroLix
{
    public partial class GeothermalEditForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this form, so disposal is left to base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeothermalEditForm));
            this.HeatPumpCount = new System.Windows.Forms.NumericUpDown();
            this.Continue = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.Buildings = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.GeothermalName = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.HeatPumpCount)).BeginInit();
            this.SuspendLayout();
            // 
            // HeatPumpCount
            // 
            resources.ApplyResources(this.HeatPumpCount, "HeatPumpCount");
            this.HeatPumpCount.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.HeatPumpCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.HeatPumpCount.Name = "HeatPumpCount";
            this.HeatPumpCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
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
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label22.Name = "label22";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label16.Name = "label16";
            // 
            // Buildings
            // 
            resources.ApplyResources(this.Buildings, "Buildings");
            this.Buildings.DisplayMember = "BuildingName";
            this.Buildings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Buildings.FormattingEnabled = true;
            this.Buildings.Name = "Buildings";
            this.Buildings.ValueMember = "BuildingId";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.Name = "label14";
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
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.Red;
            this.label13.Name = "label13";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // GeothermalName
            // 
            resources.ApplyResources(this.GeothermalName, "GeothermalName");
            this.GeothermalName.Name = "GeothermalName";
            // 
            // GeothermalEditForm
            // 
            this.AcceptButton = this.OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.Controls.Add(this.HeatPumpCount);
            this.Controls.Add(this.Continue);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.Buildings);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.GeothermalName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GeothermalEditForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GeothermalEditForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.HeatPumpCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        /// <summary>
        /// Limited to 1 through 99, starting at 1.
        /// </summary>
        private System.Windows.Forms.NumericUpDown HeatPumpCount;
        /// <summary>
        /// Its Retry dialog result is what FormClosing cancels to keep the dialog open.
        /// </summary>
        private System.Windows.Forms.Button Continue;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label16;
        /// <summary>
        /// A drop-down list with no free typing. It shows BuildingName and returns BuildingId as
        /// SelectedValue.
        /// </summary>
        private System.Windows.Forms.ComboBox Buildings;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox GeothermalName;
    }
}
