namespace MelroLix
{
    partial class Expander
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

        #region Component Designer generated code

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.Toggle = new System.Windows.Forms.Button();
            this.Contents = new System.Windows.Forms.RichTextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.Toggle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.Contents, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(512, 111);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // Toggle
            // 
            this.Toggle.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Toggle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Toggle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Toggle.FlatAppearance.BorderSize = 0;
            this.Toggle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Toggle.Image = global::MelroLix.Properties.Resources.ASX_Add_grey_16x;
            this.Toggle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Toggle.Location = new System.Drawing.Point(0, 0);
            this.Toggle.Margin = new System.Windows.Forms.Padding(0);
            this.Toggle.Name = "Toggle";
            this.Toggle.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.Toggle.Size = new System.Drawing.Size(512, 40);
            this.Toggle.TabIndex = 0;
            this.Toggle.Text = "제목";
            this.Toggle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Toggle.UseVisualStyleBackColor = false;
            this.Toggle.Click += new System.EventHandler(this.Toggle_Click);
            // 
            // Contents
            // 
            this.Contents.BackColor = System.Drawing.SystemColors.Control;
            this.Contents.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Contents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Contents.Location = new System.Drawing.Point(15, 52);
            this.Contents.Margin = new System.Windows.Forms.Padding(15, 12, 15, 12);
            this.Contents.Name = "Contents";
            this.Contents.ReadOnly = true;
            this.Contents.Size = new System.Drawing.Size(482, 52);
            this.Contents.TabIndex = 1;
            this.Contents.Text = "";
            this.Contents.VisibleChanged += new System.EventHandler(this.Contents_VisibleChanged);
            // 
            // Expander
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Expander";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.Size = new System.Drawing.Size(512, 116);
            this.BackColorChanged += new System.EventHandler(this.Expander_BackColorChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button Toggle;
        private System.Windows.Forms.RichTextBox Contents;
    }
}
