/*
 * Draws a ring in IconColor centred in the control, with the upper-cased first character of
 * IconType centred inside it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MelroLix
{
    /// <summary>
    /// A round badge in the metric's colour with the first letter of its icon type.
    /// </summary>
    public class AirMetricIcon : Control
    {
        public string IconType { get; set; } = string.Empty;
        public Color IconColor { get; set; } = Color.Gray;

        public AirMetricIcon()
        {
            // ResizeRedraw repaints on each resize, so the ring stays centred.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Leaves 8 pixels on each side of the shorter dimension, with a 4-pixel minimum; a 48
            // by 40 control gives a 24-pixel ring at (12, 8).
            int size = System.Math.Max(4, System.Math.Min(Width, Height) - 16);
            var circle = new Rectangle((Width - size) / 2, (Height - size) / 2, size, size);
            using (var pen = new Pen(IconColor, 2))
            {
                e.Graphics.DrawEllipse(pen, circle);
            }
            // A null or empty IconType draws the ring alone.
            if (!string.IsNullOrEmpty(IconType))
            {
                TextRenderer.DrawText(e.Graphics, IconType.Substring(0, 1).ToUpperInvariant(), Font, circle, IconColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
