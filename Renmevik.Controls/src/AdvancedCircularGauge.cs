/*
 * Extends the round gauge with a unit caption and a fixed 90-degree start with a 270-degree sweep.
 * The base OnPaint draws the arc, scales, pointer and value first, and this OnPaint then writes
 * the unit on top. The base paint code reads StartAngle and SweepAngle through the virtual
 * properties, so the overrides here set the arc geometry. Those overrides are hidden from the
 * designer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renmevik.Controls
{
	/// <summary>
	/// AdvancedCircularGauge 컨트롤.
	/// </summary>
	[Serializable]
	[DefaultProperty("Scales")]
	public class AdvancedCircularGauge : CircularGauge
	{
		#region HideProperty

		private string _Unit;

		private Font _UnitFont;

		/// <summary>
		/// Backing field for the overriding StartAngle. The base constructor's assignment of 130
		/// already lands here through the virtual setter, and this constructor then replaces it
		/// with 90.
		/// </summary>
		private float _StartAngle;

		private float _SweepAngle;

		private IContainer components = null;

		/// <summary>
		/// 단위를 나타내는 텍스트입니다.
		/// </summary>
		[Category("Appearance")]
		[Description("단위를 나타내는 텍스트입니다.")]
		public string Unit
		{
			get
			{
				return _Unit;
			}
			set
			{
				_Unit = value;
				Invalidate();
			}
		}

		/// <summary>
		/// AdvancedCircularGauge에서 포인터 값을 표시하는데 사용되는 글꼴입니다.
		/// </summary>
		[Category("Appearance")]
		[Description("AdvancedCircularGauge에서 포인터 값을 표시하는데 사용되는 글꼴입니다.")]
		public Font UnitFont
		{
			get
			{
				return _UnitFont;
			}
			set
			{
				_UnitFont = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 시작 각도(도)는 90도로 설정됩니다.
		/// </summary>
		[Browsable(false)]
		public override float StartAngle
		{
			get
			{
				return _StartAngle;
			}
			set
			{
				_StartAngle = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 회전 각도(도)는 270도로 설정됩니다.
		/// </summary>
		[Browsable(false)]
		public override float SweepAngle
		{
			get
			{
				return _SweepAngle;
			}
			set
			{
				_SweepAngle = value;
				Invalidate();
			}
		}

		#endregion

		/// <summary>
		/// AdvancedCircularGauge 컨트롤의 새 인스턴스를 초기화합니다.
		/// </summary>
		public AdvancedCircularGauge()
		{
			InitializeComponent();

			// Uses a new 36-point bold face of the control's font family, not the base default,
			// which is the control font itself.
			ValueFont = new Font(Font.FontFamily, 36f, FontStyle.Bold);

			Unit = "";
			UnitFont = new Font(Font.FontFamily, 20);

			// GDI+ angles run clockwise from the positive x-axis, so 90 points straight down and a
			// 270 sweep ends at 360. The open quarter is the lower-right quadrant, where OnPaint
			// places the unit text.
			StartAngle = 90;
			SweepAngle = 270;
		}

		/// <summary>
		/// 컨트롤을 그립니다.
		/// </summary>
		/// <param name="e">이벤트 데이터</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

			StringFormat format = new StringFormat()
			{
				Alignment = StringAlignment.Center,
				LineAlignment = StringAlignment.Center
			};

			SizeF unitSizeF = e.Graphics.MeasureString(Unit, UnitFont);

			// The unit box runs rightwards from the horizontal centre for Radius pixels and ends
			// 20 pixels above the bottom edge. It is twice the measured text height tall. On a
			// 300x300 control, Radius is 130, so the box spans x 150 to 280.
			RectangleF unitArea = new RectangleF(
				CenterPoint.X,
				Height - 20 - unitSizeF.Height * 2,
				Radius,
				unitSizeF.Height * 2);

			using (SolidBrush brush = new SolidBrush(ForeColor))
			{
				e.Graphics.DrawString(Unit, UnitFont, brush, unitArea, format);
			}
			format.Dispose();
		}

		/// <summary>
		/// 컨트롤 크기가 변경되었을 때 컨트롤을 다시 그리도록 요청합니다.
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void AdvancedCircularGauge_Resize(object sender, EventArgs e)
		{
			Invalidate();
		}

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
			// AdvancedCircularGauge
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "AdvancedCircularGauge";
			this.Resize += new System.EventHandler(this.AdvancedCircularGauge_Resize);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
