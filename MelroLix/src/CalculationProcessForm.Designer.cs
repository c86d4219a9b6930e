namespace MelroLix
{
    partial class CalculationProcessForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalculationProcessForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.GenSolar1 = new System.Windows.Forms.Label();
            this.GenSolar2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.GenGeothermal1 = new System.Windows.Forms.Label();
            this.GenGeothermal2 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.GenGeothermal3 = new System.Windows.Forms.Label();
            this.GenGeothermal4 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.GenFuelCell1 = new System.Windows.Forms.Label();
            this.GenFuelCell7 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.GenFuelCell8 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.GenResult1 = new System.Windows.Forms.Label();
            this.GenResult2 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label25 = new System.Windows.Forms.Label();
            this.ConPower1 = new System.Windows.Forms.Label();
            this.ConPower2 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.ConGas1 = new System.Windows.Forms.Label();
            this.ConGas2 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.ConGas3 = new System.Windows.Forms.Label();
            this.ConGas4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ConDist1 = new System.Windows.Forms.Label();
            this.ConDist2 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.ConDist3 = new System.Windows.Forms.Label();
            this.ConDist4 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.ConResult1 = new System.Windows.Forms.Label();
            this.ConResult2 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.label56 = new System.Windows.Forms.Label();
            this.Result1 = new System.Windows.Forms.Label();
            this.Result2 = new System.Windows.Forms.Label();
            this.Cancel = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.GenFuelCell3 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.GenFuelCell5 = new System.Windows.Forms.Label();
            this.GenFuelCell6 = new System.Windows.Forms.Label();
            this.GenFuelCell4 = new System.Windows.Forms.Label();
            this.GenFuelCell2 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.flowLayoutPanel1.Controls.Add(this.label4);
            this.flowLayoutPanel1.Controls.Add(this.GenSolar1);
            this.flowLayoutPanel1.Controls.Add(this.GenSolar2);
            this.flowLayoutPanel1.Controls.Add(this.label7);
            this.flowLayoutPanel1.Controls.Add(this.GenGeothermal1);
            this.flowLayoutPanel1.Controls.Add(this.GenGeothermal2);
            this.flowLayoutPanel1.Controls.Add(this.label10);
            this.flowLayoutPanel1.Controls.Add(this.GenGeothermal3);
            this.flowLayoutPanel1.Controls.Add(this.GenGeothermal4);
            this.flowLayoutPanel1.Controls.Add(this.label13);
            this.flowLayoutPanel1.Controls.Add(this.GenFuelCell1);
            this.flowLayoutPanel1.Controls.Add(this.GenFuelCell2);
            this.flowLayoutPanel1.Controls.Add(this.label20);
            this.flowLayoutPanel1.Controls.Add(this.GenFuelCell3);
            this.flowLayoutPanel1.Controls.Add(this.GenFuelCell4);
            this.flowLayoutPanel1.Controls.Add(this.label62);
            this.flowLayoutPanel1.Controls.Add(this.GenFuelCell5);
            this.flowLayoutPanel1.Controls.Add(this.GenFuelCell6);
            this.flowLayoutPanel1.Controls.Add(this.label19);
            this.flowLayoutPanel1.Controls.Add(this.GenFuelCell7);
            this.flowLayoutPanel1.Controls.Add(this.GenFuelCell8);
            this.flowLayoutPanel1.Controls.Add(this.label22);
            this.flowLayoutPanel1.Controls.Add(this.GenResult1);
            this.flowLayoutPanel1.Controls.Add(this.GenResult2);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // GenSolar1
            // 
            resources.ApplyResources(this.GenSolar1, "GenSolar1");
            this.GenSolar1.Name = "GenSolar1";
            // 
            // GenSolar2
            // 
            resources.ApplyResources(this.GenSolar2, "GenSolar2");
            this.GenSolar2.Name = "GenSolar2";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // GenGeothermal1
            // 
            resources.ApplyResources(this.GenGeothermal1, "GenGeothermal1");
            this.GenGeothermal1.Name = "GenGeothermal1";
            // 
            // GenGeothermal2
            // 
            resources.ApplyResources(this.GenGeothermal2, "GenGeothermal2");
            this.GenGeothermal2.Name = "GenGeothermal2";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // GenGeothermal3
            // 
            resources.ApplyResources(this.GenGeothermal3, "GenGeothermal3");
            this.GenGeothermal3.Name = "GenGeothermal3";
            // 
            // GenGeothermal4
            // 
            resources.ApplyResources(this.GenGeothermal4, "GenGeothermal4");
            this.GenGeothermal4.Name = "GenGeothermal4";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // GenFuelCell1
            // 
            resources.ApplyResources(this.GenFuelCell1, "GenFuelCell1");
            this.GenFuelCell1.Name = "GenFuelCell1";
            // 
            // GenFuelCell7
            // 
            resources.ApplyResources(this.GenFuelCell7, "GenFuelCell7");
            this.GenFuelCell7.Name = "GenFuelCell7";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // GenFuelCell8
            // 
            resources.ApplyResources(this.GenFuelCell8, "GenFuelCell8");
            this.GenFuelCell8.Name = "GenFuelCell8";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // GenResult1
            // 
            resources.ApplyResources(this.GenResult1, "GenResult1");
            this.GenResult1.Name = "GenResult1";
            // 
            // GenResult2
            // 
            resources.ApplyResources(this.GenResult2, "GenResult2");
            this.GenResult2.Name = "GenResult2";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.flowLayoutPanel2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.flowLayoutPanel2.Controls.Add(this.label25);
            this.flowLayoutPanel2.Controls.Add(this.ConPower1);
            this.flowLayoutPanel2.Controls.Add(this.ConPower2);
            this.flowLayoutPanel2.Controls.Add(this.label28);
            this.flowLayoutPanel2.Controls.Add(this.ConGas1);
            this.flowLayoutPanel2.Controls.Add(this.ConGas2);
            this.flowLayoutPanel2.Controls.Add(this.label31);
            this.flowLayoutPanel2.Controls.Add(this.ConGas3);
            this.flowLayoutPanel2.Controls.Add(this.ConGas4);
            this.flowLayoutPanel2.Controls.Add(this.label1);
            this.flowLayoutPanel2.Controls.Add(this.ConDist1);
            this.flowLayoutPanel2.Controls.Add(this.ConDist2);
            this.flowLayoutPanel2.Controls.Add(this.label55);
            this.flowLayoutPanel2.Controls.Add(this.ConDist3);
            this.flowLayoutPanel2.Controls.Add(this.ConDist4);
            this.flowLayoutPanel2.Controls.Add(this.label41);
            this.flowLayoutPanel2.Controls.Add(this.ConResult1);
            this.flowLayoutPanel2.Controls.Add(this.ConResult2);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // ConPower1
            // 
            resources.ApplyResources(this.ConPower1, "ConPower1");
            this.ConPower1.Name = "ConPower1";
            // 
            // ConPower2
            // 
            resources.ApplyResources(this.ConPower2, "ConPower2");
            this.ConPower2.Name = "ConPower2";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // ConGas1
            // 
            resources.ApplyResources(this.ConGas1, "ConGas1");
            this.ConGas1.Name = "ConGas1";
            // 
            // ConGas2
            // 
            resources.ApplyResources(this.ConGas2, "ConGas2");
            this.ConGas2.Name = "ConGas2";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // ConGas3
            // 
            resources.ApplyResources(this.ConGas3, "ConGas3");
            this.ConGas3.Name = "ConGas3";
            // 
            // ConGas4
            // 
            resources.ApplyResources(this.ConGas4, "ConGas4");
            this.ConGas4.Name = "ConGas4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ConDist1
            // 
            resources.ApplyResources(this.ConDist1, "ConDist1");
            this.ConDist1.Name = "ConDist1";
            // 
            // ConDist2
            // 
            resources.ApplyResources(this.ConDist2, "ConDist2");
            this.ConDist2.Name = "ConDist2";
            // 
            // label55
            // 
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            // 
            // ConDist3
            // 
            resources.ApplyResources(this.ConDist3, "ConDist3");
            this.ConDist3.Name = "ConDist3";
            // 
            // ConDist4
            // 
            resources.ApplyResources(this.ConDist4, "ConDist4");
            this.ConDist4.Name = "ConDist4";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // ConResult1
            // 
            resources.ApplyResources(this.ConResult1, "ConResult1");
            this.ConResult1.Name = "ConResult1";
            // 
            // ConResult2
            // 
            resources.ApplyResources(this.ConResult2, "ConResult2");
            this.ConResult2.Name = "ConResult2";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.flowLayoutPanel3);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel3
            // 
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.BackColor = System.Drawing.SystemColors.Control;
            this.flowLayoutPanel3.Controls.Add(this.label56);
            this.flowLayoutPanel3.Controls.Add(this.Result1);
            this.flowLayoutPanel3.Controls.Add(this.Result2);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // label56
            // 
            resources.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            // 
            // Result1
            // 
            resources.ApplyResources(this.Result1, "Result1");
            this.Result1.Name = "Result1";
            // 
            // Result2
            // 
            resources.ApplyResources(this.Result2, "Result2");
            this.Result2.Name = "Result2";
            // 
            // Cancel
            // 
            resources.ApplyResources(this.Cancel, "Cancel");
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Name = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // GenFuelCell3
            // 
            resources.ApplyResources(this.GenFuelCell3, "GenFuelCell3");
            this.GenFuelCell3.Name = "GenFuelCell3";
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.Name = "label62";
            // 
            // GenFuelCell5
            // 
            resources.ApplyResources(this.GenFuelCell5, "GenFuelCell5");
            this.GenFuelCell5.Name = "GenFuelCell5";
            // 
            // GenFuelCell6
            // 
            resources.ApplyResources(this.GenFuelCell6, "GenFuelCell6");
            this.GenFuelCell6.Name = "GenFuelCell6";
            // 
            // GenFuelCell4
            // 
            resources.ApplyResources(this.GenFuelCell4, "GenFuelCell4");
            this.GenFuelCell4.Name = "GenFuelCell4";
            // 
            // GenFuelCell2
            // 
            resources.ApplyResources(this.GenFuelCell2, "GenFuelCell2");
            this.GenFuelCell2.Name = "GenFuelCell2";
            // 
            // CalculationProcessForm
            // 
            this.AcceptButton = this.Cancel;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalculationProcessForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.CalculationProcessForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label GenSolar1;
        private System.Windows.Forms.Label GenSolar2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label GenGeothermal1;
        private System.Windows.Forms.Label GenGeothermal2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label GenGeothermal3;
        private System.Windows.Forms.Label GenGeothermal4;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label GenFuelCell1;
        private System.Windows.Forms.Label GenFuelCell7;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label GenFuelCell8;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label GenResult1;
        private System.Windows.Forms.Label GenResult2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label ConPower1;
        private System.Windows.Forms.Label ConPower2;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label ConGas1;
        private System.Windows.Forms.Label ConGas2;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label ConGas3;
        private System.Windows.Forms.Label ConGas4;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label ConResult1;
        private System.Windows.Forms.Label ConResult2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label Result1;
        private System.Windows.Forms.Label Result2;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label ConDist1;
        private System.Windows.Forms.Label ConDist2;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label ConDist3;
        private System.Windows.Forms.Label ConDist4;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label GenFuelCell3;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label GenFuelCell5;
        private System.Windows.Forms.Label GenFuelCell6;
        private System.Windows.Forms.Label GenFuelCell4;
        private System.Windows.Forms.Label GenFuelCell2;
    }
}
