/*
 * Keeps WinForms charts drawable and adds a shared hover callout for same-day time-slot charts.
 * SafeUpdate runs in this order: axis label spacing, point and axis repair, hover setup, then
 * Chart.Update. If Update throws, every axis is forced to 0–1 and the update is retried, and a
 * warning is raised only if the retry also fails. Hover mode lives in one DailyHoverState per
 * chart, held in a weak table. While it is active, the state saves and blanks the always-on labels
 * and tooltips of matching series and restores them when it turns off. The same saved tooltips
 * then become templates for the callout text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.CompilerServices;

namespace MelroLix
{
    // 차트 컨트롤에서 반복적으로 발생하던 예외 방어 코드를 한 곳으로 모읍니다.
    internal static class ChartHelper
    {
        // 비어 있는 축 범위는 한 번만 초기화해 매번 차트를 갈아엎지 않도록 합니다.
        private static readonly HashSet<string> _emptyAxisChartAreas = new HashSet<string>();
        /// <summary>
        /// Holds one hover state per chart without keeping a chart alive. Entries are removed when
        /// the chart is disposed.
        /// </summary>
        private static readonly ConditionalWeakTable<Chart, DailyHoverState> _dailyHoverStates =
            new ConditionalWeakTable<Chart, DailyHoverState>();

        // WinForms 차트가 유효하지 않은 값이나 축 범위를 만나 예외를 던지는 경우 차트를 유지하고 경고를 남깁니다.
        public static void SafeUpdate(Chart chart)
        {
            if (chart == null) return;

            // Label spacing and point repair run before Update so the draw already uses the
            // corrected values, and hover setup runs before it so blanked labels disappear in the
            // same draw. Exception types other than these two propagate to the caller.
            ConfigureTimeAxisLabels(chart);
            Prepare(chart);
            ConfigureDailyHover(chart);

            try
            {
                chart.Update();
            }
            catch (InvalidOperationException exception)
            {
                UpdateWithFallback(chart, exception);
            }
            catch (ArgumentException exception)
            {
                UpdateWithFallback(chart, exception);
            }
        }

        /// <summary>
        /// Uses the largest point count among enabled series in each area, or 0 when the area has
        /// none. With 96 points, an interval of 4 puts a label every fourth slot, so 00:00, 01:00
        /// and so on. Any other count sets 0 and leaves the spacing to the chart.
        /// </summary>
        private static void ConfigureTimeAxisLabels(Chart chart)
        {
            foreach (ChartArea area in chart.ChartAreas)
            {
                int pointCount = chart.Series.Cast<Series>()
                    .Where(series => series.Enabled && series.ChartArea == area.Name)
                    .Select(series => series.Points.Count)
                    .DefaultIfEmpty(0)
                    .Max();

                // KWH 조회는 15분 단위 96개 포인트를 사용하므로 1시간 단위로만 라벨을 배치합니다.
                area.AxisX.Interval = pointCount == Helper.DailyTrendPointCount ? 4 : 0;
            }
        }

        /// <summary>
        /// A true ShowDailyChartValuesAlways setting keeps the chart's own labels, and any existing
        /// state is deactivated so its saved labels come back. A null settings chain counts as
        /// false, so hover mode applies.
        /// </summary>
        private static void ConfigureDailyHover(Chart chart)
        {
            if (Program.SettingsManager?.Settings?.ShowDailyChartValuesAlways == true)
            {
                DailyHoverState alwaysOnState;
                if (_dailyHoverStates.TryGetValue(chart, out alwaysOnState))
                {
                    alwaysOnState.Deactivate();
                }
                return;
            }

            // A result of 0 means no series has same-day quarter-hour labels, so an earlier hover
            // mode is switched off.
            int dailyPointCount = GetDailyPointCount(chart);
            if (dailyPointCount <= 0)
            {
                DailyHoverState inactiveState;
                if (_dailyHoverStates.TryGetValue(chart, out inactiveState))
                {
                    inactiveState.Deactivate();
                }
                return;
            }

            DailyHoverState hoverState;
            if (!_dailyHoverStates.TryGetValue(chart, out hoverState))
            {
                // The state object subscribes to the chart's events in its constructor, so it must
                // be created only once per chart. Activate is then called on every update to pick
                // up the current series.
                hoverState = _dailyHoverStates.GetValue(chart, currentChart => new DailyHoverState(currentChart));
            }
            hoverState.Activate(dailyPointCount);
        }

        /// <summary>
        /// Takes the largest count among qualifying series. For example, with qualifying series of
        /// 96 and 48 points the result is 96, and only the 96-point series take part in hovering
        /// afterwards.
        /// </summary>
        private static int GetDailyPointCount(Chart chart)
        {
            return chart.Series.Cast<Series>()
                .Where(IsHoverCandidate)
                .Where(HasDailyTimeLabels)
                .Select(series => series.Points.Count)
                .DefaultIfEmpty(0)
                .Max();
        }

        /// <summary>
        /// Leaves out Pie, Doughnut, Funnel and Pyramid series, which therefore keep their own
        /// labels and never enter the slot math.
        /// </summary>
        private static bool IsHoverCandidate(Series series)
        {
            return series.Enabled
                && series.Points.Count > 0
                && series.ChartType != SeriesChartType.Pie
                && series.ChartType != SeriesChartType.Doughnut
                && series.ChartType != SeriesChartType.Funnel
                && series.ChartType != SeriesChartType.Pyramid;
        }

        /// <summary>
        /// Requires 2 to 96 points whose axis labels all parse as times on quarter-hour boundaries,
        /// on one date, and strictly increasing. For example, "00:00","00:15" passes, "00:10" fails
        /// the minute check, and "00:15","00:00" fails the order check.
        /// </summary>
        private static bool HasDailyTimeLabels(Series series)
        {
            if (series.Points.Count < 2 || series.Points.Count > Helper.DailyTrendPointCount) return false;

            List<DateTime> times = new List<DateTime>();
            foreach (DataPoint point in series.Points)
            {
                DateTime pointTime;
                if (!TryParsePointTime(point.AxisLabel, out pointTime)) return false;
                if (pointTime.Minute % Helper.DailyTrendIntervalMinutes != 0 || pointTime.Second != 0) return false;
                times.Add(pointTime);
            }

            DateTime firstDate = times[0].Date;
            return times.All(time => time.Date == firstDate)
                && times.Zip(times.Skip(1), (previous, current) => current > previous).All(inOrder => inOrder);
        }

        /// <summary>
        /// Tries the current culture first and the invariant culture second, so labels written in
        /// either form are accepted.
        /// </summary>
        private static bool TryParsePointTime(string label, out DateTime time)
        {
            return DateTime.TryParse(
                       label,
                       CultureInfo.CurrentCulture,
                       DateTimeStyles.AllowWhiteSpaces,
                       out time)
                || DateTime.TryParse(
                       label,
                       CultureInfo.InvariantCulture,
                       DateTimeStyles.AllowWhiteSpaces,
                       out time);
        }

        /// <summary>
        /// Forces 0–1 on every axis of every area, not only empty ones, then retries once. Any
        /// exception from the retry is reported together with the first one rather than thrown.
        /// </summary>
        private static void UpdateWithFallback(Chart chart, Exception exception)
        {
            try
            {
                SetFallbackAxisRange(chart);
                chart.Update();
            }
            catch (Exception fallbackException)
            {
                ReportChartException(exception, fallbackException);
            }
        }

        /// <summary>
        /// The report is wrapped in a catch-all so that a failing alarm path cannot raise a new
        /// exception during drawing.
        /// </summary>
        private static void ReportChartException(Exception exception, Exception fallbackException)
        {
            try
            {
                string message = "차트 표시 실패 - " + exception.Message
                    + " / fallback 실패 - " + fallbackException.Message;
                Program.AlarmManager?.Report(typeof(ChartHelper), AlarmSource.MonitoringError, AlarmLevel.Warning, message);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Points are repaired before the axis check, because the check reads IsEmpty, which
        /// NormalizePoints sets.
        /// </summary>
        public static void Prepare(Chart chart)
        {
            if (chart == null) return;

            NormalizePoints(chart);
            EnsureDrawableAxes(chart);
        }

        /// <summary>
        /// Adds the points as a line named after its place among the chart's series. A series of
        /// one point gets markers, since a line alone would not show it.
        /// </summary>
        public static void AddSeries(Chart chart, string name, List<DataValue> points)
        {
            if (points == null)
                return;

            var series = new Series(name + " (" + chart.Series.Count + ")") { ChartType = SeriesChartType.Line, BorderWidth = 2 };
            if (points.Count == 1)
            {
                series.MarkerStyle = MarkerStyle.Circle;
                series.MarkerSize = 6;
            }
            chart.Series.Add(series);
            series.Points.DataBind(points, "Name", "Value", null);
        }

        // 화면 전체에 있는 디자이너 차트와 동적 차트를 그리기 직전에 방어합니다.
        public static void PrepareAll(Control parent)
        {
            // Walks the control tree recursively, but only prepares charts; it neither updates
            // them nor sets up hover.
            if (parent == null) return;

            foreach (Control child in parent.Controls)
            {
                if (child is Chart chart)
                {
                    Prepare(chart);
                }

                if (child.HasChildren)
                {
                    PrepareAll(child);
                }
            }
        }

        /// <summary>
        /// The X axis passes a null axis type, so every series in the area counts for it. Y and Y2
        /// count only series bound to the primary or secondary axis.
        /// </summary>
        private static void EnsureDrawableAxes(Chart chart)
        {
            foreach (ChartArea area in chart.ChartAreas)
            {
                PrepareAxis(chart, area, area.AxisX, null, area.Name + ":X");
                PrepareAxis(chart, area, area.AxisY, AxisType.Primary, area.Name + ":Y");
                PrepareAxis(chart, area, area.AxisY2, AxisType.Secondary, area.Name + ":Y2");
            }
        }

        /// <summary>
        /// A non-finite X becomes 0. A point with missing or non-finite Y values is marked empty,
        /// and its values are left in place.
        /// </summary>
        private static void NormalizePoints(Chart chart)
        {
            foreach (Series series in chart.Series)
            {
                foreach (DataPoint point in series.Points)
                {
                    if (double.IsNaN(point.XValue) || double.IsInfinity(point.XValue))
                    {
                        point.XValue = 0;
                    }

                    if (point.YValues == null || point.YValues.Length == 0
                        || point.YValues.Any(value => double.IsNaN(value) || double.IsInfinity(value)))
                    {
                        point.IsEmpty = true;
                    }
                }
            }
        }

        /// <summary>
        /// The key combines the chart's hash code, the area name and the axis suffix, such as
        /// "&lt;hash&gt;:Main:Y2". An axis with no valid points gets 0–1 and is remembered. When
        /// data returns, the remembered axis is reset once and then forgotten.
        /// </summary>
        private static void PrepareAxis(Chart chart, ChartArea area, Axis axis, AxisType? axisType, string keySuffix)
        {
            string axisKey = string.Format("{0}:{1}", chart.GetHashCode(), keySuffix);
            if (HasValidPoint(chart, area.Name, axisType))
            {
                if (_emptyAxisChartAreas.Remove(axisKey))
                {
                    ResetAxisRange(axis);
                }
                return;
            }

            SetFallbackAxisRange(axis);
            _emptyAxisChartAreas.Add(axisKey);
        }

        /// <summary>
        /// Only enabled series in the named area count. Any point that is not empty and has at
        /// least one finite Y value makes the axis drawable.
        /// </summary>
        private static bool HasValidPoint(Chart chart, string chartAreaName, AxisType? axisType)
        {
            return chart.Series.Cast<Series>()
                .Where(series => series.Enabled)
                .Where(series => series.ChartArea == chartAreaName)
                .Where(series => !axisType.HasValue || series.YAxisType == axisType.Value)
                .SelectMany(series => series.Points.Cast<DataPoint>())
                .Any(HasValidValue);
        }

        private static bool HasValidValue(DataPoint point)
        {
            return !point.IsEmpty
                && point.YValues.Any(value => !double.IsNaN(value) && !double.IsInfinity(value));
        }

        private static void SetFallbackAxisRange(Chart chart)
        {
            foreach (ChartArea area in chart.ChartAreas)
            {
                SetFallbackAxisRange(area.AxisX);
                SetFallbackAxisRange(area.AxisY);
                SetFallbackAxisRange(area.AxisY2);
                _emptyAxisChartAreas.Add(string.Format("{0}:{1}", chart.GetHashCode(), area.Name + ":X"));
                _emptyAxisChartAreas.Add(string.Format("{0}:{1}", chart.GetHashCode(), area.Name + ":Y"));
                _emptyAxisChartAreas.Add(string.Format("{0}:{1}", chart.GetHashCode(), area.Name + ":Y2"));
            }
        }

        private static void SetFallbackAxisRange(Axis axis)
        {
            axis.Minimum = 0;
            axis.Maximum = 1;
        }

        private static void ResetAxisRange(Axis axis)
        {
            // Auto scaling (NaN) is restored only when the range is still exactly 0–1. A range set
            // by other code in the meantime is left untouched.
            if (axis.Minimum == 0 && axis.Maximum == 1)
            {
                axis.Minimum = double.NaN;
                axis.Maximum = double.NaN;
            }
        }

        // #VAL{N2} 같은 키워드를 C# 포맷으로 변환합니다.
        private static readonly Regex _valueKeywordRegex = new Regex(
            @"#VAL(?:Y)?\{(?<format>[^}]+)\}",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Hover mode for one chart: it stores the original label and tooltip settings, tracks the
        /// slot under the mouse, and draws a dashed cursor line plus a callout that hides after
        /// three seconds.
        /// </summary>
        private sealed class DailyHoverState
        {
            private const string CursorAnnotationName = "ChartHelperDailyCursor";
            private const string CalloutAnnotationName = "ChartHelperDailyCallout";

            private readonly Chart _chart;
            private readonly Timer _dismissTimer;
            private readonly Dictionary<Series, SeriesDisplayState> _seriesStates =
                new Dictionary<Series, SeriesDisplayState>();
            private readonly Dictionary<DataPoint, PointDisplayState> _pointStates =
                new Dictionary<DataPoint, PointDisplayState>();
            private VerticalLineAnnotation _cursorLine;
            private CalloutAnnotation _callout;
            /// <summary>
            /// _pointCount is the slot count from GetDailyPointCount. Only series with exactly this
            /// many points take part in hovering.
            /// </summary>
            private int _pointCount;
            private int _lastPointIndex = -1;
            private string _lastChartAreaName;
            /// <summary>
            /// _lastPointIndex and _lastChartAreaName record the slot last shown, and -1/null means
            /// none. _dismissedAtCurrentPoint stops the timed-out callout from reappearing until
            /// the mouse reaches a different slot.
            /// </summary>
            private bool _dismissedAtCurrentPoint;

            public DailyHoverState(Chart chart)
            {
                _chart = chart;
                // This is the WinForms timer, so its Tick runs on the UI thread that owns the
                // chart.
                _dismissTimer = new Timer { Interval = 3000 };
                _dismissTimer.Tick += DismissTimer_Tick;
                _chart.MouseMove += Chart_MouseMove;
                _chart.MouseLeave += Chart_MouseLeave;
                _chart.Disposed += Chart_Disposed;
            }

            public bool Active { get; private set; }

            /// <summary>
            /// Can be called again on an already active state. Each call recaptures the current
            /// series and hides any callout that is showing.
            /// </summary>
            public void Activate(int pointCount)
            {
                _pointCount = pointCount;
                Active = true;
                CaptureAndHidePersistentDisplays();
                HideAnnotations(resetPoint: true);
            }

            /// <summary>
            /// Restores before clearing the flag and count, because restoring relies on the saved
            /// dictionaries, which are emptied at that point.
            /// </summary>
            public void Deactivate()
            {
                if (!Active) return;

                RestorePersistentDisplays();
                Active = false;
                _pointCount = 0;
                HideAnnotations(resetPoint: true);
            }

            /// <summary>
            /// Series or points that no longer qualify get their saved values back and are dropped.
            /// New ones are saved and blanked. For ones already saved, a blank live value is taken
            /// to be this helper's own blanking and is ignored, while a non-blank value was set
            /// again by the caller and replaces the saved one.
            /// </summary>
            private void CaptureAndHidePersistentDisplays()
            {
                HashSet<Series> currentSeries = new HashSet<Series>(
                    _chart.Series.Cast<Series>()
                        .Where(IsHoverCandidate)
                        .Where(series => series.Points.Count == _pointCount));

                foreach (Series stale in _seriesStates.Keys.Where(series => !currentSeries.Contains(series)).ToList())
                {
                    SeriesDisplayState state = _seriesStates[stale];
                    stale.IsValueShownAsLabel = state.IsValueShownAsLabel;
                    stale.ToolTip = state.ToolTip;
                    _seriesStates.Remove(stale);
                }

                HashSet<DataPoint> currentPoints = new HashSet<DataPoint>();
                foreach (Series series in currentSeries)
                {
                    SeriesDisplayState seriesState;
                    if (!_seriesStates.TryGetValue(series, out seriesState))
                    {
                        seriesState = new SeriesDisplayState(series.IsValueShownAsLabel, series.ToolTip);
                        _seriesStates.Add(series, seriesState);
                    }
                    else
                    {
                        if (series.IsValueShownAsLabel)
                        {
                            seriesState.IsValueShownAsLabel = true;
                        }
                        if (!string.IsNullOrEmpty(series.ToolTip))
                        {
                            seriesState.ToolTip = series.ToolTip;
                        }
                    }
                    series.IsValueShownAsLabel = false;
                    series.ToolTip = string.Empty;

                    foreach (DataPoint point in series.Points)
                    {
                        currentPoints.Add(point);
                        PointDisplayState pointState;
                        if (!_pointStates.TryGetValue(point, out pointState))
                        {
                            pointState = new PointDisplayState(point.IsValueShownAsLabel, point.Label, point.ToolTip);
                            _pointStates.Add(point, pointState);
                        }
                        else
                        {
                            if (point.IsValueShownAsLabel)
                            {
                                pointState.IsValueShownAsLabel = true;
                            }
                            if (!string.IsNullOrEmpty(point.Label))
                            {
                                pointState.Label = point.Label;
                            }
                            if (!string.IsNullOrEmpty(point.ToolTip))
                            {
                                pointState.ToolTip = point.ToolTip;
                            }
                        }
                        point.IsValueShownAsLabel = false;
                        point.Label = string.Empty;
                        point.ToolTip = string.Empty;
                    }
                }

                foreach (DataPoint stale in _pointStates.Keys.Where(point => !currentPoints.Contains(point)).ToList())
                {
                    PointDisplayState state = _pointStates[stale];
                    stale.IsValueShownAsLabel = state.IsValueShownAsLabel;
                    stale.Label = state.Label;
                    stale.ToolTip = state.ToolTip;
                    _pointStates.Remove(stale);
                }
            }

            /// <summary>
            /// Writes every saved value back and then forgets it, so a later Activate starts
            /// capturing fresh.
            /// </summary>
            private void RestorePersistentDisplays()
            {
                foreach (KeyValuePair<Series, SeriesDisplayState> item in _seriesStates)
                {
                    item.Key.IsValueShownAsLabel = item.Value.IsValueShownAsLabel;
                    item.Key.ToolTip = item.Value.ToolTip;
                }
                foreach (KeyValuePair<DataPoint, PointDisplayState> item in _pointStates)
                {
                    item.Key.IsValueShownAsLabel = item.Value.IsValueShownAsLabel;
                    item.Key.Label = item.Value.Label;
                    item.Key.ToolTip = item.Value.ToolTip;
                }
                _seriesStates.Clear();
                _pointStates.Clear();
            }

            /// <summary>
            /// Pointer positions that find no suitable area or slot hide the callout and forget the
            /// last slot.
            /// </summary>
            private void Chart_MouseMove(object sender, MouseEventArgs e)
            {
                if (!Active || _chart.IsDisposed || _pointCount <= 0) return;

                ChartArea area = FindChartArea(e.Location);
                if (area == null)
                {
                    HideAnnotations(resetPoint: true);
                    return;
                }

                int pointIndex = GetPointIndex(area, e.X);
                if (pointIndex < 0)
                {
                    HideAnnotations(resetPoint: true);
                    return;
                }

                // The same slot after a timeout stays hidden, and the same slot while the callout
                // is visible is left alone. This keeps the three-second countdown running from the
                // moment the pointer first reached the slot.
                if (_lastPointIndex == pointIndex
                    && string.Equals(_lastChartAreaName, area.Name, StringComparison.Ordinal)
                    && _dismissedAtCurrentPoint)
                {
                    return;
                }

                if (_lastPointIndex == pointIndex
                    && string.Equals(_lastChartAreaName, area.Name, StringComparison.Ordinal)
                    && _callout != null
                    && _callout.Visible)
                {
                    return;
                }

                ShowInterval(area, pointIndex);
            }

            /// <summary>
            /// Prefers the area from the hit test. When that area is missing or has no matching
            /// series, each area that has one is tested against its computed plot rectangle, so
            /// only areas with daily series are ever returned.
            /// </summary>
            private ChartArea FindChartArea(Point location)
            {
                HitTestResult hit = _chart.HitTest(location.X, location.Y);
                if (hit.ChartArea != null && HasDailySeries(hit.ChartArea.Name))
                {
                    return hit.ChartArea;
                }

                foreach (ChartArea area in _chart.ChartAreas)
                {
                    if (!HasDailySeries(area.Name)) continue;
                    if (GetPlotRectangle(area).Contains(location)) return area;
                }
                return null;
            }

            private bool HasDailySeries(string chartAreaName)
            {
                return _chart.Series.Cast<Series>()
                    .Any(series => IsHoverCandidate(series)
                        && series.ChartArea == chartAreaName
                        && series.Points.Count == _pointCount);
            }

            /// <summary>
            /// Position is a percentage of the chart's client size, and InnerPlotPosition is a
            /// percentage of the area. For example, with an 800 px wide client, an area at X 0 and
            /// width 100, and an inner plot at X 10 and width 80, the plot spans 80 to 720 px.
            /// </summary>
            private RectangleF GetPlotRectangle(ChartArea area)
            {
                ElementPosition areaPosition = area.Position;
                ElementPosition innerPosition = area.InnerPlotPosition;
                float left = _chart.ClientSize.Width * areaPosition.X / 100f;
                float top = _chart.ClientSize.Height * areaPosition.Y / 100f;
                float width = _chart.ClientSize.Width * areaPosition.Width / 100f;
                float height = _chart.ClientSize.Height * areaPosition.Height / 100f;

                return new RectangleF(
                    left + width * innerPosition.X / 100f,
                    top + height * innerPosition.Y / 100f,
                    width * innerPosition.Width / 100f,
                    height * innerPosition.Height / 100f);
            }

            /// <summary>
            /// Divides the plot width into equal slots. For example, with Left 100, Width 480, 96
            /// points and mouseX 340, the index is floor(240/480*96) = 48. mouseX at plot.Right
            /// gives 96, which is clamped to 95.
            /// </summary>
            private int GetPointIndex(ChartArea area, int mouseX)
            {
                RectangleF plot = GetPlotRectangle(area);
                if (plot.Width <= 0 || mouseX < plot.Left || mouseX > plot.Right) return -1;

                int pointIndex = (int)Math.Floor((mouseX - plot.Left) / plot.Width * _pointCount);
                return Math.Max(0, Math.Min(_pointCount - 1, pointIndex));
            }

            private void ShowInterval(ChartArea area, int pointIndex)
            {
                // Gathers matching series from all areas, so the callout lists values from every
                // area for the same slot.
                List<Series> visibleSeries = _chart.Series.Cast<Series>()
                    .Where(IsHoverCandidate)
                    .Where(series => series.Points.Count == _pointCount)
                    .ToList();

                // The callout anchors to the first valid point in the hovered area. Failing that,
                // it uses the first valid point in any area.
                DataPoint referencePoint = visibleSeries
                    .Where(series => series.ChartArea == area.Name)
                    .Select(series => series.Points[pointIndex])
                    .FirstOrDefault(HasValidValue)
                    ?? visibleSeries.Select(series => series.Points[pointIndex]).FirstOrDefault(HasValidValue);

                // The slot is recorded before the null check, so a slot with no valid value still
                // counts as the current one.
                _lastPointIndex = pointIndex;
                _lastChartAreaName = area.Name;
                _dismissedAtCurrentPoint = false;

                if (referencePoint == null)
                {
                    HideAnnotations(resetPoint: false);
                    return;
                }

                // The time text comes from the first matching series, whichever area it sits in.
                string timeLabel = GetPointLabel(visibleSeries[0].Points[pointIndex], pointIndex, _pointCount);
                List<string> valueLines = new List<string>();
                foreach (Series series in visibleSeries)
                {
                    DataPoint point = series.Points[pointIndex];
                    string line = GetPointDisplayLine(series, point, timeLabel);
                    if (!string.IsNullOrWhiteSpace(line)) valueLines.Add(line);
                }

                // First cannot fail here, because FindChartArea only returns areas that contain at
                // least one matching series.
                DataPoint firstPoint = visibleSeries.Where(series => series.ChartArea == area.Name)
                    .Select(series => series.Points[pointIndex]).First();

                EnsureAnnotations(area);
                // An X value of 0 is treated as unset, and the line then goes to the 1-based
                // position, so index 48 becomes X 49.
                _cursorLine.X = Math.Abs(firstPoint.XValue) > double.Epsilon ? firstPoint.XValue : pointIndex + 1;
                _cursorLine.Visible = true;
                _callout.AnchorDataPoint = referencePoint;
                _callout.Text = timeLabel + "\n" + string.Join("\n", valueLines);
                _callout.Visible = true;
                // Stopping before starting restarts the full three seconds for each newly shown
                // slot.
                _dismissTimer.Stop();
                _dismissTimer.Start();
                _chart.Invalidate();
            }

            /// <summary>
            /// A legend text that is blank or starts with "#" is treated as a keyword template, so
            /// the series name is used instead. An invalid point shows "name: -".
            /// </summary>
            private string GetPointDisplayLine(Series series, DataPoint point, string timeLabel)
            {
                string seriesLabel = string.IsNullOrWhiteSpace(series.LegendText)
                            || series.LegendText.StartsWith("#", StringComparison.Ordinal)
                    ? series.Name
                    : series.LegendText;

                if (!HasValidValue(point))
                {
                    return seriesLabel + ": -";
                }

                // The live tooltips were blanked by hover mode, so the saved point tooltip is read
                // first and the saved series tooltip second. Without either, the line is "name:
                // value" with one decimal.
                string toolTip = GetOriginalPointToolTip(point);
                if (string.IsNullOrWhiteSpace(toolTip))
                {
                    toolTip = GetOriginalSeriesToolTip(series);
                }
                if (string.IsNullOrWhiteSpace(toolTip))
                {
                    return seriesLabel + ": " + point.YValues[0].ToString("N1");
                }

                // Literal "\n" sequences become line breaks. Lines are trimmed, any line equal to
                // the time label is dropped, and the rest are joined with spaces. For example,
                // "#VALX\n#VAL kWh" at 09:15 with 12.34 becomes "12.3 kWh".
                string line = string.Join(" ", ExpandToolTip(toolTip, series, point, timeLabel)
                    .Replace("\\n", "\n")
                    .Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(value => value.Trim())
                    .Where(value => !string.Equals(value, timeLabel, StringComparison.CurrentCulture)));
                return string.IsNullOrWhiteSpace(line)
                    ? seriesLabel + ": " + point.YValues[0].ToString("N1")
                    : line;
            }

            private string GetOriginalSeriesToolTip(Series series)
            {
                SeriesDisplayState state;
                return _seriesStates.TryGetValue(series, out state) ? state.ToolTip : series.ToolTip;
            }

            private string GetOriginalPointToolTip(DataPoint point)
            {
                PointDisplayState state;
                return _pointStates.TryGetValue(point, out state) ? state.ToolTip : point.ToolTip;
            }

                        /// <summary>
                        /// #VALX and #AXISLABEL become the time label. "#VAL{fmt}" and "#VALY{fmt}"
                        /// take that format, and an invalid format falls back to N1. #VALY is
                        /// replaced before bare #VAL, so it does not turn into the number followed
                        /// by a "Y". All numbers use the first Y value.
                        /// </summary>
                        private static string ExpandToolTip(string template, Series series, DataPoint point, string timeLabel)
            {
                string expanded = template
                    .Replace("#VALX", timeLabel)
                    .Replace("#AXISLABEL", timeLabel)
                    .Replace("#SERIESNAME", series.Name)
                    .Replace("#LEGENDTEXT", string.IsNullOrWhiteSpace(series.LegendText) ? series.Name : series.LegendText);

                expanded = _valueKeywordRegex.Replace(expanded, match =>
                {
                    string format = match.Groups["format"].Value;
                    try
                    {
                        return point.YValues[0].ToString(format);
                    }
                    catch (FormatException)
                    {
                        return point.YValues[0].ToString("N1");
                    }
                });

                string numericValue = point.YValues[0].ToString("N1");
                return expanded.Replace("#VALY", numericValue).Replace("#VAL", numericValue);
            }

            /// <summary>
            /// An axis label wins. Without one, 96-point charts compute the quarter-hour, so index
            /// 37 gives 555 minutes, "09:15". Other counts show the 1-based slot number.
            /// </summary>
            private static string GetPointLabel(DataPoint point, int pointIndex, int pointCount)
            {
                if (!string.IsNullOrWhiteSpace(point.AxisLabel)) return point.AxisLabel;

                if (pointCount == Helper.DailyTrendPointCount)
                {
                    return TimeSpan.FromMinutes(pointIndex * Helper.DailyTrendIntervalMinutes).ToString("hh\\:mm");
                }

                return (pointIndex + 1).ToString(CultureInfo.CurrentCulture);
            }

            /// <summary>
            /// Both annotations are created once per chart. The cursor line is rebound to the
            /// hovered area's X axis and clipped to that area on every show.
            /// </summary>
            private void EnsureAnnotations(ChartArea area)
            {
                if (_cursorLine == null)
                {
                    _cursorLine = new VerticalLineAnnotation
                    {
                        Name = CursorAnnotationName,
                        IsInfinitive = true,
                        LineColor = Color.FromArgb(140, 148, 163, 184),
                        LineDashStyle = ChartDashStyle.Dash,
                        LineWidth = 1,
                        Visible = false
                    };
                    _chart.Annotations.Add(_cursorLine);
                }
                _cursorLine.AxisX = area.AxisX;
                _cursorLine.ClipToChartArea = area.Name;

                if (_callout == null)
                {
                    _callout = new CalloutAnnotation
                    {
                        Name = CalloutAnnotationName,
                        BackColor = Color.White,
                        ForeColor = Color.Black,
                        LineColor = Color.FromArgb(148, 163, 184),
                        Font = new Font("맑은 고딕", 9F, FontStyle.Bold),
                        CalloutStyle = CalloutStyle.Rectangle,
                        AnchorAlignment = ContentAlignment.TopCenter,
                        Visible = false,
                    };
                    _chart.Annotations.Add(_callout);
                }
            }

            /// <summary>
            /// Keeps the last slot and marks it dismissed, so the callout stays hidden until the
            /// pointer moves to another slot.
            /// </summary>
            private void DismissTimer_Tick(object sender, EventArgs e)
            {
                _dismissTimer.Stop();
                _dismissedAtCurrentPoint = true;
                HideAnnotations(resetPoint: false);
            }

            /// <summary>
            /// Resets the last slot, so coming back to the same slot shows the callout again.
            /// </summary>
            private void Chart_MouseLeave(object sender, EventArgs e)
            {
                HideAnnotations(resetPoint: true);
            }

            /// <summary>
            /// With resetPoint false the last slot and dismissed flag survive, which the timeout
            /// logic depends on. Invalidate is skipped once the chart is disposed.
            /// </summary>
            private void HideAnnotations(bool resetPoint)
            {
                _dismissTimer.Stop();
                if (_cursorLine != null) _cursorLine.Visible = false;
                if (_callout != null)
                {
                    _callout.Visible = false;
                    _callout.AnchorDataPoint = null;
                }
                if (resetPoint)
                {
                    _lastPointIndex = -1;
                    _lastChartAreaName = null;
                    _dismissedAtCurrentPoint = false;
                }
                if (!_chart.IsDisposed) _chart.Invalidate();
            }

            /// <summary>
            /// Stops and frees the timer and drops the table entry, so the state is not found again
            /// for this chart.
            /// </summary>
            private void Chart_Disposed(object sender, EventArgs e)
            {
                _dismissTimer.Stop();
                _dismissTimer.Dispose();
                _dailyHoverStates.Remove(_chart);
            }
        }

        /// <summary>
        /// Mutable, so later captures can replace a saved value with one the caller set again.
        /// </summary>
        private sealed class SeriesDisplayState
        {
            public SeriesDisplayState(bool isValueShownAsLabel, string toolTip)
            {
                IsValueShownAsLabel = isValueShownAsLabel;
                ToolTip = toolTip;
            }
            public bool IsValueShownAsLabel { get; set; }
            public string ToolTip { get; set; }
        }

        /// <summary>
        /// Keeps a point's own label flag, label text and tooltip, restored when the point stops
        /// qualifying or hover mode ends.
        /// </summary>
        private sealed class PointDisplayState
        {
            public PointDisplayState(bool isValueShownAsLabel, string label, string toolTip)
            {
                IsValueShownAsLabel = isValueShownAsLabel;
                Label = label;
                ToolTip = toolTip;
            }
            public bool IsValueShownAsLabel { get; set; }
            public string Label { get; set; }
            public string ToolTip { get; set; }
        }
    }
}
