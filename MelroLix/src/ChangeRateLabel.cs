/*
 * Shows one percentage change as an arrow, a value and a color, in a label placed inside a
 * single-cell table. Setting Value reformats the label through UpdateValueText, which can be
 * called from any thread. Setting TextAlign re-anchors the label through SetAlignment. The
 * constructor assigns fields directly without running either method, so the label keeps its
 * designer text "-%" and its centered anchor until a property is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class ChangeRateLabel : UserControl
    {
        /// <summary>
        /// Fixed in the constructor and not exposed by any property, so increases are always drawn
        /// in a red tone and decreases in a green tone.
        /// </summary>
        private Color _increaseColor;
        private Color _decreaseColor;
        private ContentAlignment _textAlign;
        private double? _internalValue;

        #region 속성
        [Category("Appearance"), Description("컨트롤에 연결된 값 입니다.")]
        public double? Value { get { return _internalValue; } set { _internalValue = value; UpdateValueText(); } }

        [Category("Appearance"), Description("레이블 내에서 텍스트 위치를 결정합니다.")]
        public ContentAlignment TextAlign { get { return _textAlign; } set { _textAlign = value; SetAlignment(); } }
        #endregion

        public ChangeRateLabel()
        {
            InitializeComponent();
            _internalValue = null;
            _increaseColor = Color.FromArgb(217, 63, 114);
            _decreaseColor = Color.FromArgb(53, 192, 156);
            // Matches the designer's Anchor of None, so SetAlignment does not need to run here.
            _textAlign = ContentAlignment.MiddleCenter;
        }

        #region 인터페이스 업데이트
        /// <summary>
        /// Positive values get ▲ in the increase color. Negative values are negated and shown with
        /// ▼ in the decrease color. Zero and null use ForeColor. With N1, 3.21 shows "▲ 3.2%" and
        /// null shows "-%".
        /// </summary>
        public void UpdateValueText()
        {
            // Off the UI thread, the same steps are posted with BeginInvoke and the call returns
            // at once. The posted steps read Value when they run, so a newer value set in between
            // is the one shown.
            if (this.InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    if (_internalValue != null)
                    {
                        if (_internalValue > 0)
                        {
                            ChangeRate.ForeColor = _increaseColor;
                            ChangeRate.Text = $"▲ {_internalValue:N1}%";
                        }
                        else if (_internalValue < 0)
                        {
                            ChangeRate.ForeColor = _decreaseColor;
                            ChangeRate.Text = $"▼ {_internalValue * -1:N1}%";
                        }
                        else
                        {
                            ChangeRate.ForeColor = ForeColor;
                            ChangeRate.Text = $"- {_internalValue:N1}%";
                        }
                    }
                    else
                    {
                        ChangeRate.ForeColor = ForeColor;
                        ChangeRate.Text = "-%";
                    }
                }));
            }
            else
            {
                if (_internalValue != null)
                {
                    if (_internalValue > 0)
                    {
                        ChangeRate.ForeColor = _increaseColor;
                        ChangeRate.Text = $"▲ {_internalValue:N1}%";
                    }
                    else if (_internalValue < 0)
                    {
                        ChangeRate.ForeColor = _decreaseColor;
                        ChangeRate.Text = $"▼ {_internalValue * -1:N1}%";
                    }
                    else
                    {
                        ChangeRate.ForeColor = ForeColor;
                        ChangeRate.Text = $"- {_internalValue:N1}%";
                    }
                }
                else
                {
                    ChangeRate.ForeColor = ForeColor;
                    ChangeRate.Text = "-%";
                }
            }
        }
        /// <summary>
        /// Inside a table cell, anchoring to a side pins the label to that side, and leaving an
        /// axis unanchored centers it on that axis. So TopCenter anchors only to Top, and
        /// MiddleCenter anchors to nothing.
        /// </summary>
        private void SetAlignment()
        {
            // Any value outside the nine named alignments leaves the current anchor unchanged.
            switch (TextAlign)
            {
                case ContentAlignment.TopLeft:
                    ChangeRate.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    break;
                case ContentAlignment.TopCenter:
                    ChangeRate.Anchor = AnchorStyles.Top;
                    break;
                case ContentAlignment.TopRight:
                    ChangeRate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    break;
                case ContentAlignment.MiddleLeft:
                    ChangeRate.Anchor = AnchorStyles.Left;
                    break;
                case ContentAlignment.MiddleCenter:
                    ChangeRate.Anchor = AnchorStyles.None;
                    break;
                case ContentAlignment.MiddleRight:
                    ChangeRate.Anchor = AnchorStyles.Right;
                    break;
                case ContentAlignment.BottomLeft:

                    ChangeRate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                    break;
                case ContentAlignment.BottomCenter:
                    ChangeRate.Anchor = AnchorStyles.Bottom;
                    break;
                case ContentAlignment.BottomRight:
                    ChangeRate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                    break;
            }
        }
        #endregion
    }
}
