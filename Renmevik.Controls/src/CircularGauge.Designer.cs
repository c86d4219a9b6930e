namespace Renmevik.Controls
{
	partial class CircularGauge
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
			this.SuspendLayout();
			// 
			// CircularGauge
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CircularGauge";
			this.Size = new System.Drawing.Size(300, 300);
			this.FontChanged += new System.EventHandler(this.CircularGauge_FontChanged);
			this.ForeColorChanged += new System.EventHandler(this.CircularGauge_ForeColorChanged);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
