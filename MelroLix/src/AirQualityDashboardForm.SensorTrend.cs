/*
 * Builds parts of the air-quality dashboard form: a one-day trend chart that averages every metric
 * into quarter-hour slots on two value axes, the hover line and click callout attached to it,
 * labelled value tiles, threshold-based colouring and the attention panel. SensorTrendChart fills
 * every series and then calls AttachChartCursorAndCallout, whose handlers read the series at event
 * time. They pick series by their non-null Tag, which holds the unit, and points by a DateTime
 * Tag. The chart's own Tag holds the running dismiss timer, and one annotation named
 * "PointCallout" exists at most at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Renmevik.Drivers;

namespace MelroLix
{
    public sealed partial class AirQualityDashboardForm : Form
    {
        /// <summary>
        /// Records are filtered to the inclusive range from..to, but the x axis and the slot loop
        /// always cover exactly one day starting at from, so slots after to stay empty.
        /// </summary>
        private static Chart SensorTrendChart(List<AirQualityRecord> records, DateTime from, DateTime to)
        {
            Chart chart = new Chart { BackColor = Surface };
            ChartArea area = new ChartArea("SensorTrend") { BackColor = Surface };
            area.AxisX.MajorGrid.LineColor = Border;
            area.AxisY.MajorGrid.LineColor = Border;
            ApplyDarkAxis(area.AxisX);
            ApplyDarkAxis(area.AxisY);
            ApplyDarkAxis(area.AxisY2);
            // The x axis is pinned to [from, from + 1 day] with a label every two hours; disabling
            // the margin makes the first slot sit on the left edge.
            area.AxisX.LabelStyle.Format = "HH:mm"; area.AxisX.Minimum = from.ToOADate(); area.AxisX.Maximum = from.AddDays(1).ToOADate(); area.AxisX.Interval = 2; area.AxisX.IntervalType = DateTimeIntervalType.Hours; area.AxisX.IsMarginVisible = false;
            area.AxisX.Title = from.ToString("yyyy-MM-dd") + " (오늘)";
            area.AxisY.Minimum = 0;
            area.AxisY.Title = "온도 / 습도 / PM10 / PM2.5 / PM1.0";
            // The secondary axis gets no grid, so only the primary axis draws horizontal grid
            // lines.
            area.AxisY2.Enabled = AxisEnabled.True; area.AxisY2.Minimum = 0; area.AxisY2.Title = "CO₂ / CO / HCHO / TVOC"; area.AxisY2.MajorGrid.Enabled = false;
            chart.ChartAreas.Add(area);
            string[] metrics = { "온도", "습도", "CO₂", "CO", "PM10", "PM2.5", "PM1.0", "HCHO", "TVOC" };
            Color[] palette = { CautionColor, Color.FromArgb(77, 169, 255), NormalColor, Color.FromArgb(255, 99, 132), Color.FromArgb(255, 126, 31), Color.FromArgb(67, 220, 210), Color.FromArgb(127, 210, 255), Color.FromArgb(232, 121, 249), OfflineColor };
            List<Series> series = new List<Series>();
            for (int i = 0; i < metrics.Length; i++)
            {
                string m = metrics[i];
                // The four gas metrics are plotted against the secondary axis and all others
                // against the primary axis; the Tag set to the unit is what later marks the series
                // for the click callout.
                bool right = m == "CO₂" || m == "CO" || m == "HCHO" || m == "TVOC";
                Series s = new Series(m) { ChartType = SeriesChartType.Line, BorderWidth = 2, Color = palette[i], XValueType = ChartValueType.DateTime, YValueType = ChartValueType.Double, MarkerStyle = MarkerStyle.Circle, MarkerSize = 5, YAxisType = right ? AxisType.Secondary : AxisType.Primary, LegendText = m + " (" + TrendUnit(m) + ")", Tag = TrendUnit(m) };
                chart.Series.Add(s);
                series.Add(s);
            }

            // Each record is keyed to the start of its quarter hour with seconds dropped, e.g.
            // 10:37:42 becomes 10:30:00, and each group is sorted by time. The loop below only
            // finds these keys when from itself lies on a quarter hour with zero seconds.
            var grouped = records.Where(x => x.RecordTime >= from && x.RecordTime <= to).GroupBy(x => new DateTime(x.RecordTime.Year, x.RecordTime.Month, x.RecordTime.Day, x.RecordTime.Hour, x.RecordTime.Minute / 15 * 15, 0)).ToDictionary(x => x.Key, x => x.OrderBy(y => y.RecordTime).ToList());
            // The loop always adds 96 points per series, one every 15 minutes, so all series share
            // the same x positions and slots with no data become gaps.
            for (DateTime t = from; t < from.AddDays(1); t = t.AddMinutes(15))
            {
                List<AirQualityRecord> rs;
                bool has = grouped.TryGetValue(t, out rs);
                for (int i = 0; i < metrics.Length; i++)
                {
                    // Only non-null, finite, non-negative readings of this metric go into the slot
                    // average; a slot without records or without any usable value yields no
                    // average.
                    double? average = has ? Average(rs.Select(x => TrendMetricValue(x, metrics[i])).Where(x => x.HasValue && IsFinite(x.Value) && x.Value >= 0)) : null;
                    DataPoint p = new DataPoint { XValue = t.ToOADate() };
                    // The point's Tag keeps the latest record time in the slot; the callout needs
                    // it both to accept the point and to print its timestamp.
                    if (average.HasValue) { p.YValues = new[] { average.Value }; p.Tag = rs.Max(x => x.RecordTime); }
                    else p.IsEmpty = true;
                    series[i].Points.Add(p);
                }
            }
            chart.Legends.Add(new Legend { Docking = Docking.Top, Alignment = StringAlignment.Center, BackColor = Surface, ForeColor = Primary, LegendStyle = LegendStyle.Table, TableStyle = LegendTableStyle.Wide, IsTextAutoFit = true, AutoFitMinFontSize = 7, MaximumAutoSize = 22F, Font = new Font("맑은 고딕", 8F) });
            chart.Titles.Add(new Title("전체 항목 오늘 추이", Docking.Top, new Font("맑은 고딕", 13F, FontStyle.Bold), Primary) { Alignment = ContentAlignment.MiddleLeft });
            // When every point is empty, a second title reports that there is no data and the axes
            // keep a minimum of 0 without further configuration.
            if (series.SelectMany(x => x.Points).Where(x => !x.IsEmpty).ToList().Count == 0) chart.Titles.Add(new Title("선택한 기간에 표시할 데이터가 없습니다.", Docking.Top, new Font("맑은 고딕", 10F), Secondary));
            else
            {
                // Each axis maximum is the largest plotted value among that axis's series, falling
                // back to 1 when the axis has no values; ConfigureTrendAxis receives this value.
                double leftMax = series.Where(x => x.YAxisType == AxisType.Primary).SelectMany(x => x.Points).Where(x => !x.IsEmpty).Select(x => x.YValues[0]).Where(IsFinite).DefaultIfEmpty(1).Max();
                double rightMax = series.Where(x => x.YAxisType == AxisType.Secondary).SelectMany(x => x.Points).Where(x => !x.IsEmpty).Select(x => x.YValues[0]).Where(IsFinite).DefaultIfEmpty(1).Max();
                ConfigureTrendAxis(area.AxisY, leftMax);
                ConfigureTrendAxis(area.AxisY2, rightMax);
            }
            AttachChartCursorAndCallout(chart, area);
            return chart;
        }

        /// <summary>
        /// Adds a dashed vertical line that follows the mouse and, on click, a callout at the
        /// nearest point listing every tagged series' value there, removed again after three
        /// seconds.
        /// </summary>
        private static void AttachChartCursorAndCallout(Chart chart, ChartArea area)
        {
            VerticalLineAnnotation cursorLine = new VerticalLineAnnotation { AxisX = area.AxisX, ClipToChartArea = area.Name, IsInfinitive = true, LineColor = Color.FromArgb(148, 163, 184), LineDashStyle = ChartDashStyle.Dash, LineWidth = 1, Visible = false };
            chart.Annotations.Add(cursorLine);
            // The mouse x is converted to an axis value and the line is shown only inside the axis
            // range; if the conversion throws, the line is hidden instead.
            chart.MouseMove += (sender, e) => { try { double x = area.AxisX.PixelPositionToValue(e.X); cursorLine.Visible = x >= area.AxisX.Minimum && x <= area.AxisX.Maximum; if (cursorLine.Visible) cursorLine.X = x; } catch (InvalidOperationException) { cursorLine.Visible = false; } catch (ArgumentException) { cursorLine.Visible = false; } };
            chart.MouseLeave += (s, e) => cursorLine.Visible = false;
            chart.MouseClick += (sender, e) =>
            {
                // Only series with a non-null Tag take part, which are the unit-tagged trend
                // series.
                List<Series> ss = chart.Series.Where(x => x.Tag != null).ToList();
                DataPoint nearest = null; double best = double.MaxValue;
                foreach (Series s in ss)
                    foreach (DataPoint p in s.Points.Where(x => !x.IsEmpty && x.Tag is DateTime))
                    {
                        // Nearness is measured by horizontal pixel distance only; on equal
                        // distances the first series and point found are kept.
                        double d = Math.Abs(area.AxisX.ValueToPixelPosition(p.XValue) - e.X);
                        if (d < best) { best = d; nearest = p; }
                    }
                // Clicks with no candidate point, or more than 50 pixels from the nearest one, do
                // nothing and leave any existing callout in place.
                if (nearest == null || best > 50) return;
                List<string> lines = new List<string>();
                foreach (Series s in ss)
                {
                    // X values are compared with a tolerance of one second (1/86400 of a day)
                    // rather than exact equality of the doubles.
                    DataPoint p = s.Points.FirstOrDefault(x => !x.IsEmpty && Math.Abs(x.XValue - nearest.XValue) < (1.0 / 86400.0));
                    string unit = s.Tag as string;
                    string metric = ChartSeriesDisplayName(s, unit);
                    // A series without a value in that slot is listed with "-"; values show one
                    // decimal, e.g. 412.37 becomes "412.4 ppm" when the unit is ppm.
                    lines.Add(p == null ? metric + "  -" : metric + "  " + p.YValues[0].ToString("N1") + (string.IsNullOrWhiteSpace(unit) ? string.Empty : " " + unit));
                }
                // The previous timer is stopped and disposed first, so it cannot remove the new
                // callout, and any previous callout is removed, so only one is shown.
                Timer oldTimer = chart.Tag as Timer; if (oldTimer != null) { oldTimer.Stop(); oldTimer.Dispose(); }
                Annotation oldCallout = chart.Annotations.FirstOrDefault(x => x.Name == "PointCallout"); if (oldCallout != null) chart.Annotations.Remove(oldCallout);
                CalloutAnnotation a = new CalloutAnnotation { Name = "PointCallout", AnchorDataPoint = nearest, Text = ((DateTime)nearest.Tag).ToString("yyyy-MM-dd HH:mm:ss") + "\n" + string.Join("\n", lines), BackColor = Color.FromArgb(20, 39, 64), ForeColor = Primary, LineColor = Accent, Font = new Font("맑은 고딕", 9F, FontStyle.Bold), CalloutStyle = CalloutStyle.SimpleLine, AnchorAlignment = ContentAlignment.TopCenter };
                chart.Annotations.Add(a);
                Timer dismissTimer = new Timer { Interval = 3000 };
                // The timer fires once: it removes the callout only if the chart still exists,
                // clears the chart's Tag and disposes itself.
                dismissTimer.Tick += (s, args) => { dismissTimer.Stop(); if (!chart.IsDisposed) { Annotation callout = chart.Annotations.FirstOrDefault(x => x.Name == "PointCallout"); if (callout != null) chart.Annotations.Remove(callout); chart.Tag = null; } dismissTimer.Dispose(); };
                chart.Tag = dismissTimer; dismissTimer.Start();
            };
        }

        /// <summary>
        /// A null value shows "-" in the offline colour for both text and icon; the icon box is
        /// only added when an icon name is given. The fill controls are added before the left and
        /// top docked ones, so docking places the icon and name label first and the fill takes the
        /// remaining space.
        /// </summary>
        private static Control ValueBlock(string name, double? value, string unit, Color valueColor, string icon = "")
        {
            RoundedPanel row = new RoundedPanel { Dock = DockStyle.Fill, BackColor = Color.FromArgb(12, 31, 53), Margin = new Padding(3), Padding = new Padding(2), CornerRadius = 6, BorderColor = Border };
            AirMetricIcon iconBox = new AirMetricIcon { Dock = DockStyle.Left, Width = 48, IconType = icon, IconColor = value.HasValue ? valueColor : OfflineColor };
            Panel contentPanel = new Panel { Dock = DockStyle.Fill, BackColor = row.BackColor };
            Label valueLabel = new Label { Dock = DockStyle.Fill, Padding = new Padding(2, 0, 3, 7), TextAlign = ContentAlignment.MiddleLeft, Text = value.HasValue ? string.Format("{0:N1} {1}", value, unit) : "-", ForeColor = value.HasValue ? valueColor : OfflineColor, Font = new Font("Segoe UI", 13.5F, FontStyle.Bold) };
            Label nameLabel = new Label { Dock = DockStyle.Top, Height = 32, Padding = new Padding(2, 7, 0, 0), TextAlign = ContentAlignment.MiddleLeft, Text = name, ForeColor = Secondary, Font = new Font("맑은 고딕", 9F, FontStyle.Bold) };
            contentPanel.Controls.Add(valueLabel); contentPanel.Controls.Add(nameLabel);
            row.Controls.Add(contentPanel);
            if (!string.IsNullOrEmpty(icon))
                row.Controls.Add(iconBox);
            return row;
        }

        /// <summary>
        /// Each limit comes from the snapshot's own threshold when it has one and otherwise from
        /// the global ThresholdStandard, field by field. A missing reading always gives the offline
        /// colour and unhandled types give Primary.
        /// </summary>
        private static Color ValueColor(AirSnapshot x, PresentValueType type)
        {
            ThresholdStandard d = Program.SettingsManager.Settings.ThresholdStandard;
            // Limits are inclusive: a temperature equal to the lower or upper limit counts as
            // normal.
            if (type == PresentValueType.Temperature) { if (!x.Temperature.HasValue) return OfflineColor; int l = x.Threshold?.TemperatureLowerLimit ?? d.TemperatureLowerLimit, h = x.Threshold?.TemperatureUpperLimit ?? d.TemperatureUpperLimit; return (x.Temperature < l || x.Temperature > h) ? CautionColor : Primary; }
            if (type == PresentValueType.RelativeHumidity) { if (!x.Humidity.HasValue) return OfflineColor; int l = x.Threshold?.HumidityLowerLimit ?? d.HumidityLowerLimit, h = x.Threshold?.HumidityUpperLimit ?? d.HumidityUpperLimit; return (x.Humidity < l || x.Humidity > h) ? CautionColor : Primary; }
            // With an upper limit of 1000, a reading of 1200 gives the caution colour and 1600,
            // above 1500, gives the bad colour.
            if (type == PresentValueType.CarbonDioxide) { if (!x.CarbonDioxide.HasValue) return OfflineColor; int h = x.Threshold?.CarbonDioxideUpperLimit ?? d.CarbonDioxideUpperLimit; return x.CarbonDioxide > h * 1.5 ? BadColor : (x.CarbonDioxide > h ? CautionColor : Primary); }
            // PM2.5 falls into four bands: up to good is green, up to normal is Primary, up to bad
            // is caution, above bad is the bad colour.
            if (type == PresentValueType.ParticulateMatterTwoPointFive) { if (!x.PM25.HasValue) return OfflineColor; int good = x.Threshold?.UltraFineDustGoodLimit ?? d.UltraFineDustGoodLimit, normal = x.Threshold?.UltraFineDustNormalLimit ?? d.UltraFineDustNormalLimit, bad = x.Threshold?.UltraFineDustBadLimit ?? d.UltraFineDustBadLimit; return x.PM25 <= good ? Color.FromArgb(35, 190, 96) : (x.PM25 <= normal ? Primary : (x.PM25 <= bad ? CautionColor : BadColor)); }
            return Primary;
        }

        private Control Insights()
        {
            Panel panel = new Panel { Dock = DockStyle.Fill, BackColor = Surface, Padding = new Padding(18), MinimumSize = new Size(320, 360), Size = new Size(420, 600) };
            panel.Paint += DrawBorder;
            Label title = SectionTitle("주의가 필요한 공간");
            title.Dock = DockStyle.Top;
            ListView list = new ListView { Dock = DockStyle.Top, Height = 145, View = View.Details, HeaderStyle = ColumnHeaderStyle.None, BorderStyle = BorderStyle.None, BackColor = Surface, ForeColor = Primary };
            list.Columns.Add("공간", 110); list.Columns.Add("사유", 170); list.Columns.Add("상태", 65);
            // At most five non-normal snapshots are listed, ordered by the numeric value of their
            // AirLevel from highest down.
            foreach (AirSnapshot x in _snapshots.Where(x => x.Level != AirLevel.Normal).OrderByDescending(x => x.Level).Take(5))
            {
                ListViewItem row = new ListViewItem(x.Location); row.SubItems.Add(x.Reason); row.SubItems.Add(LevelText(x.Level)); row.ForeColor = ColorFor(x.Level); list.Items.Add(row);
            }
            Label trend = SectionTitle("최근 24시간 공기질 변화 (전체 센서 평균)");
            trend.Dock = DockStyle.Top;
            Chart chart = TrendChart(null);
            chart.Dock = DockStyle.Fill;
            // The chart is added first and the title last, so docking stacks title, list and trend
            // label from the top and the chart fills what remains.
            panel.Controls.AddRange(new Control[] { chart, trend, list, title });
            return panel;
        }
    }
}
