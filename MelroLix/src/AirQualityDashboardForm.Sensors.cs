/*
 * Builds the zone and sensor views of the air-quality dashboard form. ZoneThresholdText and
 * ZoneMetricColor work out each snapshot's limits from its own Threshold where set, falling back
 * to the configured ThresholdStandard. They turn those limits into a label and a status colour per
 * metric. Sensors reads the shared _snapshots list and classifies each entry through
 * SensorCommunicationState and SensorDataQuality. It then fills a sorted grid and a bar of counts
 * and adds both to _content. The Korean state strings returned by the classifiers are compared
 * literally elsewhere, so renaming one means updating every comparison.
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
        /// Returns one label summarising the limits of all snapshots in a zone. Snapshots that
        /// resolve to the same limits collapse into one label through Distinct.
        /// </summary>
        private static string ZoneThresholdText(IEnumerable<AirSnapshot> source, PresentValueType type)
        {
            ThresholdStandard standard = Program.SettingsManager.Settings.ThresholdStandard;
            List<string> labels = source.Select(delegate(AirSnapshot item) {
                AirQualityThreshold threshold = item.Threshold;
                // Each bound falls back on its own, so a Threshold with a null upper limit still
                // uses its lower limit alongside the standard's upper limit.
                if (type == PresentValueType.Temperature) return string.Format("{0:N0}~{1:N0} ℃", threshold?.TemperatureLowerLimit ?? standard.TemperatureLowerLimit, threshold?.TemperatureUpperLimit ?? standard.TemperatureUpperLimit);
                if (type == PresentValueType.RelativeHumidity) return string.Format("{0:N0}~{1:N0} %", threshold?.HumidityLowerLimit ?? standard.HumidityLowerLimit, threshold?.HumidityUpperLimit ?? standard.HumidityUpperLimit);
                if (type == PresentValueType.CarbonDioxide) return string.Format("≤ {0:N0} ppm", threshold?.CarbonDioxideUpperLimit ?? standard.CarbonDioxideUpperLimit);
                if (type == PresentValueType.ParticulateMatterTen) return string.Format("주의 {0:N0} / 나쁨 {1:N0}", threshold?.FineDustNormalLimit ?? standard.FineDustNormalLimit, threshold?.FineDustBadLimit ?? standard.FineDustBadLimit);
                if (type == PresentValueType.ParticulateMatterTwoPointFive) return string.Format("주의 {0:N0} / 나쁨 {1:N0}", threshold?.UltraFineDustNormalLimit ?? standard.UltraFineDustNormalLimit, threshold?.UltraFineDustBadLimit ?? standard.UltraFineDustBadLimit);
                if (type == PresentValueType.Formaldehyde) return string.Format("≤ {0:N0} ㎍/㎥", threshold?.HchoUpperLimit ?? standard.HchoUpperLimit);
                if (type == PresentValueType.TotalVolatileOrganicCompounds) return string.Format("≤ {0:N0} ㎍/㎥", threshold?.TvocUpperLimit ?? standard.TvocUpperLimit);
                // Metric types without a branch, such as carbon monoxide, produce this fixed text
                // for every snapshot.
                return "MelroLix 기준 없음";
            }).Distinct().ToList();
            // An empty source yields no labels, which shows as "-".
            if (labels.Count == 0) return "-";
            // One distinct label is shown as is and two are joined with " / ". Three or more are
            // replaced by a count, so a zone with labels for 18~26, 20~25 and 19~24 ℃ shows the
            // count 3.
            return labels.Count == 1 ? labels[0] : labels.Count == 2 ? string.Join(" / ", labels) : string.Format("센서별 기준 {0}종", labels.Count);
        }

        /// <summary>
        /// Picks the worst status across the zone's snapshots for one metric. Bad beats caution,
        /// and caution beats normal.
        /// </summary>
        private static Color ZoneMetricColor(IEnumerable<AirSnapshot> source, PresentValueType type)
        {
            List<AirSnapshot> list = source.ToList();
            // These two metrics have no limits here, so they always get the neutral Primary colour
            // without looking at any data.
            if (type == PresentValueType.CarbonMonoxide || type == PresentValueType.ParticulateMatterOne) return Primary;
            bool hasData = false, caution = false, bad = false;
            ThresholdStandard standard = Program.SettingsManager.Settings.ThresholdStandard;
            foreach (AirSnapshot s in list)
            {
                // Lifted comparisons against a null bound are false. Temperature and humidity
                // leave hard null, so they can reach caution but never bad. The upper-limit-only
                // metrics leave low null, so only exceeding high or hard counts.
                double? v = null, low = null, high = null, hard = null;
                double limit;
                if (type == PresentValueType.Temperature) { v = s.Temperature; limit = s.Threshold?.TemperatureLowerLimit ?? standard.TemperatureLowerLimit; low = limit; limit = s.Threshold?.TemperatureUpperLimit ?? standard.TemperatureUpperLimit; high = limit; }
                else if (type == PresentValueType.RelativeHumidity) { v = s.Humidity; limit = s.Threshold?.HumidityLowerLimit ?? standard.HumidityLowerLimit; low = limit; limit = s.Threshold?.HumidityUpperLimit ?? standard.HumidityUpperLimit; high = limit; }
                else if (type == PresentValueType.CarbonDioxide) { v = s.CarbonDioxide; limit = s.Threshold?.CarbonDioxideUpperLimit ?? standard.CarbonDioxideUpperLimit; high = limit; hard = limit * 1.5; }
                else if (type == PresentValueType.ParticulateMatterTen) { v = s.PM10; limit = s.Threshold?.FineDustNormalLimit ?? standard.FineDustNormalLimit; high = limit; limit = s.Threshold?.FineDustBadLimit ?? standard.FineDustBadLimit; hard = limit; }
                else if (type == PresentValueType.ParticulateMatterTwoPointFive) { v = s.PM25; limit = s.Threshold?.UltraFineDustNormalLimit ?? standard.UltraFineDustNormalLimit; high = limit; limit = s.Threshold?.UltraFineDustBadLimit ?? standard.UltraFineDustBadLimit; hard = limit; }
                else if (type == PresentValueType.Formaldehyde) { v = s.Formaldehyde; limit = s.Threshold?.HchoUpperLimit ?? standard.HchoUpperLimit; high = limit; hard = limit * 1.5; }
                else if (type == PresentValueType.TotalVolatileOrganicCompounds) { v = s.Tvoc; limit = s.Threshold?.TvocUpperLimit ?? standard.TvocUpperLimit; high = limit; hard = limit * 1.5; }
                // Snapshots missing this reading are skipped. They neither count as data nor
                // affect the status.
                if (!v.HasValue) continue;
                hasData = true;
                if (v.Value > hard) bad = true;
                else if (v.Value < low || v.Value > high) caution = true;
            }
            // A zone where no snapshot had the reading is shown in the offline colour, including
            // an empty zone.
            if (!hasData) return OfflineColor;
            if (bad) return BadColor;
            if (caution) return CautionColor;
            return NormalColor;
        }

        private void Sensors()
        {
            int connected = _snapshots.Count(x => x.Meter.IsLinked);
            int normal = _snapshots.Count(x => SensorCommunicationState(x) == "정상");
            int communicationIssue = _snapshots.Count(x => SensorCommunicationState(x) == "통신 이상");
            int unlinked = _snapshots.Count(x => !x.Meter.IsLinked);
            // This count includes snapshots whose quality is "-" as well as "보통".
            int qualityIssue = _snapshots.Count(x => SensorDataQuality(x) != "좋음");
            DataGridView grid = Grid();
            AddColumns(grid, new[] { "No", "센서명", "위치", "연결 상태", "원본 드라이버", "통신 상태", "최근 수신", "수신 경과", "데이터 품질" });
            int number = 1;
            Font stateFont = new Font("맑은 고딕", 9F, FontStyle.Bold);
            grid.Disposed += (sender, e) => stateFont.Dispose();
            // Sorting descending on booleans puts true first. Communication faults come first,
            // then unlinked meters, then quality problems, and each group is ordered by location.
            foreach (AirSnapshot snapshot in _snapshots.OrderByDescending(x => SensorCommunicationState(x) == "통신 이상").ThenByDescending(x => !x.Meter.IsLinked).ThenByDescending(x => SensorDataQuality(x) != "좋음").ThenBy(x => x.Location))
            {
                string communication = SensorCommunicationState(snapshot);
                string quality = SensorDataQuality(snapshot);
                // Rows.Add returns the new row's index, which is used to style that row. The
                // receive time shows only hours, minutes and seconds.
                int row = grid.Rows.Add(number++, snapshot.Meter.AirQualityMeterName, snapshot.Location, snapshot.Meter.IsLinked ? "연결됨" : "연결 안됨", SensorDriverNames(snapshot), communication, snapshot.LastRecordTime?.ToString("HH:mm:ss") ?? "-", ElapsedText(snapshot.LastRecordTime), quality);
                DataGridViewRow item = grid.Rows[row];
                item.Cells[5].Style.ForeColor = communication == "정상" ? NormalColor : communication == "미연결" ? CautionColor : OfflineColor;
                item.Cells[5].Style.Font = stateFont;
                item.Cells[8].Style.ForeColor = quality == "좋음" ? NormalColor : quality == "보통" ? CautionColor : OfflineColor;
                // The quality cell's tooltip carries the communication reason, not a quality
                // explanation.
                item.Cells[8].ToolTipText = SensorCommunicationReason(snapshot);
            }

            // The grid takes all remaining height in row 0. The summary bar sits below it in a
            // fixed 36-pixel row.
            TableLayoutPanel body = new TableLayoutPanel { Dock = DockStyle.Fill, BackColor = Canvas, ColumnCount = 1, RowCount = 2, Margin = new Padding(0), Padding = new Padding(0) };
            body.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            body.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            body.RowStyles.Add(new RowStyle(SizeType.Absolute, 36));

            FlowLayoutPanel kpiPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, BackColor = Surface, Padding = new Padding(12, 7, 0, 0), Margin = new Padding(0) };
            kpiPanel.Controls.Add(new Label { AutoSize = true, Text = "통신 상태", ForeColor = Secondary, Margin = new Padding(0, 1, 12, 0) });
            kpiPanel.Controls.Add(LegendLabel("정상 " + normal, NormalColor));
            kpiPanel.Controls.Add(LegendLabel("통신 이상 " + communicationIssue, OfflineColor));
            kpiPanel.Controls.Add(LegendLabel("미연결 " + unlinked, CautionColor));
            kpiPanel.Controls.Add(new Label { AutoSize = true, Text = "데이터 품질", ForeColor = Secondary, Margin = new Padding(18, 1, 12, 0) });
            kpiPanel.Controls.Add(LegendLabel("점검 " + qualityIssue, BadColor));
            kpiPanel.Controls.Add(new Label { AutoSize = true, Text = "전체 " + _snapshots.Count + "  ·  연결 " + connected, ForeColor = Secondary, Margin = new Padding(20, 1, 0, 0) });

            body.Controls.Add(grid, 0, 0);
            body.Controls.Add(kpiPanel, 0, 1);
            _content.Controls.Add(body);
        }

        /// <summary>
        /// The link check runs first, so an unlinked meter is never counted as a communication
        /// fault even when its level is Offline. Each snapshot falls in exactly one of the three
        /// states.
        /// </summary>
        private static string SensorCommunicationState(AirSnapshot snapshot)
        {
            if (!snapshot.Meter.IsLinked) return "미연결";
            if (snapshot.Level == AirLevel.Offline) return "통신 이상";
            return "정상";
        }

        private static string SensorCommunicationReason(AirSnapshot snapshot)
        {
            if (!snapshot.Meter.IsLinked) return "데이터 연결 없음";
            // A reason is only given for linked meters at Offline level. All others get "-".
            if (snapshot.Level != AirLevel.Offline) return "-";
            return snapshot.Reason;
        }

        private static string SensorDriverNames(AirSnapshot snapshot)
        {
            try
            {
                // Blank driver names are dropped and duplicates merged before joining with commas.
                List<string> names = Program.SettingsManager.GetSourceDrivers(snapshot.Meter.AirQualityMeterId).Select(x => x.Name).Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().ToList();
                return names.Count == 0 ? "-" : string.Join(", ", names);
            }
            catch { return "확인 불가"; }
        }

        private static string SensorDataQuality(AirSnapshot snapshot)
        {
            double?[] values = { snapshot.Temperature, snapshot.Humidity, snapshot.CarbonDioxide, snapshot.CarbonMonoxide, snapshot.PM10, snapshot.PM25, snapshot.PM1, snapshot.Formaldehyde, snapshot.Tvoc };
            // A reading counts only if present and accepted by IsFinite. All nine valid gives
            // "좋음", some but not all gives "보통", and none gives "-".
            int valid = values.Count(x => x.HasValue && IsFinite(x.Value));
            if (valid == 0) return "-";
            if (valid < values.Length) return "보통";
            return "좋음";
        }

        private static Control SensorKpi(string title, int value, Color color)
        {
            Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, ForeColor = color, Margin = new Padding(2), Font = new Font("맑은 고딕", 10F, FontStyle.Bold), Text = title + "\r\n" + value + "개" };
            // The label draws its border through the shared DrawBorder paint handler.
            label.Paint += DrawBorder;
            return label;
        }
    }
}
