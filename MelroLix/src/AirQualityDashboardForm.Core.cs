/*
 * The core of the air quality dashboard: the constructor, the shared state of the pages and the
 * helpers they call. The form is a page bar over one content panel (_content); a page button sets
 * _page and Render rebuilds the panel. LoadSnapshots reads the building's enabled air quality
 * meters with their live values, this year's thresholds and last record time, and judges each one
 * Normal, Caution, Bad or Offline. The refresh timer reloads the snapshots and redraws the live
 * pages, and with auto rotation on it switches between Overview and Zones. The comparison loaders
 * turn stored records into 15-minute, hourly or daily points for the chosen sensors and power
 * meters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public sealed partial class AirQualityDashboardForm : Form
    {
        /// <summary>
        /// Message id for WM_SETREDRAW, passed through the SendMessage wrapper below to pause and
        /// resume painting.
        /// </summary>
        private const int WmSetRedraw = 0x000B;

        /// <summary>
        /// Eight series colours, picked by position and wrapping after the eighth. Sensor items
        /// take index 0, 1, 2… in the order they are added. Power items continue after the count of
        /// selected sensor keys: with three sensor targets, the second power meter gets index (3 +
        /// 1) % 8 = 4.
        /// </summary>
        private static readonly Color[] ComparisonColors =
        {
            Color.FromArgb(45, 212, 191), Color.FromArgb(96, 165, 250), Color.FromArgb(251, 191, 36),
            Color.FromArgb(244, 114, 182), Color.FromArgb(167, 139, 250), Color.FromArgb(52, 211, 153),
            Color.FromArgb(251, 146, 60), Color.FromArgb(148, 163, 184)
        };

        /// <summary>
        /// Replaced as a whole by each LoadSnapshots call rather than edited in place, so a list
        /// handed out earlier stays as it was.
        /// </summary>
        private List<AirSnapshot> _snapshots = new List<AirSnapshot>();
        private readonly Panel _content;
        private readonly FlowLayoutPanel _pageBar;
        private AirDashboardPage _page = AirDashboardPage.Overview;
        /// <summary>
        /// Read again from the settings on every LoadSnapshots call.
        /// </summary>
        private Guid BuildingId;
        private readonly Dictionary<Guid, long> _driverVersions = new Dictionary<Guid, long>();
        private readonly Dictionary<Guid, DateTime> _driverReceivedAt = new Dictionary<Guid, DateTime>();
        /// <summary>
        /// Scroll offset for each page, written by SaveScrollPosition before a page is left or
        /// rebuilt.
        /// </summary>
        private readonly Dictionary<AirDashboardPage, Point> _scrollPositions = new Dictionary<AirDashboardPage, Point>();
        private readonly HashSet<string> _trendMetrics = new HashSet<string> { "CO₂" };
        private string _comparisonMetric = "CO₂";
        /// <summary>
        /// The starting value matches none of the three named periods in GetComparisonRange, so it
        /// takes the single-day branch.
        /// </summary>
        private string _comparisonPeriod = "일별";
        private DateTime? _comparisonFrom;
        private DateTime? _comparisonTo;
        private bool _comparisonByZone;
        /// <summary>
        /// Selected sensors, keyed "S:" plus the meter id; the power set below uses "P:" plus the
        /// power meter id. Tree nodes and loaders build the same keys, so membership checks line
        /// up.
        /// </summary>
        private readonly HashSet<string> _comparisonTargets = new HashSet<string>();
        private readonly HashSet<string> _comparisonPowerTargets = new HashSet<string>();
        /// <summary>
        /// Chart point popup state; FormClosed calls CloseChartPointInfo to tear it down.
        /// </summary>
        private Timer _chartInfoTimer;
        private Chart _chartInfoChart;
        private Panel _chartInfoPopup;
        private string _liveStateFilter = "전체";
        private int _historyPage = 1;
        private DateTime _historyFrom = DateTime.Today;
        /// <summary>
        /// End of today, one minute before the next midnight.
        /// </summary>
        private DateTime _historyTo = DateTime.Today.AddDays(1).AddMinutes(-1);
        private string _historyLocationFilter = "전체";
        private string _historySensorFilter = "전체";
        private string _historyStateFilter = "전체";
        private bool _autoRotate;
        private bool _fullScreen;
        /// <summary>
        /// Both intervals are in seconds. The Load handler raises a refresh value below 1 to 1
        /// second.
        /// </summary>
        private int _refreshSeconds = 10;
        private int _rotateSeconds = 30;
        /// <summary>
        /// Time of the last automatic page switch; the rotation check measures from it.
        /// </summary>
        private DateTime _rotatedAt = DateTime.Now;
        /// <summary>
        /// Local settings file under the user's local application data, read by LoadLocalSettings
        /// when the form loads.
        /// </summary>
        private readonly string _settingsPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "MelroLix", "AirQualityDashboard.ini");
        private readonly Timer _refreshTimer;

        /// <summary>
        /// Builds the page bar with one button per AirDashboardPage value, in enum order. Data
        /// loading and the timer start are left to the Load event.
        /// </summary>
        public AirQualityDashboardForm()
        {
            Text = "공기질 통합 모니터링";
            BackColor = Canvas;
            ForeColor = Primary;
            Font = new Font("맑은 고딕", 9F);
            Size = new Size(1600, 900);
            MinimumSize = new Size(1280, 760);
            StartPosition = FormStartPosition.CenterScreen;

            _content = new Panel { Dock = DockStyle.Fill, BackColor = Canvas, Padding = new Padding(16) };
            _pageBar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 48, BackColor = Surface, Padding = new Padding(12, 7, 12, 0), WrapContents = false };
            foreach (AirDashboardPage page in Enum.GetValues(typeof(AirDashboardPage)))
            {
                Button button = new Button { Width = 120, Height = 34, Text = page.ToString(), Tag = page, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand, Margin = new Padding(2, 0, 2, 0) };
                // The page is read back from the button's Tag, so every button routes through
                // ShowPage with its own page.
                button.Click += (_, __) => ShowPage((AirDashboardPage)button.Tag);
                _pageBar.Controls.Add(button);
            }
            // The fill panel goes into Controls before the top bar. WinForms docks the later
            // control first, so the bar takes the top strip and the content fills only the space
            // under it.
            Controls.Add(_content);
            Controls.Add(_pageBar);

            // Provisional interval; Load resets it once the stored refresh setting is known.
            _refreshTimer = new Timer { Interval = _refreshSeconds * 1000 };
            _refreshTimer.Tick += RefreshTimer_Tick;
            // Settings load first so the interval and full-screen mode use stored values.
            // Snapshots load before the first ShowPage so the first render has data. The timer
            // starts last, so no tick can run ahead of that first render.
            Load += (_, __) =>
            {
                LoadLocalSettings();
                // Timer.Interval must be positive. A stored 0 would give 0 ms and throw, so the
                // value is raised to at least 1 second first.
                _refreshTimer.Interval = Math.Max(1, _refreshSeconds) * 1000;
                ApplyFullScreen();
                LoadSnapshots();
                ShowPage(AirDashboardPage.Overview);
                _refreshTimer.Start();
            };
            FormClosed += (_, __) => { _refreshTimer.Stop(); _refreshTimer.Dispose(); CloseChartPointInfo(); };
        }

        /// <summary>
        /// Keeps the scroll offset of the page being left, highlights the new page's button and
        /// rebuilds the content.
        /// </summary>
        private void ShowPage(AirDashboardPage page)
        {
            // Saved before _page changes, so the offset is stored under the page being left, not
            // the new one.
            SaveScrollPosition(_page);
            _page = page;
            foreach (Button button in _pageBar.Controls.OfType<Button>())
            {
                bool active = (AirDashboardPage)button.Tag == page;
                button.BackColor = active ? Accent : Surface;
                button.ForeColor = active ? Color.White : Secondary;
                button.FlatAppearance.BorderColor = active ? Accent : Border;
            }
            Render();
        }

        /// <summary>
        /// Reloads the snapshots and redraws the live pages; the comparison, history and settings
        /// pages keep their inputs until the user asks again.
        /// </summary>
        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            LoadSnapshots();
            // Rotation only runs while Overview or Zones is shown. With a 10 s refresh and a 30 s
            // rotation, the switch happens on the first tick at least 30 s after _rotatedAt,
            // normally the third tick.
            if (_autoRotate && (_page == AirDashboardPage.Overview || _page == AirDashboardPage.Zones)
                && DateTime.Now - _rotatedAt >= TimeSpan.FromSeconds(_rotateSeconds))
            {
                _rotatedAt = DateTime.Now;
                ShowPage(_page == AirDashboardPage.Overview ? AirDashboardPage.Zones : AirDashboardPage.Overview);
                // ShowPage has already rendered the new page, so the redraw below would be a
                // second rebuild.
                return;
            }
            if (_page == AirDashboardPage.Overview || _page == AirDashboardPage.Zones || _page == AirDashboardPage.Sensors)
            {
                // Keeps the current offset in _scrollPositions before the content is rebuilt.
                SaveScrollPosition(_page);
                Render();
            }
        }

        /// <summary>
        /// Builds one snapshot per enabled air quality meter of the dashboard's building. A meter
        /// that is not linked, whose drivers fail or are stale, or that has no reading is Offline.
        /// </summary>
        private void LoadSnapshots()
        {
            List<AirSnapshot> snapshots = new List<AirSnapshot>();
            try
            {
                // The configured building wins. With none set, the first building from
                // Core.GetBuildings(true) is used. If that also yields Guid.Empty, the list ends
                // up empty.
                BuildingId = Program.SettingsManager.Settings.BuildingId;
                if (BuildingId == Guid.Empty)
                    BuildingId = Core.GetBuildings(true).Select(x => x.BuildingId).FirstOrDefault();
                if (BuildingId != Guid.Empty)
                {
                    ThresholdStandard standard = Program.SettingsManager.Settings.ThresholdStandard;
                    // One database context serves the last-record lookup for every meter in the
                    // loop.
                    using (BemsEntities db = new BemsEntities(Helper.ConnectionString))
                    {
                        foreach (AirQualityMeter meter in Core.GetAirQualityMeters(BuildingId, true))
                        {
                            // The record time is cast to DateTime? so a meter with no records gets
                            // null from FirstOrDefault rather than DateTime.MinValue. Live values
                            // come from the meter row itself, not from the records.
                            AirSnapshot x = new AirSnapshot
                            {
                                Meter = meter,
                                Threshold = Core.GetAirQualityThreshold(meter.AirQualityMeterId, DateTime.Today.Year),
                                LastRecordTime = db.AirQualityRecord.Where(r => r.AirQualityMeterId == meter.AirQualityMeterId)
                                    .OrderByDescending(r => r.RecordTime).Select(r => (DateTime?)r.RecordTime).FirstOrDefault(),
                                Temperature = meter.Temperature,
                                Humidity = meter.RelativeHumidity,
                                CarbonDioxide = meter.CarbonDioxide,
                                CarbonMonoxide = meter.CarbonMonoxide,
                                PM10 = meter.ParticulateMatterTen,
                                PM25 = meter.ParticulateMatterTwoPointFive,
                                PM1 = meter.ParticulateMatterOne,
                                Formaldehyde = meter.Formaldehyde,
                                Tvoc = meter.TotalVolatileOrganicCompounds
                            };
                            // The communication check runs only for linked meters. An unlinked
                            // meter is Offline with a null Reason.
                            string communication = meter.IsLinked ? GetCommunicationReason(x) : null;
                            // Any one of three conditions makes the meter Offline: not linked, a
                            // communication reason, or no usable reading. Only meters that pass
                            // all three are judged against limits.
                            if (!meter.IsLinked || communication != null || !HasValue(x))
                            {
                                x.Level = AirLevel.Offline;
                                x.Reason = communication;
                            }
                            else
                            {
                                // Each limit comes from this year's per-meter threshold when one
                                // exists. If the lookup returned null, the building-wide standard
                                // supplies the value instead.
                                int co2 = x.Threshold?.CarbonDioxideUpperLimit ?? standard.CarbonDioxideUpperLimit;
                                int pm10 = x.Threshold?.FineDustNormalLimit ?? standard.FineDustNormalLimit;
                                int pm25 = x.Threshold?.UltraFineDustNormalLimit ?? standard.UltraFineDustNormalLimit;
                                int tvoc = x.Threshold?.TvocUpperLimit ?? standard.TvocUpperLimit;
                                x.Level = Evaluate(x, standard, co2, pm10, pm25, tvoc);
                                x.Reason = Reason(x, co2, pm10, pm25, tvoc);
                            }
                            snapshots.Add(x);
                        }
                    }
                }
            }
            catch (Exception ex) { Report(ex); }
            // Assigned after the catch. When an exception stops the loop, the meters built up to
            // that point replace the previous list, which may mean an empty list.
            _snapshots = snapshots;
        }

        /// <summary>
        /// Bad when CO₂ passes 1.5 times its limit or a dust reading passes its bad step; Caution
        /// when any reading passes its limit or temperature or humidity leaves its range.
        /// </summary>
        private static AirLevel Evaluate(AirSnapshot x, ThresholdStandard d, int co2, int pm10, int pm25, int tvoc)
        {
            // Bad is tested before Caution, so a reading past a bad step is never reported as only
            // Caution. With a CO₂ limit of 1000, a reading of 1600 is above 1500 and gives Bad;
            // 1200 gives Caution.
            int pm10Bad = x.Threshold?.FineDustBadLimit ?? d.FineDustBadLimit;
            int pm25Bad = x.Threshold?.UltraFineDustBadLimit ?? d.UltraFineDustBadLimit;
            if (x.CarbonDioxide > co2 * 1.5 || x.PM10 > pm10Bad || x.PM25 > pm25Bad)
                return AirLevel.Bad;
            // Formaldehyde, TVOC, temperature and humidity can raise the level only to Caution;
            // they have no Bad step here.
            int hcho = x.Threshold?.HchoUpperLimit ?? d.HchoUpperLimit;
            int tLow = x.Threshold?.TemperatureLowerLimit ?? d.TemperatureLowerLimit, tHigh = x.Threshold?.TemperatureUpperLimit ?? d.TemperatureUpperLimit;
            int hLow = x.Threshold?.HumidityLowerLimit ?? d.HumidityLowerLimit, hHigh = x.Threshold?.HumidityUpperLimit ?? d.HumidityUpperLimit;
            if (x.CarbonDioxide > co2 || x.PM10 > pm10 || x.PM25 > pm25 || x.Formaldehyde > hcho || x.Tvoc > tvoc
                || x.Temperature < tLow || x.Temperature > tHigh || x.Humidity < hLow || x.Humidity > hHigh)
                return AirLevel.Caution;
            return AirLevel.Normal;
        }

        /// <summary>
        /// Redraw suspension. WM_SETREDRAW is sent through user32 where Windows provides it; on
        /// other systems Render's own SuspendLayout/ResumeLayout and repaint do the work alone.
        /// </summary>
        private static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            // Off Windows, the call returns IntPtr.Zero without touching user32, so the P/Invoke
            // is never attempted.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return IntPtr.Zero;
            return NativeSendMessage(hWnd, msg, wParam, lParam);
        }

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr NativeSendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Used to drop NaN and infinite samples before averaging, so one bad value cannot turn an
        /// interval average or the item statistics into NaN.
        /// </summary>
        private static bool IsFinite(double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        /// <summary>
        /// Turns an anchor day (and, for a free period, a last included day) into a half-open
        /// range for _comparisonPeriod: the day, its month, its year, or first..last day.
        /// </summary>
        private void GetComparisonRange(DateTime first, DateTime last, out DateTime from, out DateTime to)
        {
            // The returned range is half-open, with `to` excluded. The monthly branch ignores the
            // day: a mid-month anchor gives the 1st of that month up to the 1st of the next. In
            // the free-period branch, a last day earlier than the first collapses the range to the
            // first day alone.
            if (_comparisonPeriod == "월별") { from = new DateTime(first.Year, first.Month, 1); to = from.AddMonths(1); }
            else if (_comparisonPeriod == "년별") { from = new DateTime(first.Year, 1, 1); to = from.AddYears(1); }
            else if (_comparisonPeriod == "기간별") { from = first.Date; to = (last < first ? first : last).Date.AddDays(1); }
            else { from = first.Date; to = from.AddDays(1); }
        }

        /// <summary>
        /// Sample spacing used by the comparison chart: daily past 8 days, hourly past 2 days,
        /// otherwise 15 minutes.
        /// </summary>
        private static int ComparisonInterval(DateTime from, DateTime to)
        {
            // Boundaries are strict. A 1-day range gives 15, exactly 2 days still gives 15, a
            // 7-day range gives 60, exactly 8 days gives 60, and a month gives 1440.
            return (to - from).TotalDays > 8 ? 1440 : ((to - from).TotalDays > 2 ? 60 : 15);
        }

        private static DateTime Bucket(DateTime time, int minutes)
        {
            // Floors the tick count to a multiple of the interval, and the tick count starts at
            // midnight. So 10:37 with 15 minutes becomes 10:30, and 1440 minutes lands on midnight
            // of the same day. The result carries DateTimeKind.Unspecified.
            return new DateTime(time.Ticks - time.Ticks % TimeSpan.FromMinutes(minutes).Ticks);
        }

        /// <summary>
        /// Share of the intervals from 'from' up to now (or 'to') that hold at least one point.
        /// </summary>
        private static double ComparisonReceiveRate(int buckets, DateTime from, DateTime to, int minutes)
        {
            // Future intervals are not counted as missed. For a range starting at midnight checked
            // at 06:00 with 15-minute steps, expected is 24; 18 filled intervals give 75.
            DateTime end = to < DateTime.Now ? to : DateTime.Now;
            double expected = Math.Ceiling((end - from).TotalMinutes / minutes);
            // Capped at 100. A range that starts after now gives expected ≤ 0 and returns 0
            // instead of dividing.
            return expected <= 0 ? 0 : Math.Min(100, buckets * 100.0 / expected);
        }

        /// <summary>
        /// One item per selected sensor ("S:" targets) with the chosen metric averaged per interval.
        /// </summary>
        private List<AirComparisonItem> LoadComparisonItems(DateTime from, DateTime to)
        {
            List<AirComparisonItem> items = new List<AirComparisonItem>();
            // Each call works out its own interval and threshold, so all items in one load share
            // the same spacing.
            int minutes = ComparisonInterval(from, to);
            double threshold = ComparisonThreshold();
            foreach (AirSnapshot snapshot in _snapshots)
            {
                string key = "S:" + snapshot.Meter.AirQualityMeterId;
                if (!_comparisonTargets.Contains(key)) continue;
                List<double> values = new List<double>();
                List<Tuple<DateTime, double>> points = new List<Tuple<DateTime, double>>();
                try
                {
                    // One tick is taken off `to` so the instant `to` itself, the start of the next
                    // range, is excluded. Samples whose metric is missing or not finite are
                    // dropped here.
                    var samples = Core.GetAirQualityRecords(from, to.AddTicks(-1), snapshot.Meter.AirQualityMeterId)
                        .Select(r => new { r.RecordTime, Value = TrendMetricValue(r, _comparisonMetric) })
                        .Where(r => r.Value.HasValue && IsFinite(r.Value.Value)).ToList();
                    // Average, minimum, maximum and exceed count use the raw samples. The plotted
                    // points are per-interval averages, so the chart can look smoother than
                    // Maximum suggests.
                    values = samples.Select(r => r.Value.Value).ToList();
                    points = samples.GroupBy(r => Bucket(r.RecordTime, minutes))
                        .Select(g => Tuple.Create(g.Key, g.Average(r => r.Value.Value))).OrderBy(p => p.Item1).ToList();
                }
                catch (Exception ex) { Report(ex); }
                items.Add(new AirComparisonItem
                {
                    Key = key,
                    Name = snapshot.Meter.AirQualityMeterName,
                    Color = ComparisonColors[items.Count % ComparisonColors.Length],
                    Average = values.Count > 0 ? values.Average() : 0,
                    Minimum = values.Count > 0 ? values.Min() : 0,
                    Maximum = values.Count > 0 ? values.Max() : 0,
                    ExceedCount = threshold > 0 ? values.Count(v => v > threshold) : 0,
                    ReceiveRate = ComparisonReceiveRate(points.Count, from, to, minutes),
                    Level = snapshot.Level,
                    Points = points,
                    Unit = TrendUnit(_comparisonMetric)
                });
            }
            return items;
        }

        /// <summary>
        /// One item per selected power meter ("P:" targets) with the kWh used in each interval,
        /// from the growth of the cumulative WattHour reading times the CT and PT ratios.
        /// </summary>
        private IEnumerable<AirComparisonItem> LoadPowerComparisonItems(DateTime from, DateTime to, List<PowerMeter> powerMeters)
        {
            // Needs at least two records per meter: usage is the difference between consecutive
            // cumulative readings, so a meter with one record yields no points.
            List<AirComparisonItem> items = new List<AirComparisonItem>();
            int minutes = ComparisonInterval(from, to);
            foreach (PowerMeter meter in powerMeters)
            {
                string key = "P:" + meter.PowerMeterId;
                if (!_comparisonPowerTargets.Contains(key)) continue;
                List<Tuple<DateTime, double>> points = new List<Tuple<DateTime, double>>();
                try
                {
                    List<PowerRecord> records = Core.GetPowerRecords(from, to, meter.PowerMeterId).OrderBy(r => r.RecordTime).ToList();
                    Dictionary<DateTime, double> usage = new Dictionary<DateTime, double>();
                    for (int i = 1; i < records.Count; i++)
                    {
                        // Wh difference converted to kWh and scaled by the transformer ratios. A
                        // rise of 1000 Wh with CT 40 and PT 1 gives 1 × 40 × 1 = 40 kWh.
                        double delta = (records[i].WattHour - records[i - 1].WattHour) / 1000 * meter.CTRatio * meter.PTRatio;
                        // Each difference is credited to the interval of the earlier record, the
                        // one in which the energy started to accrue.
                        DateTime bucket = Bucket(records[i - 1].RecordTime, minutes);
                        usage.TryGetValue(bucket, out double sum);
                        // A falling reading (for example, a counter reset) adds 0 rather than
                        // negative usage. Several differences in one interval are summed.
                        usage[bucket] = sum + Math.Max(0, delta);
                    }
                    points = usage.OrderBy(p => p.Key).Select(p => Tuple.Create(p.Key, p.Value)).ToList();
                }
                catch (Exception ex) { Report(ex); }
                List<double> values = points.Select(p => p.Item2).ToList();
                items.Add(new AirComparisonItem
                {
                    Key = key,
                    Name = meter.PowerMeterName,
                    Color = ComparisonColors[(_comparisonTargets.Count + items.Count) % ComparisonColors.Length],
                    Average = values.Count > 0 ? values.Average() : 0,
                    Minimum = values.Count > 0 ? values.Min() : 0,
                    Maximum = values.Count > 0 ? values.Max() : 0,
                    ReceiveRate = ComparisonReceiveRate(points.Count, from, to, minutes),
                    Level = AirLevel.Normal,
                    Points = points,
                    IsPower = true,
                    Unit = "kWh"
                });
            }
            return items;
        }

        /// <summary>
        /// Sensors grouped by location. A sensor is dragged onto the chart, or double-clicked, to
        /// become a comparison target; double-clicking a target removes it.
        /// </summary>
        private Control ComparisonSensorTree()
        {
            TreeView tree = ComparisonTree(_comparisonTargets);
            // Location groups are sorted by name; sensors keep their snapshot order within each
            // group.
            foreach (IGrouping<string, AirSnapshot> group in _snapshots.GroupBy(x => x.Location).OrderBy(x => x.Key))
            {
                TreeNode zone = tree.Nodes.Add(group.Key);
                foreach (AirSnapshot snapshot in group)
                    AddComparisonNode(zone.Nodes, "S:" + snapshot.Meter.AirQualityMeterId, snapshot.Meter.AirQualityMeterName, _comparisonTargets);
            }
            // Location nodes have no Tag, so only leaf sensor nodes can be dragged or toggled.
            tree.ExpandAll();
            return tree;
        }

        private Control ComparisonPowerTree(List<PowerMeter> powerMeters)
        {
            TreeView tree = ComparisonTree(_comparisonPowerTargets);
            foreach (PowerMeter meter in powerMeters)
                AddComparisonNode(tree.Nodes, "P:" + meter.PowerMeterId, meter.PowerMeterName, _comparisonPowerTargets);
            return tree;
        }

        private static void AddComparisonNode(TreeNodeCollection nodes, string key, string name, HashSet<string> targets)
        {
            // The key serves as both node name and Tag; the event handlers read the Tag.
            TreeNode node = nodes.Add(key, name);
            node.Tag = key;
            // Selected targets are drawn in Accent. The colour is set only when the tree is built,
            // so it updates on the next Render.
            node.ForeColor = targets.Contains(key) ? Accent : Primary;
        }

        private TreeView ComparisonTree(HashSet<string> targets)
        {
            TreeView tree = new TreeView { Dock = DockStyle.Fill, BackColor = Surface, ForeColor = Primary, BorderStyle = BorderStyle.FixedSingle, HideSelection = false, ItemHeight = 24 };
            tree.ItemDrag += (_, e) =>
            {
                string key = ((TreeNode)e.Item).Tag as string;
                // The drag carries only the key string, with Copy as the allowed effect. Untagged
                // group nodes start no drag.
                if (key != null) tree.DoDragDrop(key, DragDropEffects.Copy);
            };
            tree.NodeMouseDoubleClick += (_, e) =>
            {
                string key = e.Node.Tag as string;
                if (key == null) return;
                // Toggles membership. Remove returns false when the key is absent, and the key is
                // then added.
                if (!targets.Remove(key)) targets.Add(key);
                // Deferred with BeginInvoke so the content is rebuilt after the double-click
                // handler returns, not from inside the tree's own event.
                BeginInvoke(new MethodInvoker(Render));
            };
            return tree;
        }

        /// <summary>
        /// Sidebar helpers share the 220 px width, so captions, combos and date pickers line up in
        /// one column.
        /// </summary>
        private static Label ComparisonSidebarCaption(string text)
        {
            return new Label { Width = 220, Height = 22, Text = text, ForeColor = Secondary, Margin = new Padding(0, 4, 0, 0) };
        }

        /// <summary>
        /// Drop-down list style lets the user pick only the given items, never free text.
        /// </summary>
        private static ComboBox ComparisonSidebarCombo(params string[] items)
        {
            ComboBox combo = new ComboBox { Width = 220, DropDownStyle = ComboBoxStyle.DropDownList, FlatStyle = FlatStyle.Flat, BackColor = Color.FromArgb(12, 31, 53), ForeColor = Primary, Margin = new Padding(0, 0, 0, 4) };
            combo.Items.AddRange(items);
            return combo;
        }

        private static DateTimePicker ComparisonSidebarDate(DateTime value)
        {
            return new DateTimePicker { Width = 220, Format = DateTimePickerFormat.Short, Value = value, Margin = new Padding(0, 0, 0, 4) };
        }

        private static Label FilterLabel(string text)
        {
            return new Label { AutoSize = true, Text = text, ForeColor = Secondary, Margin = new Padding(10, 9, 2, 0) };
        }

        /// <summary>
        /// Filter bar controls take their width from the caller and use a smaller margin than the
        /// sidebar controls.
        /// </summary>
        private static ComboBox FilterCombo(string[] items, int width)
        {
            ComboBox combo = new ComboBox { Width = width, DropDownStyle = ComboBoxStyle.DropDownList, FlatStyle = FlatStyle.Flat, BackColor = Color.FromArgb(12, 31, 53), ForeColor = Primary, Margin = new Padding(4, 4, 4, 0) };
            combo.Items.AddRange(items);
            return combo;
        }
    }
}
