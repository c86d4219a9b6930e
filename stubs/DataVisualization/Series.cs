// A stand-in for MSChart over ZedGraph: series, data points and the look they share. A point's look falls back to
// its series' look where the point sets none of its own.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class DataPointCustomProperties : ChartNamedElement
    {
        private static readonly Font DefaultFont = new Font("Microsoft Sans Serif", 8F);
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private readonly Dictionary<string, string> _custom = new Dictionary<string, string>();

        internal virtual DataPointCustomProperties Fallback { get { return null; } }
        internal virtual Chart Owner { get { return Chart; } }

        internal T Get<T>(string key, T defaultValue)
        {
            object value;
            if (_values.TryGetValue(key, out value)) return (T)value;
            DataPointCustomProperties fallback = Fallback;
            return fallback != null ? fallback.Get(key, defaultValue) : defaultValue;
        }

        internal bool IsSet(string key) { return _values.ContainsKey(key); }

        internal void Set(string key, object value)
        {
            _values[key] = value;
            Owner?.Touch();
        }

        public Color Color { get { return Get(nameof(Color), Color.Empty); } set { Set(nameof(Color), value); } }
        public Color BorderColor { get { return Get(nameof(BorderColor), Color.Empty); } set { Set(nameof(BorderColor), value); } }
        public int BorderWidth { get { return Get(nameof(BorderWidth), 1); } set { Set(nameof(BorderWidth), value); } }
        public ChartDashStyle BorderDashStyle { get { return Get(nameof(BorderDashStyle), ChartDashStyle.Solid); } set { Set(nameof(BorderDashStyle), value); } }
        public GradientStyle BackGradientStyle { get { return Get(nameof(BackGradientStyle), GradientStyle.None); } set { Set(nameof(BackGradientStyle), value); } }
        public Color BackSecondaryColor { get { return Get(nameof(BackSecondaryColor), Color.Empty); } set { Set(nameof(BackSecondaryColor), value); } }
        public ChartHatchStyle BackHatchStyle { get { return Get(nameof(BackHatchStyle), ChartHatchStyle.None); } set { Set(nameof(BackHatchStyle), value); } }
        public Font Font { get { return Get(nameof(Font), DefaultFont); } set { Set(nameof(Font), value); } }
        public bool IsValueShownAsLabel { get { return Get(nameof(IsValueShownAsLabel), false); } set { Set(nameof(IsValueShownAsLabel), value); } }
        public string Label { get { return Get(nameof(Label), string.Empty); } set { Set(nameof(Label), value); } }
        public Color LabelForeColor { get { return Get(nameof(LabelForeColor), Color.Black); } set { Set(nameof(LabelForeColor), value); } }
        public string LabelFormat { get { return Get(nameof(LabelFormat), string.Empty); } set { Set(nameof(LabelFormat), value); } }
        public string ToolTip { get { return Get(nameof(ToolTip), string.Empty); } set { Set(nameof(ToolTip), value); } }
        public string LegendText { get { return Get(nameof(LegendText), string.Empty); } set { Set(nameof(LegendText), value); } }
        public bool IsVisibleInLegend { get { return Get(nameof(IsVisibleInLegend), true); } set { Set(nameof(IsVisibleInLegend), value); } }
        public MarkerStyle MarkerStyle { get { return Get(nameof(MarkerStyle), MarkerStyle.None); } set { Set(nameof(MarkerStyle), value); } }
        public int MarkerSize { get { return Get(nameof(MarkerSize), 5); } set { Set(nameof(MarkerSize), value); } }
        public Color MarkerColor { get { return Get(nameof(MarkerColor), Color.Empty); } set { Set(nameof(MarkerColor), value); } }
        public Color MarkerBorderColor { get { return Get(nameof(MarkerBorderColor), Color.Empty); } set { Set(nameof(MarkerBorderColor), value); } }
        public int MarkerBorderWidth { get { return Get(nameof(MarkerBorderWidth), 1); } set { Set(nameof(MarkerBorderWidth), value); } }

        /// <summary>The point's own axis label; series keep none.</summary>
        public string AxisLabel { get { return _values.TryGetValue(nameof(AxisLabel), out object v) ? (string)v : string.Empty; } set { Set(nameof(AxisLabel), value); } }

        /// <summary>"Name=Value, Name=Value", as this[name] keeps them.</summary>
        public string CustomProperties
        {
            get { return string.Join(", ", _custom.Select(x => x.Key + "=" + x.Value)); }
            set
            {
                _custom.Clear();
                foreach (string pair in (value ?? string.Empty).Split(','))
                {
                    int eq = pair.IndexOf('=');
                    if (eq > 0) _custom[pair.Substring(0, eq).Trim()] = pair.Substring(eq + 1).Trim();
                }
                Owner?.Touch();
            }
        }

        public string this[string name]
        {
            get
            {
                string value;
                if (_custom.TryGetValue(name, out value)) return value;
                return Fallback?[name];
            }
            set { _custom[name] = value; Owner?.Touch(); }
        }
    }

    public class DataPoint : DataPointCustomProperties
    {
        internal Series Series;
        private bool _isEmpty;
        private double[] _yValues = new double[1];

        public DataPoint() { }
        internal DataPoint(Series series) { Series = series; _yValues = new double[series?.YValuesPerPoint ?? 1]; }
        public DataPoint(double xValue, double yValue) { XValue = xValue; _yValues = new[] { yValue }; }
        public DataPoint(double xValue, double[] yValues) { XValue = xValue; _yValues = yValues; }

        internal override DataPointCustomProperties Fallback { get { return Series; } }
        internal override Chart Owner { get { return Series?.Chart; } }

        public double XValue { get; set; }
        public double[] YValues { get { return _yValues; } set { _yValues = value; Owner?.Touch(); } }
        public bool IsEmpty { get { return _isEmpty; } set { _isEmpty = value; Owner?.Touch(); } }
        public object Tag { get; set; }

        public void SetValueY(params object[] yValue)
        {
            _isEmpty = false;
            YValues = yValue.Select(y => DataPointCollection.ToDouble(y, ref _isEmpty)).ToArray();
        }

        /// <summary>
        /// Internal in this stub, whereas MSChart's DataPoint.SetValueXY is public.
        /// </summary>
        internal void SetValueXY(object xValue, params object[] yValue)
        {
            DataPointCollection.SetX(this, xValue);
            SetValueY(yValue);
        }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series _series;

        internal DataPointCollection(Series series) { _series = series; }

        /// <summary>
        /// Internal in this stub, whereas MSChart's DataPointCollection.Add(params double[]) is
        /// public.
        /// </summary>
        internal DataPoint Add(params double[] y)
        {
            var point = new DataPoint(0, y.Length == 0 ? new double[1] : y);
            Add(point);
            return point;
        }

        public int AddXY(object xValue, params object[] yValue)
        {
            var point = new DataPoint(_series);
            point.SetValueXY(xValue, yValue);
            Add(point);
            return Count - 1;
        }

        /// <summary>One point per item: X from the xField member, Y from the yFields members (comma separated).</summary>
        public void DataBind(IEnumerable dataSource, string xField, string yFields, string otherFields)
        {
            // The otherFields argument is ignored in this stub, unlike MSChart, which binds the
            // point properties it names, such as a tooltip, from the listed members.
            Clear();
            string[] ys = yFields.Split(',').Select(x => x.Trim()).ToArray();
            foreach (object item in dataSource)
            {
                var point = new DataPoint(_series);
                if (!string.IsNullOrEmpty(xField)) SetX(point, Field(item, xField));
                point.SetValueY(ys.Select(y => Field(item, y)).ToArray());
                Add(point);
            }
        }

        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            Clear();
            object[] xs = xValue.Cast<object>().ToArray();
            object[][] ys = yValues.Select(y => y.Cast<object>().ToArray()).ToArray();
            for (int i = 0; i < xs.Length; i++)
            {
                var point = new DataPoint(_series);
                point.SetValueXY(xs[i], ys.Select(y => i < y.Length ? y[i] : null).ToArray());
                Add(point);
            }
        }

        private static object Field(object item, string name)
        {
            if (item is System.Data.DataRowView view) return view[name];
            if (item is System.Data.DataRow row) return row[name];
            if (item is System.Data.IDataRecord record) return record[name];
            PropertyDescriptor property = TypeDescriptor.GetProperties(item).Find(name, true);
            if (property == null) throw new ArgumentException("The data source has no member named '" + name + "'.");
            return property.GetValue(item);
        }

        /// <summary>Text X values become the axis label (the point then sits at its index); dates their OLE value.</summary>
        internal static void SetX(DataPoint point, object x)
        {
            if (x is string text) { point.AxisLabel = text; point.XValue = 0; }
            else if (x is DateTime time) point.XValue = time.ToOADate();
            else if (x == null || x is DBNull) point.XValue = 0;
            else point.XValue = Convert.ToDouble(x, CultureInfo.InvariantCulture);
        }

        internal static double ToDouble(object y, ref bool empty)
        {
            if (y == null || y is DBNull) { empty = true; return 0; }
            if (y is DateTime time) return time.ToOADate();
            if (y is string text)
            {
                double parsed;
                if (double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out parsed)) return parsed;
                empty = true;
                return 0;
            }
            return Convert.ToDouble(y, CultureInfo.InvariantCulture);
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            item.Series = _series;
            base.InsertItem(index, item);
            _series.Chart?.Touch();
        }

        protected override void SetItem(int index, DataPoint item) { item.Series = _series; base.SetItem(index, item); _series.Chart?.Touch(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _series.Chart?.Touch(); }
        protected override void ClearItems() { base.ClearItems(); _series.Chart?.Touch(); }
    }

    public class Series : DataPointCustomProperties
    {
        private SeriesChartType _chartType = SeriesChartType.Column;
        private bool _enabled = true;

        public Series() { Points = new DataPointCollection(this); }
        public Series(string name) : this() { Name = name; }

        public DataPointCollection Points { get; }
        public DataPointCustomProperties EmptyPointStyle { get; } = new DataPointCustomProperties();
        public SeriesChartType ChartType { get { return _chartType; } set { _chartType = value; Changed(); } }
        public string ChartArea { get; set; } = string.Empty;
        public string Legend { get; set; } = string.Empty;
        public bool Enabled { get { return _enabled; } set { _enabled = value; Changed(); } }
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        public AxisType YAxisType { get; set; }
        public int YValuesPerPoint { get; set; } = 1;
        public ChartColorPalette Palette { get; set; }
        public object Tag { get; set; }
    }
}
