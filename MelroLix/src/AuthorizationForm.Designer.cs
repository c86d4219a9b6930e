namespace MelroLix
{
    partial class AuthorizationForm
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

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            MessageLabel = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            ErrorMessage = new System.Windows.Forms.Label();
            PinSix = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            PinFive = new System.Windows.Forms.TextBox();
            PinFour = new System.Windows.Forms.TextBox();
            PinThree = new System.Windows.Forms.TextBox();
            PinTwo = new System.Windows.Forms.TextBox();
            PinOne = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // MessageLabel
            // 
            MessageLabel.Location = new System.Drawing.Point(24, 10);
            MessageLabel.Name = "MessageLabel";
            MessageLabel.Size = new System.Drawing.Size(374, 19);
            MessageLabel.TabIndex = 0;
            MessageLabel.Text = "승인이 필요한 기능입니다. 계속하려면 0 ~ 9 숫자로 된";
            MessageLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            panel1.Controls.Add(ErrorMessage);
            panel1.Controls.Add(PinSix);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(PinFive);
            panel1.Controls.Add(PinFour);
            panel1.Controls.Add(PinThree);
            panel1.Controls.Add(PinTwo);
            panel1.Controls.Add(PinOne);
            panel1.Location = new System.Drawing.Point(24, 60);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(374, 161);
            panel1.TabIndex = 2;
            // 
            // ErrorMessage
            // 
            ErrorMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
            ErrorMessage.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            ErrorMessage.ForeColor = System.Drawing.Color.Firebrick;
            ErrorMessage.Location = new System.Drawing.Point(0, 107);
            ErrorMessage.Name = "ErrorMessage";
            ErrorMessage.Size = new System.Drawing.Size(374, 54);
            ErrorMessage.TabIndex = 7;
            ErrorMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PinSix
            // 
            PinSix.Font = new System.Drawing.Font("맑은 고딕", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            PinSix.Location = new System.Drawing.Point(282, 64);
            PinSix.MaxLength = 1;
            PinSix.Name = "PinSix";
            PinSix.Size = new System.Drawing.Size(40, 39);
            PinSix.TabIndex = 6;
            PinSix.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            PinSix.TextChanged += PinSix_TextChanged;
            // 
            // label2
            // 
            label2.Dock = System.Windows.Forms.DockStyle.Top;
            label2.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            label2.Location = new System.Drawing.Point(0, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(374, 60);
            label2.TabIndex = 0;
            label2.Text = "PIN 코드를 입력하세요.";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PinFive
            // 
            PinFive.Font = new System.Drawing.Font("맑은 고딕", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            PinFive.Location = new System.Drawing.Point(236, 64);
            PinFive.MaxLength = 1;
            PinFive.Name = "PinFive";
            PinFive.Size = new System.Drawing.Size(40, 39);
            PinFive.TabIndex = 5;
            PinFive.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            PinFive.TextChanged += PinFive_TextChanged;
            // 
            // PinFour
            // 
            PinFour.Font = new System.Drawing.Font("맑은 고딕", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            PinFour.Location = new System.Drawing.Point(190, 64);
            PinFour.MaxLength = 1;
            PinFour.Name = "PinFour";
            PinFour.Size = new System.Drawing.Size(40, 39);
            PinFour.TabIndex = 4;
            PinFour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            PinFour.TextChanged += PinFour_TextChanged;
            // 
            // PinThree
            // 
            PinThree.Font = new System.Drawing.Font("맑은 고딕", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            PinThree.Location = new System.Drawing.Point(144, 64);
            PinThree.MaxLength = 1;
            PinThree.Name = "PinThree";
            PinThree.Size = new System.Drawing.Size(40, 39);
            PinThree.TabIndex = 3;
            PinThree.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            PinThree.TextChanged += PinThree_TextChanged;
            // 
            // PinTwo
            // 
            PinTwo.Font = new System.Drawing.Font("맑은 고딕", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            PinTwo.Location = new System.Drawing.Point(98, 64);
            PinTwo.MaxLength = 1;
            PinTwo.Name = "PinTwo";
            PinTwo.Size = new System.Drawing.Size(40, 39);
            PinTwo.TabIndex = 2;
            PinTwo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            PinTwo.TextChanged += PinTwo_TextChanged;
            // 
            // PinOne
            // 
            PinOne.Font = new System.Drawing.Font("맑은 고딕", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            PinOne.Location = new System.Drawing.Point(52, 64);
            PinOne.MaxLength = 1;
            PinOne.Name = "PinOne";
            PinOne.Size = new System.Drawing.Size(40, 39);
            PinOne.TabIndex = 1;
            PinOne.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            PinOne.TextChanged += PinOne_TextChanged;
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(24, 33);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(374, 19);
            label4.TabIndex = 1;
            label4.Text = "6자리 관리자 PIN 코드를 입력하세요.";
            label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // AuthorizationForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(422, 246);
            Controls.Add(panel1);
            Controls.Add(label4);
            Controls.Add(MessageLabel);
            Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AuthorizationForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "관리자 승인";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox PinOne;
        private System.Windows.Forms.Label ErrorMessage;
        private System.Windows.Forms.TextBox PinSix;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox PinFive;
        private System.Windows.Forms.TextBox PinFour;
        private System.Windows.Forms.TextBox PinThree;
        private System.Windows.Forms.TextBox PinTwo;
        private System.Windows.Forms.Label label4;
    }
}
