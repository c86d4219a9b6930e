/*
 * Builds the live air-quality views of the dashboard form out of the shared snapshot list
 * `_snapshots`. `Zones` fills `_content` with a filter toolbar, a ranked sensor table and a
 * legend. A filter button stores its choice in `_liveStateFilter` and calls `Render()`, which
 * rebuilds the page. `ZoneLevel`, `ZoneCard` and `ZoneValueBlock` turn one group of sensors into a
 * card of averaged readings. The scroll helpers keep a per-page offset in `_scrollPositions` and
 * find the page's scroll container by name inside `_content`, so a restore only works once that
 * page's controls exist there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Renmevik.Drivers.SqlServer;

namespace MelroLix
{
    public sealed partial class AirQualityDashboardForm : Form
    {
        /// <summary>
        /// Tears down the chart point popup, its timer and the marker line; each field is nulled
        /// once released, so calling this twice or with nothing open does nothing.
        /// </summary>
        private void CloseChartPointInfo()
        {
            // The timer is stopped before it is disposed so no further Tick events are raised
            // while the popup is being released.
            if (_chartInfoTimer != null)
            {
                _chartInfoTimer.Stop();
                _chartInfoTimer.Dispose();
                _chartInfoTimer = null;
            }

            if (_chartInfoPopup != null)
            {
                _chartInfoPopup.Dispose();
                _chartInfoPopup = null;
            }

            // The marker line is only removed from a chart that still exists; the reference is
            // cleared below in either case.
            if (_chartInfoChart != null && !_chartInfoChart.IsDisposed)
            {
                System.Windows.Forms.DataVisualization.Charting.Annotation line =
                    _chartInfoChart.Annotations.FirstOrDefault(x => x.Name == "SelectedPointLine");

                if (line != null)
                    _chartInfoChart.Annotations.Remove(line);
            }

            _chartInfoChart = null;
        }

        /// <summary>
        /// Builds the live sensor table page: a 58 px toolbar row, a grid that takes the remaining
        /// height and a 34 px legend row, all added to `_content`.
        /// </summary>
        private void Zones()
        {
            // These totals are counted over all snapshots before filtering, so the toolbar always
            // reports the whole site whatever filter is active.
            int normal = _snapshots.Count(x => x.Level == AirLevel.Normal);
            int caution = _snapshots.Count(x => x.Level == AirLevel.Caution);
            int bad = _snapshots.Count(x => x.Level == AirLevel.Bad);
            int offline = _snapshots.Count(x => x.Level == AirLevel.Offline);

            var root = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                BackColor = Canvas,
                ColumnCount = 1,
                RowCount = 3,
                Margin = new Padding(0),
                Padding = new Padding(0)
            };
            root.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            root.RowStyles.Add(new RowStyle(SizeType.Absolute, 58));
            root.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            root.RowStyles.Add(new RowStyle(SizeType.Absolute, 34));

            var detailToolbar = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                RowCount = 1,
                BackColor = Surface,
                Padding = new Padding(12, 8, 12, 6),
                Margin = new Padding(0, 0, 0, 8)
            };
            detailToolbar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65));
            detailToolbar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35));

            var filterPanel = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                WrapContents = false,
                BackColor = Surface,
                Padding = new Padding(0),
                Margin = new Padding(0)
            };
            // Each option button is highlighted when its text equals `_liveStateFilter`; the text
            // itself is the filter key compared against further down.
            foreach (string option in new[] { "전체", "양호", "주의", "나쁨", "통신 이상" })
            {
                // The handler captures this per-option local, so each button sets its own filter
                // value before triggering a full re-render.
                string selectedFilter = option;
                bool selected = _liveStateFilter == selectedFilter;
                var button = new Button
                {
                    Width = selectedFilter == "통신 이상" ? 92 : 70,
                    Height = 34,
                    Text = selectedFilter,
                    FlatStyle = FlatStyle.Flat,
                    BackColor = selected ? Accent : Surface,
                    ForeColor = selected ? Color.White : Secondary,
                    Font = new Font("맑은 고딕", 9, selected ? FontStyle.Bold : FontStyle.Regular),
                    Margin = new Padding(2, 0, 2, 0),
                    Cursor = Cursors.Hand
                };
                button.FlatAppearance.BorderColor = selected ? Accent : Border;
                button.Click += delegate { _liveStateFilter = selectedFilter; Render(); };
                filterPanel.Controls.Add(button);
            }

            detailToolbar.Controls.Add(filterPanel, 0, 0);
            detailToolbar.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                ForeColor = Secondary,
                TextAlign = ContentAlignment.MiddleRight,
                Text = "자동 새로고침  " + _refreshSeconds + "초   ●   전체 " + _snapshots.Count + "  ·  양호 " + normal + "  ·  주의 " + caution + "  ·  나쁨 " + bad + "  ·  통신 이상 " + offline,
                Margin = new Padding(0)
            }, 1, 0);

            // With no matching filter value, "전체" or any unknown text, the full list is used as is
            // rather than a filtered copy.
            var visibleSnapshots = _snapshots;

            if (_liveStateFilter == "양호")
                visibleSnapshots = visibleSnapshots.Where(x => x.Level == AirLevel.Normal).ToList();
            else if (_liveStateFilter == "주의")
                visibleSnapshots = visibleSnapshots.Where(x => x.Level == AirLevel.Caution).ToList();
            else if (_liveStateFilter == "나쁨")
                visibleSnapshots = visibleSnapshots.Where(x => x.Level == AirLevel.Bad).ToList();
            else if (_liveStateFilter == "통신 이상")
                visibleSnapshots = visibleSnapshots.Where(x => x.Level == AirLevel.Offline).ToList();

            var grid = Grid();
            // Cell indexes used below depend on this column order: 2 is air-quality state, 3 is
            // link state, and 4 to 9 are temperature through TVOC.
            AddColumns(
                grid,
                "No",
                "공간명",
                "공기질 상태",
                "통신 상태",
                "온도\n(℃)",
                "습도\n(%)",
                "CO₂\n(ppm)",
                "PM10\n(㎍/㎥)",
                "PM2.5\n(㎍/㎥)",
                "TVOC\n(㎍/㎥)",
                "최근 수신");

            int sequentialNumber = 1;
            Font stateFont = new Font("맑은 고딕", 9, FontStyle.Bold);
            grid.Disposed += (sender, e) => stateFont.Dispose();

            // Ordering by descending booleans puts true first: offline sensors, then bad, then
            // caution, then the rest, each group alphabetical by location. For example Normal "A",
            // Bad "B" and Offline "C" list as C, B, A.
            foreach (AirSnapshot s in visibleSnapshots
                .OrderByDescending(x => x.Level == AirLevel.Offline)
                .ThenByDescending(x => x.Level == AirLevel.Bad)
                .ThenByDescending(x => x.Level == AirLevel.Caution)
                .ThenBy(x => x.Location))
            {
                // An offline row shows "-" for state and every reading and gets no per-value
                // colouring; the last-received time is still shown when one exists.
                bool offlineRow = s.Level == AirLevel.Offline;

                // The row number follows the sorted, filtered order and restarts at 1 on every
                // render.
                int i = grid.Rows.Add(
                    sequentialNumber++,
                    s.Location,
                    offlineRow ? "-" : LiveAirQualityText(s.Level),
                    offlineRow ? "통신 이상" : "정상",
                    offlineRow ? "-" : NumberText(s.Temperature),
                    offlineRow ? "-" : NumberText(s.Humidity),
                    offlineRow ? "-" : NumberText(s.CarbonDioxide),
                    offlineRow ? "-" : NumberText(s.PM10),
                    offlineRow ? "-" : NumberText(s.PM25),
                    offlineRow ? "-" : NumberText(s.Tvoc),
                    s.LastRecordTime.HasValue ? ElapsedText(s.LastRecordTime) : "-");

                DataGridViewRow row = grid.Rows[i];
                row.Cells[2].Style.ForeColor = offlineRow ? Secondary : ColorFor(s.Level);
                row.Cells[3].Style.ForeColor = offlineRow ? OfflineColor : NormalColor;
                row.Cells[2].Style.Font = stateFont;
                row.Cells[3].Style.Font = stateFont;

                // Value colours are applied only to live rows, since offline rows hold "-" instead
                // of numbers.
                if (!offlineRow)
                {
                    row.Cells[4].Style.ForeColor = ValueColor(s, PresentValueType.Temperature);
                    row.Cells[5].Style.ForeColor = ValueColor(s, PresentValueType.RelativeHumidity);
                    row.Cells[6].Style.ForeColor = ValueColor(s, PresentValueType.CarbonDioxide);
                    row.Cells[7].Style.ForeColor = ValueColor(s, PresentValueType.ParticulateMatterTen);
                    row.Cells[8].Style.ForeColor = ValueColor(s, PresentValueType.ParticulateMatterTwoPointFive);
                    row.Cells[9].Style.ForeColor = ValueColor(s, PresentValueType.TotalVolatileOrganicCompounds);
                }
            }

            var legend = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                WrapContents = false,
                BackColor = Surface,
                Padding = new Padding(12, 6, 0, 0),
                Margin = new Padding(0)
            };
            legend.Controls.Add(new Label { AutoSize = true, Text = "공기질 상태", ForeColor = Secondary, Margin = new Padding(0, 2, 12, 0) });
            legend.Controls.Add(LegendLabel("양호", NormalColor));
            legend.Controls.Add(LegendLabel("주의", CautionColor));
            legend.Controls.Add(LegendLabel("나쁨", BadColor));
            legend.Controls.Add(new Label { AutoSize = true, Text = "통신 상태", ForeColor = Secondary, Margin = new Padding(18, 2, 12, 0) });
            legend.Controls.Add(LegendLabel("정상", NormalColor));
            legend.Controls.Add(LegendLabel("통신 이상", OfflineColor));

            root.Controls.Add(detailToolbar, 0, 0);
            root.Controls.Add(grid, 0, 1);
            root.Controls.Add(legend, 0, 2);

            _content.Controls.Add(root);
        }

        /// <summary>
        /// Offline and any other level fall through to "-", which matches what offline table rows
        /// show.
        /// </summary>
        private static string LiveAirQualityText(AirLevel level)
        {
            if (level == AirLevel.Normal) return "양호";
            if (level == AirLevel.Caution) return "주의";
            if (level == AirLevel.Bad) return "나쁨";
            return "-";
        }
        /// <summary>
        /// Stores the current offset of the page's scroll container; pages without one are skipped.
        /// </summary>
        private void SaveScrollPosition(AirDashboardPage page)
        {
            ScrollableControl scrollControl = FindPageScrollControl(page);

            if (scrollControl == null)
                return;

            Point position = scrollControl.AutoScrollPosition;
            // AutoScrollPosition reads back as negative coordinates but must be set with positive
            // ones, so the absolute values are stored to allow direct restoring.
            _scrollPositions[page] = new Point(Math.Abs(position.X), Math.Abs(position.Y));
        }

        /// <summary>
        /// Does nothing unless an offset was saved for this page and its scroll container is
        /// already present in `_content`.
        /// </summary>
        private void RestoreScrollPosition(AirDashboardPage page)
        {
            Point point;

            if (!_scrollPositions.TryGetValue(page, out point))
                return;

            ScrollableControl scrollControl = FindPageScrollControl(page);

            if (scrollControl == null)
                return;

            scrollControl.AutoScrollPosition = point;
        }

        /// <summary>
        /// Only the Overview and Zones pages map to a container name; every other page returns
        /// null.
        /// </summary>
        private ScrollableControl FindPageScrollControl(AirDashboardPage page)
        {
            string controlName = null;

            switch (page)
            {
                case AirDashboardPage.Overview:
                    controlName = "OverviewSensorCards";
                    break;

                case AirDashboardPage.Zones:
                    controlName = "ZoneSensorCards";
                    break;
            }

            if (controlName == null)
                return null;

            // The search is recursive through `_content`, and the first match is used; a match
            // that is not a ScrollableControl also yields null.
            Control[] controls = _content.Controls.Find(controlName, true);

            if (controls.Length == 0)
                return null;

            return controls[0] as ScrollableControl;
        }
        /// <summary>
        /// Builds an inline status tally: a coloured dot followed by the name and count, spaced 24
        /// px from the next tally.
        /// </summary>
        private static Control ZoneStatusCount(string name, int count, Color color)
        {
            return new FlowLayoutPanel
            {
                AutoSize = true,
                WrapContents = false,
                BackColor = Surface,
                Margin = new Padding(0, 0, 24, 0),
                Controls =
                {
                    new Label { AutoSize=true, Text="●", ForeColor=color, Font=new Font("맑은 고딕",13,FontStyle.Bold), Margin=new Padding(0,1,5,0) },
                    new Label { AutoSize=true, Text=name+"  "+count, ForeColor=Primary, Font=new Font("맑은 고딕",11,FontStyle.Bold), Margin=new Padding(0,4,0,0) }
                }
            };
        }

        /// <summary>
        /// Rates a zone by its worst sensor: any Bad makes it Bad, then any Caution makes it
        /// Caution. It is Offline only if every sensor is offline, so {Offline, Normal} rates
        /// Normal while {Offline, Caution} rates Caution.
        /// </summary>
        private static AirLevel ZoneLevel(IEnumerable<AirSnapshot> group)
        {
            // The group is materialized once because it is enumerated up to three times below.
            List<AirSnapshot> items = group.ToList();
            if (items.Any(x => x.Level == AirLevel.Bad)) return AirLevel.Bad;
            if (items.Any(x => x.Level == AirLevel.Caution)) return AirLevel.Caution;
            // The Count check is needed because All returns true on an empty list; without it an
            // empty group would rate Offline instead of Normal.
            if (items.Count > 0 && items.All(x => x.Level == AirLevel.Offline)) return AirLevel.Offline;
            return AirLevel.Normal;
        }

        /// <summary>
        /// Builds one fixed-height 390 px zone card with a 3×3 grid of nine readings averaged over
        /// the zone's sensors.
        /// </summary>
        private Control ZoneCard(IGrouping<string, AirSnapshot> group, int width)
        {
            AirLevel level = ZoneLevel(group);
            bool offlineZone = level == AirLevel.Offline;
            // Takes the latest record time among sensors that have one, and stays null when none
            // do, which shows as "-".
            DateTime? recent = group.Where(x => x.LastRecordTime.HasValue).Select(x => x.LastRecordTime).OrderByDescending(x => x).FirstOrDefault();

            var card = new RoundedPanel
            {
                Size = new Size(width, 390),
                Margin = new Padding(0, 0, 16, 16),
                Padding = new Padding(18, 12, 18, 12),
                BackColor = Surface,
                CornerRadius = 7,
                BorderColor = Border
            };

            // Draws a 4 px bar in the zone's level colour across the top edge, inset 8 px on each
            // side.
            card.Paint += delegate(object sender, PaintEventArgs e)
            {
                using (Pen pen = new Pen(ColorFor(level), 4f))
                    e.Graphics.DrawLine(pen, 8, 1, card.Width - 9, 1);
            };

            var title = new Label
            {
                Dock = DockStyle.Top,
                Height = 38,
                Text = group.Key,
                ForeColor = Primary,
                Font = new Font("맑은 고딕", 14, FontStyle.Bold)
            };

            var badge = new Label
            {
                Dock = DockStyle.Top,
                Height = 31,
                ForeColor = ColorFor(level),
                Font = new Font("맑은 고딕", 10, FontStyle.Bold),
                Text = "● " + LevelText(level) + "     센서 " + group.Count() + "개"
            };

            var grid = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 3,
                RowCount = 3,
                BackColor = Surface
            };

            for (int i = 0; i < 3; i++)
            {
                grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.333f));
                grid.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333f));
            }

            // In an offline zone every value is passed as null so each block shows "-"; otherwise
            // each reading is averaged across all the zone's sensors.
            grid.Controls.Add(ZoneValueBlock("온도", offlineZone ? (double?)null : Average(group.Select(x => x.Temperature)), "℃", ZoneMetricColor(group, PresentValueType.Temperature), ZoneThresholdText(group, PresentValueType.Temperature)), 0, 0);
            grid.Controls.Add(ZoneValueBlock("습도", offlineZone ? (double?)null : Average(group.Select(x => x.Humidity)), "%", ZoneMetricColor(group, PresentValueType.RelativeHumidity), ZoneThresholdText(group, PresentValueType.RelativeHumidity)), 1, 0);
            grid.Controls.Add(ZoneValueBlock("CO₂", offlineZone ? (double?)null : Average(group.Select(x => x.CarbonDioxide)), "ppm", ZoneMetricColor(group, PresentValueType.CarbonDioxide), ZoneThresholdText(group, PresentValueType.CarbonDioxide)), 2, 0);
            // CO here and PM1.0 below always use the Primary colour instead of a per-zone metric
            // colour; only their threshold text is looked up.
            grid.Controls.Add(ZoneValueBlock("CO", offlineZone ? (double?)null : Average(group.Select(x => x.CarbonMonoxide)), "ppm", Primary, ZoneThresholdText(group, PresentValueType.CarbonMonoxide)), 0, 1);
            grid.Controls.Add(ZoneValueBlock("PM10", offlineZone ? (double?)null : Average(group.Select(x => x.PM10)), "㎍/㎥", ZoneMetricColor(group, PresentValueType.ParticulateMatterTen), ZoneThresholdText(group, PresentValueType.ParticulateMatterTen)), 1, 1);
            grid.Controls.Add(ZoneValueBlock("PM2.5", offlineZone ? (double?)null : Average(group.Select(x => x.PM25)), "㎍/㎥", ZoneMetricColor(group, PresentValueType.ParticulateMatterTwoPointFive), ZoneThresholdText(group, PresentValueType.ParticulateMatterTwoPointFive)), 2, 1);
            grid.Controls.Add(ZoneValueBlock("PM1.0", offlineZone ? (double?)null : Average(group.Select(x => x.PM1)), "㎍/㎥", Primary, ZoneThresholdText(group, PresentValueType.ParticulateMatterOne)), 0, 2);
            grid.Controls.Add(ZoneValueBlock("HCHO", offlineZone ? (double?)null : Average(group.Select(x => x.Formaldehyde)), "㎍/㎥", ZoneMetricColor(group, PresentValueType.Formaldehyde), ZoneThresholdText(group, PresentValueType.Formaldehyde)), 1, 2);
            grid.Controls.Add(ZoneValueBlock("TVOC", offlineZone ? (double?)null : Average(group.Select(x => x.Tvoc)), "㎍/㎥", ZoneMetricColor(group, PresentValueType.TotalVolatileOrganicCompounds), ZoneThresholdText(group, PresentValueType.TotalVolatileOrganicCompounds)), 2, 2);

            var updated = new Label
            {
                Dock = DockStyle.Bottom,
                Height = 24,
                ForeColor = Secondary,
                TextAlign = ContentAlignment.BottomRight,
                Text = "최근 저장  " + (recent.HasValue ? recent.Value.ToString("MM-dd HH:mm") : "-")
            };

            // Docking follows the reverse of the order controls are added, so the title added last
            // takes the top, the badge goes under it, the update label takes the bottom and the
            // grid fills what is left.
            card.Controls.Add(grid);
            card.Controls.Add(updated);
            card.Controls.Add(badge);
            card.Controls.Add(title);
            return card;
        }

        /// <summary>
        /// Renders one reading cell. A null value shows "-" in the offline colour; otherwise it
        /// shows one decimal and the unit, so 412.36 with "ppm" reads "412.4 ppm".
        /// </summary>
        private static Control ZoneValueBlock(string name, double? value, string unit, Color valueColor, string thresholdText)
        {
            var block = new Panel
            {
                Dock = DockStyle.Fill,
                Margin = new Padding(2),
                Padding = new Padding(10, 6, 8, 4),
                BackColor = Color.FromArgb(12, 31, 53)
            };

            var nameLabel = new Label
            {
                Dock = DockStyle.Top,
                Height = 20,
                Text = name,
                ForeColor = Secondary,
                Font = new Font("맑은 고딕", 9)
            };

            // N1 also inserts the culture's group separator, so a reading of 1234.5 appears as
            // "1,234.5".
            var valueLabel = new Label
            {
                Dock = DockStyle.Fill,
                Text = value.HasValue ? string.Format("{0:N1} {1}", value.Value, unit) : "-",
                ForeColor = value.HasValue ? valueColor : OfflineColor,
                Font = new Font("맑은 고딕", 12, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleLeft
            };

            // Long threshold text is cut with an ellipsis rather than wrapped, keeping the block
            // height fixed.
            var threshold = new Label
            {
                Dock = DockStyle.Bottom,
                Height = 22,
                Text = "기준  " + thresholdText,
                ForeColor = Color.FromArgb(105, 119, 133),
                Font = new Font("맑은 고딕", 8),
                TextAlign = ContentAlignment.MiddleLeft,
                AutoEllipsis = true
            };

            // As in the card, the name label is added last so it docks at the top first, the
            // threshold takes the bottom and the amount fills the middle.
            block.Controls.Add(valueLabel);
            block.Controls.Add(threshold);
            block.Controls.Add(nameLabel);
            return block;
        }
    }
}
