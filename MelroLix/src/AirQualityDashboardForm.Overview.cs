/*
 * Builds the controls of the air-quality overview page from the form's current list of sensor
 * snapshots. OverviewV2 counts snapshots by level and derives an overall level and a score. It
 * then stacks a summary header over a body with room cards on the left and an insights panel on
 * the right, and adds the page to _content. InsightsV2 sorts the non-normal snapshots into a
 * warning list and loads the last 24 hours of records for a trend chart. The remaining methods
 * build other pieces from the same snapshots: a five-column card grid, per-sensor alert rows, a
 * two-axis trend chart averaged per 15 minutes, and a colour-legend footer. All of them read
 * _snapshots, so they belong after it holds the current set.
 */
using MelroLix.ZeroEnergy;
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
        /// Lays out one compact card per snapshot on a five-column grid of fixed 116-pixel rows,
        /// inside a scrolling panel so that a tall grid scrolls instead of shrinking.
        /// </summary>
        private Control OverviewCardGrid()
        {
            var panel = new Panel { Name = "OverviewSensorCards", Dock = DockStyle.Fill, AutoScroll = true, BackColor = SensorCanvas, Margin = new Padding(0) };

            // Rounds the card count up to whole rows of five, with at least two rows so the
            // empty-state label's two-row span fits: 7 sensors give (7+4)/5 = 2 rows, 12 give 16/5
            // = 3, and 0 still give 2.
            int rows = Math.Max(2, (_snapshots.Count + 4) / 5);
            // Height equals the row styles plus 4 pixels of padding top and bottom, so 3 rows give
            // 3*116+8 = 356 pixels; docked to the top, the grid keeps this height and the outer
            // panel scrolls past it.
            var grid = new TableLayoutPanel
            {
                Dock = DockStyle.Top,
                Height = rows * 116 + 8,
                ColumnCount = 5,
                RowCount = rows,
                BackColor = SensorCanvas,
                Margin = new Padding(0),
                Padding = new Padding(4)
            };
            for (int i = 0; i < 5; i++) grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            for (int i = 0; i < rows; i++) grid.RowStyles.Add(new RowStyle(SizeType.Absolute, 116));

            for (int index = 0; index < _snapshots.Count; index++)
            {
                // Card numbers start at 1 while positions use the zero-based index, so index 7
                // lands in column 7%5 = 2 of row 7/5 = 1.
                var card = CompactRoomCard(_snapshots[index], 220, index + 1);
                card.Dock = DockStyle.Fill;
                card.Margin = new Padding(4);
                grid.Controls.Add(card, index % 5, index / 5);
            }

            // With no snapshots the loop adds nothing, so a centred message spanning all five
            // columns and both minimum rows fills the grid instead.
            if (_snapshots.Count == 0)
            {
                var empty = new Label
                {
                    Dock = DockStyle.Fill,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Text = "표시할 공기질 센서가 없습니다.",
                    ForeColor = Secondary,
                    Font = new Font("맑은 고딕", 10)
                };
                grid.SetColumnSpan(empty, 5);
                grid.SetRowSpan(empty, 2);
                grid.Controls.Add(empty, 0, 0);
            }

            panel.Controls.Add(grid);
            return panel;
        }

        /// <summary>
        /// Builds one four-column alert line with the last record time, the alert kind and detail,
        /// the location, and the level text; the kind and level texts take the level's colour.
        /// </summary>
        private Control OverviewAlertRow(AirSnapshot item, int index)
        {
            string type; string detail;
            // Offline snapshots have no measured alert, so they show a fixed communication label
            // with the snapshot's Reason as detail; every other level takes both texts from
            // GetAlertDisplay.
            if (item.Level == AirLevel.Offline)
            {
                type = "통신";
                detail = item.Reason;
            }
            else GetAlertDisplay(item, out type, out detail);

            var color = ColorFor(item.Level);
            // Row backgrounds alternate by index parity, so callers pass a running index; the two
            // fixed columns hold the short time and status texts, and the percent columns split
            // the rest 55:45.
            return new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 4,
                RowCount = 1,
                BackColor = index % 2 == 0 ? Surface : Color.FromArgb(12, 31, 53),
                Margin = new Padding(0, 0, 0, 1),
                Padding = new Padding(2, 0, 2, 0),
                ColumnStyles =
                {
                    new ColumnStyle(SizeType.Absolute, 54), new ColumnStyle(SizeType.Percent, 55),
                    new ColumnStyle(SizeType.Percent, 45), new ColumnStyle(SizeType.Absolute, 64)
                },
                Controls =
                {
                    { OverviewAlertLabel(item.LastRecordTime.HasValue ? item.LastRecordTime.Value.ToString("HH:mm") : "-", Secondary, false), 0, 0 },
                    { OverviewAlertLabel(type + "  " + detail, color, true), 1, 0 },
                    { OverviewAlertLabel(item.Location, Primary, false), 2, 0 },
                    { OverviewAlertLabel(item.Level == AirLevel.Offline ? "통신 이상" : LevelText(item.Level), color, true), 3, 0 }
                }
            };
        }

        /// <summary>
        /// AutoEllipsis cuts long text with an ellipsis instead of wrapping it, which keeps every
        /// alert line one text row high.
        /// </summary>
        private static Label OverviewAlertLabel(string text, Color color, bool bold)
        {
            return new Label
            {
                Dock = DockStyle.Fill,
                Text = text,
                AutoEllipsis = true,
                TextAlign = ContentAlignment.MiddleLeft,
                ForeColor = color,
                Font = new Font("맑은 고딕", 8.5F, bold ? FontStyle.Bold : FontStyle.Regular),
                Margin = new Padding(3, 0, 3, 0)
            };
        }

        /// <summary>
        /// Plots six metrics from the given records as lines averaged per 15-minute bucket between
        /// from and to; temperature, humidity and dust use the left axis, and CO₂ and TVOC use the
        /// right.
        /// </summary>
        private Chart OverviewTrendChart(List<AirQualityRecord> records, DateTime from, DateTime to)
        {
            var chart = new Chart { Dock = DockStyle.Fill, BackColor = InsightCanvas };
            var area = new ChartArea("OverviewTrend") { BackColor = InsightCanvas };
            ApplyDarkAxis(area.AxisX);
            ApplyDarkAxis(area.AxisY);
            ApplyDarkAxis(area.AxisY2);
            // The chart stores DateTime X values as OLE Automation dates, so the limits are
            // converted the same way to pin the axis to exactly the requested window, labelled
            // every hour.
            area.AxisX.Minimum = from.ToOADate();
            area.AxisX.Maximum = to.ToOADate();
            area.AxisX.LabelStyle.Format = "HH";
            area.AxisX.LabelStyle.Font = new Font("Segoe UI", 7F);
            area.AxisX.Interval = 1;
            area.AxisX.IntervalType = DateTimeIntervalType.Hours;
            area.AxisX.IsMarginVisible = false;
            area.AxisX.Title = from.ToString("yyyy-MM-dd") + " (오늘) · 시간";
            area.AxisY.Minimum = 0;
            area.AxisY.Title = "온·습도 / 미세먼지";
            area.AxisY2.Enabled = AxisEnabled.True;
            area.AxisY2.Minimum = 0;
            area.AxisY2.Title = "CO₂ / TVOC";
            area.AxisY2.MajorGrid.Enabled = false;
            chart.ChartAreas.Add(area);
            chart.Legends.Add(new Legend { Docking = Docking.Top, Alignment = StringAlignment.Center, IsDockedInsideChartArea = false, LegendStyle = LegendStyle.Row, BackColor = InsightCanvas, ForeColor = Primary, Font = new Font("맑은 고딕", 8F) });
            // The three arrays are parallel: index k gives a metric's name, unit and colour, and
            // the series list below keeps the same order, so series[m] belongs to metrics[m].
            string[] metrics = { "온도", "습도", "CO₂", "PM10", "PM2.5", "TVOC" };
            string[] units = { "℃", "%", "ppm", "㎍/㎥", "㎍/㎥", "㎍/㎥" };
            Color[] colors = { CautionColor, Color.FromArgb(96, 165, 250), NormalColor, Color.FromArgb(251, 146, 60), Color.FromArgb(103, 232, 249), OfflineColor };
            var series = new List<Series>();
            for (int k = 0; k < metrics.Length; k++)
            {
                // CO₂ and TVOC go on the secondary axis because their readings run far above the
                // others and would flatten the other lines on a shared scale.
                var temporary = new Series(metrics[k]) { ChartType = SeriesChartType.Line, BorderWidth = 2, Color = colors[k], XValueType = ChartValueType.DateTime, YAxisType = metrics[k] == "CO₂" || metrics[k] == "TVOC" ? AxisType.Secondary : AxisType.Primary };
                temporary.LegendText = metrics[k] + " (" + units[k] + ")";
                temporary.Tag = units[k];
                chart.Series.Add(temporary);
                series.Add(temporary);
            }
            // Keeps the records inside the window and groups them by time floored to the quarter
            // hour, so 14:37 and 14:44 both fall in the 14:30 bucket; buckets are ordered so each
            // line is drawn left to right.
            foreach (var group in records.Where(x => x.RecordTime >= from && x.RecordTime <= to).GroupBy(x => new DateTime(x.RecordTime.Year, x.RecordTime.Month, x.RecordTime.Day, x.RecordTime.Hour, (x.RecordTime.Minute / 15) * 15, 0)).OrderBy(x => x.Key))
            {
                for (int m = 0; m < metrics.Length; m++)
                {
                    // Missing, non-finite and negative readings are dropped before averaging, and
                    // a point is added only when Average yields a value, so a bucket with no
                    // usable reading leaves a gap in that line rather than a zero.
                    var value = Average(group.Select(x => TrendMetricValue(x, metrics[m])).Where(x => x.HasValue && IsFinite(x.Value) && x.Value >= 0));
                    if (value.HasValue) series[m].Points.AddXY(group.Key, value.Value);
                }
            }
            // Each axis is scaled to the highest plotted value on its side; a side with no points
            // falls back to 100 or 1500, so ConfigureTrendAxis always receives a maximum.
            double primaryMax = series.Where(x => x.YAxisType == AxisType.Primary).SelectMany(x => x.Points).Select(x => x.YValues[0]).Where(IsFinite).DefaultIfEmpty(100D).Max();
            double secondaryMax = series.Where(x => x.YAxisType == AxisType.Secondary).SelectMany(x => x.Points).Select(x => x.YValues[0]).Where(IsFinite).DefaultIfEmpty(1500D).Max();
            ConfigureTrendAxis(area.AxisY, primaryMax);
            ConfigureTrendAxis(area.AxisY2, secondaryMax);
            AttachChartPointInfo(chart, string.Empty);
            return chart;
        }

        /// <summary>
        /// Builds a two-part footer: a one-line legend of air-quality and communication colours in
        /// the left 75%, and the data time right-aligned, or "-" when dataTime is null.
        /// </summary>
        private static Control OverviewStatusFooter(DateTime? dataTime)
        {
            var footer = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1, BackColor = Surface, Margin = new Padding(0), Padding = new Padding(10, 3, 10, 2), ColumnStyles = { new ColumnStyle(SizeType.Percent, 75F), new ColumnStyle(SizeType.Percent, 25F) } };
            // WrapContents false keeps the legend on a single line, so items beyond the width are
            // clipped rather than moved to a second row.
            var legend = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, BackColor = Surface, Margin = new Padding(0), Padding = new Padding(0) };
            legend.Controls.Add(OverviewFooterText("공기질 상태", Secondary, true));
            legend.Controls.Add(OverviewFooterText("■ 양호", NormalColor, true));
            legend.Controls.Add(OverviewFooterText("■ 주의", CautionColor, true));
            legend.Controls.Add(OverviewFooterText("■ 나쁨", BadColor, true));
            legend.Controls.Add(OverviewFooterText("│  통신 상태", Secondary, true));
            legend.Controls.Add(OverviewFooterText("■ 정상", Accent, true));
            legend.Controls.Add(OverviewFooterText("■ 통신 이상", OfflineColor, true));
            footer.Controls.Add(legend, 0, 0);
            footer.Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleRight, Text = "데이터 기준 시각  " + (dataTime.HasValue ? dataTime.Value.ToString("HH:mm:ss") : "-"), ForeColor = Secondary, Font = new Font("맑은 고딕", 8.5F) }, 1, 0);
            footer.Paint += DrawBorder;
            return footer;
        }

        /// <summary>
        /// AutoSize lets each legend item take its text's width, and the 14-pixel right margin
        /// separates the items.
        /// </summary>
        private static Label OverviewFooterText(string text, Color color, bool bold)
        {
            return new Label { AutoSize = true, Text = text, ForeColor = color, Font = new Font("맑은 고딕", 8.5F, bold ? FontStyle.Bold : FontStyle.Regular), Margin = new Padding(0, 3, 14, 0) };
        }

        private void OverviewV2()
        {
            int normal = _snapshots.Count(x => x.Level == AirLevel.Normal);
            int caution = _snapshots.Count(x => x.Level == AirLevel.Caution);
            int bad = _snapshots.Count(x => x.Level == AirLevel.Bad);
            int offline = _snapshots.Count(x => x.Level == AirLevel.Offline);
            // The overall level takes the worst present: any Bad wins, then any Caution. Offline
            // shows only when every snapshot is offline, so a mix of normal and offline sensors,
            // or no sensors at all, reads as Normal.
            var level = bad > 0 ? AirLevel.Bad : caution > 0 ? AirLevel.Caution : _snapshots.Count > 0 && offline == _snapshots.Count ? AirLevel.Offline : AirLevel.Normal;
            // Weights normal sensors as 1, caution as 0.6, and bad or offline as 0: with 10
            // sensors (6 normal, 2 caution, 1 bad, 1 offline), 100*(6+1.2)/10 = 72. An empty list
            // gives 0 instead of dividing by zero.
            int score = _snapshots.Count == 0 ? 0 : Math.Max(0, (int)Math.Round(100.0 * (normal + caution * .6) / _snapshots.Count));

            var page = new TableLayoutPanel { Dock = DockStyle.Fill, BackColor = Canvas, ColumnCount = 1, RowCount = 2, Margin = new Padding(0), Padding = new Padding(0) };
            page.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            page.RowStyles.Add(new RowStyle(SizeType.Absolute, 148F));
            page.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            var header = new AirOverviewHeader
            {
                Dock = DockStyle.Fill,
                BackColor = Surface,
                Level = level,
                Score = score,
                TotalCount = _snapshots.Count,
                NormalCount = normal,
                CautionCount = caution,
                BadCount = bad,
                OfflineCount = offline,
                Margin = new Padding(0, 0, 0, 12)
            };

            var body = new TableLayoutPanel { Dock = DockStyle.Fill, BackColor = SensorCanvas, ColumnCount = 2, RowCount = 1, Margin = new Padding(0), Padding = new Padding(0) };
            body.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 66F));
            body.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 34F));
            body.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            var cards = new FlowLayoutPanel
            {
                Name = "OverviewSensorCards",
                Dock = DockStyle.Fill,
                AutoScroll = true,
                WrapContents = true,
                BackColor = SensorCanvas,
                Padding = new Padding(14, 14, 12, 6),
                Margin = new Padding(0)
            };

            // Estimates the card area as 66% of _content's inner width, matching the body's left
            // column, with a floor of 720. A 1600-pixel content area gives 1056 and cards of
            // (1056-66)/3 = 330 pixels, three per row; narrow windows fall back to 720, and 218 is
            // raised to the 240 minimum.
            int availableCardSurface = Math.Max(720, (int)((_content.ClientSize.Width - _content.Padding.Horizontal) * 0.66));
            int cardWidth = Math.Max(240, (availableCardSurface - 66) / 3);
            var cardSnapshots = _snapshots.ToList();
            int cardNo = 1;
            // Card numbers follow snapshot order starting at 1, and every card is 264 pixels tall.
            foreach (var temporary in cardSnapshots)
                cards.Controls.Add(RoomCard(temporary, cardWidth, cardNo++, 264));
            // On resize, each card becomes a third of the usable width, after padding, the
            // vertical scrollbar and 48 pixels for gaps. Below 720 usable pixels the widths stay
            // as they are, and the wrapping flow layout moves cards to further rows instead.
            cards.SizeChanged += (a, c) =>
            {
                int currentWidth = cards.ClientSize.Width - cards.Padding.Horizontal - SystemInformation.VerticalScrollBarWidth - 48;
                if (currentWidth < 720) return;
                int cardSize = Math.Max(240, currentWidth / 3);
                foreach (Control card in cards.Controls) card.Width = cardSize;
            };

            var insights = InsightsV2(normal, caution, bad, offline);
            insights.Margin = new Padding(10, 0, 0, 0);

            // The left column stacks a 36-pixel legend strip above the scrolling cards, which take
            // the remaining height.
            var left = new TableLayoutPanel { Dock = DockStyle.Fill, BackColor = SensorCanvas, ColumnCount = 1, RowCount = 2, Margin = new Padding(0), Padding = new Padding(0) };
            left.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            left.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            left.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            left.Controls.Add(OverviewLegend(), 0, 0);
            left.Controls.Add(cards, 0, 1);

            body.Controls.Add(left, 0, 0);
            body.Controls.Add(insights, 1, 0);
            page.Controls.Add(header, 0, 0);
            page.Controls.Add(body, 0, 1);
            _content.Controls.Add(page);
        }

        /// <summary>
        /// Shows only the three air-quality colours above the cards; unlike the footer, it has no
        /// communication-status entries.
        /// </summary>
        private Control OverviewLegend()
        {
            return new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                WrapContents = false,
                BackColor = SensorCanvas,
                Padding = new Padding(14, 8, 0, 0),
                Margin = new Padding(0),
                Controls =
                {
                    new Label { AutoSize = true, Text = "공기질 상태", ForeColor = Secondary, Margin = new Padding(0, 3, 12, 0) },
                    LegendLabel("양호", NormalColor),
                    LegendLabel("주의", CautionColor),
                    LegendLabel("나쁨", BadColor)
                }
            };
        }

        private static Control LegendLabel(string text, Color color)
        {
            return new Label { AutoSize = true, Text = "● " + text, ForeColor = color, Font = new Font("맑은 고딕", 9F, FontStyle.Bold), Margin = new Padding(0, 3, 14, 0) };
        }

        /// <summary>
        /// Builds the right-hand panel: a title counting non-normal snapshots, a warning list, the
        /// metric selector and a 24-hour trend chart, in rows of 36, 150 and 104 pixels plus the
        /// remainder.
        /// </summary>
        private Control InsightsV2(int normal, int caution, int bad, int offline)
        {
            var panel = new TableLayoutPanel { Dock = DockStyle.Fill, BackColor = InsightCanvas, ColumnCount = 1, RowCount = 4, Padding = new Padding(20, 14, 20, 12) };
            panel.Paint += DrawBorder;
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 150F));
            panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 104F));
            panel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            // Sorts non-normal snapshots with Bad first, then Caution, then the rest such as
            // Offline, each group ordered by location; a descending sort on a bool puts true
            // before false.
            var problematic = _snapshots.Where(x => x.Level != AirLevel.Normal).OrderByDescending(x => x.Level == AirLevel.Bad).ThenByDescending(x => x.Level == AirLevel.Caution).ThenBy(x => x.Location).ToList();
            var title = SectionTitle(string.Format("주의 필요 현황  ({0}건)", problematic.Count));
            title.Dock = DockStyle.Fill;
            var warnings = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.Nonclickable, BorderStyle = BorderStyle.None, BackColor = InsightCanvas, ForeColor = Primary };
            warnings.Columns.Add("발생 시간", 68);
            warnings.Columns.Add("구역", 88);
            warnings.Columns.Add("센서명", 108);
            warnings.Columns.Add("항목", 62);
            warnings.Columns.Add("수치", 105);
            warnings.Columns.Add("상태", 52);
            // Column widths are fixed shares of the list width, which is held to at least 420
            // pixels, and the shares sum to 98%: a 500-pixel list gives 65, 80, 110, 60, 125 and
            // 50 pixels. The widths passed to Columns.Add apply until the first SizeChanged.
            Action resizeWarningColumns = () => { int width = Math.Max(420, warnings.ClientSize.Width - 4); warnings.Columns[0].Width = width * 13 / 100; warnings.Columns[1].Width = width * 16 / 100; warnings.Columns[2].Width = width * 22 / 100; warnings.Columns[3].Width = width * 12 / 100; warnings.Columns[4].Width = width * 25 / 100; warnings.Columns[5].Width = width * 10 / 100; };
            warnings.SizeChanged += (a, c) => resizeWarningColumns();
            foreach (var item in problematic)
            {
                string detectedItem; string detail;
                // Offline rows show a fixed receive label with the snapshot's Reason as detail,
                // the same split OverviewAlertRow makes.
                if (item.Level == AirLevel.Offline) { detectedItem = "수신"; detail = item.Reason; }
                else GetAlertDisplay(item, out detectedItem, out detail);
                // The time is shown to the second here, or "-" for a snapshot with no recorded
                // time.
                var row = new ListViewItem(item.LastRecordTime.HasValue ? item.LastRecordTime.Value.ToString("HH:mm:ss") : "-");
                row.SubItems.Add(item.Location);
                row.SubItems.Add(item.Meter.AirQualityMeterName);
                row.SubItems.Add(detectedItem);
                row.SubItems.Add(detail);
                row.SubItems.Add(LevelText(item.Level));
                row.ForeColor = ColorFor(item.Level);
                warnings.Items.Add(row);
            }
            // When no snapshot needs attention, a single green placeholder row takes the list's
            // place; it has no sub-items.
            if (warnings.Items.Count == 0) { var row = new ListViewItem("현재 주의가 필요한 공간이 없습니다."); row.ForeColor = NormalColor; warnings.Items.Add(row); }

            var metricSelector = TrendMetricSelector();
            var records = new List<AirQualityRecord>();
            // A failure to load records goes to Report, and the chart is built from the empty
            // list, so the panel still appears.
            try { records = Core.GetAirQualityRecords(BuildingId, DateTime.Now.AddHours(-24), DateTime.Now); } catch (Exception ex) { Report(ex); }
            var chart = TrendChart(records);
            chart.Dock = DockStyle.Fill;
            // MinimumSize keeps the chart at least 280 by 190 pixels when the last percent row has
            // little height left.
            chart.MinimumSize = new Size(280, 190);

            panel.Controls.Add(title, 0, 0);
            panel.Controls.Add(warnings, 0, 1);
            panel.Controls.Add(metricSelector, 0, 2);
            panel.Controls.Add(chart, 0, 3);
            return panel;
        }
    }
}
