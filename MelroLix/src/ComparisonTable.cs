/*
 * Shows two percentage changes side by side, each as a colored arrow and value above a title for
 * its period. Setting PreviousValue, PastValue or either color reformats both value labels through
 * UpdateValueText, and setting Period retitles the columns through UpdateTableLayout. The
 * constructor fills the fields directly rather than through the setters, then builds the titles
 * and fonts once. UpdateFont runs again whenever PastTitle's font changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class ComparisonTable : UserControl
    {
        private SearchPeriod _Period;
        /// <summary>
        /// Percent changes that are already computed; null and NaN both render as "-%".
        /// </summary>
        private double? _previousValue;
        private double? _pastValue;
        private Color _increaseColor;
        private Color _decreaseColor;

        #region 속성
        [Category("Data"), Description("이전 기간 대비 증감율입니다.")]
        public double? PreviousValue { get { return _previousValue; } set { _previousValue = value; UpdateValueText(); } }
        [Category("Data"), Description("이전 기간 대비 증감율입니다.")]
        public double? PastValue { get { return _pastValue; } set { _pastValue = value; UpdateValueText(); } }

        [Category("Appearance"), Description("검색 기간입니다.")]
        public SearchPeriod Period { get { return _Period; } set { _Period = value; UpdateTableLayout(); } }
        [Category("Appearance"), Description("기간 대비 증감율이 증가일 때 전경색입니다.")]
        public Color IncreaseColor { get { return _increaseColor; } set { _increaseColor = value; UpdateValueText(); } }
        [Category("Appearance"), Description("기간 대비 증감율이 감소일 때 전경색입니다.")]
        public Color DecreaseColor { get { return _decreaseColor; } set { _decreaseColor = value; UpdateValueText(); } }
        #endregion

        public ComparisonTable()
        {
            InitializeComponent();
            _Period = SearchPeriod.Daily;
            _previousValue = null;
            _pastValue = null;
            // Increases are drawn in a red tone and decreases in a green tone, unless
            // IncreaseColor or DecreaseColor is set.
            _increaseColor = Color.FromArgb(217, 63, 114);
            _decreaseColor = Color.FromArgb(53, 192, 156);

            UpdateTableLayout();
            UpdateFont();
            FontChanged += (sender, e) => UpdateFont();
        }

        #region 인터페이스 업데이트
        /// <summary>
        /// Picks the two title strings for the current period. Every branch except Yearly keeps
        /// both columns at an equal 50 percent share.
        /// </summary>
        public void UpdateTableLayout()
        {
            if(_Period == SearchPeriod.Daily)
            {
                PreviousTitle.Text = Translation.UserControl1;
                PastTitle.Text = Translation.UserControl2;
                TableLayout.ColumnStyles[1].Width = 50;
            }
            else if(_Period == SearchPeriod.Monthly)
            {
                PreviousTitle.Text = Translation.UserControl3;
                PastTitle.Text = Translation.UserControl4;
                TableLayout.ColumnStyles[1].Width = 50;
            }
            else if(_Period == SearchPeriod.Yearly)
            {
                PreviousTitle.Text = Translation.UserControl5;
                // Column styles are percent-sized, so a zero width gives the PastValueText and
                // PastTitle column no share and column 0 takes the full width. PastTitle is not
                // retitled here.
                TableLayout.ColumnStyles[1].Width = 0;
            }
            else
            {
                PreviousTitle.Text = Translation.UserControl6;
                PastTitle.Text = Translation.UserControl7;
                TableLayout.ColumnStyles[1].Width = 50;
            }
        }
        /// <summary>
        /// Both values are formatted the same way. A positive value gets ▲ and IncreaseColor. A
        /// negative value is negated so ▼ shows its magnitude in DecreaseColor. Zero, NaN and null
        /// use the control's ForeColor. N1 keeps one decimal, so 12.34 shows "▲ 12.3%" and -7.84
        /// shows "▼ 7.8%".
        /// </summary>
        public void UpdateValueText()
        {
            if (_previousValue != null)
            {
                if (_previousValue > 0)
                {
                    PreviousValueText.ForeColor = _increaseColor;
                    PreviousValueText.Text = $"▲ {_previousValue:N1}%";
                }
                else if (_previousValue < 0)
                {
                    PreviousValueText.ForeColor = _decreaseColor;
                    PreviousValueText.Text = $"▼ {_previousValue * -1:N1}%";
                }
                else 
                {
                    // NaN fails both comparisons above and lands here. Unlike ==, double.Equals
                    // treats NaN as equal to NaN, so this check catches it and shows "-%".
                    if (_previousValue.Value.Equals(double.NaN))
                    {
                        PreviousValueText.ForeColor = ForeColor;
                        PreviousValueText.Text = $"-%";
                    }
                    else
                    {
                        PreviousValueText.ForeColor = ForeColor;
                        // Only an exact zero reaches this branch, shown as "- 0.0%".
                        PreviousValueText.Text = $"- {_previousValue:N1}%";
                    }
                }
            }
            else
            {
                PreviousValueText.ForeColor = ForeColor;
                PreviousValueText.Text = $"-%";
            }

            if (_pastValue != null)
            {
                if (_pastValue > 0)
                {
                    PastValueText.ForeColor = _increaseColor;
                    PastValueText.Text = $"▲ {_pastValue:N1}%";
                }
                else if (_pastValue < 0)
                {
                    PastValueText.ForeColor = _decreaseColor;
                    PastValueText.Text = $"▼ {_pastValue * -1:N1}%";
                }
                else 
                {
                    if (_pastValue.Value.Equals(double.NaN))
                    {
                        PastValueText.ForeColor = ForeColor;
                        PastValueText.Text = $"-%";
                    }
                    else
                    {
                        PastValueText.ForeColor = ForeColor;
                        PastValueText.Text = $"- {_pastValue:N1}%";
                    }
                }
            }
            else
            {
                PastValueText.ForeColor = ForeColor;
                PastValueText.Text = $"-%";
            }
        }
        public void UpdateFont()
        {
            // Titles follow this control's font family and size, while the values use Consolas
            // four units larger, so both rows scale from the control's Font.
            PreviousTitle.Font = new Font(Font.FontFamily, Font.Size);
            PastTitle.Font = new Font(Font.FontFamily, Font.Size);

            PreviousValueText.Font = new Font("Consolas", Font.Size + 4);
            PastValueText.Font = new Font("Consolas", Font.Size + 4);
        }
        #endregion

        #region 이벤트 핸들러
        /// <summary>
        /// Wired to PastTitle.FontChanged in the designer file.
        /// </summary>
        private void PastTitle_FontChanged(object sender, EventArgs e)
        {
            // Mono raises FontChanged for an equal font too, so only a font that differs from the
            // one UpdateFont sets is replaced; otherwise UpdateFont would call itself for ever.
            if (!PastTitle.Font.Equals(new Font(Font.FontFamily, Font.Size)))
                UpdateFont();
        }
        #endregion
    }
}
