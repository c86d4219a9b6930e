namespace MelroLix
{
    partial class FrequentlyAskedQuestionsForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrequentlyAskedQuestionsForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.PageTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.expander15 = new MelroLix.Expander();
            this.expander7 = new MelroLix.Expander();
            this.label3 = new System.Windows.Forms.Label();
            this.expander6 = new MelroLix.Expander();
            this.expander5 = new MelroLix.Expander();
            this.expander4 = new MelroLix.Expander();
            this.expander2 = new MelroLix.Expander();
            this.expander1 = new MelroLix.Expander();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.expander14 = new MelroLix.Expander();
            this.expander13 = new MelroLix.Expander();
            this.expander12 = new MelroLix.Expander();
            this.label4 = new System.Windows.Forms.Label();
            this.expander11 = new MelroLix.Expander();
            this.expander10 = new MelroLix.Expander();
            this.expander9 = new MelroLix.Expander();
            this.expander8 = new MelroLix.Expander();
            this.expander3 = new MelroLix.Expander();
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.PageTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // PageTitle
            // 
            resources.ApplyResources(this.PageTitle, "PageTitle");
            this.tableLayoutPanel1.SetColumnSpan(this.PageTitle, 2);
            this.PageTitle.Image = global::MelroLix.Properties.Resources.icons8_faq_24;
            this.PageTitle.Name = "PageTitle";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.expander15);
            this.panel1.Controls.Add(this.expander7);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.expander6);
            this.panel1.Controls.Add(this.expander5);
            this.panel1.Controls.Add(this.expander4);
            this.panel1.Controls.Add(this.expander2);
            this.panel1.Controls.Add(this.expander1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Name = "panel1";
            // 
            // expander15
            // 
            resources.ApplyResources(this.expander15, "expander15");
            this.expander15.IsExpanded = false;
            this.expander15.Name = "expander15";
            this.expander15.TitleBackColor = System.Drawing.SystemColors.ControlLight;
            this.expander15.TitleFont = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.expander15.TitleForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // expander7
            // 
            resources.ApplyResources(this.expander7, "expander7");
            this.expander7.IsExpanded = false;
            this.expander7.Name = "expander7";
            this.expander7.TitleBackColor = System.Drawing.SystemColors.ControlLight;
            this.expander7.TitleFont = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.expander7.TitleForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // expander6
            // 
            resources.ApplyResources(this.expander6, "expander6");
            this.expander6.IsExpanded = false;
            this.expander6.Name = "expander6";
            this.expander6.TitleBackColor = System.Drawing.SystemColors.ControlLight;
            this.expander6.TitleFont = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.expander6.TitleForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // expander5
            // 
            resources.ApplyResources(this.expander5, "expander5");
            this.expander5.IsExpanded = false;
            this.expander5.Name = "expander5";
            this.expander5.TitleBackColor = System.Drawing.SystemColors.ControlLight;
            this.expander5.TitleFont = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.expander5.TitleForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // expander4
            // 
            resources.ApplyResources(this.expander4, "expander4");
            this.expander4.IsExpanded = false;
            this.expander4.Name = "expander4";
            this.expander4.TitleBackColor = System.Drawing.SystemColors.ControlLight;
            this.expander4.TitleFont = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.expander4.TitleForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // expander2
            // 
            resources.ApplyResources(this.expander2, "expander2");
            this.expander2.IsExpanded = false;
            this.expander2.Name = "expander2";
            this.expander2.TitleBackColor = System.Drawing.SystemColors.ControlLight;
            this.expander2.TitleFont = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.expander2.TitleForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // expander1
            // 
            resources.ApplyResources(this.expander1, "expander1");
            this.expander1.IsExpanded = false;
            this.expander1.Name = "expander1";
            this.expander1.TitleBackColor = System.Drawing.SystemColors.ControlLight;
            this.expander1.TitleFont = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.expander1.TitleForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.expander14);
            this.panel2.Controls.Add(this.expander13);
            this.panel2.Controls.Add(this.expander12);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.expander11);
            this.panel2.Controls.Add(this.expander10);
            this.panel2.Controls.Add(this.expander9);
            this.panel2.Controls.Add(this.expander8);
            this.panel2.Controls.Add(this.expander3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Name = "panel2";
            // 
            // expander14
            // 
            resources.ApplyResources(this.expander14, "expander14");
            this.expander14.IsExpanded = false;
            this.expander14.Name = "expander14";
            this.expander14.TitleBackColor = System.Drawing.SystemColors.ControlLight;
            this.expander14.TitleFont = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.expander14.TitleForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // expander13
            // 
            resources.ApplyResources(this.expander13, "expander13");
            this.expander13.IsExpanded = false;
            this.expander13.Name = "expander13";
            this.expander13.TitleBackColor = System.Drawing.SystemColors.ControlLight;
            this.expander13.TitleFont = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.expander13.TitleForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // expander12
            // 
            resources.ApplyResources(this.expander12, "expander12");
            this.expander12.IsExpanded = false;
            this.expander12.Name = "expander12";
            this.expander12.TitleBackColor = System.Drawing.SystemColors.ControlLight;
            this.expander12.TitleFont = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.expander12.TitleForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // expander11
            // 
            resources.ApplyResources(this.expander11, "expander11");
            this.expander11.IsExpanded = false;
            this.expander11.Name = "expander11";
            this.expander11.TitleBackColor = System.Drawing.SystemColors.ControlLight;
            this.expander11.TitleFont = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.expander11.TitleForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // expander10
            // 
            resources.ApplyResources(this.expander10, "expander10");
            this.expander10.IsExpanded = false;
            this.expander10.Name = "expander10";
            this.expander10.TitleBackColor = System.Drawing.SystemColors.ControlLight;
            this.expander10.TitleFont = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.expander10.TitleForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // expander9
            // 
            resources.ApplyResources(this.expander9, "expander9");
            this.expander9.IsExpanded = false;
            this.expander9.Name = "expander9";
            this.expander9.TitleBackColor = System.Drawing.SystemColors.ControlLight;
            this.expander9.TitleFont = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.expander9.TitleForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // expander8
            // 
            resources.ApplyResources(this.expander8, "expander8");
            this.expander8.IsExpanded = false;
            this.expander8.Name = "expander8";
            this.expander8.TitleBackColor = System.Drawing.SystemColors.ControlLight;
            this.expander8.TitleFont = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.expander8.TitleForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // expander3
            // 
            resources.ApplyResources(this.expander3, "expander3");
            this.expander3.IsExpanded = false;
            this.expander3.Name = "expander3";
            this.expander3.TitleBackColor = System.Drawing.SystemColors.ControlLight;
            this.expander3.TitleFont = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.expander3.TitleForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // FrequentlyAskedQuestionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FrequentlyAskedQuestionsForm";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label PageTitle;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private Expander expander1;
        private Expander expander2;
        private Expander expander3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Expander expander4;
        private Expander expander6;
        private Expander expander5;
        private Expander expander7;
        private Expander expander11;
        private Expander expander10;
        private Expander expander9;
        private Expander expander8;
        private System.Windows.Forms.Label label4;
        private Expander expander14;
        private Expander expander13;
        private Expander expander12;
        private Expander expander15;
    }
}
