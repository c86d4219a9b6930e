/*
 * Builds the dashboard's settings page and supplies the shared styling, formatting and persistence
 * helpers the form's other pages use. SettingsPage assembles six cards in a grid from the
 * SettingsCombo, ReadOnlySetting and SettingsCard helpers, seeding each editor from the
 * _refreshSeconds, _autoRotate, _rotateSeconds and _fullScreen fields. The Save button writes the
 * controls back into those fields, persists them through SaveLocalSettings, then applies the new
 * timer interval and window mode. LoadLocalSettings reads the same key=value file back into the
 * fields, so it must run before SettingsPage for the page to show saved choices. The remaining
 * static helpers build dark-themed grids, labels and chart axes and turn nullable readings,
 * elapsed times and AirLevel values into display text and colours.
 */
#nullable disable
#pragma warning disable CA1416
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MelroLix
{
    public sealed partial class AirQualityDashboardForm : Form
    {
        static readonly Color Accent = Color.FromArgb(20, 184, 166);
        static readonly Color NormalColor = Color.FromArgb(52, 211, 153);
        static readonly Color CautionColor = Color.FromArgb(251, 191, 36);
        static readonly Color BadColor = Color.FromArgb(251, 113, 133);
        static readonly Color OfflineColor = Color.FromArgb(167, 139, 250);
        static readonly Color Primary = Color.FromArgb(241, 245, 249);
        static readonly Color Secondary = Color.FromArgb(148, 163, 184);
        static readonly Color Surface = Color.FromArgb(15, 27, 46);
        static readonly Color Canvas = Color.FromArgb(5, 13, 26);
        static readonly Color SensorCanvas = Color.FromArgb(8, 20, 38);
        static readonly Color InsightCanvas = Color.FromArgb(11, 25, 45);
        static readonly Color SummaryCanvas = Color.FromArgb(12, 42, 46);
        static readonly Color Border = Color.FromArgb(39, 61, 88);

        void SettingsPage()
        {
            var refreshValues = new[] { 5, 10, 30, 60 };
            var refresh = SettingsCombo(new[] { "5초", "10초", "30초", "1분" });
            // SettingIndex keeps the selection valid even when the loaded file holds a value that
            // is not offered, such as 20, by falling back to the 10-second entry.
            refresh.SelectedIndex = SettingIndex(refreshValues, _refreshSeconds, 10);
            var auto = new CheckBox
            {
                Dock = DockStyle.Top,
                Height = 40,
                AutoSize = false,
                Text = "  종합 현황과 실시간 감시 자동 전환",
                Checked = _autoRotate,
                BackColor = Surface,
                ForeColor = Primary,
                Font = new Font("맑은 고딕", 9.5f),
                FlatStyle = FlatStyle.Flat
            };
            var rotateValues = new[] { 15, 30, 60, 120 };
            var rotate = SettingsCombo(new[] { "15초", "30초", "1분", "2분" });
            rotate.SelectedIndex = SettingIndex(rotateValues, _rotateSeconds, 30);
            var full = new CheckBox
            {
                Dock = DockStyle.Top,
                Height = 40,
                AutoSize = false,
                Text = "  전시용 전체 화면으로 표시",
                Checked = _fullScreen,
                BackColor = Surface,
                ForeColor = Primary,
                Font = new Font("맑은 고딕", 9.5f),
                FlatStyle = FlatStyle.Flat
            };
            var rotateBox = new Panel
            {
                Dock = DockStyle.Fill,
                BackColor = Surface,
                Padding = new Padding(0, 8, 0, 0)
            };
            rotateBox.Controls.Add(rotate);
            rotateBox.Controls.Add(auto);
            // The handler fires only when the box changes, so the next line sets the combo's
            // starting enabled state to match the loaded value.
            auto.CheckedChanged += (_, __) => rotate.Enabled = auto.Checked;
            rotate.Enabled = auto.Checked;
            // Falls back to a freshly constructed ThresholdStandard when no settings manager
            // exists; the text is built once here and does not follow later threshold changes.
            var standard = Program.SettingsManager != null ? Program.SettingsManager.Settings.ThresholdStandard : new ThresholdStandard();
            var thresholdText = ReadOnlySetting($"CO₂  {standard.CarbonDioxideUpperLimit} ppm\r\nPM10  {standard.FineDustNormalLimit} / {standard.FineDustBadLimit} ㎍/㎥\r\nPM2.5  {standard.UltraFineDustNormalLimit} / {standard.UltraFineDustBadLimit} ㎍/㎥\r\n온도  {standard.TemperatureLowerLimit} ~ {standard.TemperatureUpperLimit}℃\r\n습도  {standard.HumidityLowerLimit} ~ {standard.HumidityUpperLimit}%");
            var measured = ReadOnlySetting("✓ 온도    ✓ 습도    ✓ CO₂\r\n✓ CO      ✓ PM10   ✓ PM2.5\r\n✓ PM1.0   ✓ HCHO   ✓ TVOC");
            var storage = ReadOnlySetting("현장 DB  ·  Ralnevo\r\n공기질 계측값과 수신 시각을 이력으로 저장\r\n보관과 삭제는 기존 MelroLix 데이터 정책을 따릅니다.");
            // Two equal percentage rows hold the six cards, and the fixed 78-pixel third row holds
            // the button strip.
            var base21 = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 3, BackColor = Canvas, Padding = new Padding(0), Margin = new Padding(0) };
            base21.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.333f));
            base21.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.333f));
            base21.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.334f));
            base21.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            base21.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            base21.RowStyles.Add(new RowStyle(SizeType.Absolute, 78));
            base21.Controls.Add(SettingsCard("자동 갱신 주기", "실시간 센서 카드와 상태 정보를 다시 읽는 주기를 선택합니다.", refresh), 0, 0);
            base21.Controls.Add(SettingsCard("공기질 기준값", "현재 BLUz에 설정된 주의·나쁨 판정 기준을 요약합니다.", thresholdText), 1, 0);
            base21.Controls.Add(SettingsCard("표시 항목", "공기질 화면에서 제공하는 측정 항목을 확인합니다.", measured), 2, 0);
            base21.Controls.Add(SettingsCard("데이터 저장", "공기질 기록이 저장되는 위치와 현재 운영 정책입니다.", storage), 0, 1);
            base21.Controls.Add(SettingsCard("자동 화면 전환", "대형 모니터에서 종합 현황과 실시간 감시를 일정 간격으로 전환합니다.", rotateBox), 1, 1);
            base21.Controls.Add(SettingsCard("대형 화면 설정", "전시 화면에서 창 테두리를 숨기고 모니터 전체를 사용합니다.", full), 2, 1);
            var save = new Button { Dock = DockStyle.Fill, Margin = new Padding(0, 13, 0, 13), Text = "설정 저장", FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand, BackColor = Accent, ForeColor = Color.White, Font = new Font("맑은 고딕", 10f, FontStyle.Bold) };
            save.FlatAppearance.BorderSize = 0;
            save.Click += (_, __) =>
            {
                // SelectedIndex is always a valid index here: it is set through SettingIndex or by
                // reset, and DropDownList combos cannot be cleared by typing, so the array lookups
                // cannot go out of range.
                _refreshSeconds = refreshValues[refresh.SelectedIndex];
                _autoRotate = auto.Checked;
                // The rotate interval is read even when auto rotation is off, so the last chosen
                // interval survives being switched off and on again.
                _rotateSeconds = rotateValues[rotate.SelectedIndex];
                _fullScreen = full.Checked;
                // Persists first, then applies: the timer takes milliseconds, so a 30-second
                // choice becomes an Interval of 30000.
                SaveLocalSettings();
                _refreshTimer.Interval = _refreshSeconds * 1000;
                ApplyFullScreen();
                AppMessageBox.Show("환경 설정을 저장했습니다.", "공기질 통합 모니터링", MessageBoxButtons.OK, MessageBoxIcon.Information);
            };
            var reset = new Button { Dock = DockStyle.Fill, Margin = new Padding(0, 13, 0, 13), Text = "기본값 복원", FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand, BackColor = Surface, ForeColor = Primary, Font = new Font("맑은 고딕", 10f, FontStyle.Bold) };
            reset.FlatAppearance.BorderColor = Border;
            // Only resets the controls to 10 seconds, no rotation, 30 seconds and windowed;
            // nothing changes in the fields or the file until Save is clicked.
            reset.Click += (_, __) => { refresh.SelectedIndex = Array.IndexOf(refreshValues, 10); auto.Checked = false; rotate.SelectedIndex = Array.IndexOf(rotateValues, 30); full.Checked = false; };
            // The 50% / 174 / 12 / 174 / 50% columns centre the two buttons with a 12-pixel gap
            // whatever the strip's width.
            var buttons = new TableLayoutPanel { Dock = DockStyle.Fill, BackColor = Surface, Margin = new Padding(0, 10, 0, 0), Padding = new Padding(0), ColumnCount = 5, RowCount = 1 };
            buttons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            buttons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 174));
            buttons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 12));
            buttons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 174));
            buttons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            buttons.Paint += DrawBorder;
            buttons.Controls.Add(save, 1, 0);
            buttons.Controls.Add(reset, 3, 0);
            base21.SetColumnSpan(buttons, 3);
            base21.Controls.Add(buttons, 0, 2);
            _content.Controls.Add(base21);
        }

        /// <summary>
        /// Docked to the bottom so the list sits at the lower edge of its card; the caller must set
        /// SelectedIndex, since none is chosen here.
        /// </summary>
        static ComboBox SettingsCombo(string[] items) { var c = new ComboBox { Dock = DockStyle.Bottom, Height = 34, DropDownStyle = ComboBoxStyle.DropDownList, FlatStyle = FlatStyle.Flat, BackColor = Color.FromArgb(12, 31, 53), ForeColor = Primary, Font = new Font("맑은 고딕", 9.5f) }; c.Items.AddRange(items); return c; }
        /// <summary>
        /// Returns the index of current, else the index of fallback, else 0; for values {15, 30,
        /// 60, 120}, current 45 and fallback 30 it returns 1.
        /// </summary>
        static int SettingIndex(int[] values, int current, int fallback) { var i = Array.IndexOf(values, current); return i >= 0 ? i : Array.IndexOf(values, fallback) is var f && f >= 0 ? f : 0; }
        static Label ReadOnlySetting(string text) { return new Label { Dock = DockStyle.Fill, Text = text, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Primary, BackColor = Surface, Font = new Font("맑은 고딕", 9.5f), Padding = new Padding(0, 8, 0, 0) }; }
        /// <summary>
        /// Wraps an editor in a bordered card with a bold title and a muted description above it.
        /// </summary>
        static Control SettingsCard(string title, string description, Control editor)
        {
            var card = new Panel { Dock = DockStyle.Fill, BackColor = Surface, Margin = new Padding(6), Padding = new Padding(18, 16, 18, 14) };
            card.Paint += DrawBorder;
            var heading = new Label { Dock = DockStyle.Top, Height = 34, Text = title, ForeColor = Primary, Font = new Font("맑은 고딕", 11.5f, FontStyle.Bold) };
            var detail = new Label { Dock = DockStyle.Top, Height = 52, Text = description, ForeColor = Secondary, AutoEllipsis = true };
            var editorHost = new Panel { Dock = DockStyle.Fill, BackColor = Surface, Padding = new Padding(0, 8, 0, 0) };
            // Combo boxes stay at their set height at the card's bottom, while labels and panels
            // fill the space left under the description.
            editor.Dock = editor is ComboBox ? DockStyle.Bottom : DockStyle.Fill;
            editorHost.Controls.Add(editor);
            card.Controls.Add(editorHost);
            card.Controls.Add(detail);
            // In WinForms the last control added is docked first, so adding heading last puts it
            // at the very top, detail below it, and editorHost fills the rest.
            card.Controls.Add(heading);
            return card;
        }
        /// <summary>
        /// Both labels are placed absolutely, with the title at y 2 and the description under it at
        /// y 39, inside a 70-pixel strip docked to the top.
        /// </summary>
        static Panel Heading(string title, string description) => new Panel { Dock = DockStyle.Top, Height = 70, BackColor = Canvas, Controls = { new Label { AutoSize = true, Location = new Point(2, 39), Text = description, ForeColor = Secondary }, new Label { AutoSize = true, Location = new Point(0, 2), Text = title, Font = new Font("맑은 고딕", 17f, FontStyle.Bold) } } };
        /// <summary>
        /// Returns a read-only, full-row-select grid in the dark palette; turning off header visual
        /// styles is what lets the custom header colours show.
        /// </summary>
        static DataGridView Grid()
        {
            var grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                BackgroundColor = Surface,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                EnableHeadersVisualStyles = false,
                BorderStyle = BorderStyle.FixedSingle,
                ColumnHeadersHeight = 42
            };
            grid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(20, 39, 64);
            grid.ColumnHeadersDefaultCellStyle.ForeColor = Primary;
            grid.ColumnHeadersDefaultCellStyle.Font = new Font("맑은 고딕", 9f, FontStyle.Bold);
            grid.DefaultCellStyle.BackColor = Surface;
            grid.DefaultCellStyle.ForeColor = Primary;
            grid.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(12, 31, 53);
            grid.DefaultCellStyle.SelectionBackColor = Color.FromArgb(21, 73, 78);
            grid.DefaultCellStyle.SelectionForeColor = Color.White;
            grid.GridColor = Border;
            grid.RowTemplate.Height = 38;
            grid.DefaultCellStyle.Font = new Font("맑은 고딕", 9f);
            grid.DefaultCellStyle.Padding = new Padding(3, 0, 3, 0);
            return grid;
        }
        static void ApplyDarkAxis(Axis axis) { axis.LabelStyle.ForeColor = Secondary; axis.TitleForeColor = Primary; axis.LineColor = Border; axis.MajorTickMark.LineColor = Border; axis.MajorGrid.LineColor = Border; }
        static void AddColumns(DataGridView grid, params string[] names)
        {
            // Weights are relative: headers "No", "시각" and any other name get 38, 115 and 100, so
            // No takes about 15% of the width; columns are named Column0, Column1 and so on by
            // position.
            for (var i = 0; i < names.Length; i++)
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Column" + i, HeaderText = names[i], SortMode = DataGridViewColumnSortMode.NotSortable, FillWeight = names[i] == "No" ? 38 : names[i].Contains("사유") || names[i].Contains("드라이버") ? 135 : names[i].Contains("시각") || names[i].Contains("최근") ? 115 : 100, MinimumWidth = names[i] == "No" ? 46 : 68 });
        }
        static Label SectionTitle(string text) => new Label { Height = 38, Text = text, ForeColor = Primary, Font = new Font("맑은 고딕", 12f, FontStyle.Bold) };
        static Label SettingLabel(string text, int top) => new Label { Location = new Point(34, top), Size = new Size(190, 28), Text = text, Font = new Font("맑은 고딕", 10f, FontStyle.Bold) };
        /// <summary>
        /// Unlike SettingsCombo, this places the combo absolutely at x 260 beside a SettingLabel at
        /// x 34 on the same top value.
        /// </summary>
        static ComboBox SettingCombo(int top, string[] items) { var c = new ComboBox { Location = new Point(260, top), Width = 220, DropDownStyle = ComboBoxStyle.DropDownList }; c.Items.AddRange(items); return c; }
        /// <summary>
        /// Skips missing readings instead of treating them as zero, and returns null when none
        /// remain.
        /// </summary>
        static double? Average(IEnumerable<double?> values) { var list = values.Where(x => x.HasValue).Select(x => x.Value).ToList(); return list.Count > 0 ? list.Average() : (double?)null; }
        /// <summary>
        /// Readings {20, null, 22} with unit "℃" average to 21 and give "21.0 ℃"; an empty or
        /// all-null set gives "-".
        /// </summary>
        static string AverageText(IEnumerable<double?> values, string unit) { var value = Average(values); return value.HasValue ? $"{value.Value:N1} {unit}" : "-"; }
        static string NumberText(double? value) => value.HasValue ? value.Value.ToString("N1") : "-";
        static string ValueWithUnit(double? value, string unit) => value.HasValue ? value.Value.ToString("N1") + " " + unit : "-";
        /// <summary>
        /// Renders a past local time as a relative age, truncating each unit down.
        /// </summary>
        static string ElapsedText(DateTime? time)
        {
            if (!time.HasValue)
                return "-";
            var elapsed = DateTime.Now - time.Value;
            // Future timestamps, whose difference is negative, are shown as just now rather than
            // as a negative age.
            if (elapsed < TimeSpan.Zero || elapsed.TotalMinutes < 1)
                return "방금 전";
            if (elapsed.TotalHours < 1)
                return ((int)elapsed.TotalMinutes).ToString() + "분 전";
            if (elapsed.TotalDays < 1)
                return ((int)elapsed.TotalHours).ToString() + "시간 전";
            return ((int)elapsed.TotalDays).ToString() + "일 전";
        }
        /// <summary>
        /// Every value other than Normal, Caution and Bad, including any added later, maps to the
        /// offline text; ColorFor uses the same split for colours.
        /// </summary>
        static string LevelText(AirLevel level) { switch (level) { case AirLevel.Normal: return "양호"; case AirLevel.Caution: return "주의"; case AirLevel.Bad: return "나쁨"; default: return "통신 두절"; } }
        static Color ColorFor(AirLevel level) { switch (level) { case AirLevel.Normal: return NormalColor; case AirLevel.Caution: return CautionColor; case AirLevel.Bad: return BadColor; default: return OfflineColor; } }
        static void DrawBorder(object sender, PaintEventArgs e)
        {
            var control = sender as Control;
            if (control == null)
                return;
            using (var pen = new Pen(Border))
                e.Graphics.DrawRectangle(pen, 0, 0, control.Width - 1, control.Height - 1);
        }
        /// <summary>
        /// Forwards only the message to the alarm manager when one exists; otherwise the exception
        /// is dropped.
        /// </summary>
        private void Report(Exception ex) { if (Program.AlarmManager != null) Program.AlarmManager.Report(this, AlarmSource.Application, AlarmLevel.Error, ex.Message); }
        /// <summary>
        /// Both branches maximise the window; only the border style differs between the display
        /// mode and the windowed mode.
        /// </summary>
        private void ApplyFullScreen()
        {
            if (_fullScreen)
            {
                FormBorderStyle = FormBorderStyle.None;
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                FormBorderStyle = FormBorderStyle.Sizable;
                WindowState = FormWindowState.Maximized;
            }
        }
        private void LoadLocalSettings()
        {
            try
            {
                if (!File.Exists(_settingsPath))
                    return;
                // Each line splits at its first '=' only, so values may contain '='; lines without
                // '=' are skipped, and a duplicate key throws, which the catch turns into keeping
                // every default.
                var rows = File.ReadAllLines(_settingsPath).Select(x => x.Split(new[] { '=' }, 2)).Where(x => x.Length == 2).ToDictionary(x => x[0], x => x[1]);
                int number;
                bool enabled;
                // Each key is applied on its own, so a missing or unparsable entry leaves that
                // field at its current value; numbers are not checked against the offered choices
                // here.
                if (rows.ContainsKey("Refresh") && int.TryParse(rows["Refresh"], out number))
                    _refreshSeconds = number;
                if (rows.ContainsKey("AutoRotate") && bool.TryParse(rows["AutoRotate"], out enabled))
                    _autoRotate = enabled;
                if (rows.ContainsKey("Rotate") && int.TryParse(rows["Rotate"], out number))
                    _rotateSeconds = number;
                if (rows.ContainsKey("FullScreen") && bool.TryParse(rows["FullScreen"], out enabled))
                    _fullScreen = enabled;
            }
            catch { }
        }
        private void SaveLocalSettings()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_settingsPath));
            // Booleans are written as True or False, which bool.TryParse reads back, keeping the
            // file in the format LoadLocalSettings expects.
            File.WriteAllLines(_settingsPath, new[] { "Refresh=" + _refreshSeconds, "AutoRotate=" + _autoRotate, "Rotate=" + _rotateSeconds, "FullScreen=" + _fullScreen });
        }
    }
}
