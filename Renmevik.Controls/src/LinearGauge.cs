/*
 * Draws a horizontal gauge whose coloured ranges come from a ScaleCollection and whose value
 * appears either as a narrow pointer or as a fill bar. _Tick holds pixels per value unit, and
 * every horizontal position is computed as (value - Minimum) * _Tick. _Tick is recomputed whenever
 * Minimum, Maximum or the control's size changes. Setters and the collection's CollectionChanged
 * event only store state and call Invalidate, so all drawing happens in OnPaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renmevik.Controls
{
    /// <summary>
    /// LinearGauge 컨트롤을 표현합니다.
    /// </summary>
    [Serializable, DefaultProperty("Scales")]
    public class LinearGauge : UserControl
    {
        /// <summary>
        /// PointerWidth is the pointer's width in pixels. SidePadding is the left offset of range
        /// rectangles and tick labels, and CalculateTick subtracts it from both sides of Width.
        /// BottomPadding is extra space kept below the tick label row.
        /// </summary>
        public const float PointerWidth = 4;
        public const float SidePadding = 2;
        public const float BottomPadding = 3;


        /// <summary>
        /// Stored without clamping, so a value outside Minimum..Maximum is kept; only
        /// GetPointerLocation clamps it, and only for drawing the pointer.
        /// </summary>
        private double _Value;
        /// <summary>
        /// LinearGauge에서 포인터의 위치를 나타내는 값을 읽거나 설정합니다.
        /// </summary>
        [Category("Behavior"), Description("포인터의 위치입니다.")]
        public double Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                Invalidate();
            }
        }


        private int _Minimum;
        /// <summary>
        /// LinearGauge에서 포인터 위치의 최소값을 읽거나 설정합니다.
        /// </summary>
        [Category("Behavior"), Description("LinearGauge에서 포인터 위치의 최소값입니다.")]
        public int Minimum
        {
            get { return _Minimum; }
            set
            {
                // Keeps Minimum <= Maximum by raising Maximum along with it: with Maximum 100,
                // setting Minimum to 150 makes both 150.
                if (_Maximum < value)
                    _Maximum = value;

                _Minimum = value;

                // The value range changed, so the pixels per unit must be recomputed before the
                // repaint uses them.
                CalculateTick();
                Invalidate();
            }
        }


        private int _Maximum;
        /// <summary>
        /// LinearGauge에서 포인터 위치의 최대값을 읽거나 설정합니다.
        /// </summary>
        [Category("Behavior"), Description("LinearGauge에서 포인터 위치의 최대값입니다.")]
        public int Maximum
        {
            get { return _Maximum; }
            set
            {
                // Mirror of the Minimum rule: setting Maximum to -10 while Minimum is 0 pulls
                // Minimum down to -10.
                if (value < _Minimum)
                    _Minimum = value;

                _Maximum = value;

                CalculateTick();
                Invalidate();
            }
        }


        /// <summary>
        /// Also decides whether OnPaint takes a label row's height away from the gauge area.
        /// </summary>
        private bool _TickLabelVisible;
        /// <summary>
        /// LinearGauge에서 눈금 레이블을 표시할지 여부를 읽거나 설정합니다.
        /// </summary>
        [Category("Behavior"), Description("눈금 레이블을 표시할지 여부를 결정합니다.")]
        public bool TickLabelVisible
        {
            get { return _TickLabelVisible; }
            set
            {
                _TickLabelVisible = value;
                Invalidate();
            }
        }


        /// <summary>
        /// Captions are only drawn when PointerVisible is also true, because range rectangles are
        /// only drawn in that mode.
        /// </summary>
        private bool _ScaleTextVisible;
        /// <summary>
        /// LinearGauge에서 Scale의 Text를 표시할지 여부를 읽거나 설정합니다.
        /// </summary>
        [Category("Behavior"), Description("범위를 나태내는 텍스트를 표시할지 여부를 결정합니다.")]
        public bool ScaleTextVisible
        {
            get { return _ScaleTextVisible; }
            set
            {
                _ScaleTextVisible = value;
                Invalidate();
            }
        }


        /// <summary>
        /// When true, ranges are drawn as coloured rectangles with the pointer on top. When false,
        /// no range rectangles are drawn; instead a fill bar runs from the left edge to Value,
        /// coloured by the matching range.
        /// </summary>
        private bool _PointerVisible;
        /// <summary>
        /// LinearGauge에서 포인터를 표시할지 여부를 읽거나 설정합니다.
        /// </summary>
        [Category("Behavior"), Description("포인터를 표시할지 여부를 결정합니다.")]
        public bool PointerVisible
        {
            get { return _PointerVisible; }
            set
            {
                _PointerVisible = value;
                Invalidate();
            }
        }


        /// <summary>
        /// Fills the whole gauge area before anything else, and colours the fill bar when no range
        /// has Start &lt;= Value.
        /// </summary>
        private Color _GaugeBackColor;
        /// <summary>
        /// LinearGauge의 기본 배경색을 읽거나 설정합니다.
        /// Gauge에서 포인터와 함께 표시되는 바의 색상을 지정합니다.
        /// </summary>
        [Category("Appearance"), Description("LinearGauge의 기본 배경색입니다.")]
        public Color GaugeBackColor
        {
            get { return _GaugeBackColor; }
            set
            {
                _GaugeBackColor = value;

                Invalidate();
            }
        }


        private Color _PointerColor;
        /// <summary>
        /// 포인터를 표시하는데 사용되는 전경색을 읽거나 설정합니다.
        /// </summary>
        [Category("Appearance"), Description("포인터를 표시하는데 사용되는 전경색입니다.")]
        public Color PointerColor
        {
            get { return _PointerColor; }
            set
            {
                _PointerColor = value;

                Invalidate();
            }
        }


        /// <summary>
        /// Created on first access and never replaced, since there is no setter, so the handler
        /// attached in the constructor stays on the only instance.
        /// </summary>
        private ScaleCollection _Scales;
        /// <summary>
        /// 범위의 컬렉션입니다.
        /// </summary>
        [Category("Data"), Description("범위의 목록입니다."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), MergableProperty(false)]
        public ScaleCollection Scales
        {
            get
            {
                if (_Scales == null)
                    _Scales = new ScaleCollection();

                return _Scales;
            }
        }


        private float _Tick;

        private IContainer components;


        /// <summary>
        /// LinearGauge의 생성자입니다.
        /// </summary>
        public LinearGauge()
        {
            InitializeComponent();
            
            // Minimum is set while Maximum is still 0, then Maximum 100 recomputes _Tick from the
            // designer width. With Width 363 that gives (363 - 4) / 100 = 3.59.
            Value = 0;
            Minimum = 0;
            Maximum = 100;
            TickLabelVisible = true;
            ScaleTextVisible = false;
            PointerVisible = true;
            
            GaugeBackColor = Color.Silver;
            PointerColor = Color.Black;

            // Any add, remove or range property change repaints the gauge.
            Scales.CollectionChanged += new CollectionChangeEventHandler(ScaleCollection_CollectionChanged);
        }


        /// <summary>
        /// Paints in layers: the GaugeBackColor background, then for each range its rectangle,
        /// caption and boundary labels, and finally either the pointer or the fill bar on top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            
            Graphics g = e.Graphics;

            // 그래프 배경 색상 설정
            SolidBrush bg = new SolidBrush(GaugeBackColor);

            // 하단 눈금 레이블을 그리기 위한 텍스트의 크기를 측정합니다.
            SizeF size = g.MeasureString("999", this.Font);

            // 하단 눈금 레이블을 표시하기 위해 예약한 공간을 제외하고 그래프를 그리기 위한 사각 영역을 구합니다.
            RectangleF gaugeRect;
            // With labels shown, the height of "999" in the control's font plus BottomPadding is
            // reserved below the gauge. Otherwise 4 pixels are left above and below: with Width
            // 363 and Height 28, the gauge area is 359 x 20 at (2, 4).
            if (TickLabelVisible)
            {
                gaugeRect = new RectangleF(4 / 2, 4, this.Width - 4, this.Height - 4 - size.Height - BottomPadding);
            }
            else
            {
                gaugeRect = new RectangleF(4 / 2, 4, this.Width - 4, this.Height - 8);
            }

            // LinearGauge를 배경색으로 채웁니다
            g.FillRectangle(bg, gaugeRect);

            // Scale에 설정된 값에 따라 현재 상태를 나타내는 그래프를 그립니다.
            for (int i = 0; i < Scales.Count; i++)
            {
                // Each range's rectangle spans Start to End from SidePadding. For example, Start
                // 20, End 50, Minimum 0 and _Tick 3.59 give x 73.8 and width 107.7.
                Scale scale = Scales[i];

                // 포인터를 표시할 예정이면
                if (PointerVisible)
                {
                    // Scale의 색상으로 배경을 그립니다.
                    RectangleF scaleRect = new RectangleF(SidePadding + _Tick * (scale.Start - Minimum), 4, (scale.End - scale.Start) * _Tick, gaugeRect.Height);
                    // Ranges are filled in collection order, so where two ranges overlap the later
                    // one covers the earlier one.
                    using (SolidBrush scaleBrush = new SolidBrush(scale.BackColor))
                        g.FillRectangle(scaleBrush, scaleRect);

                    if (ScaleTextVisible)
                    {
                        StringFormat sf = new StringFormat
                        {
                            Alignment = StringAlignment.Center,
                            LineAlignment = StringAlignment.Center
                        };
                        using (SolidBrush textBrush = new SolidBrush(scale.ForeColor))
                            g.DrawString(scale.Text, this.Font, textBrush, scaleRect, sf);
                        sf.Dispose();
                    }
                }

                // 눈금 레이블을 출력할 예정이면
                if (TickLabelVisible)
                {
                    SolidBrush ticklabelBrush = new SolidBrush(ForeColor);
                    // Labels mark only interior boundaries. The first range labels its Start when
                    // above Minimum and its End when below Maximum. Every other range labels only
                    // its End when below Maximum, so a later range's Start is never printed.
                    if (i == 0)
                    {
                        if (Minimum < scale.Start)
                        {
                            // 최소값 눈금 레이블을 출력합니다.
                            SizeF startSize = g.MeasureString(scale.Start.ToString(), this.Font);
                            PointF startPoint = GetScaleLocation(startSize, scale.Start, gaugeRect.Height);
                            g.DrawString(scale.Start.ToString(), this.Font, ticklabelBrush, startPoint);
                        }

                        if (scale.End < Maximum)
                        {
                            // 최대값 눈금 레이블을 표시합니다.
                            SizeF endSize = g.MeasureString(scale.End.ToString(), this.Font);
                            PointF endPoint = GetScaleLocation(endSize, scale.End, gaugeRect.Height);
                            g.DrawString(scale.End.ToString(), this.Font, ticklabelBrush, endPoint);
                        }
                    }
                    else
                    {
                        if (scale.End < Maximum)
                        {
                            // 끝 범위의 값을 그래프 하단에 표시합니다.
                            SizeF scaleSize = g.MeasureString(scale.End.ToString(), this.Font);
                            PointF scalePoint = GetScaleLocation(scaleSize, scale.End, gaugeRect.Height);
                            g.DrawString(scale.End.ToString(), this.Font, ticklabelBrush, scalePoint);
                        }
                    }
                    ticklabelBrush.Dispose();
                }

                // 범위의 시작이 현재 값을 넘어갔다면
                if (scale.Start <= Value)
                    // 배경색을 Scale의 색상으로 변경합니다.
                    bg.Color = scale.BackColor;
            }

            // 포인터를 표시할 예정이면
            if (PointerVisible)
            {
                // 포인터를 그려야할 위치와 그리기 영역을 계산합니다.
                PointF point = GetPointerLocation();
                // The pointer starts at y 0 and is 8 pixels taller than the gauge area, so it
                // overhangs by 4 pixels above and below.
                SizeF size2 = new SizeF(PointerWidth, 8 + gaugeRect.Height);

                RectangleF rect = new RectangleF(point, size2);

                using (SolidBrush pointerBrush = new SolidBrush(PointerColor))
                    g.FillRectangle(pointerBrush, rect);
            }
            else
            {
                // 포인터를 표시하지 않기로 설정한 상태라면
                // 기존 배경색에 덮어씌우는 형식으로 채움 바를 표시합니다.

                // 채움 바를 그려야할 위치와 그리기 영역을 계산합니다.
                PointF point = new PointF(gaugeRect.X, gaugeRect.Y);
                // Value 50 with Minimum 0 and _Tick 3.59 gives a 179.5 pixel bar from x 2. bg
                // holds the BackColor of the last range, in collection order, whose Start <=
                // Value. Value is not clamped here.
                SizeF size3 = new SizeF((float)((Value - Minimum) * _Tick), gaugeRect.Height);

                RectangleF rect = new RectangleF(point, size3);

                // 채움 바를 그립니다.
                g.FillRectangle(bg, rect);
            }

            bg.Dispose();
        }


        /// <summary>
        /// _Tick depends on Width, so every resize recomputes it before repainting.
        /// </summary>
        private void LinearGauge_Resize(object sender, EventArgs e)
        {
            CalculateTick();
            Invalidate();
        }


        private void ScaleCollection_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            Invalidate();
        }


        /// <summary>
        /// 하단 눈금 레이블을 표시할 위치를 계산합니다.
        /// </summary>
        /// <param name="size">눈금 레이블을 표시하는 문자열의 크기입니다.</param>
        /// <param name="value">눈금 레이블에 해당하는 값입니다.</param>
        /// <param name="height">LinearGauge의 높이입니다.</param>
        /// <returns>눈금 레이블을 표시할 위치입니다.</returns>
        private PointF GetScaleLocation(SizeF size, int value, float height)
        {
            //[ 수식 설명 ]
            // ((값 - 최소값) * Tick) : 값을 표현하기 위해 포인터를 그릴 시작 위치
            // 2 : 눈금 레이블에 2픽셀 정도의 여유를 두고 그림
            // size.Width / 2 : 눈금 레이블을 계산된 위치에 좌표의 정중앙에 배치시키기 위해 이동할 거리
            float x = (float)((value - Minimum) * _Tick + SidePadding - size.Width / 2);

            // height : 그래프의 높이만큼 아래로 내림
            // 8 : 포인터 바를 보여주고, 포인터 바의 하이라이트를 눈금 레이블에 겹치지 않도록 바의 높이 8픽셀 만큼 내림
            // 2 : 그래프와 눈금 레이블 사이에 2픽셀 정도의 여유를 두고 그림
            float y = height + 8 + 2;

            // Example: value 50, Minimum 0, _Tick 3.59 and an 18 pixel wide label give x = 179.5 +
            // 2 - 9 = 172.5, centring the text on the boundary. The y of height + 10 puts the
            // label 2 pixels below the pointer's lower end.
            return new PointF(x, y);
        }


        /// <summary>
        /// 포인터를 표시할 위치를 계산합니다.
        /// </summary>
        /// <returns>포인터를 표시할 위치입니다.</returns>
        private PointF GetPointerLocation()
        {
            //[ 수식 설명 ]
            // (값 - 최소값) * Tick : 포인터를 표시할 위치의 시작점

            float x;
            // Clamps the pointer into the range: with Minimum 0, Maximum 100 and _Tick 3.59, Value
            // 150 gives x 359 and Value -5 gives x 0. No SidePadding is added, and y is always 0.
            if (Maximum < Value)
                // LinearGauge는 최대값을 초과해서 표시하지 않기 때문에 최대값의 시작점을 적용합니다.
                x = (Maximum - Minimum) * _Tick;
            else if (Value < Minimum)
                // LinearGauge는 최소값 이하로 표시하지 않기 때문에 최소값을 적용합니다.
                x = (Minimum - Minimum) * _Tick;
            else
                x = (float)((Value - Minimum) * _Tick);

            return new PointF(x, 0);
        }


        /// <summary>
        /// Tick을 계산합니다.
        /// </summary>
        private void CalculateTick()
        {
            //[ 수식 설명 ]
            // Width - (SidePadding * 2) : LinearGauge의 양쪽에 2픽셀의 여유를 둠
            // (Maximum - Minimum) : LinearGauge의 값 범위
            _Tick = Maximum > Minimum ? (this.Width - (SidePadding * 2)) / (Maximum - Minimum) : 0;
        }


        /// <summary>
        /// InitializeComponent never assigns components, so here only base.Dispose does any work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region 구성 요소 디자이너에서 생성한 코드
        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // LinearGauge
            // 
            AutoScaleDimensions = new SizeF(7F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "LinearGauge";
            Size = new Size(363, 28);
            Resize += new EventHandler(LinearGauge_Resize);
            ResumeLayout(false);
        }
        #endregion
    }
}
