/*
 * Builds the comparison view of the air-quality dashboard: a time chart of the chosen metric per
 * sensor or zone, a summary grid and a top-five column ranking, all fed from the same list of
 * AirComparisonItem. ComparisonThreshold and ComparisonUnit turn the current _comparisonMetric
 * into a limit value and a unit string, which the chart, grid and ranking all share. Dropping a
 * string starting with "S:" or "P:" on the chart adds it to _comparisonTargets or
 * _comparisonPowerTargets and queues Render. Clicking a chart point opens a popup with values for
 * every series at that time, plus a red marker line; a timer or close button removes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MelroLix
{
    public sealed partial class AirQualityDashboardForm : Form
    {
        /// <summary>
        /// Compares _comparisonMetric by exact string. Any metric not matched, including CO₂, falls
        /// through to CarbonDioxideUpperLimit. A return of 0, as for CO and PM1.0, means no limit
        /// line is drawn, and the limit then has no effect on the axis maximum.
        /// </summary>
        private double ComparisonThreshold()
        {
            var threshold = Program.SettingsManager.Settings.ThresholdStandard;
            if (_comparisonMetric == "온도") return threshold.TemperatureUpperLimit;
            if (_comparisonMetric == "습도") return threshold.HumidityUpperLimit;
            if (_comparisonMetric == "CO") return 0;
            if (_comparisonMetric == "PM10") return threshold.FineDustNormalLimit;
            if (_comparisonMetric == "PM2.5") return threshold.UltraFineDustNormalLimit;
            if (_comparisonMetric == "PM1.0") return 0;
            if (_comparisonMetric == "HCHO") return threshold.HchoUpperLimit;
            if (_comparisonMetric == "TVOC") return threshold.TvocUpperLimit;
            return threshold.CarbonDioxideUpperLimit;
        }
        /// <summary>
        /// Any metric not listed also falls back to ppm, so the unit is never empty.
        /// </summary>
        private string ComparisonUnit()
        {
            if (_comparisonMetric == "온도") return "℃";
            if (_comparisonMetric == "습도") return "%";
            if (_comparisonMetric == "CO" || _comparisonMetric == "CO₂") return "ppm";
            if (_comparisonMetric == "PM10" || _comparisonMetric == "PM2.5" || _comparisonMetric == "PM1.0" || _comparisonMetric == "HCHO" || _comparisonMetric == "TVOC") return "㎍/㎥";
            return "ppm";
        }
        /// <summary>
        /// Concentration items go on the primary Y axis and power items on a dashed secondary axis.
        /// The limit line is added after all data series, and the drop and click handlers are wired
        /// before the chart is returned.
        /// </summary>
        private Chart ComparisonChart(List<AirComparisonItem> items, DateTime from, DateTime to)
        {
            var chart = new Chart { Dock = DockStyle.Fill, BackColor = Surface, AllowDrop = true };
            chart.BorderlineColor = Border;
            chart.BorderlineDashStyle = ChartDashStyle.Solid;

            var area = new ChartArea("Comparison") { BackColor = Surface };
            ApplyDarkAxis(area.AxisX);
            ApplyDarkAxis(area.AxisY);
            ApplyDarkAxis(area.AxisY2);
            // Ranges longer than two days label only the date; shorter ones label only the time of
            // day.
            area.AxisX.LabelStyle.Format = (to - from).TotalDays > 2 ? "MM-dd" : "HH:mm";
            area.AxisX.MajorGrid.LineColor = Border;
            area.AxisY.MajorGrid.LineColor = Border;
            area.AxisY.Minimum = 0;

            var concentrationItems = items.Where(x => !x.IsPower).ToList();
            var powerItems = items.Where(x => x.IsPower).ToList();
            // The limit is included so the limit line always fits inside the axis. NaN and
            // infinite values are dropped, and an empty list yields 1. For example, readings
            // peaking at 80 with a limit of 1000 give a maximum of 1000, so the axis ends at 1150.
            double concentrationMaximum = concentrationItems.SelectMany(x => x.Points).Select(x => x.Item2).Concat(new[] { ComparisonThreshold() }).Where(IsFinite).DefaultIfEmpty(1).Max();
            // Adds 15% headroom above the highest value and never lets the axis top fall below 1.
            area.AxisY.Maximum = Math.Max(1, concentrationMaximum * 1.15);
            area.AxisY.Title = _comparisonMetric + " (" + ComparisonUnit() + ")";
            // The secondary axis is shown only when power items exist, so concentration-only
            // charts keep a single Y scale.
            if (powerItems.Count > 0)
            {
                area.AxisY2.Enabled = AxisEnabled.True;
                area.AxisY2.Minimum = 0;
                area.AxisY2.Maximum = Math.Max(1, powerItems.SelectMany(x => x.Points).Select(x => x.Item2).Where(IsFinite).DefaultIfEmpty(1).Max() * 1.15);
                area.AxisY2.Title = "전력 사용량 (kWh)";
                area.AxisY2.MajorGrid.Enabled = false;
            }
            else
            {
                area.AxisY2.Enabled = AxisEnabled.False;
            }
            // The limit line below takes its ends from AxisX.Minimum and Maximum, so the X axis
            // must be configured before that line is built.
            ConfigureTimeAxis(area.AxisX, items.SelectMany(x => x.Points).Select(x => x.Item1), from, to);
            chart.ChartAreas.Add(area);
            chart.Legends.Add(new Legend
            {
                Docking = Docking.Bottom,
                Alignment = StringAlignment.Center,
                IsDockedInsideChartArea = false,
                Font = new Font("맑은 고딕", 8.5F),
                BackColor = Surface,
                ForeColor = Primary,
                LegendStyle = LegendStyle.Row
            });
            chart.Titles.Add(new Title((_comparisonByZone ? "구역별 " : "센서별 ") + _comparisonMetric + " 비교", Docking.Top, new Font("맑은 고딕", 12F, FontStyle.Bold), Primary) { Alignment = ContentAlignment.MiddleLeft });
            // Only sensor targets count here, so a chart with power targets alone still shows the
            // drag hint.
            if (_comparisonTargets.Count == 0)
            {
                chart.Titles.Add(new Title("왼쪽 센서를 차트로 끌어 놓아 비교를 시작하세요.", Docking.Top, new Font("맑은 고딕", 10F), Secondary));
            }

            foreach (var item in items)
            {
                // Expected spacing between samples: daily for ranges over 8 days, hourly for
                // ranges over 2 days, otherwise 15 minutes. For example, a 10-day range gives 1440
                // minutes.
                int intervalMinutes = (to - from).TotalDays > 8 ? 1440 : ((to - from).TotalDays > 2 ? 60 : 15);
                // item.Key is the series name, while the legend shows item.Name. Tag carries the
                // item's unit, which ChartSeriesUnit later reads for tooltips and popups.
                var line = new Series(item.Key)
                {
                    ChartType = SeriesChartType.Line,
                    BorderWidth = 3,
                    Color = item.Color,
                    XValueType = ChartValueType.DateTime,
                    ChartArea = "Comparison",
                    LegendText = item.Name,
                    YAxisType = item.IsPower ? AxisType.Secondary : AxisType.Primary,
                    BorderDashStyle = item.IsPower ? ChartDashStyle.Dash : ChartDashStyle.Solid,
                    MarkerStyle = MarkerStyle.Circle,
                    MarkerSize = 5,
                    Tag = item.Unit
                };
                // previous holds the time of the last added point and starts null, so the first
                // point never triggers a gap.
                DateTime? previous = null;
                foreach (var point in item.Points.OrderBy(x => x.Item1))
                {
                    // A jump of more than 1.5 intervals counts as missing data, and an empty point
                    // is inserted one interval after the previous sample. This breaks the line
                    // instead of joining across the gap. With 60-minute spacing, samples at 10:00
                    // and 12:00 are 120 minutes apart (over 90), so an empty point goes in at
                    // 11:00.
                    if (previous.HasValue && point.Item1 - previous.Value > TimeSpan.FromMinutes(intervalMinutes * 1.5))
                        line.Points.Add(new DataPoint { XValue = previous.Value.AddMinutes(intervalMinutes).ToOADate(), IsEmpty = true });
                    // Tag keeps the original DateTime alongside the OADate X value.
                    var dataPoint = new DataPoint { XValue = point.Item1.ToOADate(), YValues = new[] { point.Item2 }, Tag = point.Item1 };
                    line.Points.Add(dataPoint);
                    previous = point.Item1;
                }
                chart.Series.Add(line);
            }

            double threshold = ComparisonThreshold();
            // Requires a positive limit and at least one concentration series, since the line uses
            // the primary axis scale.
            if (threshold > 0 && concentrationItems.Count > 0)
            {
                // The name starts with the prefix that the click handler filters on, which keeps
                // the limit line out of the popup values.
                var guide = new Series("기준선 (" + threshold.ToString("N0") + " " + ComparisonUnit() + ")")
                {
                    ChartType = SeriesChartType.Line,
                    BorderWidth = 2,
                    BorderDashStyle = ChartDashStyle.Dash,
                    Color = BadColor,
                    XValueType = ChartValueType.DateTime,
                    ChartArea = "Comparison"
                };
                // Two points at the X axis ends draw a flat line across the whole visible range.
                guide.Points.AddXY(DateTime.FromOADate(area.AxisX.Minimum), threshold);
                guide.Points.AddXY(DateTime.FromOADate(area.AxisX.Maximum), threshold);
                chart.Series.Add(guide);
            }

            // Only string payloads can be dropped; anything else shows the no-drop cursor.
            chart.DragEnter += (sender, e) => { e.Effect = e.Data.GetDataPresent(typeof(string)) ? DragDropEffects.Copy : DragDropEffects.None; };
            chart.DragDrop += (sender, e) =>
            {
                string target = e.Data.GetData(typeof(string)) as string;
                if (string.IsNullOrEmpty(target)) return;
                // "S:" targets go to the sensor list and "P:" targets to the power list.
                // Duplicates and any other prefix are ignored without triggering a redraw.
                if (target.StartsWith("S:"))
                {
                    if (_comparisonTargets.Contains(target)) return;
                    _comparisonTargets.Add(target);
                }
                else if (target.StartsWith("P:"))
                {
                    if (_comparisonPowerTargets.Contains(target)) return;
                    _comparisonPowerTargets.Add(target);
                }
                else return;
                // Queues Render to run after the drop handler has returned, rather than inside the
                // chart's own event.
                BeginInvoke(new MethodInvoker(Render));
            };
            AttachChartCursorAndCallout(chart, area);

            return chart;
        }
        /// <summary>
        /// Builds one grid row per item in list order, with the title label placed in the panel's
        /// top padding above the docked grid.
        /// </summary>
        private Control ComparisonSummary(List<AirComparisonItem> items)
        {
            var panel = new Panel { Dock = DockStyle.Fill, BackColor = Surface, Padding = new Padding(16, 42, 16, 14) };
            panel.Paint += DrawBorder;
            var title = SectionTitle("비교 요약");
            title.Location = new Point(16, 8);
            title.Width = 180;
            var grid = new DataGridView { Dock = DockStyle.Fill, BackgroundColor = Surface, BorderStyle = BorderStyle.None, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, EnableHeadersVisualStyles = false };
            grid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(20, 39, 64);
            grid.ColumnHeadersDefaultCellStyle.ForeColor = Primary;
            grid.ColumnHeadersDefaultCellStyle.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            grid.DefaultCellStyle.BackColor = Surface;
            grid.DefaultCellStyle.ForeColor = Primary;
            grid.DefaultCellStyle.SelectionBackColor = Color.FromArgb(21, 73, 78);
            grid.DefaultCellStyle.SelectionForeColor = Color.White;
            grid.Columns.Add("Target", "비교 대상");
            grid.Columns.Add("Average", "평균");
            grid.Columns.Add("Min", "최솟값");
            grid.Columns.Add("Max", "최댓값");
            grid.Columns.Add("Exceed", "기준 초과");
            grid.Columns.Add("Rate", "수신률");
            grid.Columns.Add("State", "상태");
            Font stateFont = new Font("맑은 고딕", 9F, FontStyle.Bold);
            grid.Disposed += (sender, e) => stateFont.Dispose();
            foreach (var item in items)
            {
                // The item's own unit wins; items without one use the metric unit.
                string unit = string.IsNullOrWhiteSpace(item.Unit) ? ComparisonUnit() : item.Unit;
                // Only the average carries the unit; minimum and maximum show numbers only, and
                // all values are rounded to one decimal.
                int rowIndex = grid.Rows.Add(item.Name, item.Average.ToString("N1") + " " + unit, item.Minimum.ToString("N1"), item.Maximum.ToString("N1"), item.ExceedCount.ToString() + "회", item.ReceiveRate.ToString("N1") + "%", LevelText(item.Level));
                // Cell 0 (target) takes the item's series color so rows match the chart legend,
                // and cell 6 (state) is colored by level.
                grid.Rows[rowIndex].Cells[0].Style.ForeColor = item.Color;
                grid.Rows[rowIndex].Cells[6].Style.ForeColor = ColorFor(item.Level);
                grid.Rows[rowIndex].Cells[6].Style.Font = stateFont;
            }
            panel.Controls.Add(grid);
            panel.Controls.Add(title);
            return panel;
        }
        /// <summary>
        /// Shows up to five column bars sorted by average, with a Y axis rounded to a 1-2-5 step.
        /// </summary>
        private Control ComparisonRanking(List<AirComparisonItem> items)
        {
            var panel = new Panel { Dock = DockStyle.Fill, BackColor = Surface, Padding = new Padding(16, 42, 16, 14) };
            panel.Paint += DrawBorder;
            var title = SectionTitle("비교 순위");
            title.Location = new Point(16, 8);
            title.Width = 180;
            var chart = new Chart { Dock = DockStyle.Fill, BackColor = Surface };
            var area = new ChartArea("Ranking") { BackColor = Surface };
            ApplyDarkAxis(area.AxisX);
            ApplyDarkAxis(area.AxisY);
            area.AxisX.MajorGrid.Enabled = false;
            area.AxisY.MajorGrid.Enabled = false;
            area.AxisX.Interval = 1;
            area.AxisX.LabelStyle.Angle = -25;
            area.AxisX.LabelStyle.Font = new Font("맑은 고딕", 8F);
            area.AxisY.Minimum = 0;
            // Items with a non-finite average are skipped, and the result is at least 1 so the
            // logarithm below stays defined.
            double maxAverage = Math.Max(1, items.Where(x => IsFinite(x.Average)).Select(x => x.Average).DefaultIfEmpty(1).Max());
            double step = maxAverage * 1.15 / 5;
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(step)));
            double normalized = step / magnitude;
            // Rounds the raw step up to 1, 2, 5 or 10 times a power of ten. For example, a maximum
            // average of 420 gives a step of 96.6, a magnitude of 10 and a normalized value of
            // 9.66, so the interval is 100.
            double concentrationInterval = (normalized <= 1 ? 1 : normalized <= 2 ? 2 : normalized <= 5 ? 5 : 10) * magnitude;
            area.AxisY.Interval = concentrationInterval;
            // Rounds 115% of the largest average up to a whole interval; continuing the example,
            // 483 becomes 500.
            area.AxisY.Maximum = Math.Ceiling(maxAverage * 1.15 / concentrationInterval) * concentrationInterval;
            area.AxisY.LabelStyle.Format = "N0";
            chart.ChartAreas.Add(area);

            var bars = new Series { ChartType = SeriesChartType.Column, IsValueShownAsLabel = true, Font = new Font("맑은 고딕", 8F, FontStyle.Bold) };
            // Highest averages first, limited to five; non-finite averages are excluded, matching
            // the axis calculation.
            foreach (var item in items.Where(x => IsFinite(x.Average)).OrderByDescending(x => x.Average).Take(5))
            {
                int index = bars.Points.AddXY(item.Name, item.Average);
                bars.Points[index].Color = item.Color;
                bars.Points[index].Label = item.Average.ToString("N0");
            }
            chart.Series.Add(bars);
            // The bar series has no Tag, so tooltips and popups use the metric unit.
            AttachChartPointInfo(chart, ComparisonUnit());
            panel.Controls.Add(chart);
            panel.Controls.Add(title);
            return panel;
        }
        /// <summary>
        /// Tooltips are computed once, for the points present at call time; points added later get
        /// none. The mouse handlers are attached on every call.
        /// </summary>
        private void AttachChartPointInfo(Chart chart, string unit)
        {
            foreach (var chartArea in chart.ChartAreas)
            {
                chartArea.CursorX.IsUserEnabled = true;
                chartArea.CursorX.LineColor = Color.FromArgb(90, 100, 116, 139);
                chartArea.CursorX.LineDashStyle = ChartDashStyle.Dash;
                chartArea.CursorX.LineWidth = 1;
            }
            foreach (var series in chart.Series)
            {
                string seriesUnit = ChartSeriesUnit(series, unit);
                string seriesName = string.IsNullOrWhiteSpace(series.LegendText) ? series.Name : series.LegendText;
                foreach (var point in series.Points)
                {
                    // The label text is chosen in order: the point's axis label, then the
                    // formatted date for DateTime series with a positive X, then the raw X number.
                    string pointRange = !string.IsNullOrWhiteSpace(point.AxisLabel) ? point.AxisLabel : (series.XValueType == ChartValueType.DateTime && point.XValue > 0 ? DateTime.FromOADate(point.XValue).ToString("yyyy. MM. dd  HH:mm") : point.XValue.ToString("N0"));
                    // Empty or non-finite values display as "-".
                    string pointValue = point.IsEmpty || point.YValues.Length == 0 || !IsFinite(point.YValues[0]) ? "-" : point.YValues[0].ToString("N1");
                    point.ToolTip = pointRange + "\n" + seriesName + ": " + pointValue + (string.IsNullOrWhiteSpace(seriesUnit) ? string.Empty : " " + seriesUnit);
                }
            }
            chart.MouseMove += (sender, e) =>
            {
                var mousePosition = new Point(e.X, e.Y);
                foreach (var chartArea in chart.ChartAreas)
                {
                    // Exceptions from positioning the cursor are ignored, so mouse movement never
                    // raises an error.
                    try { chartArea.CursorX.SetCursorPixelPosition(mousePosition, true); }
                    catch (InvalidOperationException) { }
                    catch (ArgumentException) { }
                }
            };
            chart.MouseClick += (sender, e) =>
            {
                // Only left clicks open details. A direct hit test is tried first, and the
                // nearest-point search is used only when it finds no valid point.
                if (e.Button != MouseButtons.Left) return;
                var result = chart.HitTest(e.X, e.Y, ChartElementType.DataPoint);
                var nearestSeries = result.Series;
                int nearestIndex = result.PointIndex;
                if (nearestSeries == null || nearestIndex < 0 || nearestIndex >= nearestSeries.Points.Count)
                    FindNearestChartPoint(chart, e.Location, out nearestSeries, out nearestIndex);
                if (nearestSeries == null || nearestIndex < 0 || nearestIndex >= nearestSeries.Points.Count) return;
                var point = nearestSeries.Points[nearestIndex];
                string pointRange = point.AxisLabel;
                string timeTitle = nearestSeries.XValueType == ChartValueType.DateTime && point.XValue > 0 ? DateTime.FromOADate(point.XValue).ToString("yyyy. MM. dd  HH:mm") : pointRange;
                var details = new List<Tuple<string, string, Color>>();
                // For time series, values from every enabled time series at the clicked X are
                // gathered, so the popup compares all targets at one moment.
                if (nearestSeries.XValueType == ChartValueType.DateTime)
                {
                    foreach (var comparisonSeries in chart.Series.Where(x => x.Enabled && x.XValueType == ChartValueType.DateTime && !x.Name.StartsWith("기준선")))
                    {
                        // Matches points whose X value lies within a very small tolerance of the
                        // clicked point's X, so only points at the same timestamp are paired.
                        var comparisonPoint = comparisonSeries.Points.FirstOrDefault(x => Math.Abs(x.XValue - point.XValue) < 1.1574074074074073e-05);
                        if (comparisonPoint == null || comparisonPoint.IsEmpty || comparisonPoint.YValues.Length == 0 || !IsFinite(comparisonPoint.YValues[0])) continue;
                        string comparisonUnit = ChartSeriesUnit(comparisonSeries, unit);
                        details.Add(Tuple.Create(ChartSeriesDisplayName(comparisonSeries, comparisonUnit), comparisonPoint.YValues[0].ToString("N1") + (string.IsNullOrWhiteSpace(comparisonUnit) ? string.Empty : " " + comparisonUnit), comparisonSeries.Color));
                    }
                }
                // When no comparison values were found, as for the ranking bars or an empty point,
                // the popup shows just the clicked point.
                if (details.Count == 0)
                {
                    string pointValue = point.IsEmpty || point.YValues.Length == 0 || !IsFinite(point.YValues[0]) ? "-" : point.YValues[0].ToString("N1");
                    string seriesUnit = ChartSeriesUnit(nearestSeries, unit);
                    details.Add(Tuple.Create(string.IsNullOrWhiteSpace(pointRange) ? ChartSeriesDisplayName(nearestSeries, seriesUnit) : pointRange, pointValue + (string.IsNullOrWhiteSpace(seriesUnit) ? string.Empty : " " + seriesUnit), nearestSeries.Color));
                }
                // The title prefers the formatted time, then the axis label, then the series
                // display name.
                ShowChartPointInfo(chart, e.Location, string.IsNullOrWhiteSpace(timeTitle) ? ChartSeriesDisplayName(nearestSeries, ChartSeriesUnit(nearestSeries, unit)) : timeTitle, details);
                ShowChartSelectionLine(chart, nearestSeries, point);
            };
        }
        /// <summary>
        /// Reads the unit from the series Tag as set in ComparisonChart; a missing or blank Tag
        /// returns the fallback.
        /// </summary>
        private static string ChartSeriesUnit(Series series, string fallback)
        {
            string unit = series.Tag as string;
            if (!string.IsNullOrWhiteSpace(unit)) return unit;
            return fallback;
        }
        /// <summary>
        /// Removes a trailing " (unit)" from the display name so the unit isn't shown twice. For
        /// example, "Room (ppm)" with unit "ppm" becomes "Room"; names without that suffix are
        /// returned unchanged.
        /// </summary>
        private static string ChartSeriesDisplayName(Series series, string unit)
        {
            string name = string.IsNullOrWhiteSpace(series.LegendText) ? series.Name : series.LegendText;
            string suffix = string.IsNullOrWhiteSpace(unit) ? string.Empty : " (" + unit + ")";
            if (string.IsNullOrEmpty(suffix) || !name.EndsWith(suffix)) return name;
            return name.Substring(0, name.Length - suffix.Length);
        }
        /// <summary>
        /// Skipped for series without a chart area and for points with an X value of zero or below.
        /// The line spans the full area height, and the chart is remembered in _chartInfoChart.
        /// </summary>
        private void ShowChartSelectionLine(Chart chart, Series series, DataPoint point)
        {
            if (string.IsNullOrEmpty(series.ChartArea) || point.XValue <= 0) return;
            var area = chart.ChartAreas[series.ChartArea];
            var line = new VerticalLineAnnotation
            {
                Name = "SelectedPointLine",
                AxisX = area.AxisX,
                X = point.XValue,
                IsInfinitive = true,
                ClipToChartArea = area.Name,
                LineColor = Color.Red,
                LineWidth = 2,
                LineDashStyle = ChartDashStyle.Solid
            };
            chart.Annotations.Add(line);
            _chartInfoChart = chart;
        }
        /// <summary>
        /// On DateTime series only the horizontal pixel distance counts, so a click anywhere in a
        /// time column picks that time. Other series use straight-line distance. Empty and
        /// non-finite points are skipped, and on ties the first point found is kept. Both out
        /// values stay null and -1 when nothing qualifies.
        /// </summary>
        private static void FindNearestChartPoint(Chart chart, Point location, out Series nearestSeries, out int nearestIndex)
        {
            nearestSeries = null;
            nearestIndex = -1;
            double nearestDistance = double.MaxValue;
            foreach (var series in chart.Series)
            {
                if (!series.Enabled || series.Points.Count == 0 || string.IsNullOrEmpty(series.ChartArea)) continue;
                var area = chart.ChartAreas[series.ChartArea];
                var yAxis = series.YAxisType == AxisType.Secondary ? area.AxisY2 : area.AxisY;
                for (int index = 0; index < series.Points.Count; index++)
                {
                    var point = series.Points[index];
                    if (point.IsEmpty || point.YValues.Length == 0 || !IsFinite(point.YValues[0])) continue;
                    double pointX = area.AxisX.ValueToPixelPosition(point.XValue);
                    double pointY = yAxis.ValueToPixelPosition(point.YValues[0]);
                    double distance = series.XValueType == ChartValueType.DateTime
                        ? Math.Abs(pointX - location.X)
                        : Math.Sqrt(Math.Pow(pointX - location.X, 2) + Math.Pow(pointY - location.Y, 2));
                    if (distance >= nearestDistance) continue;
                    nearestDistance = distance;
                    nearestSeries = series;
                    nearestIndex = index;
                }
            }
        }
        /// <summary>
        /// Height is 54 pixels plus 27 per detail row, with at least one row. Three details give a
        /// height of 135.
        /// </summary>
        private void ShowChartPointInfo(Chart chart, Point clickLocation, string range, IList<Tuple<string, string, Color>> details)
        {
            // Runs CloseChartPointInfo, the same call used by the close button and timer, before a
            // new popup is built.
            CloseChartPointInfo();
            int bodyHeight = 54 + Math.Max(1, details.Count) * 27;
            var popup = new Panel { Size = new Size(320, bodyHeight), BackColor = Surface, BorderStyle = BorderStyle.FixedSingle };
            // The popup is placed 12 pixels right of and below the click, then pulled back to stay
            // 6 pixels inside the chart. For example, a click at X 700 on an 800-wide chart gives
            // min(712, 474), so X is 474.
            int popupX = Math.Min(Math.Max(6, clickLocation.X + 12), Math.Max(6, chart.ClientSize.Width - popup.Width - 6));
            int popupY = Math.Min(Math.Max(6, clickLocation.Y + 12), Math.Max(6, chart.ClientSize.Height - popup.Height - 6));
            popup.Location = new Point(popupX, popupY);
            var accent = new Panel { Dock = DockStyle.Left, Width = 5, BackColor = Accent };
            var close = new Button { Text = "×", FlatStyle = FlatStyle.Flat, Size = new Size(30, 28), Location = new Point(286, 3), BackColor = Surface, ForeColor = Secondary, Font = new Font("Segoe UI", 13F), TabStop = false };
            close.FlatAppearance.BorderSize = 0;
            var title = new Label { Location = new Point(18, 10), Size = new Size(262, 24), Text = range, ForeColor = Primary, Font = new Font("맑은 고딕", 10F, FontStyle.Bold) };
            popup.Controls.AddRange(new Control[] { title, close, accent });
            // Detail rows start below the title and step down by 27 pixels, matching the height
            // calculation.
            int row = 41;
            foreach (var detail in details)
            {
                var label = new Label
                {
                    Location = new Point(18, row),
                    Size = new Size(286, 25),
                    Text = detail.Item1 + ": " + detail.Item2,
                    ForeColor = detail.Item3.IsEmpty ? Accent : detail.Item3,
                    Font = new Font("맑은 고딕", 10F, FontStyle.Bold),
                    AutoEllipsis = true
                };
                popup.Controls.Add(label);
                row += 27;
            }
            close.Click += (sender, e) => CloseChartPointInfo();
            chart.Controls.Add(popup);
            popup.BringToFront();
            _chartInfoPopup = popup;
            // The popup closes by itself after 3000 milliseconds unless it is closed earlier.
            _chartInfoTimer = new Timer { Interval = 3000 };
            _chartInfoTimer.Tick += (sender, e) => CloseChartPointInfo();
            _chartInfoTimer.Start();
        }
    }
}
