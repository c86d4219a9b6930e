/*
 * A Windows Forms user control that shows a nullable number beside a unit label, with both held in
 * a flow panel that sits in the single cell of a table. Setting ActualValue runs UpdateValue. For
 * the base units Wh, kWh, kcal and kJ, UpdateValue divides the number by a power of 1000 and
 * replaces the unit text with the matching larger unit; any other unit is shown unscaled. The base
 * unit is kept in _Unit, separate from the label text, so scaling always starts from what Unit was
 * last set to. StringFormat is read only inside UpdateValue, so set it before the value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace MelroLix
{
    /// <summary>
    /// 실수값을 나타내는 상태 표시 레이블입니다.
    /// </summary>
    public class ValueLabel : UserControl
    {
        #region Local Variables

        /// <summary>
        /// Step between unit prefixes and the first scaling threshold in UpdateValue.
        /// </summary>
        private const int Thousand = 1000;

        /// <summary>
        /// Last value passed to ActualValue, stored unscaled; null means no reading.
        /// </summary>
        private double? _Value;

        /// <summary>
        /// Format string passed to double.ToString; null or empty gives the general format.
        /// </summary>
        private string _Format;

        /// <summary>
        /// Base unit as last set through Unit. UpdateValue compares against this field, not
        /// UnitText.Text, because UnitText is overwritten with the scaled unit.
        /// </summary>
        private string _Unit;

        private ContentAlignment _TextAlign;

        #endregion

        private IContainer components;

        private TableLayoutPanel tableLayoutPanel1;

        private FlowLayoutPanel flowLayoutPanel1;

        private Label ValueText;

        private Label UnitText;

        /// <summary>
        /// 컨트롤에 연결된 실제 값 입니다.
        /// </summary>
        [Category("Appearance")]
        [Description("컨트롤에 연결된 실제 값 입니다.")]
        public double? ActualValue
        {
            get
            {
                return _Value;
            }
            set
            {
                // Stores the value and redraws it at once, which may also change the unit text.
                UpdateValue(value);
            }
        }

        /// <summary>
        /// 컨트롤에 연결된 단위 텍스트입니다.
        /// </summary>
        [Category("Appearance")]
        [Description("컨트롤에 연결된 단위 텍스트입니다.")]
        [Localizable(true)]
        public string Unit
        {
            get
            {
                // Returns the base unit, which after scaling can differ from the unit displayed,
                // e.g. Wh while kWh is shown.
                return _Unit;
            }
            set
            {
                // Sets both the base unit and the label; the number already shown is not rescaled
                // until ActualValue is set again.
                UnitText.Text = _Unit = value;
            }
        }

        /// <summary>
        /// 레이블 내에서 텍스트 위치를 결정합니다.
        /// </summary>
        [Category("Appearance")]
        [Description("레이블 내에서 텍스트 위치를 결정합니다.")]
        public ContentAlignment TextAlign
        {
            get
            {
                return _TextAlign;
            }
            set
            {
                SetAlignment(value);
            }
        }

        /// <summary>
        /// ActualValue를 문자열로 변환할 때 형식을 지정합니다.
        /// </summary>
        [Category("Appearance")]
        [Description("ActualValue를 문자열로 변환할 때 형식을 지정합니다.")]
        public string StringFormat
        {
            get
            {
                return _Format;
            }
            set
            {
                // Only stored here; it takes effect at the next ActualValue assignment.
                _Format = value;
            }
        }

        public ValueLabel()
        {
            InitializeComponent();
            _Unit = UnitText.Text;
            // Matches the designer's Anchor of None on flowLayoutPanel1, which SetAlignment maps
            // from MiddleCenter.
            _TextAlign = ContentAlignment.MiddleCenter;
        }

        private void ValueLabel_FontChanged(object sender, EventArgs e)
        {
            ValueText.Font = this.Font;
            // The unit uses its own font at 70% of the control's size, e.g. 10pt gives 7pt, so it
            // stays smaller than the number.
            Font oldUnitFont = UnitText.Font;
            UnitText.Font = new Font("맑은 고딕", this.Font.Size * 0.7f);
            oldUnitFont.Dispose();
        }

        private void UnitText_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Places the value and unit pair by anchoring the auto-sized flow panel inside the table
        /// cell: no anchor centres it, and each anchored side pushes it against that edge. Values
        /// outside the nine cases still update _TextAlign but leave the anchor as it was.
        /// </summary>
        private void SetAlignment(ContentAlignment alignment)
        {
            _TextAlign = alignment;

            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                    flowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    break;
                case ContentAlignment.TopCenter:
                    flowLayoutPanel1.Anchor = AnchorStyles.Top;
                    break;
                case ContentAlignment.TopRight:
                    flowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    break;
                case ContentAlignment.MiddleLeft:
                    flowLayoutPanel1.Anchor = AnchorStyles.Left;
                    break;
                case ContentAlignment.MiddleCenter:
                    flowLayoutPanel1.Anchor = AnchorStyles.None;
                    break;
                case ContentAlignment.MiddleRight:
                    flowLayoutPanel1.Anchor = AnchorStyles.Right;
                    break;
                case ContentAlignment.BottomLeft:
                    flowLayoutPanel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                    break;
                case ContentAlignment.BottomCenter:
                    flowLayoutPanel1.Anchor = AnchorStyles.Bottom;
                    break;
                case ContentAlignment.BottomRight:
                    flowLayoutPanel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Picks the band that holds the value: below 1000 it is shown as is, from 1000 up to 1000²
        /// it is divided by 1000, from 1000² up to 1000³ by 1000², and anything higher by 1000³.
        /// With Unit "Wh" and StringFormat "0.#", 2,500,000 falls in the third band and shows as
        /// 2.5 MWh.
        /// </summary>
        private void UpdateValue(double? value)
        {
            _Value = value;
            if (!value.HasValue)
            {
                // Only the number changes; the unit label keeps its previous text.
                ValueText.Text = "-";
                return;
            }
            if (_Unit == "Wh")
            {
                // Only the upper bound is tested here, so negative values always take this branch
                // and are never rescaled.
                if (value < Thousand)
                {
                    ValueText.Text = value.Value.ToString(_Format);
                    UnitText.Text = "Wh";
                    return;
                }
                if (value >= Thousand && value < Math.Pow(Thousand,2))
                {
                    ValueText.Text = (value.Value / Thousand).ToString(_Format);
                    UnitText.Text = "kWh";
                    return;
                }
                if (value >= Math.Pow(Thousand, 2) && value < Math.Pow(Thousand, 3))
                {
                    ValueText.Text = (value.Value / Math.Pow(Thousand, 2)).ToString(_Format);
                    UnitText.Text = "MWh";
                    return;
                }
                // Every value of 1000³ or more ends here, e.g. 5e9 Wh shows as 5 GWh; there is no
                // further step.
                ValueText.Text = (value.Value / Math.Pow(Thousand, 3)).ToString(_Format);
                UnitText.Text = "GWh";
            }
            else if (_Unit == "kWh")
            {
                if (value < Thousand)
                {
                    ValueText.Text = value.Value.ToString(_Format);
                    UnitText.Text = "kWh";
                    return;
                }
                if (value >= Thousand && value < Math.Pow(Thousand, 2))
                {
                    ValueText.Text = (value.Value / Thousand).ToString(_Format);
                    UnitText.Text = "MWh";
                    return;
                }
                if (value >= Math.Pow(Thousand, 2) && value < Math.Pow(Thousand, 3))
                {
                    ValueText.Text = (value.Value / Math.Pow(Thousand, 2)).ToString(_Format);
                    UnitText.Text = "GWh";
                    return;
                }
                ValueText.Text = (value.Value / Math.Pow(Thousand, 3)).ToString(_Format);
                UnitText.Text = "TWh";
            }
            else if (_Unit == "kcal")
            {
                if (value < Thousand)
                {
                    ValueText.Text = value.Value.ToString(_Format);
                    UnitText.Text = "kcal";
                    return;
                }
                if (value >= Thousand && value < Math.Pow(Thousand, 2))
                {
                    ValueText.Text = (value.Value / Thousand).ToString(_Format);
                    UnitText.Text = "Mcal";
                    return;
                }
                if (value >= Math.Pow(Thousand, 2) && value < Math.Pow(Thousand, 3))
                {
                    ValueText.Text = (value.Value / Math.Pow(Thousand, 2)).ToString(_Format);
                    UnitText.Text = "Gcal";
                    return;
                }
                ValueText.Text = (value.Value / Math.Pow(Thousand, 3)).ToString(_Format);
                UnitText.Text = "Tcal";
            }
            else if (_Unit == "kJ")
            {
                if (value < Thousand)
                {
                    ValueText.Text = value.Value.ToString(_Format);
                    UnitText.Text = "kJ";
                    return;
                }
                if (value >= Thousand && value < Math.Pow(Thousand, 2))
                {
                    ValueText.Text = (value.Value / Thousand).ToString(_Format);
                    UnitText.Text = "MJ";
                    return;
                }
                if (value >= Math.Pow(Thousand, 2) && value < Math.Pow(Thousand, 3))
                {
                    ValueText.Text = (value.Value / Math.Pow(Thousand, 2)).ToString(_Format);
                    UnitText.Text = "GJ";
                    return;
                }
                ValueText.Text = (value.Value / Math.Pow(Thousand, 3)).ToString(_Format);
                UnitText.Text = "TJ";
            }
            else
            {
                // Other units, including null and the designer's "%", are shown unscaled, and
                // UnitText keeps the text set through Unit.
                ValueText.Text = value.Value.ToString(_Format);
            }
        }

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
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.ValueText = new Label();
            this.UnitText = new Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new Size(73, 27);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = AnchorStyles.None;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.ValueText);
            this.flowLayoutPanel1.Controls.Add(this.UnitText);
            this.flowLayoutPanel1.Location = new Point(6, 6);
            this.flowLayoutPanel1.Margin = new Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(61, 15);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // ValueText
            // 
            this.ValueText.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ValueText.AutoSize = true;
            this.ValueText.FlatStyle = FlatStyle.System;
            this.ValueText.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ValueText.Location = new Point(0, 1);
            this.ValueText.Margin = new Padding(0, 0, 1, 0);
            this.ValueText.Name = "ValueText";
            this.ValueText.Size = new Size(42, 14);
            this.ValueText.TabIndex = 0;
            this.ValueText.Text = "###.#";
            this.ValueText.TextAlign = ContentAlignment.BottomRight;
            // 
            // UnitText
            // 
            this.UnitText.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.UnitText.AutoSize = true;
            this.UnitText.FlatStyle = FlatStyle.System;
            this.UnitText.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.UnitText.Location = new Point(44, 0);
            this.UnitText.Margin = new Padding(1, 0, 0, 0);
            this.UnitText.Name = "UnitText";
            this.UnitText.Size = new Size(17, 15);
            this.UnitText.TabIndex = 1;
            this.UnitText.Text = "%";
            this.UnitText.TextAlign = ContentAlignment.BottomLeft;
            this.UnitText.TextChanged += new EventHandler(this.UnitText_TextChanged);
            // 
            // ValueLabel
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ValueLabel";
            this.Size = new Size(73, 27);
            this.FontChanged += new EventHandler(this.ValueLabel_FontChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
