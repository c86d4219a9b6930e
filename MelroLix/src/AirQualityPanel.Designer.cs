namespace MelroLix
{
    partial class AirQualityPanel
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

        #region 구성 요소 디자이너에서 생성한 코드
        private void InitializeComponent()
        {
            this.TitleBox = new System.Windows.Forms.Label();
            this.GaugeStack = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // TitleBox
            // 
            this.TitleBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitleBox.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.TitleBox.Location = new System.Drawing.Point(10, 10);
            this.TitleBox.Margin = new System.Windows.Forms.Padding(0);
            this.TitleBox.Name = "TitleBox";
            this.TitleBox.Size = new System.Drawing.Size(0, 28);
            this.TitleBox.TabIndex = 1;
            this.TitleBox.Text = "Title";
            this.TitleBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // GaugeStack
            // 
            this.GaugeStack.AutoSize = true;
            this.GaugeStack.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.GaugeStack.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.GaugeStack.Location = new System.Drawing.Point(10, 38);
            this.GaugeStack.Margin = new System.Windows.Forms.Padding(0);
            this.GaugeStack.Name = "GaugeStack";
            this.GaugeStack.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.GaugeStack.Size = new System.Drawing.Size(0, 15);
            this.GaugeStack.TabIndex = 2;
            // 
            // AirQualityPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.GaugeStack);
            this.Controls.Add(this.TitleBox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AirQualityPanel";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(20, 63);
            this.BackColorChanged += new System.EventHandler(this.AirQualityPanel_BackColorChanged);
            this.FontChanged += new System.EventHandler(this.AirQualityPanel_FontChanged);
            this.ForeColorChanged += new System.EventHandler(this.AirQualityPanel_ForeColorChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label TitleBox;
        private System.Windows.Forms.FlowLayoutPanel GaugeStack;
    }
}
