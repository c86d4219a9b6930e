/*
 * Builds two views of the air-quality page: a 24-hour trend chart for one air metric, and a
 * comparison screen with a condition sidebar beside a chart and summary. TrendChart loads or
 * receives records, averages them into 15-minute buckets and then sizes both axes from the plotted
 * points. The comparison sidebar holds its choices in shared fields (_comparisonPeriod,
 * _comparisonMetric, _comparisonFrom/_comparisonTo and the two target sets). The sidebar's
 * handlers update those fields and then call Render, so each change rebuilds the screen from that
 * state. The metric names used as keys must match across the value lookups, the unit lookup and
 * the sidebar metric list.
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
        /// Charts the first metric of _trendMetrics over the last 24 hours, using suppliedRecords
        /// when given and otherwise loading records for BuildingId. When no bucket yields an
        /// average, it falls back to one point at the current time, averaged from _snapshots.
        /// Failures are passed to Report, and the chart is still returned with whatever points were
        /// added before the failure.
        /// </summary>
        Chart TrendChart(List<AirQualityRecord> suppliedRecords = null)
        {
            // Taken once so the snapshot fallback point and the axis fallback window share the
            // same instant.
            DateTime now = DateTime.Now;
            Chart chart = new Chart { BackColor = Surface, MinimumSize = new Size(260, 160), Size = new Size(380, 280) };
            ChartArea area = new ChartArea("Main");
            area.BackColor = Surface;
            area.AxisX.MajorGrid.LineColor = Border;
            area.AxisY.MajorGrid.LineColor = Border;
            ApplyDarkAxis(area.AxisX);
            ApplyDarkAxis(area.AxisY);
            // The secondary axis is styled like the others but is switched off further down, so
            // only the primary axis shows.
            ApplyDarkAxis(area.AxisY2);
            area.AxisX.LabelStyle.Format = "HH:mm";
            area.AxisY.Minimum = 0;
            area.AxisY2.Minimum = 0;
            chart.ChartAreas.Add(area);
            chart.Legends.Add(new Legend { Docking = Docking.Top, Alignment = StringAlignment.Far, BackColor = Surface, ForeColor = Primary });
            // The array has one entry, which is enough because Take(1) below yields at most one
            // metric; a longer metric list would need more colors here.
            Color[] colors = { NormalColor };
            List<string> metrics = _trendMetrics.Take(1).ToList();
            List<Series> seriesList = new List<Series>();
            for (int metricIndex = 0; metricIndex < metrics.Count; metricIndex++)
            {
                string metric = metrics[metricIndex];
                Series series = new Series(metric + " (" + TrendUnit(metric) + ")")
                {
                    ChartType = SeriesChartType.Line,
                    BorderWidth = 2,
                    Color = colors[metricIndex],
                    XValueType = ChartValueType.DateTime,
                    YAxisType = AxisType.Primary,
                    MarkerStyle = MarkerStyle.Circle,
                    MarkerSize = 5
                };
                chart.Series.Add(series);
                seriesList.Add(series);
            }

            // With no trend metric, the axis title is left empty, and the unit passed to
            // AttachChartPointInfo at the end is empty too.
            area.AxisY.Title = metrics.Count > 0 ? metrics[0] + " (" + TrendUnit(metrics[0]) + ")" : string.Empty;
            area.AxisY2.Title = string.Empty;
            area.AxisY2.Enabled = AxisEnabled.False;
            try
            {
                // When records come from the core, each call covers now minus 24 hours to now,
                // read at call time.
                List<AirQualityRecord> records = suppliedRecords ?? ZeroEnergy.Core.GetAirQualityRecords(BuildingId, DateTime.Now.AddHours(-24), DateTime.Now);
                // Records are bucketed by truncating minutes to a multiple of 15 and dropping
                // seconds; for example 10:37:42 and 10:44:59 both fall in the 10:30 bucket.
                // Buckets are ordered by time so points are added left to right.
                foreach (IGrouping<DateTime,AirQualityRecord> group in records.GroupBy(x => new DateTime(x.RecordTime.Year,x.RecordTime.Month,x.RecordTime.Day,x.RecordTime.Hour,(x.RecordTime.Minute/15)*15,0)).OrderBy(x => x.Key))
                    for (int metricIndex = 0; metricIndex < metrics.Count; metricIndex++)
                    {
                        string metric = metrics[metricIndex];
                        // Only values that are present, finite and non-negative enter the average,
                        // so a negative reading is ignored rather than pulling the bucket down. A
                        // point is added only when Average returns a value.
                        double? average = Average(group.Select(x => TrendMetricValue(x, metric)).Where(x => x.HasValue && IsFinite(x.Value) && x.Value >= 0));
                        if (average.HasValue)
                            seriesList[metricIndex].Points.AddXY(group.Key, average.Value);
                    }
                // This fallback applies only to a series left empty by the bucketing, for example
                // when no record falls in the last 24 hours.
                for (int metricIndex = 0; metricIndex < metrics.Count; metricIndex++)
                    if (seriesList[metricIndex].Points.Count == 0)
                    {
                        string metric = metrics[metricIndex];
                        // The live snapshots are averaged with the same filter as the buckets and
                        // plotted as a single point at now. ConfigureTimeAxis then frames that
                        // point with a one-hour window.
                        double? average = Average(_snapshots.Select(x => TrendMetricValue(x, metric)).Where(x => x.HasValue && IsFinite(x.Value) && x.Value >= 0));
                        if (average.HasValue)
                            seriesList[metricIndex].Points.AddXY(now, average.Value);
                    }

                if (seriesList.Count > 0)
                {
                    // With no points the maximum defaults to 1, which ConfigureTrendAxis turns
                    // into a 0–2 axis.
                    double dataMaximum = seriesList[0].Points.Select(x => x.YValues[0]).Where(IsFinite).DefaultIfEmpty(1).Max();
                    ConfigureTrendAxis(area.AxisY, dataMaximum);
                }

                // Points store X as OLE Automation dates, so they are converted back to DateTime
                // before the time range is fitted. The previous 24 hours serve as the fallback
                // window.
                ConfigureTimeAxis(area.AxisX, seriesList.SelectMany(x => x.Points).Select(x => DateTime.FromOADate(x.XValue)), now.AddHours(-24), now);
            }
            catch (Exception exception) { Report(exception); }
            AttachChartPointInfo(chart, metrics.Count == 0 ? string.Empty : TrendUnit(metrics[0]));
            return chart;
        }

        /// <summary>
        /// Rounds the axis top up to a 1, 2 or 5 times power-of-ten value above the data maximum
        /// plus 10%, and splits it into five intervals. For example, a maximum of 430 gives a
        /// target of 473, magnitude 100 and normalized 4.73, so the axis runs 0–500 in steps of 100
        /// with the format "0".
        /// </summary>
        static void ConfigureTrendAxis(Axis axis, double dataMaximum)
        {
            // The floor of 1 keeps Log10 defined and the axis non-degenerate when the data is zero
            // or empty. A maximum of 0.6 still gives a 0–1 axis.
            double target = Math.Max(1, dataMaximum * 1.10);
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(target)));
            double normalized = target / magnitude;
            // Normalized always lies in [1, 10), so the chain picks the smallest of 1, 2, 5 or 10
            // that is not below it.
            double step = (normalized <= 1 ? 1 : normalized <= 2 ? 2 : normalized <= 5 ? 5 : 10) * magnitude;
            axis.Minimum = 0;
            axis.Maximum = step;
            axis.Interval = step / 5;
            // Label precision drops as the axis top grows, so small ranges show a decimal place.
            axis.LabelStyle.Format = step >= 10 ? "0" : step >= 1 ? "0.0" : "0.00";
        }

        /// <summary>
        /// Fits the X range to the plotted times with padding, and uses the fallback range only
        /// when no times are present.
        /// </summary>
        static void ConfigureTimeAxis(Axis axis, IEnumerable<DateTime> values, DateTime fallbackFrom, DateTime fallbackTo)
        {
            // DateTime.MinValue entries are dropped before ordering so they cannot stretch the
            // range.
            List<DateTime> orderedValues = values.Where(x => x != DateTime.MinValue).OrderBy(x => x).ToList();
            DateTime minimum;
            DateTime maximum;
            // Equal first and last times would give a zero span, so a single instant gets a fixed
            // window of 30 minutes on each side instead.
            if (orderedValues.Count == 0) { minimum = fallbackFrom; maximum = fallbackTo; }
            else if (orderedValues.Count == 1 || orderedValues.First() == orderedValues.Last()) { minimum = orderedValues[0].AddMinutes(-30); maximum = orderedValues[0].AddMinutes(30); }
            else
            {
                TimeSpan span = orderedValues.Last() - orderedValues.First();
                // Padding is 5% of the span but at least 5 minutes. A 6-hour span pads 18 minutes
                // on each side, while a 1-hour span would pad only 3 and is raised to 5.
                TimeSpan padding = TimeSpan.FromMinutes(Math.Max(5, span.TotalMinutes * 0.05));
                minimum = orderedValues.First() - padding;
                maximum = orderedValues.Last() + padding;
            }
            axis.Minimum = minimum.ToOADate();
            axis.Maximum = maximum.ToOADate();
            axis.IntervalAutoMode = IntervalAutoMode.VariableCount;
        }

        /// <summary>
        /// Maps a metric key to the matching field of a stored record. Any key not listed,
        /// including "TVOC", falls through to the TVOC value.
        /// </summary>
        static double? TrendMetricValue(AirQualityRecord record, string metric)
        {
            if (metric == "온도") return record.Temperature;
            if (metric == "습도") return record.RelativeHumidity;
            if (metric == "CO₂") return record.CarbonDioxide;
            if (metric == "CO") return record.CarbonMonoxide;
            if (metric == "PM10") return record.ParticulateMatterTen;
            if (metric == "PM2.5") return record.ParticulateMatterTwoPointFive;
            if (metric == "PM1.0") return record.ParticulateMatterOne;
            if (metric == "HCHO") return record.Formaldehyde;
            return record.TotalVolatileOrganicCompounds;
        }

        /// <summary>
        /// Same key mapping as the record overload, but for a live snapshot. The two must be kept
        /// in step so the trend fallback reads the same quantity as the buckets.
        /// </summary>
        static double? TrendMetricValue(AirSnapshot snapshot, string metric)
        {
            if (metric == "온도") return snapshot.Temperature;
            if (metric == "습도") return snapshot.Humidity;
            if (metric == "CO₂") return snapshot.CarbonDioxide;
            if (metric == "CO") return snapshot.CarbonMonoxide;
            if (metric == "PM10") return snapshot.PM10;
            if (metric == "PM2.5") return snapshot.PM25;
            if (metric == "PM1.0") return snapshot.PM1;
            if (metric == "HCHO") return snapshot.Formaldehyde;
            return snapshot.Tvoc;
        }

        /// <summary>
        /// Unit text for a metric key, used in series names, axis titles and point info.
        /// </summary>
        static string TrendUnit(string metric)
        {
            if (metric == "온도") return "℃";
            if (metric == "습도") return "%";
            if (metric == "CO₂" || metric == "CO") return "ppm";
            // Particulate, HCHO, TVOC and any unknown key all share this unit.
            return "㎍/㎥";
        }
        /// <summary>
        /// Builds the comparison screen: it picks the date range, prunes stale selections, loads
        /// air and power items, and lays out the sidebar beside the chart and summary.
        /// </summary>
        void Comparison()
        {
            _comparisonByZone = false;
            DateTime from, to;
            // A stored range is used only when both ends are set; otherwise GetComparisonRange
            // derives one from today.
            if (_comparisonFrom.HasValue && _comparisonTo.HasValue) { from = _comparisonFrom.Value; to = _comparisonTo.Value; }
            else GetComparisonRange(DateTime.Today, DateTime.Today, out from, out to);
            // Selection keys are prefixed "S:" for air meters and "P:" for power meters, so both
            // kinds can be checked against these lists. Keys for meters no longer present are
            // removed before loading.
            List<string> availableKeys = _snapshots.Select(x => "S:" + x.Meter.AirQualityMeterId).Distinct().ToList();
            _comparisonTargets.RemoveWhere(x => !availableKeys.Contains(x));
            // Without a building id no power meters are queried, so every power selection is
            // pruned.
            List<PowerMeter> powerMeters = BuildingId == Guid.Empty ? new List<PowerMeter>() : ZeroEnergy.Core.GetPowerMeters(BuildingId, true);
            List<string> availablePowerKeys = powerMeters.Select(x => "P:" + x.PowerMeterId).Distinct().ToList();
            _comparisonPowerTargets.RemoveWhere(x => !availablePowerKeys.Contains(x));
            // Air items are loaded first and power items appended, and both the chart and the
            // summary receive this combined list.
            List<AirComparisonItem> items = LoadComparisonItems(from, to); items.AddRange(LoadPowerComparisonItems(from, to, powerMeters));
            Chart chart = ComparisonChart(items, from, to);
            chart.Margin = new Padding(0, 0, 0, 10);
            TableLayoutPanel resultPanel = new TableLayoutPanel { Dock = DockStyle.Fill, BackColor = Canvas, ColumnCount = 1, RowCount = 2, Margin = new Padding(0), Padding = new Padding(0) };
            resultPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            resultPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            // The summary gets a fixed-height row and the chart takes the remaining height.
            resultPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 248));
            resultPanel.Controls.Add(chart, 0, 0); resultPanel.Controls.Add(ComparisonSummary(items), 0, 1);
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, BackColor = Canvas, ColumnCount = 2, RowCount = 1, Margin = new Padding(0), Padding = new Padding(0) };
            // The sidebar column has a fixed width, and the result panel fills the rest.
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 268));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            Control controlPanel = ComparisonConditions(from, to, powerMeters);
            controlPanel.Margin = new Padding(0, 0, 10, 0);
            layout.Controls.Add(controlPanel, 0, 0);
            layout.Controls.Add(resultPanel, 1, 0);
            _content.Controls.Add(layout);
        }
        /// <summary>
        /// Builds the sidebar: target tabs, period card, metric card, interval note, and query and
        /// reset buttons. The period inputs shown depend on _comparisonPeriod.
        /// </summary>
        Control ComparisonConditions(DateTime from, DateTime to, List<PowerMeter> powerMeters)
        {
            ComboBox period = ComparisonSidebarCombo("일별", "월별", "년별", "기간별"); period.SelectedItem = _comparisonPeriod;
            // Changing the period keeps the current start and passes the inclusive end (to minus
            // one tick, since to is exclusive) to GetComparisonRange for the new period. The
            // handler skips null and unchanged selections, and BeginInvoke queues Render until
            // this event handler has returned.
            period.SelectedIndexChanged += delegate { if (period.SelectedItem == null) return; string value = period.SelectedItem.ToString(); if (_comparisonPeriod == value) return; _comparisonPeriod = value; GetComparisonRange(from, to.AddTicks(-1), out DateTime rangeFrom, out DateTime rangeTo); _comparisonFrom = rangeFrom; _comparisonTo = rangeTo; BeginInvoke(new MethodInvoker(Render)); };
            ComboBox year = null, month = null; DateTimePicker start = null, end = null;
            FlowLayoutPanel periodBody = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Surface, Margin = new Padding(0), Padding = new Padding(0), AutoScroll = false };
            periodBody.Controls.Add(ComparisonSidebarCaption("기간 구분"));
            periodBody.Controls.Add(period);
            if (_comparisonPeriod == "월별" || _comparisonPeriod == "년별")
            {
                // The year list runs from ten years before the current year to five years after
                // it, and each item carries the "년" suffix that the query handler strips off.
                year = ComparisonSidebarCombo(Enumerable.Range(DateTime.Today.Year - 10, 16).Select(x => x + "년").ToArray()); year.SelectedItem = from.Year + "년";
                periodBody.Controls.Add(ComparisonSidebarCaption("연도")); periodBody.Controls.Add(year);
                if (_comparisonPeriod == "월별") { month = ComparisonSidebarCombo(Enumerable.Range(1, 12).Select(x => x + "월").ToArray()); month.SelectedItem = from.Month + "월"; periodBody.Controls.Add(ComparisonSidebarCaption("월")); periodBody.Controls.Add(month); }
            }
            else
            {
                // Day and range periods use date pickers instead. A single picker serves the daily
                // view, with a different caption.
                start = ComparisonSidebarDate(from.Date); periodBody.Controls.Add(ComparisonSidebarCaption(_comparisonPeriod == "기간별" ? "시작일" : "조회 날짜")); periodBody.Controls.Add(start);
                // The end picker shows the last included day, one tick before the exclusive end.
                if (_comparisonPeriod == "기간별") { end = ComparisonSidebarDate(to.AddTicks(-1).Date); periodBody.Controls.Add(ComparisonSidebarCaption("종료일")); periodBody.Controls.Add(end); }
            }
            // These keys must match those in TrendMetricValue and TrendUnit.
            ComboBox metric = ComparisonSidebarCombo("온도", "습도", "CO₂", "CO", "PM10", "PM2.5", "PM1.0", "HCHO", "TVOC"); metric.SelectedItem = _comparisonMetric;
            metric.SelectedIndexChanged += delegate { if (metric.SelectedItem == null) return; _comparisonMetric = metric.SelectedItem.ToString(); BeginInvoke(new MethodInvoker(Render)); };
            FlowLayoutPanel metricBody = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Surface, Margin = new Padding(0), Padding = new Padding(0) };
            metricBody.Controls.Add(ComparisonSidebarCaption("비교 항목")); metricBody.Controls.Add(metric);
            Label intervalLabel = new Label { Dock = DockStyle.Fill, Text = "15분  ·  조회 기간에 따라 자동 집계", TextAlign = ContentAlignment.MiddleLeft, ForeColor = Primary, Font = new Font("맑은 고딕", 9F), BackColor = Surface, Padding = new Padding(2, 0, 0, 0) };
            Button query = new Button { Dock = DockStyle.Fill, Text = "조회", BackColor = Accent, ForeColor = Color.White, FlatStyle = FlatStyle.Flat, Font = new Font("맑은 고딕", 10F, FontStyle.Bold), Margin = new Padding(0) };
            query.FlatAppearance.BorderSize = 0;
            // Builds the new range from the visible inputs; year and month are parsed back from
            // their suffixed text. The range period treats the end date as inclusive by moving it
            // to the next midnight. A range whose start is not before its end is ignored, for
            // example an end date picked before the start, so the stored range stays unchanged.
            query.Click += delegate { DateTime rangeFrom, rangeTo; if (_comparisonPeriod == "월별") { int y = int.Parse(year.SelectedItem.ToString().Replace("년", string.Empty)), m = int.Parse(month.SelectedItem.ToString().Replace("월", string.Empty)); GetComparisonRange(new DateTime(y, m, 1), DateTime.MinValue, out rangeFrom, out rangeTo); } else if (_comparisonPeriod == "년별") { int y = int.Parse(year.SelectedItem.ToString().Replace("년", string.Empty)); GetComparisonRange(new DateTime(y, 1, 1), DateTime.MinValue, out rangeFrom, out rangeTo); } else if (_comparisonPeriod == "기간별") { rangeFrom = start.Value.Date; rangeTo = end.Value.Date.AddDays(1); } else GetComparisonRange(start.Value, start.Value, out rangeFrom, out rangeTo); if (rangeFrom >= rangeTo) return; _comparisonFrom = rangeFrom; _comparisonTo = rangeTo; Render(); };
            Button reset = new Button { Dock = DockStyle.Fill, Text = "선택 초기화", BackColor = Surface, ForeColor = Secondary, FlatStyle = FlatStyle.Flat, Font = new Font("맑은 고딕", 9F, FontStyle.Bold), Margin = new Padding(8, 0, 0, 0) };
            reset.FlatAppearance.BorderColor = Border;
            // Clears both air and power selections; the period and metric are kept.
            reset.Click += delegate { _comparisonTargets.Clear(); _comparisonPowerTargets.Clear(); Render(); };
            TableLayoutPanel actionButtons = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1, BackColor = Canvas, Margin = new Padding(0), Padding = new Padding(0) };
            actionButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 56)); actionButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 44));
            actionButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100)); actionButtons.Controls.Add(query, 0, 0); actionButtons.Controls.Add(reset, 1, 0);
            Control selectionTabs = ComparisonSelectionTabs(powerMeters);
            TableLayoutPanel sidebar = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 5, BackColor = Canvas, Margin = new Padding(0), Padding = new Padding(0), ColumnStyles = { new ColumnStyle(SizeType.Percent, 100) }, RowStyles = { new RowStyle(SizeType.Percent, 100) } };
            // The period card is taller for the monthly and range periods because each shows two
            // inputs.
            sidebar.RowStyles.Add(new RowStyle(SizeType.Absolute, _comparisonPeriod == "기간별" ? 224 : _comparisonPeriod == "월별" ? 224 : 176)); sidebar.RowStyles.Add(new RowStyle(SizeType.Absolute, 104)); sidebar.RowStyles.Add(new RowStyle(SizeType.Absolute, 72)); sidebar.RowStyles.Add(new RowStyle(SizeType.Absolute, 42));
            selectionTabs.Margin = new Padding(0, 0, 0, 8);
            Control periodCard = ComparisonConditionCard("기간", periodBody); periodCard.Margin = new Padding(0, 0, 0, 8);
            Control metricCard = ComparisonConditionCard("항목", metricBody); metricCard.Margin = new Padding(0, 0, 0, 8);
            Control intervalCard = ComparisonConditionCard("집계 간격", intervalLabel); intervalCard.Margin = new Padding(0, 0, 0, 8);
            sidebar.Controls.Add(selectionTabs, 0, 0); sidebar.Controls.Add(periodCard, 0, 1); sidebar.Controls.Add(metricCard, 0, 2); sidebar.Controls.Add(intervalCard, 0, 3); sidebar.Controls.Add(actionButtons, 0, 4);
            return sidebar;
        }

        /// <summary>
        /// Builds air and power target tabs over one body panel. Both trees are created once and
        /// swapped in and out, so switching tabs does not rebuild them.
        /// </summary>
        Control ComparisonSelectionTabs(List<PowerMeter> powerMeters)
        {
            TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 2, BackColor = Canvas, Margin = new Padding(0), Padding = new Padding(0), ColumnStyles = { new ColumnStyle(SizeType.Percent,100) }, RowStyles = { new RowStyle(SizeType.Absolute,36), new RowStyle(SizeType.Percent,100) } };
            TableLayoutPanel tabs = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1, BackColor = Canvas, Margin = new Padding(0), Padding = new Padding(0) };
            tabs.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,50)); tabs.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,50)); tabs.RowStyles.Add(new RowStyle(SizeType.Percent,100));
            Button airTab = new Button { Dock = DockStyle.Fill, Text = "공기질 센서", FlatStyle = FlatStyle.Flat, Font = new Font("맑은 고딕",9F,FontStyle.Bold), Margin = new Padding(0,0,4,0) };
            Button powerTab = new Button { Dock = DockStyle.Fill, Text = "전력량계", FlatStyle = FlatStyle.Flat, Font = new Font("맑은 고딕",9F,FontStyle.Bold), Margin = new Padding(4,0,0,0) };
            Panel body = new Panel { Dock = DockStyle.Fill, BackColor = Canvas, Margin = new Padding(0,8,0,0) };
            Control airTree = ComparisonSensorTree(); airTree.Margin = new Padding(0);
            Control powerTree = ComparisonPowerTree(powerMeters); powerTree.Margin = new Padding(0);
            // Restyles both buttons as a pair and replaces the body content with the chosen tree.
            Action<bool> showAir = delegate(bool selectedAir)
            {
                airTab.BackColor = selectedAir ? Accent : Surface; airTab.ForeColor = selectedAir ? Color.White : Secondary; airTab.FlatAppearance.BorderColor = selectedAir ? Accent : Border;
                powerTab.BackColor = selectedAir ? Surface : Accent; powerTab.ForeColor = selectedAir ? Secondary : Color.White; powerTab.FlatAppearance.BorderColor = selectedAir ? Border : Accent;
                body.Controls.Clear(); body.Controls.Add(selectedAir ? airTree : powerTree);
            };
            airTab.Click += delegate { showAir(true); };
            powerTab.Click += delegate { showAir(false); };
            tabs.Controls.Add(airTab,0,0); tabs.Controls.Add(powerTab,1,0);
            panel.Controls.Add(tabs,0,0); panel.Controls.Add(body,0,1);
            // Opens on the air tab unless no air targets are selected and at least one power
            // target is.
            showAir(_comparisonTargets.Count != 0 || _comparisonPowerTargets.Count <= 0);
            return panel;
        }

        /// <summary>
        /// Wraps a body control in a bordered card with a title label placed at a fixed position.
        /// </summary>
        Control ComparisonConditionCard(string titleText, Control body)
        {
            // The top padding of 34 keeps the docked body below the title, which sits at y 7 with
            // height 24.
            Panel card = new Panel { Dock = DockStyle.Fill, BackColor = Surface, Padding = new Padding(12,34,12,8), Margin = new Padding(0) };
            card.Paint += DrawBorder;
            Label title = SectionTitle(titleText); title.Location = new Point(13,7); title.Height = 24; title.Width = 220;
            card.Controls.Add(body); card.Controls.Add(title);
            return card;
        }
    }
}
