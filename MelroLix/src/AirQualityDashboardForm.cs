/*
 * Builds the Overview page of the air quality dashboard and swaps it, or another page, into the
 * shared content panel. Render clears the panel, dispatches on the current page and rebuilds its
 * controls while painting and layout are suspended. For the Overview, sensor levels are counted
 * into a weighted score. The header summary ring, the alert list, the room cards, today's trend
 * chart and the status footer are stacked in a five-row table. Failures loading or charting
 * today's records are reported and shown in place of the chart, so the score, alerts and cards
 * still appear. GetCommunicationReason keeps per-driver receive versions and timestamps across
 * calls, so staleness is judged by how long a driver's version has stayed unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Renmevik.Drivers;

namespace MelroLix
{
    public sealed partial class AirQualityDashboardForm : Form
    {
        /// <summary>
        /// Returns a text naming the first driver of the meter's source drivers that either reports
        /// failure or has shown no new receive version for over 30 minutes, or null when all are
        /// current or the meter has no drivers. Drivers are checked in list order, so a failed
        /// driver later in the list is not reported if an earlier one is stale.
        /// </summary>
        private string GetCommunicationReason(AirSnapshot item)
        {
            List<IDriver> drivers =
                Program.SettingsManager.GetSourceDrivers(item.Meter.AirQualityMeterId);
            if (drivers.Count == 0) return null;

            DateTime now = DateTime.Now;
            foreach (IDriver driver in drivers)
            {
                if (driver.Failed)
                    return "통신 오류: " + driver.Name;

                // The receive version is a counter that grows as data arrives. A driver is judged
                // fresh only by seeing this counter grow between calls.
                long version =
                    Program.SettingsManager.GetDriverReceiveVersion(driver.DriverId);
                long previousVersion;
                // A driver seen for the first time, or whose version grew, has its version stored.
                // The receive time is stamped only when the version is above zero, so a driver
                // still at zero never gets a timestamp and is never reported stale.
                if (!_driverVersions.TryGetValue(driver.DriverId, out previousVersion) ||
                    version > previousVersion)
                {
                    _driverVersions[driver.DriverId] = version;
                    // The stamp is the time of this check, not of the actual receipt. On first
                    // sight the 30-minute window therefore starts now. For example, version 5 seen
                    // at 10:00 and still 5 at 10:31 yields the stale text.
                    if (version > 0)
                        _driverReceivedAt[driver.DriverId] = now;
                }

                DateTime lastReceived;
                if (_driverReceivedAt.TryGetValue(driver.DriverId, out lastReceived) &&
                    now - lastReceived > TimeSpan.FromMinutes(30))
                {
                    return "신규 수신 없음: " + driver.Name;
                }
            }

            return null;
        }

        /// <summary>
        /// True when at least one of the nine readings is present. A snapshot whose readings are
        /// all null returns false.
        /// </summary>
        private static bool HasValue(AirSnapshot x)
        {
            return x.Temperature != null
                || x.Humidity != null
                || x.CarbonDioxide != null
                || x.PM10 != null
                || x.CarbonMonoxide != null
                || x.PM25 != null
                || x.PM1 != null
                || x.Formaldehyde != null
                || x.Tvoc != null;
        }

        /// <summary>
        /// Picks one reason in fixed priority: PM2.5, PM10, CO₂, formaldehyde, TVOC, then any
        /// non-normal level as a temperature or humidity deviation. For example, a room over both
        /// the PM2.5 and CO₂ limits reports only PM2.5. Comparisons are strictly greater, so a
        /// value equal to its limit passes.
        /// </summary>
        private static string Reason(AirSnapshot x, int co2, int pm10, int pm25, int tvoc)
        {
            if (x.PM25 != null && x.PM25 > pm25) return "PM2.5 기준 초과";
            if (x.PM10 != null && x.PM10 > pm10) return "PM10 기준 초과";
            if (x.CarbonDioxide != null && x.CarbonDioxide > co2) return "CO₂ 기준 초과";
            // Formaldehyde has no limit parameter. The snapshot's own threshold wins, then the
            // configured standard, and a default standard is used when no settings manager exists.
            ThresholdStandard standard =
                Program.SettingsManager != null
                    ? Program.SettingsManager.Settings.ThresholdStandard
                    : new ThresholdStandard();
            int formaldehydeLimit = x.Threshold?.HchoUpperLimit ??
                standard.HchoUpperLimit;
            if (x.Formaldehyde != null && x.Formaldehyde > formaldehydeLimit)
                return "HCHO 기준 초과";
            if (x.Tvoc != null && x.Tvoc > tvoc) return "TVOC 기준 초과";
            // Reached only when no pollutant limit is exceeded, so any remaining non-normal level
            // is attributed to temperature or humidity.
            if (x.Level != AirLevel.Normal) return "온·습도 기준 이탈";
            return "정상";
        }

        /// <summary>
        /// Rebuilds the content panel for the current page. Pages other than the five named ones
        /// fall through to the settings page.
        /// </summary>
        private void Render()
        {
            // Redraw is switched off only when the handle already exists. Reading Handle earlier
            // would force the window to be created.
            bool redraw = _content.IsHandleCreated;
            // Sending WM_SETREDRAW with 0 stops the panel from painting while its children are
            // torn down and rebuilt, so the half-built page never flickers on screen.
            if (redraw)
                SendMessage(_content.Handle, WmSetRedraw, IntPtr.Zero, IntPtr.Zero);
            _content.SuspendLayout();
            try
            {
                ClearContentControls();
                if (_page == AirDashboardPage.Overview)
                {
                    OverviewV3();
                    // The early returns still run the finally block, so every page gets the same
                    // layout resume and repaint.
                    return;
                }
                if (_page == AirDashboardPage.Zones)
                {
                    Zones();
                    return;
                }
                if (_page == AirDashboardPage.Sensors)
                {
                    Sensors();
                    return;
                }
                if (_page == AirDashboardPage.Comparison)
                {
                    Comparison();
                    return;
                }
                if (_page == AirDashboardPage.History)
                {
                    History();
                    return;
                }
                SettingsPage();
            }
            finally
            {
                // Layout is resumed before the scroll position is restored, so the page's final
                // size is known when scrolling back.
                _content.ResumeLayout(true);
                _content.PerformLayout();
                RestoreScrollPosition(_page);
                // Redraw is re-enabled with 1 only when it was disabled. Invalidate(true) and
                // Update then force the panel and all children to repaint at once, because
                // WM_SETREDRAW alone does not repaint.
                if (redraw)
                    SendMessage(_content.Handle, WmSetRedraw, new IntPtr(1), IntPtr.Zero);
                _content.Invalidate(true);
                _content.Update();
            }
        }

        /// <summary>
        /// Leaves the content panel empty and closes any open chart point popup before the old
        /// controls go away.
        /// </summary>
        private void ClearContentControls()
        {
            CloseChartPointInfo();
            // Dispose previous controls after suspension. Repeated page
            // switching otherwise accumulates hidden GDI+ panels behind
            // the active page.
            Control[] oldControls = _content.Controls.Cast<Control>().ToArray();
            _content.Controls.Clear();
            foreach (Control oldControl in oldControls)
                oldControl.Dispose();
        }

        private void OverviewV3()
        {
            // Each level is counted separately. Any level value other than these four is counted
            // in none of them but still counts in the total.
            int normal = _snapshots.Count(x => x.Level == AirLevel.Normal);
            int caution = _snapshots.Count(x => x.Level == AirLevel.Caution);
            int bad = _snapshots.Count(x => x.Level == AirLevel.Bad);
            int offline = _snapshots.Count(x => x.Level == AirLevel.Offline);
            // Normal sensors count fully, caution sensors 0.6 and bad or offline sensors zero. For
            // example, 10 sensors with 6 normal, 2 caution, 1 bad and 1 offline give 100 × (6 +
            // 1.2) / 10 = 72. No sensors give 0.
            int score = _snapshots.Count == 0 ? 0 :
                Math.Max(0, (int)Math.Round(100.0 * (normal + caution * 0.6) /
                _snapshots.Count));
            TableLayoutPanel root = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                BackColor = Canvas,
                ColumnCount = 1,
                RowCount = 5,
                Margin = new Padding(0),
                Padding = new Padding(0)
            };
            root.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // Rows: 184 px header, 32 px section title, 240 px room cards, the remaining height
            // for the trend chart, and a 34 px status footer.
            root.RowStyles.Add(new RowStyle(SizeType.Absolute, 184));
            root.RowStyles.Add(new RowStyle(SizeType.Absolute, 32));
            root.RowStyles.Add(new RowStyle(SizeType.Absolute, 240));
            root.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            root.RowStyles.Add(new RowStyle(SizeType.Absolute, 34));

            TableLayoutPanel header = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                BackColor = Canvas,
                ColumnCount = 2,
                RowCount = 1,
                Margin = new Padding(0, 0, 0, 10)
            };
            header.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60));
            header.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40));
            // The summary sits in the 60 % column with a 10 px right margin as a gap before the 40
            // % alert column.
            Control summary = CompactOverviewSummary(score, normal, caution,
                bad, offline);
            summary.Margin = new Padding(0, 0, 10, 0);
            header.Controls.Add(summary, 0, 0);
            header.Controls.Add(OverviewAlerts(), 1, 0);

            Panel spaceSection = new Panel
            {
                Dock = DockStyle.Fill,
                BackColor = SensorCanvas,
                Margin = new Padding(0),
                Padding = new Padding(12, 0, 10, 0)
            };
            spaceSection.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Text = "공간별 공기질 현황",
                TextAlign = ContentAlignment.MiddleLeft,
                ForeColor = Primary,
                Font = new Font("맑은 고딕", 11F, FontStyle.Bold)
            });
            Control cards = OverviewCardGrid();

            TableLayoutPanel insight = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                BackColor = InsightCanvas,
                ColumnCount = 1,
                RowCount = 2,
                Padding = new Padding(12, 6, 12, 8),
                Margin = new Padding(0)
            };
            // DrawBorder paints the outline of the insight panel on every repaint.
            insight.Paint += DrawBorder;
            insight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            insight.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
            insight.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            insight.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Text = "전체 센서 오늘 평균 추이",
                TextAlign = ContentAlignment.MiddleLeft,
                ForeColor = Primary,
                Font = new Font("맑은 고딕", 10.5F, FontStyle.Bold)
            }, 0, 0);
            // A failure of the trend data must not blank the rest of the
            // dashboard.
            DateTime start = DateTime.Today;
            // The query covers local midnight up to one millisecond before the next midnight, so
            // only today's records are included.
            DateTime end = start.AddDays(1).AddMilliseconds(-1);
            List<AirQualityRecord> history = new List<AirQualityRecord>();
            // With no building selected, no records are queried and the chart is built from an
            // empty list.
            if (BuildingId != Guid.Empty)
            {
                try
                {
                    history = ZeroEnergy.Core.GetAirQualityRecords(BuildingId,
                        start, end);
                }
                catch (Exception ex)
                {
                    // A failed query is reported and leaves history empty. The chart is still
                    // attempted, and the footer time falls back to the snapshots.
                    Report(ex);
                }
            }
            try
            {
                Chart overviewTrend = OverviewTrendChart(history, start, end);
                overviewTrend.Dock = DockStyle.Fill;
                insight.Controls.Add(overviewTrend, 0, 1);
            }
            catch (Exception ex)
            {
                Report(ex);
                // If building the chart throws, the error label takes the chart's cell, so the
                // layout keeps all five rows.
                insight.Controls.Add(OverviewTrendError(ex), 0, 1);
            }
            // The footer shows the newest time known. With records, that is the latest record
            // time. Without them, it is the latest snapshot time, or null when no snapshot has
            // one.
            DateTime? last = history.Count == 0
                ? _snapshots.Where(x => x.LastRecordTime.HasValue)
                    .Select(x => x.LastRecordTime).OrderByDescending(x => x)
                    .FirstOrDefault()
                : (DateTime?)history.Max(x => x.RecordTime);

            root.Controls.Add(header, 0, 0);
            root.Controls.Add(spaceSection, 0, 1);
            root.Controls.Add(cards, 0, 2);
            root.Controls.Add(insight, 0, 3);
            root.Controls.Add(OverviewStatusFooter(last), 0, 4);
            _content.Controls.Add(root);
        }

        /// <summary>
        /// Builds the centred error text shown in place of the trend chart: a fixed message line
        /// followed by the exception's message.
        /// </summary>
        private static Control OverviewTrendError(Exception exception)
        {
            return new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = CautionColor,
                BackColor = InsightCanvas,
                Font = new Font("맑은 고딕", 9.5F),
                Text = "추이 차트를 표시하지 못했습니다.\r\n" + exception.Message
            };
        }

        /// <summary>
        /// Builds an Overview without the trend area. It has four rows: header, title, cards that
        /// take the remaining height, and a 46 px message naming how many sensors were shown along
        /// with the exception text. It clears the panel itself and does not suspend painting.
        /// </summary>
        private void RenderOverviewWithoutTrend(Exception exception)
        {
            ClearContentControls();
            int normal = _snapshots.Count(x => x.Level == AirLevel.Normal);
            int caution = _snapshots.Count(x => x.Level == AirLevel.Caution);
            int bad = _snapshots.Count(x => x.Level == AirLevel.Bad);
            int offline = _snapshots.Count(x => x.Level == AirLevel.Offline);
            // Uses the same weighting as OverviewV3, so both layouts show the same score for the
            // same snapshots.
            int score = _snapshots.Count == 0 ? 0 : Math.Max(0,
                (int)Math.Round(100.0 * (normal + caution * 0.6) / _snapshots.Count));

            TableLayoutPanel root = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                BackColor = Canvas,
                ColumnCount = 1,
                RowCount = 4,
                Margin = new Padding(0),
                Padding = new Padding(0)
            };
            root.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            root.RowStyles.Add(new RowStyle(SizeType.Absolute, 184));
            root.RowStyles.Add(new RowStyle(SizeType.Absolute, 34));
            root.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            root.RowStyles.Add(new RowStyle(SizeType.Absolute, 46));

            TableLayoutPanel header = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                BackColor = Canvas,
                ColumnCount = 2,
                RowCount = 1,
                Margin = new Padding(0, 0, 0, 10)
            };
            header.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60));
            header.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40));
            header.Controls.Add(CompactOverviewSummary(score, normal, caution, bad, offline), 0, 0);
            header.Controls.Add(OverviewAlerts(), 1, 0);
            root.Controls.Add(header, 0, 0);
            root.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleLeft,
                Padding = new Padding(12, 0, 0, 0),
                BackColor = SensorCanvas,
                ForeColor = Primary,
                Font = new Font("맑은 고딕", 11F, FontStyle.Bold),
                Text = "공간별 공기질 현황"
            }, 0, 1);
            root.Controls.Add(OverviewCardGrid(), 0, 2);
            root.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleLeft,
                Padding = new Padding(12, 0, 0, 0),
                BackColor = Surface,
                ForeColor = CautionColor,
                Text = "센서 " + _snapshots.Count.ToString() +
                    "개는 표시했지만 추이 영역을 구성하지 못했습니다.  " + exception.Message
            }, 0, 3);
            _content.Controls.Add(root);
        }

        /// <summary>
        /// Builds one fixed-height room card with a number badge, the location, a status text and
        /// three readings. Clicking the card opens that sensor's trend.
        /// </summary>
        private Control CompactRoomCard(AirSnapshot snapshot, int width, int number)
        {
            const int height = 112;
            RoundedPanel card = new RoundedPanel
            {
                Size = new Size(width, height),
                Margin = new Padding(0, 0, 8, 8),
                BackColor = Surface,
                Padding = new Padding(10, 7, 10, 7),
                CornerRadius = 4,
                BorderColor = Border
            };
            Label badge = new Label
            {
                Location = new Point(10, 6),
                Size = new Size(24, 25),
                Text = number.ToString(),
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = Accent,
                Font = new Font("Segoe UI", 10F, FontStyle.Bold)
            };
            Label name = new Label
            {
                Location = new Point(38, 6),
                Size = new Size(Math.Max(60, width - 126), 25),
                Text = snapshot.Location,
                AutoEllipsis = true,
                TextAlign = ContentAlignment.MiddleLeft,
                ForeColor = Primary,
                Font = new Font("맑은 고딕", 10F, FontStyle.Bold),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
            };
            // Offline cards show a communication text in the offline colour and blank every
            // reading to "-", so stale values are never shown as current.
            bool unavailable = snapshot.Level == AirLevel.Offline;
            Label state = new Label
            {
                Location = new Point(width - 82, 6),
                Size = new Size(68, 25),
                TextAlign = ContentAlignment.MiddleRight,
                // Never collapse a communication fault into a real
                // good/caution/bad air-quality grade.
                Text = unavailable ? "통신 이상" : LiveAirQualityText(snapshot.Level),
                ForeColor = unavailable ? OfflineColor : ColorFor(snapshot.Level),
                Font = new Font("맑은 고딕", 8.5F, FontStyle.Bold),
                Anchor = AnchorStyles.Top | AnchorStyles.Right
            };
            TableLayoutPanel metrics = new TableLayoutPanel
            {
                Location = new Point(10, 36),
                Size = new Size(width - 20, 66),
                ColumnCount = 3,
                RowCount = 1,
                BackColor = Surface,
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
            };
            // The three reading columns split the width evenly. The last takes 33.334 % so the
            // shares total 100.
            metrics.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.333F));
            metrics.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.333F));
            metrics.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.334F));
            metrics.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            metrics.Controls.Add(
                CompactMetric("온도", unavailable ? (double?)null : snapshot.Temperature, "℃",
                    ValueColor(snapshot, PresentValueType.Temperature)),
                0, 0);
            metrics.Controls.Add(
                CompactMetric("습도", unavailable ? (double?)null : snapshot.Humidity, "%",
                    ValueColor(snapshot, PresentValueType.RelativeHumidity)),
                1, 0);
            metrics.Controls.Add(
                CompactMetric("CO₂", unavailable ? (double?)null : snapshot.CarbonDioxide, "ppm",
                    ValueColor(snapshot, PresentValueType.CarbonDioxide)),
                2, 0);
            card.Controls.Add(metrics);
            card.Controls.Add(state);
            card.Controls.Add(name);
            card.Controls.Add(badge);
            // BindCardClick receives the action that opens this snapshot's trend when the card is
            // clicked.
            BindCardClick(card, () => ShowSensorTrend(snapshot));
            return card;
        }

        /// <summary>
        /// Returns a two-row cell: the title in a 23 px row over the value. A present value is
        /// shown with one decimal and its unit in the given colour. A null value shows "-" in the
        /// offline colour.
        /// </summary>
        private static Control CompactMetric(string title, double? value,
            string unit, Color color)
        {
            // FixedSize means the table never grows past its 1 × 2 cells. The collection
            // initializers call Add(control, column, row) to place the title at row 0 and the
            // value at row 1.
            TableLayoutPanel panel = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                BackColor = Surface,
                Margin = new Padding(1),
                Padding = new Padding(0),
                ColumnCount = 1,
                RowCount = 2,
                GrowStyle = TableLayoutPanelGrowStyle.FixedSize,
                ColumnStyles = { new ColumnStyle(SizeType.Percent, 100) },
                RowStyles =
                {
                    new RowStyle(SizeType.Absolute, 23),
                    new RowStyle(SizeType.Percent, 100)
                },
                Controls =
                {
                    {
                        new Label
                        {
                            Dock = DockStyle.Fill,
                            TextAlign = ContentAlignment.MiddleCenter,
                            Text = title,
                            ForeColor = Secondary,
                            Font = new Font("맑은 고딕", 8F)
                        },
                        0, 0
                    },
                    {
                        new Label
                        {
                            Dock = DockStyle.Fill,
                            TextAlign = ContentAlignment.MiddleCenter,
                            Text = value.HasValue
                                ? value.Value.ToString("N1") + " " + unit
                                : "-",
                            ForeColor = value.HasValue ? color : OfflineColor,
                            Font = new Font("Segoe UI", 9.5F, FontStyle.Bold)
                        },
                        0, 1
                    }
                }
            };
            return panel;
        }

        /// <summary>
        /// Draws the score ring and the summary and count texts. All of them take their colour from
        /// the worst level present.
        /// </summary>
        private Control CompactOverviewSummary(int score, int normal, int caution,
            int bad, int offline)
        {
            Panel panel = new Panel
            {
                Dock = DockStyle.Fill,
                BackColor = Surface,
                Padding = new Padding(18)
            };
            panel.Paint += DrawBorder;
            Panel scorePanel = new Panel { Dock = DockStyle.Left, Width = 150,
                BackColor = Surface };
            // True when the only problems are offline sensors. The ring and text then use the
            // offline colour rather than a caution or bad colour.
            bool communicationOnly = offline > 0 && caution == 0 && bad == 0;
            // Colour priority: any bad sensor, then any caution, then communication-only trouble,
            // then grey for no sensors, otherwise normal.
            Color scoreColor = bad > 0 ? BadColor :
                caution > 0 ? CautionColor :
                communicationOnly ? OfflineColor :
                _snapshots.Count == 0 ? Secondary : NormalColor;
            scorePanel.Paint += (s, e) =>
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                Rectangle ring = new Rectangle(20, 6, 112, 112);
                using (Pen gray = new Pen(Color.FromArgb(29, 53, 82), 12F))
                using (Pen active = new Pen(scoreColor, 12F))
                {
                    gray.StartCap = LineCap.Round;
                    gray.EndCap = LineCap.Round;
                    active.StartCap = LineCap.Round;
                    active.EndCap = LineCap.Round;
                    // Angles run clockwise from the positive x-axis, so -90 starts both arcs at
                    // the top. The grey arc draws the full track.
                    e.Graphics.DrawArc(gray, ring, -90, 360);
                    // The sweep is 3.6 degrees per score point and never less than one point, so a
                    // score of 72 gives 259.2 degrees and a score of 0 still shows 3.6.
                    float visibleArc = Math.Max(1, score) * 3.6F;
                    // With only offline sensors and a score of 0, a longer 14-degree stub is drawn
                    // in the offline colour so the ring is not read as empty.
                    if (communicationOnly && score == 0)
                        visibleArc = 14F;
                    e.Graphics.DrawArc(active, ring, -90, visibleArc);
                }
                using (Font small = new Font("맑은 고딕", 8.5F, FontStyle.Bold))
                using (Font large = new Font("Segoe UI", 23F, FontStyle.Bold))
                {
                    TextRenderer.DrawText(e.Graphics, "종합 공기질", small,
                        new Rectangle(22, 34, 108, 22), Secondary,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    TextRenderer.DrawText(e.Graphics, score.ToString(), large,
                        new Rectangle(22, 53, 108, 42), scoreColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            };
            Panel textPanel = new Panel { Dock = DockStyle.Fill, BackColor = Surface };
            // Message priority matches the colour: no sensors, then bad, caution and offline,
            // otherwise the all-clear text.
            Label summary = new Label
            {
                Dock = DockStyle.Top,
                Height = 70,
                TextAlign = ContentAlignment.BottomLeft,
                Text = _snapshots.Count == 0 ? "표시할 공기질 센서가 없습니다" :
                    bad > 0 ? "공기질 관리가 필요한 공간이 있습니다" :
                    caution > 0 ? "일부 공간의 환기가 필요합니다" :
                    offline > 0 ? "일부 센서의 통신 상태를 확인하세요" : "현재 실내 공기질은 쾌적합니다",
                ForeColor = scoreColor,
                Font = new Font("맑은 고딕", 15F, FontStyle.Bold)
            };
            string countText = _snapshots.Count.ToString() +
                "개 센서  ·  양호 " + normal.ToString() + "  ·  주의 " + caution.ToString() +
                "  ·  나쁨 " + bad.ToString() + "  ·  통신 이상 " + offline.ToString();
            Label count = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.TopLeft,
                Padding = new Padding(0, 14, 0, 0),
                ForeColor = Secondary,
                Text = countText,
                Font = new Font("맑은 고딕", 10F)
            };
            // The fill control is added before the top-docked summary. Docking lays out the
            // last-added control first, so the summary takes the top 70 px and the count fills the
            // rest.
            textPanel.Controls.Add(count);
            textPanel.Controls.Add(summary);
            // The same rule puts the 150 px score ring on the left, with the text panel filling
            // what remains.
            panel.Controls.Add(textPanel);
            panel.Controls.Add(scorePanel);
            return panel;
        }

        /// <summary>
        /// Lists at most five sensors that are not normal in five equal rows, or shows a single
        /// spanning message when none need attention.
        /// </summary>
        private Control OverviewAlerts()
        {
            Panel panel = new Panel
            {
                Dock = DockStyle.Fill,
                BackColor = Surface,
                Padding = new Padding(12, 36, 12, 8)
            };
            panel.Paint += DrawBorder;
            Label heading = SectionTitle("알림 목록");
            heading.Location = new Point(14, 7);
            heading.Width = 220;
            TableLayoutPanel rows = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 1,
                RowCount = 5,
                BackColor = Surface,
                Margin = new Padding(0),
                Padding = new Padding(0)
            };
            rows.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            for (int i = 0; i < 5; i++)
                rows.RowStyles.Add(new RowStyle(SizeType.Percent, 20));
            // Bad sensors come first, then caution, then offline, and within each group sensors
            // are ordered by location. Only the first five are kept, so further alerts are not
            // listed.
            List<AirSnapshot> listed = _snapshots.Where(x => x.Level != AirLevel.Normal)
                .OrderByDescending(x => x.Level == AirLevel.Bad)
                .ThenByDescending(x => x.Level == AirLevel.Caution)
                .ThenByDescending(x => x.Level == AirLevel.Offline)
                .ThenBy(x => x.Location).Take(5).ToList();
            for (int i = 0; i < listed.Count; i++)
                rows.Controls.Add(OverviewAlertRow(listed[i], i), 0, i);
            if (listed.Count == 0)
            {
                Label ok = new Label
                {
                    Dock = DockStyle.Fill,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Text = "현재 확인이 필요한 알림이 없습니다.",
                    ForeColor = NormalColor,
                    Font = new Font("맑은 고딕", 9.5F, FontStyle.Bold)
                };
                // The message spans all five rows so it sits centred in the whole list area.
                rows.SetRowSpan(ok, 5);
                rows.Controls.Add(ok, 0, 0);
            }
            panel.Controls.Add(rows);
            panel.Controls.Add(heading);
            return panel;
        }
    }
}
