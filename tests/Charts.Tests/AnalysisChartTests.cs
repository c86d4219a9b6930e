/*
 * An analysis page's charts through the page as MainForm opens it, against the SQL Server stand-in
 * with the default settings and a database made by the program's own Helper.GenerateDatabase.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MelroLix;
using MelroLix.ZeroEnergy;
using Xunit;

namespace Charts.Tests
{
    public class AnalysisChartTests
    {
        /// <summary>
        /// A lighting meter read at 00:00, 00:15 and 00:30 today: the purpose page stacks 0.5 and 1 kWh
        /// in its lighting series (the purposes below it have no data), the pointer finds the second
        /// bar where the page draws it, and the pie holds the day's 1.5 kWh.
        /// </summary>
        [Fact]
        public void PurposePageStacksTheDayOfALightingMeter()
        {
            var program = typeof(SettingManager).Assembly.GetType("MelroLix.Program");
            var settings = new SettingManager();
            // Program is looked up by name, and its static SettingsManager, AlarmManager and
            // ValueManager are set before any form is built.
            program.GetProperty("SettingsManager").SetValue(null, settings);
            program.GetProperty("AlarmManager").SetValue(null, new AlarmManager());
            // The true argument lets Activator call ValueManager's non-public constructor.
            program.GetProperty("ValueManager").SetValue(null, Activator.CreateInstance(program.GetProperty("ValueManager").PropertyType, true));
            // A null initializer keeps Entity Framework from checking or creating the database
            // itself; Helper.GenerateDatabase builds it instead.
            System.Data.Entity.Database.SetInitializer<BemsEntities>(null);
            // Paths relative to the working directory resolve beside the test assembly.
            Environment.CurrentDirectory = System.IO.Path.GetDirectoryName(typeof(AnalysisChartTests).Assembly.Location);
            // Eight hex digits of a GUID give each run its own database.
            settings.Settings.Database = "ChartsTest" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Helper.GenerateDatabase();
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                var building = new Building { BuildingName = "Hall", Address = string.Empty, BuildingTypeId = 1, PowerRatePlanId = 1 }.NewBuilding();
                var meter = new PowerMeter { BuildingId = building.BuildingId, PowerMeterName = "Lights", EnergyPurposeId = (int)EnergyUse.Lighting, CalibrationCycle = string.Empty, HighCurrent = 1, LowCurrent = 1, HighVoltage = 1, LowVoltage = 1 }.NewPowerMeter();
                db.Building.Add(building);
                db.PowerMeter.Add(meter);
                // The readings are cumulative: 1000 to 1500 Wh is 0.5 kWh for the first quarter
                // hour, and 1500 to 2500 Wh is 1 kWh for the second.
                foreach (var (minutes, wattHour) in new[] { (0, 1000.0), (15, 1500.0), (30, 2500.0) })
                    db.PowerRecord.Add(new PowerRecord { PowerMeterId = meter.PowerMeterId, RecordTime = DateTime.Today.AddMinutes(minutes), WattHour = wattHour, CreateTime = DateTime.Now });
                db.SaveChanges();
                settings.Settings.BuildingId = building.BuildingId;
            }

            using (var page = new ConsumptionByPurposeForm(new MainForm()) { Width = 1400, Height = 900 })
            {
                page.Show();
                var trend = (Chart)typeof(ConsumptionByPurposeForm).GetField("TrendChart", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(page);
                var ratio = (Chart)typeof(ConsumptionByPurposeForm).GetField("RatioChart", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(page);
                var watch = Stopwatch.StartNew();
                while (ratio.Series[0].Points.Count == 0 && watch.Elapsed.TotalSeconds < 20) Application.DoEvents();
                // Drawing lays out the axes, so the ValueToPixelPosition and HitTest calls below
                // map to where the bars are painted.
                page.Refresh();

                // Series 4 holds lighting; the four series before it are checked below to hold
                // only empty points.
                Series lighting = trend.Series[4];
                Assert.Equal(new[] { 0.5, 1.0 }, lighting.Points.Take(2).Select(p => Math.Round(p.YValues[0], 6)));
                Assert.All(trend.Series.Take(4), s => Assert.All(s.Points, p => Assert.True(p.IsEmpty)));
                ChartArea area = trend.ChartAreas[0];
                // X 2 is the second slot, and Y 0.5 lies halfway up its 1 kWh bar, so the hit
                // lands on that bar at PointIndex 1.
                HitTestResult hit = trend.HitTest((int)area.AxisX.ValueToPixelPosition(2), (int)area.AxisY.ValueToPixelPosition(0.5));
                Assert.Equal(ChartElementType.DataPoint, hit.ChartElementType);
                Assert.Same(lighting, hit.Series);
                Assert.Equal(1, hit.PointIndex);
                Assert.Equal(1.5, Math.Round(ratio.Series[0].Points.Single().YValues[0], 6));
            }
        }
    }
}
