// A stand-in for MSChart over ZedGraph: the chart's areas, axes, cursors, legends, titles and their collections.
// They only keep what the program sets; Chart.cs lays them out and hands the drawing on to ZedGraph.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public abstract class ChartNamedElement
    {
        internal Chart Chart;
        public virtual string Name { get; set; }
        internal void Changed() { Chart?.Touch(); }
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        internal readonly Chart Owner;
        private readonly string _prefix;

        internal ChartNamedElementCollection(Chart owner, string prefix) { Owner = owner; _prefix = prefix; }

        public T this[string name]
        {
            get { return FindByName(name) ?? throw new ArgumentException("No element named '" + name + "' in the collection."); }
        }

        internal T FindByName(string name) { return this.FirstOrDefault(x => x.Name == name); }

        internal int IndexOf(string name)
        {
            for (int i = 0; i < Count; i++) if (this[i].Name == name) return i;
            return -1;
        }

        internal string NextName()
        {
            int n = Count + 1;
            while (FindByName(_prefix + n) != null) n++;
            return _prefix + n;
        }

        protected override void InsertItem(int index, T item)
        {
            if (string.IsNullOrEmpty(item.Name)) item.Name = NextName();
            item.Chart = Owner;
            base.InsertItem(index, item);
            Owner?.Touch();
        }

        protected override void SetItem(int index, T item) { item.Chart = Owner; base.SetItem(index, item); Owner?.Touch(); }
        protected override void RemoveItem(int index) { this[index].Chart = null; base.RemoveItem(index); Owner?.Touch(); }
        protected override void ClearItems() { foreach (T item in this) item.Chart = null; base.ClearItems(); Owner?.Touch(); }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart owner) : base(owner, "ChartArea") { }
        public ChartArea Add(string name) { var area = new ChartArea(name); Add(area); return area; }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart owner) : base(owner, "Series") { }
        public Series Add(string name) { var series = new Series(name); Add(series); return series; }

        protected override void InsertItem(int index, Series item)
        {
            // A series added without an area or legend goes to the chart's first one.
            if (string.IsNullOrEmpty(item.ChartArea) && Owner.ChartAreas.Count > 0) item.ChartArea = Owner.ChartAreas[0].Name;
            if (string.IsNullOrEmpty(item.Legend) && Owner.Legends.Count > 0) item.Legend = Owner.Legends[0].Name;
            base.InsertItem(index, item);
        }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection(Chart owner) : base(owner, "Legend") { }
    }

    public class TitleCollection : ChartNamedElementCollection<Title>
    {
        internal TitleCollection(Chart owner) : base(owner, "Title") { }
    }

    public class AnnotationCollection : ChartNamedElementCollection<Annotation>
    {
        internal AnnotationCollection(Chart owner) : base(owner, "Annotation") { }
    }

    /// <summary>A position in percent of the chart (areas) or of the area (inner plot); while Auto it tells where
    /// the last drawing put the element.</summary>
    public class ElementPosition
    {
        private float _x, _y, _width, _height;

        public ElementPosition() { Auto = true; }

        /// <summary>
        /// Auto is internal here, so the program can only turn it off, by setting a coordinate, and
        /// never back on; MSChart's ElementPosition.Auto is a public property that can be set back
        /// to true.
        /// </summary>
        internal bool Auto { get; set; }
        public float X { get { return _x; } set { _x = value; Auto = false; } }
        public float Y { get { return _y; } set { _y = value; Auto = false; } }
        public float Width { get { return _width; } set { _width = value; Auto = false; } }
        public float Height { get { return _height; } set { _height = value; Auto = false; } }

        public RectangleF ToRectangleF() { return new RectangleF(_x, _y, _width, _height); }

        internal void SetLaidOut(RectangleF percent)
        {
            if (!Auto) return;
            _x = percent.X; _y = percent.Y; _width = percent.Width; _height = percent.Height;
        }
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public Color LineColor { get; set; } = Color.Black;
    }

    public class TickMark : Grid
    {
    }

    public class LabelStyle
    {
        public bool Enabled { get; set; } = true;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8F);
        public Color ForeColor { get; set; } = Color.Black;
        public string Format { get; set; } = string.Empty;
        public int Angle { get; set; }
        /// <summary>
        /// Interval is internal in this stub, while MSChart's LabelStyle.Interval is a public
        /// property the program can set.
        /// </summary>
        internal double Interval;
    }

    public class Axis
    {
        internal ChartArea Area;
        internal readonly string Kind;
        // Set by each drawing: the ZedGraph axis this one was handed on to, and whether X runs by point index.
        internal ZedGraph.Axis Drawn;
        internal ZedGraph.GraphPane DrawnPane;

        internal Axis(ChartArea area, string kind) { Area = area; Kind = kind; }

        public string Name { get { return Kind; } }
        public AxisEnabled Enabled { get; set; }
        public string Title { get; set; } = string.Empty;
        public Font TitleFont { get; set; } = new Font("Microsoft Sans Serif", 8F);
        public Color TitleForeColor { get; set; } = Color.Black;
        public LabelStyle LabelStyle { get; set; } = new LabelStyle();
        public Grid MajorGrid { get; set; } = new Grid();
        public TickMark MajorTickMark { get; set; } = new TickMark();
        public Color LineColor { get; set; } = Color.Black;
        public int LineWidth { get; set; } = 1;
        /// <summary>NaN while the range is left to the data.</summary>
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public double Interval { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public bool IsStartedFromZero { get; set; } = true;
        public bool IsLabelAutoFit { get; set; } = true;
        public bool IsMarginVisible { get; set; } = true;

        /// <summary>The axis value at a pixel of the chart, as the last drawing scaled the axis.</summary>
        public double PixelPositionToValue(double position)
        {
            if (Drawn == null) throw new InvalidOperationException("The axis has not been drawn yet.");
            return Drawn.Scale.ReverseTransform((float)position);
        }

        public double ValueToPixelPosition(double value)
        {
            if (Drawn == null) throw new InvalidOperationException("The axis has not been drawn yet.");
            return Drawn.Scale.Transform(value);
        }

        internal bool IsVertical { get { return Drawn is ZedGraph.YAxis || Drawn is ZedGraph.Y2Axis; } }
    }

    /// <summary>The cursor line of an area: a position on its X axis, drawn as a line across the plot.</summary>
    public class Cursor
    {
        private readonly ChartArea _area;
        private double _position = double.NaN;

        internal Cursor(ChartArea area) { _area = area; }

        public double Position
        {
            get { return _position; }
            set { _position = value; _area.Changed(); }
        }

        public Color LineColor { get; set; } = Color.Red;
        public int LineWidth { get; set; } = 1;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
        public bool IsUserEnabled { get; set; }
        /// <summary>
        /// The rounding step is internal and stays at 1, so the program cannot change it; MSChart
        /// exposes Cursor.Interval as a public property.
        /// </summary>
        internal double Interval = 1;

        /// <summary>Moves the cursor to the X value under a pixel inside the plot; rounding puts it on the nearest
        /// point slot of an indexed axis, or on the nearest point's X of a value axis.</summary>
        public void SetCursorPixelPosition(PointF point, bool roundToBoundary)
        {
            Axis axis = _area.AxisX;
            ZedGraph.GraphPane pane = axis.DrawnPane;
            // Only the coordinate along the axis counts, so a pointer over one area moves the cursors of the areas
            // above and below it too.
            RectangleF plot = pane?.Chart.Rect ?? RectangleF.Empty;
            if (pane == null || (axis.IsVertical ? point.Y < plot.Top || point.Y > plot.Bottom : point.X < plot.Left || point.X > plot.Right)) return;
            double value = axis.PixelPositionToValue(axis.IsVertical ? point.Y : point.X);
            if (roundToBoundary) value = _area.RoundToPoint(value, Interval);
            Position = value;
        }

    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea() : this(null) { }

        public ChartArea(string name)
        {
            Name = name;
            AxisX = new Axis(this, "X");
            AxisY = new Axis(this, "Y");
            AxisY2 = new Axis(this, "Y2");
            CursorX = new Cursor(this);
        }

        /// <summary>
        /// This stub has AxisX, AxisY and AxisY2 only; MSChart's ChartArea also has an AxisX2.
        /// </summary>
        public Axis AxisX { get; }
        public Axis AxisY { get; }
        public Axis AxisY2 { get; }
        internal Axis[] Axes { get { return new[] { AxisX, AxisY, AxisY2 }; } }
        /// <summary>
        /// This stub has CursorX only; MSChart's ChartArea also has a CursorY for the Y axis.
        /// </summary>
        public Cursor CursorX { get; }
        public Color BackColor { get; set; } = Color.Empty;
        public ElementPosition Position { get; } = new ElementPosition();
        public ElementPosition InnerPlotPosition { get; } = new ElementPosition();

        // Set by each drawing: whether X runs by point index (1..n), the series in the area.
        internal bool Indexed;

        internal double RoundToPoint(double value, double interval)
        {
            if (Indexed) return Math.Round(value / (interval > 0 ? interval : 1)) * (interval > 0 ? interval : 1);
            var xs = Chart?.Series.Where(s => s.Enabled && s.ChartArea == Name).SelectMany(s => s.Points).Select(p => p.XValue).ToList();
            return xs == null || xs.Count == 0 ? value : xs.OrderBy(x => Math.Abs(x - value)).First();
        }
    }

    public class Legend : ChartNamedElement
    {
        public bool Enabled { get; set; } = true;
        public Docking Docking { get; set; } = Docking.Right;
        public StringAlignment Alignment { get; set; } = StringAlignment.Near;
        public string DockedToChartArea { get; set; } = "NotSet";
        public bool IsDockedInsideChartArea { get; set; } = true;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8F);
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.Empty;
        public bool IsTextAutoFit { get; set; } = true;
        public int AutoFitMinFontSize { get; set; } = 7;
        public float MaximumAutoSize { get; set; } = 50F;
        public LegendItemOrder LegendItemOrder { get; set; }
        public LegendStyle LegendStyle { get; set; } = LegendStyle.Table;
        public LegendTableStyle TableStyle { get; set; }
    }

    /// <summary>One entry of a drawn legend, as HitTest hands it back.</summary>
    public class LegendItem
    {
        /// <summary>
        /// Name and Color are internal here, while MSChart's LegendItem exposes both publicly.
        /// </summary>
        internal string Name { get; set; }
        public string SeriesName { get; set; }
        internal int SeriesPointIndex { get; set; } = -1;
        internal Color Color { get; set; }
        internal RectangleF Bounds;
        internal Series Series;
        internal DataPoint Point;
    }

    public class Title : ChartNamedElement
    {
        public Title() { }
        public Title(string text) { Text = text; }
        public Title(string text, Docking docking, Font font, Color color) { Text = text; Docking = docking; Font = font; ForeColor = color; }

        public string Text { get; set; } = string.Empty;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8F);
        public Color ForeColor { get; set; } = Color.Black;
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;
        public Docking Docking { get; set; } = Docking.Top;
        public string DockedToChartArea { get; set; } = "NotSet";
        public bool IsDockedInsideChartArea { get; set; } = true;
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; set; }
        public ChartArea ChartArea { get; set; }
        public Series Series { get; set; }
        public int PointIndex { get; set; } = -1;
        public object Object { get; set; }
    }
}
