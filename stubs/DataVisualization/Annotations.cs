// A stand-in for MSChart over ZedGraph: the annotations MelroLix draws (vertical and horizontal lines across a plot,
// a callout anchored to a point). Chart.cs paints them over the drawn areas.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public abstract class Annotation : ChartNamedElement
    {
        private double _x = double.NaN, _y = double.NaN;
        private bool _visible = true;
        private DataPoint _anchor;

        public double X { get { return _x; } set { _x = value; Changed(); } }
        public double Y { get { return _y; } set { _y = value; Changed(); } }
        internal double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        public bool Visible { get { return _visible; } set { _visible = value; Changed(); } }
        public Axis AxisX { get; set; }
        internal Axis AxisY { get; set; }
        /// <summary>"AreaName\rX" as MSChart's designer writes it.</summary>
        public string AxisXName { get; set; } = string.Empty;
        public string YAxisName { get; set; } = string.Empty;
        public string ClipToChartArea { get; set; } = "NotSet";
        public Color LineColor { get; set; } = Color.Black;
        public int LineWidth { get; set; } = 1;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Black;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8F);
        public string ToolTip { get; set; } = string.Empty;
        public DataPoint AnchorDataPoint { get { return _anchor; } set { _anchor = value; Changed(); } }
        public ContentAlignment AnchorAlignment { get; set; } = ContentAlignment.BottomCenter;

        internal abstract void Paint(Graphics g, Chart chart);

        internal Axis ResolveAxis(Chart chart, Axis axis, string name, bool vertical)
        {
            if (axis != null) return axis;
            ChartArea area = null;
            string kind = vertical ? "Y" : "X";
            if (!string.IsNullOrEmpty(name))
            {
                string[] parts = name.Split('\r');
                area = chart.ChartAreas.FindByName(parts[0]);
                if (parts.Length > 1) kind = parts[1];
            }
            if (area == null && AnchorDataPoint?.Series != null) area = chart.ChartAreas.FindByName(AnchorDataPoint.Series.ChartArea);
            if (area == null) area = chart.ChartAreas.FindByName(ClipToChartArea);
            if (area == null && chart.ChartAreas.Count > 0) area = chart.ChartAreas[0];
            return area?.Axes.FirstOrDefault(a => a.Name == kind);
        }

        internal RectangleF? ClipRect(Chart chart, Axis axis)
        {
            ChartArea area = chart.ChartAreas.FindByName(ClipToChartArea) ?? axis?.Area;
            return area?.AxisX.DrawnPane?.Chart.Rect;
        }

        internal Pen LinePen()
        {
            return new Pen(LineColor, LineWidth) { DashStyle = Chart.ToDashStyle(LineDashStyle) };
        }
    }

    public class LineAnnotation : Annotation
    {
        public bool IsInfinitive { get; set; }

        internal override void Paint(Graphics g, Chart chart)
        {
            Axis axisX = ResolveAxis(chart, AxisX, AxisXName, false);
            Axis axisY = ResolveAxis(chart, AxisY, YAxisName, true);
            RectangleF? plot = ClipRect(chart, axisX ?? axisY);
            if (plot == null) return;
            RectangleF r = plot.Value;
            double width = double.IsNaN(Width) ? 0 : Width, height = double.IsNaN(Height) ? 0 : Height;
            double x = !double.IsNaN(X) ? X : AnchorDataPoint?.XValue ?? double.NaN;
            double y = !double.IsNaN(Y) ? Y : AnchorDataPoint?.YValues.FirstOrDefault() ?? double.NaN;
            using (Pen pen = LinePen())
            {
                // A vertical line always spans the full plot height in this stub, whatever Y,
                // Height or IsInfinitive hold, unlike MSChart, where a VerticalLineAnnotation
                // without IsInfinitive runs only the Height from its anchor.
                bool vertical = this is VerticalLineAnnotation || (width == 0 && height != 0);
                if (!vertical && height == 0 && IsInfinitive && axisY?.Drawn != null && !double.IsNaN(y))
                {
                    float py = (float)axisY.ValueToPixelPosition(y);
                    if (py >= r.Top && py <= r.Bottom) g.DrawLine(pen, r.Left, py, r.Right, py);
                }
                else if (vertical && axisX?.Drawn != null && !double.IsNaN(x))
                {
                    float px = (float)axisX.ValueToPixelPosition(x);
                    if (px >= r.Left && px <= r.Right) g.DrawLine(pen, px, r.Top, px, r.Bottom);
                }
                else if (axisX?.Drawn != null && axisY?.Drawn != null && !double.IsNaN(x) && !double.IsNaN(y))
                {
                    GraphicsState state = g.Save();
                    g.SetClip(r);
                    g.DrawLine(pen, (float)axisX.ValueToPixelPosition(x), (float)axisY.ValueToPixelPosition(y),
                        (float)axisX.ValueToPixelPosition(x + width), (float)axisY.ValueToPixelPosition(y + height));
                    g.Restore(state);
                }
            }
        }
    }

    public class VerticalLineAnnotation : LineAnnotation
    {
    }

    public class TextAnnotation : Annotation
    {
        public string Text { get; set; } = string.Empty;

        internal override void Paint(Graphics g, Chart chart)
        {
            Axis axisX = ResolveAxis(chart, AxisX, AxisXName, false);
            Axis axisY = ResolveAxis(chart, AxisY, YAxisName, true);
            PointF anchor;
            if (!Chart.TryPointPixel(chart, AnchorDataPoint, out anchor))
            {
                if (axisX?.Drawn == null || axisY?.Drawn == null || double.IsNaN(X) || double.IsNaN(Y)) return;
                anchor = new PointF((float)axisX.ValueToPixelPosition(X), (float)axisY.ValueToPixelPosition(Y));
            }
            SizeF size = g.MeasureString(Text ?? string.Empty, Font);
            var box = new RectangleF(0, 0, size.Width + 8, size.Height + 6);
            const float gap = 12;
            // The alignment names the side of the box that meets the anchor: TopCenter hangs the box below it.
            switch (AnchorAlignment)
            {
                case ContentAlignment.TopLeft: case ContentAlignment.TopCenter: case ContentAlignment.TopRight:
                    box.Y = anchor.Y + gap; break;
                case ContentAlignment.MiddleLeft: case ContentAlignment.MiddleCenter: case ContentAlignment.MiddleRight:
                    box.Y = anchor.Y - box.Height / 2; break;
                default:
                    box.Y = anchor.Y - gap - box.Height; break;
            }
            switch (AnchorAlignment)
            {
                case ContentAlignment.TopLeft: case ContentAlignment.MiddleLeft: case ContentAlignment.BottomLeft:
                    box.X = anchor.X + (AnchorAlignment == ContentAlignment.MiddleLeft ? gap : 0); break;
                case ContentAlignment.TopRight: case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight:
                    box.X = anchor.X - box.Width - (AnchorAlignment == ContentAlignment.MiddleRight ? gap : 0); break;
                default:
                    box.X = anchor.X - box.Width / 2; break;
            }
            // Kept inside the chart.
            box.X = Math.Max(0, Math.Min(box.X, chart.ClientSize.Width - box.Width - 1));
            box.Y = Math.Max(0, Math.Min(box.Y, chart.ClientSize.Height - box.Height - 1));
            using (Pen pen = LinePen())
            {
                PointF edge = new PointF(Math.Max(box.Left, Math.Min(anchor.X, box.Right)), Math.Max(box.Top, Math.Min(anchor.Y, box.Bottom)));
                if (this is CalloutAnnotation) g.DrawLine(pen, anchor, edge);
                if (!BackColor.IsEmpty) using (var back = new SolidBrush(BackColor)) g.FillRectangle(back, box);
                if (!(this is CalloutAnnotation callout) || callout.CalloutStyle == CalloutStyle.Rectangle)
                    g.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height);
                else
                    g.DrawLine(pen, box.Left, box.Bottom, box.Right, box.Bottom);
            }
            using (var brush = new SolidBrush(ForeColor)) g.DrawString(Text ?? string.Empty, Font, brush, box.X + 4, box.Y + 3);
        }
    }

    public class CalloutAnnotation : TextAnnotation
    {
        /// <summary>
        /// Defaults to Rectangle in this stub, unlike MSChart, whose CalloutAnnotation defaults to
        /// SimpleLine; every other style (Ellipse, Cloud, RoundedRectangle, Perspective and the
        /// rest) is painted here as a plain underline, not as MSChart's shapes.
        /// </summary>
        public CalloutStyle CalloutStyle { get; set; } = CalloutStyle.Rectangle;
    }
}
