/*
 * Builds the building's air-quality alarm history view and exports it to CSV. History loads recent
 * records for the building's enabled meters and turns every pollutant reading above its limit into
 * a grid row through AddHistory and AddHistoryRow. It then drops rows that fail the location,
 * sensor and state filters, computes summary counts and cuts the grid down to one ten-row page.
 * The filter, paging and search controls write back into the _history* fields before calling
 * Render, and History reads those same fields. The export button hands ExportHistoryCsv every
 * filtered row, not just the visible page.
 */
using Renmevik.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MelroLix
{
    public sealed partial class AirQualityDashboardForm : Form
    {
        /// <summary>
        /// Every part of the view is created from scratch on each call and added to _content, so
        /// the state that carries between calls lives only in the _history* fields and _snapshots.
        /// </summary>
        private void History()
        {
            var grid = Grid(); AddColumns(grid, new[] { "발생 시각", "위치", "센서명", "측정 항목", "측정값", "기준", "판정", "통신 사유" });
            int abnormal, affected; string latest;
            try
            {
                // With an empty BuildingId nothing is queried, so the grid stays empty, every
                // count is zero, the latest time is "-" and there is a single page.
                if (BuildingId != Guid.Empty)
                {
                    // Only records whose meter appears in _snapshots become rows, because each row
                    // needs that snapshot's location, name and thresholds. ToDictionary throws on
                    // a duplicate meter id, and the catch below reports that.
                    var byId = _snapshots.ToDictionary(x => x.Meter.AirQualityMeterId);
                    List<AirQualityRecord> records;
                    // The time range is inclusive at both ends and the query is read-only. Newest
                    // records come first, so row 0 later gives the latest occurrence.
                    using (var db = new BemsEntities(Helper.ConnectionString))
                        records = db.AirQualityRecord.AsNoTracking()
                            .Where(x => x.RecordTime >= _historyFrom && x.RecordTime <= _historyTo && x.AirQualityMeter.BuildingId == BuildingId && x.AirQualityMeter.Enabled)
                            .OrderByDescending(x => x.RecordTime).Take(5000).ToList();
                    // A record can add up to four rows and the cap is checked only after each
                    // record, so the grid can end with up to 503 rows. The location, sensor and
                    // state filters run afterwards, on this capped set.
                    foreach (var r in records)
                        if (byId.TryGetValue(r.AirQualityMeterId, out var x)) { AddHistory(grid, r, x); if (grid.Rows.Count >= 500) break; }
                }
            }
            catch (Exception ex) { Report(ex); }

            // The loop walks backwards because RemoveAt shifts every later row down by one, which
            // would skip rows in a forward loop.
            for (var row = grid.Rows.Count - 1; row >= 0; row--)
            {
                var cells = grid.Rows[row];
                var state = Convert.ToString(cells.Cells[6].Value);
                var location = Convert.ToString(cells.Cells[1].Value);
                var sensor = Convert.ToString(cells.Cells[2].Value);
                // The first combo entry is the "all" sentinel, and a filter holding it lets every
                // row through. State matching compares cell text, so it works only while LevelText
                // produces the same strings as the state combo entries.
                var stateAllowed = _historyStateFilter == "전체" || state == _historyStateFilter;
                var locationAllowed = _historyLocationFilter == "전체" || location == _historyLocationFilter;
                var sensorAllowed = _historySensorFilter == "전체" || sensor == _historySensorFilter;
                if (!stateAllowed || !locationAllowed || !sensorAllowed) grid.Rows.RemoveAt(row);
            }

            // The total, the export rows and the summary counts are all taken here, after
            // filtering and before paging, so they cover every page.
            abnormal = grid.Rows.Count;
            var exportRows = grid.Rows.Cast<DataGridViewRow>()
                .Select(row => row.Cells.Cast<DataGridViewCell>().Select(cell => Convert.ToString(cell.Value)).ToArray())
                .ToList();
            var cautionCount = grid.Rows.Cast<DataGridViewRow>()
                .Count(x => Convert.ToString(x.Cells[6].Value) == LevelText(AirLevel.Caution));
            var badCount = grid.Rows.Cast<DataGridViewRow>()
                .Count(x => Convert.ToString(x.Cells[6].Value) == LevelText(AirLevel.Bad));
            affected = grid.Rows.Cast<DataGridViewRow>()
                .Select(x => Convert.ToString(x.Cells[1].Value))
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .Distinct()
                .Count();
            // Because rows are newest-first, row 0 holds the most recent alarm time.
            latest = grid.Rows.Count > 0 ? Convert.ToString(grid.Rows[0].Cells[0].Value) : "-";
            // Pages hold ten rows. For example, 23 rows give ceil(2.3) = 3 pages. A stored page of
            // 5 is clamped to 3, giving start 20 and stop 30, so rows 20–22 remain. Zero rows
            // still produce one page.
            var pageCount = Math.Max(1, (int)Math.Ceiling(abnormal / 10.0));
            _historyPage = Math.Max(1, Math.Min(_historyPage, pageCount));
            var start = (_historyPage - 1) * 10;
            var stop = start + 10;
            for (var removeRow = grid.Rows.Count - 1; removeRow >= 0; removeRow--)
                if (removeRow < start || removeRow >= stop) grid.Rows.RemoveAt(removeRow);

            var filter = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                WrapContents = false,
                AutoScroll = true,
                BackColor = Surface,
                Padding = new Padding(12, 10, 10, 8),
                Margin = new Padding(0, 0, 0, 8)
            };
            filter.Controls.Add(FilterLabel("기간"));
            var fromPicker = new DateTimePicker { Width = 145, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Value = _historyFrom, Margin = new Padding(4, 2, 4, 0) };
            var toPicker = new DateTimePicker { Width = 145, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Value = _historyTo, Margin = new Padding(4, 2, 12, 0) };
            // Location and sensor choices come from the current snapshots, with blanks removed,
            // duplicates merged and names sorted. A stored filter that is no longer among them
            // falls back to the "all" entry.
            var locationsCombo = FilterCombo(new[] { "전체" }.Concat(_snapshots.Select(x => x.Location).Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().OrderBy(x => x)).ToArray(), 120);
            locationsCombo.SelectedItem = locationsCombo.Items.Contains(_historyLocationFilter) ? _historyLocationFilter : "전체";
            var sensorsCombo = FilterCombo(new[] { "전체" }.Concat(_snapshots.Select(x => x.Meter.AirQualityMeterName).Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().OrderBy(x => x)).ToArray(), 120);
            sensorsCombo.SelectedItem = sensorsCombo.Items.Contains(_historySensorFilter) ? _historySensorFilter : "전체";
            var statesCombo = FilterCombo(new[] { "전체", "주의", "나쁨" }, 88);
            statesCombo.SelectedItem = _historyStateFilter;
            var search = new Button
            {
                Width = 72,
                Height = 34,
                Text = "조회",
                FlatStyle = FlatStyle.Flat,
                BackColor = Accent,
                ForeColor = Color.White,
                Margin = new Padding(8, 0, 0, 0),
                Cursor = Cursors.Hand
            };
            search.FlatAppearance.BorderSize = 0;
            // The filter choices are committed only on click. The page goes back to 1 because the
            // old page number may not exist in the new result.
            search.Click += (_, __) =>
            {
                _historyFrom = fromPicker.Value;
                _historyTo = toPicker.Value;
                _historyLocationFilter = Convert.ToString(locationsCombo.SelectedItem);
                _historySensorFilter = Convert.ToString(sensorsCombo.SelectedItem);
                _historyStateFilter = Convert.ToString(statesCombo.SelectedItem);
                _historyPage = 1;
                Render();
            };
            filter.Controls.Add(fromPicker);
            filter.Controls.Add(new Label
            {
                AutoSize = true,
                Text = "~",
                ForeColor = Secondary,
                Margin = new Padding(2, 9, 2, 0)
            });
            filter.Controls.Add(toPicker);
            filter.Controls.Add(FilterLabel("위치"));
            filter.Controls.Add(locationsCombo);
            filter.Controls.Add(FilterLabel("센서"));
            filter.Controls.Add(sensorsCombo);
            filter.Controls.Add(FilterLabel("상태"));
            filter.Controls.Add(statesCombo);
            filter.Controls.Add(search);

            var titleBar = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                RowCount = 1,
                BackColor = Surface,
                Padding = new Padding(12, 4, 10, 4),
                Margin = new Padding(0)
            };
            titleBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            titleBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            // The count in the title is the filtered total across all pages, not the number of
            // rows on this page.
            titleBar.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Text = "이상 이력 목록  (" + abnormal.ToString() + "건)",
                TextAlign = ContentAlignment.MiddleLeft,
                ForeColor = Primary,
                Font = new Font("맑은 고딕", 10F, FontStyle.Bold)
            }, 0, 0);
            var export = new Button
            {
                Dock = DockStyle.Fill,
                Text = "CSV 내보내기",
                FlatStyle = FlatStyle.Flat,
                BackColor = Surface,
                ForeColor = Primary,
                Cursor = Cursors.Hand,
                Margin = new Padding(0, 0, 0, 2)
            };
            export.FlatAppearance.BorderColor = Border;
            // exportRows was captured before paging, so the file holds every filtered row even
            // though the grid shows only one page.
            export.Click += (_, __) => ExportHistoryCsv(grid, exportRows);
            titleBar.Controls.Add(export, 1, 0);

            var panel = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                BackColor = Canvas,
                ColumnCount = 1,
                RowCount = 4,
                Margin = new Padding(0),
                Padding = new Padding(0)
            };
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // The four rows are, in order, the filter bar, the title bar, the grid (which takes
            // all the remaining height) and the summary bar.
            panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 62));
            panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 42));
            panel.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 40));

            var summaryBar = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 3,
                RowCount = 1,
                BackColor = Surface,
                Padding = new Padding(12, 4, 12, 4),
                Margin = new Padding(0)
            };
            summaryBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45));
            summaryBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
            summaryBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30));

            var legend = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, BackColor = Surface };
            legend.Controls.Add(LegendLabel("주의 " + cautionCount.ToString(), CautionColor));
            legend.Controls.Add(LegendLabel("나쁨 " + badCount.ToString(), BadColor));

            var pageBar = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, BackColor = Surface };
            var previous = SmallPageButton("‹", _historyPage > 1);
            var next = SmallPageButton("›", _historyPage < pageCount);
            // pageCount is the value from this build. The click handlers check the bounds again,
            // even though the buttons start out disabled at the edges.
            previous.Click += (_, __) => { if (_historyPage > 1) { _historyPage--; Render(); } };
            next.Click += (_, __) => { if (_historyPage < pageCount) { _historyPage++; Render(); } };
            pageBar.Controls.Add(previous);
            pageBar.Controls.Add(new Label
            {
                AutoSize = false,
                Size = new Size(92, 28),
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = Primary,
                Text = _historyPage.ToString() + " / " + pageCount.ToString()
            });
            pageBar.Controls.Add(next);

            summaryBar.Controls.Add(legend, 0, 0);
            summaryBar.Controls.Add(pageBar, 1, 0);
            summaryBar.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleRight,
                Text = "영향 구역 " + affected.ToString() + "개  ·  최근 발생 " + latest,
                ForeColor = Secondary
            }, 2, 0);

            panel.Controls.Add(filter, 0, 0);
            panel.Controls.Add(titleBar, 0, 1);
            panel.Controls.Add(grid, 0, 2);
            panel.Controls.Add(summaryBar, 0, 3);
            _content.Controls.Add(panel);
        }

        /// <summary>
        /// Shows the title and value on two centred lines, with DrawBorder painting the frame.
        /// </summary>
        private static Control HistoryKpi(string title, string value, Color color)
        {
            var label = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = color,
                Margin = new Padding(2),
                Font = new Font("맑은 고딕", 10F, FontStyle.Bold),
                Text = title + "\r\n" + value
            };
            label.Paint += DrawBorder;
            return label;
        }

        /// <summary>
        /// A disabled button is drawn in the secondary colour with the default cursor, so the first
        /// and last pages look inert.
        /// </summary>
        private static Button SmallPageButton(string text, bool enabled)
        {
            return new Button
            {
                Size = new Size(34, 28),
                Text = text,
                Enabled = enabled,
                FlatStyle = FlatStyle.Flat,
                BackColor = Surface,
                ForeColor = enabled ? Primary : Secondary,
                Margin = new Padding(2, 0, 2, 0),
                Cursor = enabled ? Cursors.Hand : Cursors.Default,
                FlatAppearance = { BorderColor = Border }
            };
        }

        /// <summary>
        /// If the dialog is cancelled, no file is written. An existing file is overwritten. The
        /// UTF-8 encoding writes a byte-order mark so readers can tell the Korean text is UTF-8.
        /// </summary>
        private void ExportHistoryCsv(DataGridView grid, IEnumerable<string[]> rows)
        {
            using (var dialog = new SaveFileDialog
            {
                Filter = "CSV 파일 (*.csv)|*.csv",
                FileName = "공기질_이상_이력_" + DateTime.Now.ToString("yyyyMMdd_HHmm") + ".csv"
            })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                using (var writer = new StreamWriter(dialog.FileName, false, new UTF8Encoding(true)))
                {
                    // The header comes from the grid's column texts, with any newline turned into
                    // a space so that each record stays on one line.
                    writer.WriteLine(string.Join(",", grid.Columns.Cast<DataGridViewColumn>().Select(x => CsvValue(x.HeaderText.Replace("\n", " ")))));
                    foreach (var row in rows) writer.WriteLine(string.Join(",", row.Select(CsvValue)));
                }
            }
        }

        /// <summary>
        /// Every field is quoted and any inner quote is doubled, so commas and quotes survive. For
        /// example, a"b becomes "a""b", and null becomes "".
        /// </summary>
        private static string CsvValue(string value)
        {
            var text = value ?? string.Empty;
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Checks the four pollutants separately, so one record can add zero to four rows. A
        /// meter's own threshold wins, and the building-wide standard from settings applies when
        /// the meter has no value.
        /// </summary>
        private void AddHistory(DataGridView grid, AirQualityRecord r, AirSnapshot x)
        {
            var standard = Program.SettingsManager.Settings.ThresholdStandard;
            AddHistoryRow(grid, r, x, "CO₂", r.CarbonDioxide, x.Threshold?.CarbonDioxideUpperLimit ?? standard.CarbonDioxideUpperLimit, "ppm");
            AddHistoryRow(grid, r, x, "PM10", r.ParticulateMatterTen, x.Threshold?.FineDustNormalLimit ?? standard.FineDustNormalLimit, "㎍/㎥");
            AddHistoryRow(grid, r, x, "PM2.5", r.ParticulateMatterTwoPointFive, x.Threshold?.UltraFineDustNormalLimit ?? standard.UltraFineDustNormalLimit, "㎍/㎥");
            AddHistoryRow(grid, r, x, "TVOC", r.TotalVolatileOrganicCompounds, x.Threshold?.TvocUpperLimit ?? standard.TvocUpperLimit, "㎍/㎥");
        }

        private static void AddHistoryRow(DataGridView grid, AirQualityRecord r, AirSnapshot x, string item, double? value, double limit, string unit)
        {
            // A missing reading, or one at or below the limit, adds no row. Only values strictly
            // above the limit count.
            if (value == null || value <= limit) return;
            // More than 1.5 times the limit counts as Bad, otherwise Caution. With a limit of 1000
            // ppm, 1400 is Caution, 1500 is still Caution (not strictly greater) and 1600 is Bad.
            var l = value > limit * 1.5 ? AirLevel.Bad : AirLevel.Caution;
            // Values and limits are shown with one decimal place and group separators, such as
            // "1,234.5 ppm". The last column is always "-".
            var i = grid.Rows.Add(r.RecordTime.ToString("yyyy-MM-dd HH:mm"), x.Location, x.Meter.AirQualityMeterName, item, string.Format("{0:N1} {1}", value, unit), string.Format("{0:N1} {1}", limit, unit), LevelText(l), "-");
            var row = grid.Rows[i];
            // The severity colour goes on both the state cell and the measured-value cell, and the
            // state text is also made bold.
            row.Cells[6].Style.ForeColor = ColorFor(l);
            row.Cells[6].Style.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            row.Cells[4].Style.ForeColor = ColorFor(l);
        }
    }
}
