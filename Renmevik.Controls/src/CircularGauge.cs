/*
 * Draws a round gauge entirely in OnPaint with GDI+: a background arc, a coloured arc for each
 * Scale, optional tick labels at scale boundaries, a pointer and the formatted value centred
 * inside. The pointer is either a ringed dot or a filled bar. Every property setter ends by
 * calling Invalidate, as do the Scales CollectionChanged, FontChanged and ForeColorChanged
 * handlers. Nothing is cached, and all geometry is recomputed from Width and Height on each paint.
 * Diameter, Radius and Offset fit a square of the control's shorter side, inset by GaugePadding
 * and centred in the control, while Minimum and Maximum keep each other ordered.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renmevik.Controls
{
	/// <summary>
	/// 원형 게이지 컨트롤입니다.
	/// Minimum과 Maximum를 지정해 값 범위를 정할 수 있으며, Scale을 사용하여 해당 값 범위 내에 원하는 범위를 수치로 표현할 수 있습니다.
	/// </summary>
	[Serializable]
	[DefaultProperty("Scales")]
	public partial class CircularGauge : UserControl
	{
		#region Property

		/// <summary>
		/// CircularGague에서 게이지를 표시할 때 원점을 기준으로 바깥쪽으로 표시되는 여백입니다.
		/// </summary>
		public const float GaugePadding = 20;

		/// <summary>
		/// 포인터의 위치입니다.
		/// </summary>
		private double _Value;

		/// <summary>
		/// CircularGauge에서 포인터 위치의 최소값입니다.
		/// </summary>
		private int _Minimum;

		/// <summary>
		/// CircularGauge에서 포인터 위치의 최대값입니다.
		/// </summary>
		private int _Maximum;

		/// <summary>
		/// CircularGauge에서 시작 각도(도)입니다.
		/// </summary>
		private float _StartAngle;

		/// <summary>
		/// CircularGauge에서 끝점까지 시계 방향으로 측정된 각도(도)입니다.
		/// </summary>
		private float _SweepAngle;

		/// <summary>
		/// CircularGauge에서 게이지의 너비를 나타내는 값입니다.
		/// </summary>
		private float _Thickness;

		/// <summary>
		/// CircularGauge에서 포인터 위치의 값을 표시하는데 적용할 서식입니다.
		/// </summary>
		private string _ValueFormat;

		/// <summary>
		/// 눈금 레이블을 표시할 지 여부를 결정합니다.
		/// </summary>
		private bool _TickLabelVisible;

		/// <summary>
		/// CircularGauge의 기본 배경색입니다.
		/// </summary>
		private Color _GaugeBackColor;

		/// <summary>
		/// CircularGauge에서 포인터 모양이 RangeBar일 때 게이지의 기본 배경색입니다.
		/// Value가 Scales의 범위 목록에 해당하지 않을 때 사용합니다.
		/// </summary>
		private Color _RangeBarColor;

		/// <summary>
		/// CircularGauge에서 포인터 값을 표시하는데 사용되는 글꼴입니다.
		/// </summary>
		private Font _ValueFont;

		/// <summary>
		/// CircularGauge에서 사용되는 포인터의 모습입니다.
		/// Point: Scale 범위 색상의 원형 포인터가 표시됩니다.
		/// Bar: Scale의 범위 내에서 색상의 게이지가 표시됩니다.
		/// </summary>
		private PointerType _PointerType;

		/// <summary>
		/// CircularGauge에 표시될 게이지 범위의 목록입니다.
		/// </summary>
		private ScaleCollection _Scales;

		/// <summary>
		/// 포인터의 위치입니다.
		/// </summary>
		[Category("Behavior")]
		[Description("포인터의 위치입니다.")]
		public double Value
		{
			get
			{
				return _Value;
			}
			set
			{
				_Value = value;
				Invalidate();
			}
		}

		/// <summary>
		/// CircularGauge에서 포인터 위치의 최소값입니다.
		/// </summary>
		[Category("Behavior")]
		[Description("CircularGauge에서 포인터 위치의 최소값입니다.")]
		public int Minimum
		{
			get
			{
				return _Minimum;
			}
			set
			{
				// Raising Minimum above Maximum drags Maximum up to the same value. With Maximum
				// 100 and Minimum set to 150, both become 150, and OnPaint then draws nothing
				// because it needs Maximum > Minimum.
				if (_Maximum < value)
				{
					_Maximum = value;
				}

				_Minimum = value;
				Invalidate();
			}
		}

		/// <summary>
		/// CircularGauge에서 포인터 위치의 최대값입니다.
		/// </summary>
		[Category("Behavior")]
		[Description("CircularGauge에서 포인터 위치의 최대값입니다.")]
		public int Maximum
		{
			get
			{
				return _Maximum;
			}
			set
			{
				// Mirrors the Minimum rule: lowering Maximum below Minimum pulls Minimum down with
				// it, so the two setters keep Minimum <= Maximum.
				if (value < _Minimum)
				{
					_Minimum = value;
				}

				_Maximum = value;
				Invalidate();
			}
		}

		/// <summary>
		/// CircularGauge에서 측정된 시작 각도(도)입니다.
		/// </summary>
		[Category("Behavior")]
		[Description("CircularGauge에서 시작점까지 시계 방향으로 측정된 각도(단위: 도)입니다.")]
		public virtual float StartAngle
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
		/// CircularGauge에서 끝점까지 시계 방향으로 측정된 각도(도)입니다.
		/// </summary>
		[Category("Behavior")]
		[Description("CircularGauge에서 끝점까지 시계 방향으로 측정된 각도(단위: 도)입니다.")]
		public virtual float SweepAngle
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

		/// <summary>
		/// 눈금 레이블을 표시할지 여부를 결정합니다.
		/// </summary>
		[Category("Behavior")]
		[Description("눈금 레이블을 표시할지 여부를 결정합니다.")]
		public bool TickLabelVisible
		{
			get
			{
				return _TickLabelVisible;
			}
			set
			{
				_TickLabelVisible = value;
				Invalidate();
			}
		}

		/// <summary>
		/// CircularGauge에서 게이지의 너비를 나타내는 값입니다.
		/// </summary>
		[Category("Appearance")]
		[Description("CircularGauge에서 게이지의 너비를 나타내는 값입니다.")]
		public float Thickness
		{
			get
			{
				return _Thickness;
			}
			set
			{
				_Thickness = value;
				Invalidate();
			}
		}

		/// <summary>
		/// CircularGauge에서 게이지의 기본 배경색입니다.
		/// </summary>
		[Category("Appearance")]
		[Description("CircularGauge의 기본 배경색입니다.")]
		public Color GaugeBackColor
		{
			get
			{
				return _GaugeBackColor;
			}
			set
			{
				_GaugeBackColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// CircularGauge에서 포인터 모양이 RangeBar일 때 게이지의 기본 배경색입니다.
		/// Value가 Scales의 범위 목록에 해당하지 않을 때 사용합니다.
		/// </summary>
		[Category("Appearance")]
		[Description("CircularGauge에서 포인터 모양이 RangeBar 일 때 게이지의 기본 배경색입니다. 포인터의 위치가 지정한 범위 목록에 해당하지 않을 때 사용합니다.")]
		public Color RangeBarColor
		{
			get
			{
				return _RangeBarColor;
			}
			set
			{
				_RangeBarColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// CircularGauge에서 포인터 위치의 값을 표시하는데 적용할 서식 문자열입니다.
		/// </summary>
		[Category("Appearance")]
		[Description("포인터의 값을 표시하는데 적용할 서식 문자열입니다.")]
		public string ValueFormat
		{
			get
			{
				return _ValueFormat;
			}
			set
			{
				_ValueFormat = value;
				Invalidate();
			}
		}

		/// <summary>
		/// CircularGauge에서 포인터 값을 표시하는데 사용되는 글꼴입니다.
		/// </summary>
		[Category("Appearance")]
		[Description("CircularGauge에서 포인터 값을 표시하는데 사용되는 글꼴입니다.")]
		public Font ValueFont
		{
			get
			{
				return _ValueFont;
			}
			set
			{
				_ValueFont = value;
				Invalidate();
			}
		}

		/// <summary>
		/// CircularGauge에서 포인터의 모양입니다.
		/// </summary>
		[Category("Appearance")]
		[Description("CircularGauge에서 포인터의 모양입니다.")]
		public PointerType PointerType
		{
			get
			{
				return _PointerType;
			}
			set
			{
				_PointerType = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 범위의 목록입니다.
		/// </summary>
		[Category("Data")]
		[Description("범위의 목록입니다.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[MergableProperty(false)]
		public ScaleCollection Scales
		{
			get
			{
				// Created on first read. The constructor reads it to subscribe to changes, so the
				// collection exists before any caller sees it.
				if (_Scales == null)
				{
					_Scales = new ScaleCollection();
				}

				return _Scales;
			}
		}

		/// <summary>
		/// CircularGauge의 직경만 사용하는 게이지를 그릴 때의 게이지 여백을 제외한 영역.
		/// </summary>
		[Browsable(false)]
		public float Diameter
		{
			get
			{
				// Uses the shorter side minus GaugePadding at both ends, so a 300x200 control
				// gives 200 - 40 = 160. A side of 40 pixels or less yields zero or below, which
				// OnPaint treats as nothing to draw.
				if (Width > Height)
				{
					return Height - GaugePadding * 2;
				}

				return Width - GaugePadding * 2;
			}
		}

		/// <summary>
		/// 게이지의 원점에서 게이지 바깥쪽 가장자리까지 이어지는 반경의 길이.
		/// </summary>
		[Browsable(false)]
		public float Radius
		{
			get
			{
				return Diameter / 2;
			}
		}

		/// <summary>
		/// 컨트롤 사각형 내부에 원형 게이지(CircularGauge)를 그릴 수 있도록 조정된 왼쪽 위 모서리의 좌표.
		/// </summary>
		[Browsable(false)]
		public PointF Offset
		{
			get
			{
				PointF offset = new PointF();

				// Shifts the square of the shorter side to the middle of the longer one. Width and
				// Height are ints, so the halving truncates: 301x200 gives X 50, not 50.5.
				if (Width > Height)
				{
					offset.X = (Width - Height) / 2;
					offset.Y = 0;
				}
				else if (Width < Height)
				{
					offset.X = 0;
					offset.Y = (Height - Width) / 2;
				}
				else
				{
					offset.X = 0;
					offset.Y = 0;
				}

				return offset;
			}
		}

		/// <summary>
		/// 게이지의 직경만 사용하는 Gague를 그릴 때 게이지 여백을 제외한 영역의 반경과 조정된 시작 지점(좌표)의 합.
		/// </summary>
		[Browsable(false)]
		public PointF CenterPoint
		{
			get
			{
				// Centre of the whole control. For 300x200, OnPaint's arcArea is (70,20,160,160),
				// whose centre (150,100) matches this point.
				return new PointF(Width / 2.0f, Height / 2.0f);
			}
		}
		#endregion

		/// <summary>
		/// CircularGauge의 새 인스턴스를 초기화합니다.
		/// </summary>
		public CircularGauge()
		{
			InitializeComponent();

			Value = 0;

			Minimum = 0;
			Maximum = 100;

			StartAngle = 130;
			SweepAngle = 280;

			Thickness = 12;

			ValueFormat = "N0";
			// ValueFont keeps the Font object assigned here. A later Font assignment gives the
			// control a new object and leaves ValueFont unchanged.
			ValueFont = Font;

			PointerType = PointerType.CirclePoint;
			TickLabelVisible = false;

			GaugeBackColor = Color.Silver;
			RangeBarColor = Color.Gray;

			// Without this subscription, adding or removing scales would not repaint the gauge.
			Scales.CollectionChanged += ScaleCollection_CollectionChanged;
		}

		/// <summary>
		/// 컨트롤을 그립니다.
		/// </summary>
		/// <param name="e">이벤트 데이터</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// 그래픽의 렌더링 품질을 안티엘리어싱 계단현상 완화 수준으로 설정합니다.
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			// 표시되는 텍스트의 안티엘리어싱 성능을 설정합니다.
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

			// 필수 속성을 모두 입력하지 않았을 때 그리기를 중지합니다.
			if (Diameter <= 0 || Thickness <= 0 || Maximum <= Minimum
				|| !IsFinite(StartAngle) || !IsFinite(SweepAngle))
			{
				return;
			}

			// NaN or infinite values are drawn as Minimum, but other values are not clamped here.
			// The centred text can therefore show a value beyond the range while the dot pointer
			// stops at an end.
			double currentValue = IsFinite(Value) ? Value : Minimum;

			// 눈금(Scale)이 1 단위 당 이동하는 각도
			float ratio = SweepAngle / (Maximum - Minimum);
			// 포인터가 가리키는 시작 각도
			float pointerAngle;

			// With the defaults (0..100, start 130, sweep 280), ratio is 2.8 and Value 50 gives
			// 130 + 140 = 270, which is straight up because GDI+ angles grow clockwise with y
			// pointing down. Values above 100 pin to 410 and values below 0 pin to 130.
			if (Maximum < currentValue)
			{
				pointerAngle = StartAngle + (Maximum - Minimum) * ratio;
			}
			else if (currentValue < Minimum)
			{
				pointerAngle = StartAngle;
			}
			else
			{
				pointerAngle = StartAngle + (float)(currentValue - Minimum) * ratio;
			}

			// Circle centre in arcArea's own coordinates. Every point from GetPointerPoint is
			// shifted by arcArea.X and arcArea.Y before drawing.
			PointF center = new PointF(Radius, Radius);
			// 게이지를 표시할 사각형의 양쪽 모서리의 시작 좌표와 끝 좌표가 영역을 차지합니다.
			RectangleF arcArea = new RectangleF(GaugePadding, GaugePadding, Diameter, Diameter);
			// 포인터가 표시될 사각형의 양쪽 모서리의 시작 좌표와 끝 좌표가 영역을 차지합니다.
			RectangleF pointerArea = new RectangleF(0, 0, Thickness * 3, Thickness * 3);

			// The pointer colour starts as GaugeBackColor, or RangeBarColor in RangeBar mode. The
			// loop replaces it with the colour of any scale that contains the value.
			SolidBrush colorBrush = new SolidBrush(GaugeBackColor);

			if (PointerType == PointerType.RangeBar)
			{
				colorBrush.Color = RangeBarColor;
			}

			// Both rectangles move by Offset so the square sits centred in a non-square control.
			// pointerArea is positioned again before use.
			arcArea.Offset(Offset);
			pointerArea.Offset(Offset);

			// GaugeBackColor(기본 배경색) 색상의 게이지 바를 그립니다.
			Pen arcPen = new Pen(GaugeBackColor, Thickness)
			{
				Alignment = System.Drawing.Drawing2D.PenAlignment.Inset
			};
			// The full-sweep background arc is drawn first so that the scale arcs and the bar
			// paint over it.
			e.Graphics.DrawArc(arcPen, arcArea, StartAngle, SweepAngle);
			arcPen.Dispose();

			StringFormat valueStringFormat;
			for (int index = 0; index < Scales.Count; index++)
			{
				Scale scale = Scales[index];

				// Scale arcs and tick labels appear only in CirclePoint mode; RangeBar mode shows
				// just the single bar drawn after the loop.
				if (PointerType == PointerType.CirclePoint)
				{
					// Scale 범위에 해당하는 게이지를 그립니다.
					float scaleStartAngle = StartAngle + (scale.Start - Minimum) * ratio;
					float scaleSweepAngle = (scale.End - scale.Start) * ratio;

					Pen scalePen = new Pen(scale.BackColor, Thickness)
					{
						Alignment = System.Drawing.Drawing2D.PenAlignment.Inset
					};
					e.Graphics.DrawArc(scalePen, arcArea, scaleStartAngle, scaleSweepAngle);
					scalePen.Dispose();

					if (TickLabelVisible)
					{
						SolidBrush textBrush = new SolidBrush(ForeColor);

						// Equals scaleStartAngle + scaleSweepAngle.
						float scaleEndAngle = scaleStartAngle + (scale.End - scale.Start) * ratio;
						// scale 레이블 만큼 높이를 보정한 값
						float textRadius = (Radius - Thickness - pointerArea.Width / 3f) - 3;

						// textRadius works out to Radius - 2 * Thickness - 3, since
						// pointerArea.Width / 3 equals Thickness. With Radius 130 and Thickness
						// 12, labels sit 103 pixels from the centre. Each label is centred on its
						// point by subtracting half its measured size.
						SizeF scaleStartSizeF = e.Graphics.MeasureString(scale.Start.ToString(), Font);
						SizeF scaleEndSizeF = e.Graphics.MeasureString(scale.End.ToString(), Font);

						// Only the first scale can label its Start; every scale can label its End.
						// A first Start at or below Minimum and any End at or above Maximum stay
						// unlabelled.
						if (index == 0)
						{
							if (Minimum < scale.Start)
							{
								PointF startTextPoint = GetPointerPoint(textRadius, scaleStartAngle, center);

								startTextPoint.X = startTextPoint.X - scaleStartSizeF.Width / 2 + arcArea.X;
								startTextPoint.Y = startTextPoint.Y - scaleStartSizeF.Height / 2 + arcArea.Y;

								e.Graphics.DrawString(scale.Start.ToString(), Font, textBrush, startTextPoint);
							}

							if (scale.End < Maximum)
							{
								PointF endTextPoint = GetPointerPoint(textRadius, scaleEndAngle, center);

								endTextPoint.X = endTextPoint.X - scaleEndSizeF.Width / 2 + arcArea.X;
								endTextPoint.Y = endTextPoint.Y - scaleEndSizeF.Height / 2 + arcArea.Y;

								e.Graphics.DrawString(scale.End.ToString(), Font, textBrush, endTextPoint);
							}
						}
						else
						{
							if (scale.End < Maximum)
							{
								PointF endTextPoint = GetPointerPoint(textRadius, scaleEndAngle, center);

								endTextPoint.X = endTextPoint.X - scaleEndSizeF.Width / 2 + arcArea.X;
								endTextPoint.Y = endTextPoint.Y - scaleEndSizeF.Height / 2 + arcArea.Y;

								e.Graphics.DrawString(scale.End.ToString(), Font, textBrush, endTextPoint);
							}
						}

						textBrush.Dispose();
					}
				}

				// Both ends are inclusive and the loop never stops early, so among overlapping or
				// touching scales the last match in collection order sets the pointer colour.
				// Scales 0-50 and 50-100 colour a value of 50 with the second.
				if (scale.Start <= currentValue && currentValue <= scale.End)
				{
					// 눈금 배경색을 보정해 둡니다.
					colorBrush.Color = scale.BackColor;
				}
			}

			if (PointerType == PointerType.CirclePoint)
			{
				// 포인터를 표시할 사각형의 양쪽 모서리 좌표를 조정합니다.
				PointF point = GetPointerPoint(Radius, pointerAngle, center);

				// The pointer is centred on the arc rectangle's outline at Radius, then shifted
				// into control coordinates by arcArea's corner.
				pointerArea.X = point.X - pointerArea.Width / 2 + arcArea.X;
				pointerArea.Y = point.Y - pointerArea.Height / 2 + arcArea.Y;

				// 보정된 색상으로 포인터의 원형 전면부(Scale 색상을 의미)를 그립니다.
				e.Graphics.FillEllipse(colorBrush, pointerArea);

				// Scale 색상 원형 전면부의 가운데 표시될 원 전경의 중심을 현재 테마의 백그라운드 색상으로 배치합니다.
				float ratioForPointerArea = 1.3f;
				// 포인터를 표시하는 사각짜의 좌표와 원형 전면부를 표시할 좌표에 보정값을 적용합니다.
				float circlePointerX = pointerArea.X + (pointerArea.Width - Thickness * ratioForPointerArea) / 2;
				// With Thickness 12, the pointer disc is 36 wide and the inner disc 15.6, inset by
				// (36 - 15.6) / 2 = 10.2 on each side. The Y inset reuses Width because the area
				// is square. Filling the inner disc with BackColor leaves a coloured ring.
				float circlePointerY = pointerArea.Y + (pointerArea.Width - Thickness * ratioForPointerArea) / 2;

				// 포인터를 표시할 사각형의 양쪽 모서리의 좌표를 조정합니다.
				RectangleF pointBackgroundArea = new RectangleF(
					circlePointerX,
				   circlePointerY,
				   Thickness * ratioForPointerArea,
				   Thickness * ratioForPointerArea);

				// 현재 테마의 기본색상으로 원형 후면부의 색상을 표시합니다.
				using (SolidBrush backBrush = new SolidBrush(BackColor))
				{
					e.Graphics.FillEllipse(backBrush, pointBackgroundArea);
				}
			}
			else
			{
				// RangeBar의 종료 각도
				float finishAngle;

				// Below Minimum the bar has zero sweep, inside the range it grows by ratio per
				// unit, and above Maximum it fills the whole SweepAngle. Value 25 on the defaults
				// gives 70 degrees.
				if (currentValue < Minimum)
				{
					finishAngle = 0;
				}
				else if (currentValue <= Maximum)
				{
					finishAngle = (float)(currentValue - Minimum) * ratio;
				}
				else
				{
					finishAngle = SweepAngle;
				}

				// Scale 색상의 RangeBar를 그립니다.
				Pen pointPen = new Pen(colorBrush.Color, Thickness)
				{
					Alignment = System.Drawing.Drawing2D.PenAlignment.Inset
				};
				// The bar starts at StartAngle and uses the colour chosen in the scale loop, or
				// RangeBarColor when no scale contains the value.
				e.Graphics.DrawArc(pointPen, arcArea, StartAngle, finishAngle);
				pointPen.Dispose();
			}

			// 포인터의 값을 표시할 영역의 텍스트를 최대한 가운데로 위치하도록 만듭니다.
			// 사각 영역(백그라운드)에 텍스트를 가운데 정렬하고, 수직 정렬을 가운데로 맞춥니다.
			valueStringFormat = new StringFormat()
			{
				Alignment = StringAlignment.Center,
				LineAlignment = StringAlignment.Center
			};

			// 포인터의 현재 값을 표시합니다.
			using (SolidBrush valueBrush = new SolidBrush(ForeColor))
			{
				e.Graphics.DrawString(currentValue.ToString(ValueFormat), ValueFont, valueBrush, arcArea, valueStringFormat);
			}

			valueStringFormat.Dispose();
			colorBrush.Dispose();
		}

		/// <summary>
		/// 컨트롤 크기가 변경되었을 때 컨트롤을 다시 그리도록 요청합니다.
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void CircularGauge_Resize(object sender, EventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// 글꼴이 변경되었을 때 컨트롤을 다시 그리도록 요청합니다.
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void CircularGauge_FontChanged(object sender, EventArgs e)
		{
			// Tick labels are measured and drawn with Font, so a font change needs a repaint.
			Invalidate();
		}

		/// <summary>
		/// 전경 색이 변경되었을 때 컨트롤을 다시 그리도록 요청합니다.
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void CircularGauge_ForeColorChanged(object sender, EventArgs e)
		{
			// ForeColor colours the tick labels and the value text.
			Invalidate();
		}

		/// <summary>
		/// 컬렉션 변경에 대한 이벤트 핸들러입니다.
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">CollectionChangeEventArgs</param>
		private void ScaleCollection_CollectionChanged(object sender, CollectionChangeEventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// 포인터 또는 텍스트의 꼬리를 표시할 곳을 계산합니다.
		/// </summary>
		/// <param name="radius">원의 반경</param>
		/// <param name="angle">시작 각도</param>
		/// <param name="center">원의 중심점</param>
		/// <returns>좌표 PointF</returns>
		private PointF GetPointerPoint(float radius, float angle, PointF center)
		{
			// Converts degrees to radians and polar to Cartesian coordinates around center. Screen
			// y grows downward, so angle 90 with radius 10 around (0,0) lands at (0,10), directly
			// below.
			float x = (float)(radius * Math.Cos((angle * Math.PI) / 180)) + center.X;
			float y = (float)(radius * Math.Sin((angle * Math.PI) / 180)) + center.Y;

			return new PointF(x, y);
		}

		/// <summary>
		/// double 값의 유한성을 확인합니다.
		/// </summary>
		/// <param name="value">double 값</param>
		/// <returns>유한성에 따른 true/false</returns>
		private bool IsFinite(double value)
		{
			// Returns false for NaN and for positive or negative infinity.
			return !Double.IsNaN(value) && !Double.IsInfinity(value);
		}

		/// <summary>
		/// float 값의 유한성을 확인합니다.
		/// </summary>
		/// <param name="value">float 값</param>
		/// <returns>유한성에 따른 true/false</returns>
		private bool IsFinite(float value)
		{
			// Float overload, picked for StartAngle and SweepAngle so they are checked without
			// widening to double.
			return !Single.IsNaN(value) && !Single.IsInfinity(value);
		}
	}
}
