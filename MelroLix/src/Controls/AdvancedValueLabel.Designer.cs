using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelroLix.Controls
{
    public partial class AdvancedValueLabel : UserControl
    {
        const int Thousand = 1000;

        const int Spacing = -3;

        #region [ Private Field ]

        double? _Value;
        string _Format;
        string _ValueText;
        string _Unit;
        string _UnitText;
        ContentAlignment _TextAlign;

        #endregion

        #region [ Public Property ]

        [Category("Appearance")]
        [Description("컨트롤에 연결된 실제 값 입니다.2")]
        public double? ActualValue
        {
            get { return _Value; }
            set
            {
                _Value = value;
                UpdateValue();
            }
        }

        [Category("Appearance")]
        [Description("컨트롤에 연결된 단위 텍스트입니다.")]
        [Localizable(true)]
        public string Unit
        {
            get { return _Unit; }
            set
            {
                _UnitText = _Unit = value;
                UpdateValue();
            }
        }

        [Category("Appearance")]
        [Description("레이블 내에서 텍스트 위치를 결정합니다.")]
        public ContentAlignment TextAlign
        {
            get { return _TextAlign; }
            set
            {
                _TextAlign = value;
                UpdateValue();
            }
        }

        [Category("Appearance")]
        [Description("ActualValue를 문자열로 변환할 때 형식을 지정합니다.")]
        public string StringFormat
        {
            get { return _Format; }
            set
            {
                _Format = value;
                UpdateValue();
            }
        }

        #endregion

        #region [ Constructor ]

        public AdvancedValueLabel()
        {
            InitializeComponent();
            _TextAlign = ContentAlignment.MiddleCenter;
        }

        #endregion

        #region [  [ Event Handler ]  ]

        private void AdvancedValueLabel_Resize(object sender, EventArgs e)
        {
            UpdateValue();
        }

        private void AdvancedValueLabel_BackColorChanged(object sender, EventArgs e)
        {
            if (BackColor == Color.FromKnownColor(KnownColor.Transparent))
            {
                SetStyle(ControlStyles.Opaque, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
            }
            else
            {
                SetStyle(ControlStyles.Opaque, false);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            }
            Invalidate();
        }

        private void AdvancedValueLabel_FontChanged(object sender, EventArgs e)
        {
            UpdateValue();
        }

        #endregion

        #region [ Protected Method ]

        /// <summary>
        /// Viewstate에 포함되지 않는 배경의 깜빡임 현상을 제거
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                var createParams = base.CreateParams;
                createParams.ExStyle = createParams.ExStyle | 0x20;
                return createParams;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;

            // 텍스트 안티앨리어싱
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            // 값 텍스트 표시
            var valueBrush = new SolidBrush(ForeColor);
            var valueSize = g.MeasureString(_ValueText, Font);

            // 단위 문자열 표시
            var unitBrush = new SolidBrush(ForeColor);
            var unitFont = new Font("맑은 고딕", Font.Size * 0.7f);
            var unitSize = g.MeasureString(this._UnitText, unitFont);

            // 문자열 출력위치
            var valuePoint = GetValuePoint(valueSize, unitSize);
            var unitPoint = new PointF
            {
                X = valuePoint.X + valueSize.Width + Spacing,
                Y = valuePoint.Y + (valueSize.Height - unitSize.Height) - 2,
            };

            // 문자열 출력
            g.DrawString(_ValueText, Font, valueBrush, valuePoint);
            g.DrawString(_UnitText, unitFont, unitBrush, unitPoint);

            valueBrush.Dispose();
            unitBrush.Dispose();
            unitFont.Dispose();
        }

        private PointF GetValuePoint(SizeF valueSize, SizeF unitSize)
        {
            var pos = new PointF();
            switch (_TextAlign)
            {
                case ContentAlignment.TopLeft:
                    pos.X = 0;
                    pos.Y = 0;
                    break;

                case ContentAlignment.TopCenter:
                    pos.X = (Width - (valueSize.Width + unitSize.Width + Spacing)) / 2;
                    pos.Y = 0;
                    break;

                case ContentAlignment.TopRight:
                    pos.X = Width - (valueSize.Width + unitSize.Width + Spacing);
                    pos.Y = 0;
                    break;

                case ContentAlignment.MiddleLeft:
                    pos.X = 0;
                    pos.Y = (Height - valueSize.Height) / 2;
                    break;

                case ContentAlignment.MiddleCenter:
                    pos.X = (Width - (valueSize.Width + unitSize.Width + Spacing)) / 2;
                    pos.Y = (Height - valueSize.Height) / 2;
                    break;

                case ContentAlignment.MiddleRight:
                    pos.X = Width - (valueSize.Width + unitSize.Width + Spacing);
                    pos.Y = (Height - valueSize.Height) / 2;
                    break;

                case ContentAlignment.BottomLeft:
                    pos.X = 0;
                    pos.Y = Height - valueSize.Height;
                    break;

                case ContentAlignment.BottomCenter:
                    pos.X = (Width - (valueSize.Width + unitSize.Width + Spacing)) / 2;
                    pos.Y = Height - valueSize.Height;
                    break;

                case ContentAlignment.BottomRight:
                    pos.X = Width - (valueSize.Width + unitSize.Width + Spacing);
                    pos.Y = Height - valueSize.Height;
                    break;

                default:
                    pos.X = 0;
                    pos.Y = 0;
                    break;
            }

            return pos;
        }

        private void UpdateValue()
        {
            if (_Value.HasValue)
            {
                if (_Unit == "Wh")
                {
                    if (_Value < Thousand) { _ValueText = _Value.Value.ToString(_Format); _UnitText = "Wh"; }
                    else if (_Value >= Thousand && _Value <  Math.Pow(Thousand, 2)) { _ValueText = (_Value.Value / Thousand).ToString(_Format); _UnitText = "kWh"; }
                    else if (_Value >= Math.Pow(Thousand, 2) && _Value <  Math.Pow(Thousand, 3)) { _ValueText = (_Value.Value / Math.Pow(Thousand, 2)).ToString(_Format); _UnitText = "MWh"; }
                    else { _ValueText = (_Value.Value / Math.Pow(Thousand, 3)).ToString(_Format); _UnitText = "GWh";}
                }
                else if(_Unit == "kWh")
                {
                    if (_Value < Thousand) { _ValueText = _Value.Value.ToString(_Format); _UnitText = "kWh"; }
                    else if (_Value >= Thousand && _Value <  Math.Pow(Thousand, 2)) { _ValueText = (_Value.Value  /Thousand).ToString(_Format); _UnitText = "MWh"; }
                    else if (_Value >= Math.Pow(Thousand, 2) && _Value <  Math.Pow(Thousand, 3)) { _ValueText = (_Value.Value / Math.Pow(Thousand, 2)).ToString(_Format); _UnitText = "GWh"; }
                    else { _ValueText = (_Value.Value /  Math.Pow(Thousand, 3)).ToString(_Format); _UnitText = "TWh"; }
                }
                else if (_Unit == "kcal")
                {
                    if (_Value < Thousand) { _ValueText = _Value.Value.ToString(_Format); _UnitText = "kcal"; }
                    else if (_Value >= Thousand && _Value <  Math.Pow(Thousand, 2)) { _ValueText = (_Value.Value / Thousand).ToString(_Format); _UnitText = "Mcal"; }
                    else if (_Value >= Math.Pow(Thousand, 2) && _Value <  Math.Pow(Thousand, 3)) { _ValueText = (_Value.Value / Math.Pow(Thousand, 2)).ToString(_Format); _UnitText = "Gcal"; }
                    else { _ValueText = (_Value.Value / Math.Pow(Thousand, 3)).ToString(_Format); _UnitText = "Tcal"; }
                }
                else if (_Unit == "kJ")
                {
                    // Kilojoule, Megajoule, Gigajoule, Terajoule
                    if (_Value < Thousand) { _ValueText = _Value.Value.ToString(_Format); _UnitText = "kJ"; }
                    else if (_Value >= Thousand && _Value <  Math.Pow(Thousand, 2)) { _ValueText = (_Value.Value / Thousand).ToString(_Format); _UnitText = "MJ"; }
                    else if (_Value >= Math.Pow(Thousand, 2) && _Value <  Math.Pow(Thousand, 3)) { _ValueText = (_Value.Value / Math.Pow(Thousand, 2)).ToString(_Format); _UnitText = "GJ"; }
                    else { _ValueText = (_Value.Value / Math.Pow(Thousand, 3)).ToString(_Format); _UnitText = "TJ"; }
                }
                else if (_Unit == "kg")
                {
                    // Kilogram, Ton, Kiloton, Megaton
                    if (_Value < Thousand) { _ValueText = _Value.Value.ToString(_Format); _UnitText = "kg"; }
                    else if (_Value >= Thousand && _Value <  Math.Pow(Thousand, 2)) { _ValueText = (_Value.Value / Thousand).ToString(_Format); _UnitText = "t"; }
                    else if (_Value >= Math.Pow(Thousand, 2) && _Value <  Math.Pow(Thousand, 3)) { _ValueText = (_Value.Value / Math.Pow(Thousand, 2)).ToString(_Format); _UnitText = "kt"; }
                    else { _ValueText = (_Value.Value / Math.Pow(Thousand, 3)).ToString(_Format); _UnitText = "mt"; }
                }
                else
                {
                    _ValueText = _Value.Value.ToString(_Format);
                }
            }
            else
            {
                _ValueText = "-";
            }
            Invalidate();
        }

        #endregion
    }
}
