/*
 * Paints a panel with rounded corners. The background pass first clears to the parent's BackColor
 * so the cut-off corners blend into what surrounds the panel. It then fills the path from
 * RoundedRectangle with BackColor and outlines it with BorderColor. RoundedRectangle is internal
 * and static, so other code in the assembly can build the same shape.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MelroLix
{
    /// <summary>
    /// A panel with rounded corners and a one-pixel border.
    /// </summary>
    public class RoundedPanel : Panel
    {
        public Color BorderColor { get; set; } = Color.Gray;
        public int CornerRadius { get; set; } = 6;

        public RoundedPanel()
        {
            DoubleBuffered = true;
            // ResizeRedraw repaints the whole panel on each resize, so the corners are drawn again
            // at the new size instead of leaving stale arcs.
            ResizeRedraw = true;
        }

        internal static GraphicsPath RoundedRectangle(Rectangle bounds, int radius)
        {
            var path = new GraphicsPath();
            // The diameter is clamped so the arcs fit. Radius 6 gives 12, but bounds of 10×8 cut
            // it to 8. Radius 0 still gives 1, so AddArc never gets a zero size.
            int diameter = System.Math.Max(1, System.Math.Min(radius * 2, System.Math.Min(bounds.Width, bounds.Height)));
            path.AddArc(bounds.Left, bounds.Top, diameter, diameter, 180, 90);
            path.AddArc(bounds.Right - diameter, bounds.Top, diameter, diameter, 270, 90);
            path.AddArc(bounds.Right - diameter, bounds.Bottom - diameter, diameter, diameter, 0, 90);
            path.AddArc(bounds.Left, bounds.Bottom - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            return path;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Color outside = Parent != null ? Parent.BackColor : SystemColors.Control;
            e.Graphics.Clear(outside);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Width - 1 and Height - 1 keep the right and bottom edges of the one-pixel border
            // inside the client area.
            var bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            using (GraphicsPath path = RoundedRectangle(bounds, CornerRadius))
            using (var brush = new SolidBrush(BackColor))
            using (var pen = new Pen(BorderColor))
            {
                e.Graphics.FillPath(brush, path);
                e.Graphics.DrawPath(pen, path);
            }
        }
    }
}
