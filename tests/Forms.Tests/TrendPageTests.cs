/*
 * The trend pages of the Trend-by-point menu, each opened as MainForm opens it: one building with one
 * meter or system of every kind, readings at 01:00, 02:00 and 03:00 of one day and one on the next
 * day, which a daily search must leave out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MelroLix;
using MelroLix.ViewModels;
using Xunit;

namespace Forms.Tests
{
    /// <summary>
    /// Seeds one building with a power meter, a gas meter, a calorimeter, an air quality meter, a
    /// geothermal system, a fuel cell and a piece of equipment. It then adds four timed records for
    /// each of them and saves everything in one SaveChanges. Power and Gas are kept as fields
    /// because the multi-trend tests look up their tree nodes by id.
    /// </summary>
    public class TrendDatabase : FormsDatabase
    {
        /// <summary>
        /// Every test sets its date picker to this day before searching.
        /// </summary>
        public static readonly DateTime Day = new DateTime(2024, 3, 5);
        public readonly Building Building;
        public readonly PowerMeter Power;
        public readonly GasMeter Gas;

        public TrendDatabase()
        {
            // Each row below takes its BuildingId from the object this call returns.
            Building = new Building { BuildingName = "Trend hall", Address = string.Empty, BuildingTypeId = 1, PowerRatePlanId = 1 }.NewBuilding();
            Power = new PowerMeter { BuildingId = Building.BuildingId, PowerMeterName = "Main power", EnergyPurposeId = 1, CalibrationCycle = string.Empty, HighCurrent = 1, LowCurrent = 1, HighVoltage = 1, LowVoltage = 1 }.NewPowerMeter();
            Gas = new GasMeter { BuildingId = Building.BuildingId, GasMeterName = "Boiler gas", EnergyPurposeId = 1, GasRatePlanTypeId = 1, CalibrationCycle = string.Empty }.NewGasMeter();
            var heat = new Calorimeter { BuildingId = Building.BuildingId, CalorimeterName = "Heat", CalibrationCycle = string.Empty }.NewCalorimeter();
            var air = new AirQualityMeter { BuildingId = Building.BuildingId, AirQualityMeterName = "Lobby air", CalibrationCycle = string.Empty }.NewAirQualityMeter();
            var geo = new Geothermal { BuildingId = Building.BuildingId, GeothermalName = "Geo" }.NewGeothermal();
            var cell = new FuelCell { BuildingId = Building.BuildingId, FuelCellName = "Cell" }.NewFuelCell();
            // Equipment is built without a New... call, so its id is assigned here.
            var pump = new Equipment { EquipmentId = Guid.NewGuid(), BuildingId = Building.BuildingId, EquipmentName = "Pump", Enabled = true, CreateTime = DateTime.Now };
            var rows = new List<object> { Building, Power, Gas, heat, air, geo, cell, pump };
            // 01:00, 02:00, 03:00 of Day, then 01:00 of the day after.
            var times = new[] { Day.AddHours(1), Day.AddHours(2), Day.AddHours(3), Day.AddDays(1).AddHours(1) };
            // Each record kind derives its reading from these values, so 1250.0 becomes gas 12.5,
            // heat 2500, carbon dioxide 750, geothermal 3750, fuel cell 125 kWh and 5000 kcal. The
            // value 9999.0 belongs to the next day and must not appear in any daily result.
            var values = new[] { 1000.0, 1250.0, 1600.0, 9999.0 };
            for (int i = 0; i < times.Length; i++)
            {
                DateTime t = times[i];
                double v = values[i];
                rows.Add(new PowerRecord { PowerMeterId = Power.PowerMeterId, RecordTime = t, WattHour = v, CreateTime = t });
                rows.Add(new GasRecord { GasMeterId = Gas.GasMeterId, RecordTime = t, CubicMeter = v / 100, CreateTime = t });
                rows.Add(new CalorieRecord { CalorimeterId = heat.CalorimeterId, RecordTime = t, Kilocalorie = v * 2, CreateTime = t });
                rows.Add(new AirQualityRecord { AirQualityMeterId = air.AirQualityMeterId, RecordTime = t, Temperature = 20, CarbonDioxide = v - 500, CreateTime = t });
                rows.Add(new GeothermalRecord { GeothermalId = geo.GeothermalId, RecordTime = t, Kilocalorie = v * 3, CreateTime = t });
                rows.Add(new FuelCellRecord { FuelCellId = cell.FuelCellId, RecordTime = t, KilowattHour = v / 10, Kilocalorie = v * 4, CreateTime = t });
                // Runnig is false only for i = 2, so the pump is stopped at 03:00 and running at
                // the other three times.
                rows.Add(new EquipmentRecord { EquipmentId = pump.EquipmentId, RecordTime = t, Runnig = i != 2, CreateTime = t });
            }
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                foreach (object row in rows)
                    db.Set(row.GetType()).Add(row);
                db.SaveChanges();
            }
        }
    }

    /// <summary>
    /// xUnit builds one TrendDatabase for this class and passes that same instance to each test's
    /// constructor, so the seeding runs once.
    /// </summary>
    public class TrendPageTests : IClassFixture<TrendDatabase>
    {
        readonly TrendDatabase _db;

        public TrendPageTests(TrendDatabase db) { _db = db; }

        /// <summary>
        /// Shorthand over FormsDatabase.Control&lt;T&gt; for fetching a page's control by name.
        /// </summary>
        static T Get<T>(object form, string name) => FormsDatabase.Control<T>(form, name);

        /// <summary>Drops on the chart what the meter tree's ItemDrag hands it for a value leaf.</summary>
        static void Drop(Control chart, string text, Guid meterId, DataValueType type)
        {
            // The data object carries a MeterPoint under the "MeterPoint" format, with Copy as
            // both the allowed and the chosen effect.
            var drop = new DragEventArgs(new DataObject("MeterPoint", new MultiTrendViewModel.MeterPoint(text, meterId, type)), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            // OnDragDrop is protected, so it is called through reflection. The invoke dispatches
            // virtually, so the chart's own override and its DragDrop handlers run as they would
            // after a real drag.
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(chart, new object[] { drop });
        }

        /// <summary>
        /// Daily search of the seeded day on a page of the older layout; returns the table's given
        /// column and the page's summary label of that name.
        /// </summary>
        static (string[] column, double? summary) SearchDay<TPage>(Func<TPage> page, int column, string summary) where TPage : Form
        {
            // These are assigned inside the callback that Run executes and read once Run returns.
            string[] texts = null;
            double? value = null;
            FormsDatabase.Run(page, p =>
            {
                Get<DateTimePicker>(p, "StartDatePicker").Value = TrendDatabase.Day;
                FormsDatabase.Click(p, "Search");
                // Collects the text of the given subitem from every table row, in table order.
                texts = Get<ListView>(p, "TrendTable").Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
                // ActualValue is nullable, so a label that holds no value yields null here.
                value = Get<ValueLabel>(p, summary).ActualValue;
            });
            return (texts, value);
        }

        /// <summary>Daily search of the seeded day on a page of the newer layout; returns the table's values.</summary>
        static double?[] SearchDayTable<TPage>(Func<TPage> page, Action<TPage> choose = null) where TPage : Form
        {
            double?[] shown = null;
            FormsDatabase.Run(page, p =>
            {
                // Runs before the period and date are set, so a test can pick a sensor or another
                // option ahead of the search.
                choose?.Invoke(p);
                Get<ComboBox>(p, "Periods").SelectedItem = SearchPeriod.Daily;
                Get<DateTimePicker>(p, "FromDate").Value = TrendDatabase.Day;
                FormsDatabase.Click(p, "Search");
                // Each row's DataBoundItem is cast to DataValue, so the page must bind its table
                // to DataValue items.
                shown = Get<DataGridView>(p, "Table").Rows.Cast<DataGridViewRow>().Select(r => ((DataValue)r.DataBoundItem).Value).ToArray();
            });
            return shown;
        }

        [Fact]
        public void PowerTrendListsTheDaysReadingsAndTheirDifference()
        {
            var (column, difference) = SearchDay(() => new PowerTrendForm(), 2, "Difference");

            // Only the three readings of Day appear; the next day's 9999 is left out.
            Assert.Equal(new[] { "1,000.000Wh", "1,250.000Wh", "1,600.000Wh" }, column);
            Assert.Equal(600, difference); // 1600 - 1000
        }

        [Fact]
        public void GasTrendListsTheDaysReadingsAndTheirAverage()
        {
            var (column, average) = SearchDay(() => new GasTrendForm(), 2, "Average");

            Assert.Equal(new[] { "10.000㎥", "12.500㎥", "16.000㎥" }, column);
            Assert.Equal(38.5 / 3, average.Value, 6); // (10 + 12.5 + 16) / 3
        }

        [Fact]
        public void HeatTrendShowsTheDaysReadings()
        {
            // Heat is stored as twice each reading: 1000, 1250 and 1600 become 2000, 2500 and
            // 3200.
            Assert.Equal(new double?[] { 2000, 2500, 3200 }, SearchDayTable(() => new CalorieTrendForm()));
        }

        [Fact]
        public void AirQualityTrendShowsTheChosenSensor()
        {
            // Sensor 2 is carbon dioxide: reading - 500.
            var shown = SearchDayTable(() => new MelroLix.Pages.AirQualityTrendForm(), p => Get<ComboBox>(p, "Sensors").SelectedIndex = 2);

            Assert.Equal(new double?[] { 500, 750, 1100 }, shown);
        }

        [Fact]
        public void GeothermalTrendListsTheDaysHeat()
        {
            var (column, last) = SearchDay(() => new GeothermalTrendForm(), 2, "LastValue");

            Assert.Equal(new[] { "3,000.000kcal", "3,750.000kcal", "4,800.000kcal" }, column);
            // The last geothermal value of the day is 1600 × 3.
            Assert.Equal(4800, last);
        }

        [Fact]
        public void FuelCellTrendListsTheDaysPower()
        {
            var (column, first) = SearchDay(() => new FuelCellTrendForm(), 2, "FirstValue");

            Assert.Equal(new[] { "100.000kWh", "125.000kWh", "160.000kWh" }, column);
            // The first fuel-cell value of the day is 1000 / 10 kWh.
            Assert.Equal(100, first);
        }

        [Fact]
        public void FuelCellHeatTrendListsTheDaysHeat()
        {
            var (column, count) = SearchDay(() => new FuelCellCalorieTrendForm(), 2, "Count");

            Assert.Equal(new[] { "4,000.000kcal", "5,000.000kcal", "6,400.000kcal" }, column);
            // Three readings fall on Day; the fourth falls on the next day and is not counted.
            Assert.Equal(3, count);
        }

        [Fact]
        public void EquipmentTrendShowsRunAndStopAndTheUptime()
        {
            var (column, uptime) = SearchDay(() => new EquipmentTrendForm(), 2, "Uptime");

            // The third row is the 03:00 record, the only one stored with Runnig false.
            Assert.Equal(new[] { "가동", "가동", "정지" }, column);
            Assert.Equal(2 / 96.0 * 100, uptime.Value, 6); // two running quarter-hours of the day's 96
        }

        [Fact]
        public void EquipmentTrendExportWritesTheRunHours()
        {
            // A unique file name, so separate runs never share the file.
            string path = Path.Combine(Path.GetTempPath(), "equipment-trend-" + Guid.NewGuid().ToString("N") + ".csv");
            FormsDatabase.Run(() => new EquipmentTrendForm(), page =>
            {
                Get<DateTimePicker>(page, "StartDatePicker").Value = TrendDatabase.Day;
                FormsDatabase.Click(page, "Search");
                // Export opens a save dialog, which the third argument to Run answers with path.
                FormsDatabase.Click(page, "Export");
            }, dialog => FormsDatabase.ChooseFile(dialog, path));

            string[] lines = File.ReadAllLines(path);
            // The file is deleted before the assertion, so a failing check still leaves no file
            // behind.
            File.Delete(path);
            // Two 15-minute quarters make 0.5 hours. string.Format renders the number with the
            // current culture's decimal separator.
            Assert.Contains(string.Format("해당 기간의 가동시간,{0},", 0.5), lines); // two running quarter-hours
        }

        [Fact]
        public void MultiTrendPutsTwoDroppedPointsOnTheQuarterHourGrid()
        {
            // Keyed by the time text in subitem 1. Each value holds subitems 2 and 3, the first
            // and second dropped points.
            var cells = new Dictionary<string, string[]>();
            FormsDatabase.Run(() => new MultiTrendForm(), page =>
            {
                Get<DateTimePicker>(page, "StartDatePicker").Value = TrendDatabase.Day;
                // The root node's children are keyed by meter kind, such as "PowerMeter" and
                // "GasMeter".
                var meters = Get<TreeView>(page, "MeterTree").Nodes[0];
                var chart = Get<Control>(page, "TrendChart");
                foreach (var (kind, id) in new[] { ("PowerMeter", _db.Power.PowerMeterId), ("GasMeter", _db.Gas.GasMeterId) })
                {
                    // Meter nodes hold the meter id in Tag, and their children hold a
                    // DataValueType; the first child is the one dropped.
                    TreeNode meter = meters.Nodes[kind].Nodes.Cast<TreeNode>().Single(n => (Guid)n.Tag == id);
                    Drop(chart, meter.Text, id, (DataValueType)meter.Nodes[0].Tag);
                }
                foreach (ListViewItem row in Get<ListView>(page, "TrendTable").Items)
                    if (row.SubItems[2].Text != string.Empty || row.SubItems[3].Text != string.Empty)
                        cells[row.SubItems[1].Text] = new[] { row.SubItems[2].Text, row.SubItems[3].Text };
            });

            // Only 01:00, 02:00 and 03:00 of Day hold readings; the next day's reading stays off
            // the grid.
            Assert.Equal(new[] { "01:00", "02:00", "03:00" }, cells.Keys.OrderBy(k => k));
            // At 02:00 power reads 1250, and gas reads 1250 / 100 = 12.5.
            Assert.Equal(new[] { "1,250.000", "12.500" }, cells["02:00"]);
        }

        [Fact]
        public void MultiTrendKeepsAPlottedPointOutOfTheTreeAfterTheBuildingIsChangedAndBack()
        {
            // Gives the building combo a second entry, so index 1 exists.
            FormsDatabase.SeedBuilding("Other hall");
            DataValueType plotted = default(DataValueType);
            DataValueType[] offered = null;
            FormsDatabase.Run(() => new MultiTrendForm(), page =>
            {
                var meters = Get<TreeView>(page, "MeterTree").Nodes[0];
                // Kept as a function so the node is looked up again in whichever tree is shown
                // when it is called.
                Func<TreeNode> power = () => meters.Nodes["PowerMeter"].Nodes.Cast<TreeNode>().Single(n => (Guid)n.Tag == _db.Power.PowerMeterId);
                plotted = (DataValueType)power().Nodes[0].Tag;
                Drop(Get<Control>(page, "TrendChart"), power().Text, _db.Power.PowerMeterId, plotted);
                var buildings = Get<ToolStripComboBox>(page, "Buildings");
                // Switches to the other building and straight back; the tree is read only after
                // the return.
                buildings.SelectedIndex = 1;
                buildings.SelectedIndex = 0;
                offered = power().Nodes.Cast<TreeNode>().Select(n => (DataValueType)n.Tag).ToArray();
            });

            // Still plotted, so it must not be offered for a second drop.
            Assert.DoesNotContain(plotted, offered);
        }

        [Fact]
        public void MultiTrendPlotsTwoPowerMetersOfTheSameNameFromTwoBuildings()
        {
            // A second building whose power meter has the same name as the first meter but has no
            // records.
            Building annex = FormsDatabase.SeedBuilding("Annex");
            PowerMeter annexPower = new PowerMeter { BuildingId = annex.BuildingId, PowerMeterName = _db.Power.PowerMeterName, EnergyPurposeId = 1, CalibrationCycle = string.Empty, HighCurrent = 1, LowCurrent = 1, HighVoltage = 1, LowVoltage = 1 }.NewPowerMeter();
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                db.PowerMeter.Add(annexPower);
                db.SaveChanges();
            }
            double[] highest = null;
            FormsDatabase.Run(() => new MultiTrendForm(), page =>
            {
                Get<DateTimePicker>(page, "StartDatePicker").Value = TrendDatabase.Day;
                var buildings = Get<ToolStripComboBox>(page, "Buildings");
                var chart = Get<System.Windows.Forms.DataVisualization.Charting.Chart>(page, "TrendChart");
                // Each pair selects its building first, so the meter is found in that building's
                // tree before it is dropped.
                foreach (var (building, id) in new[] { (_db.Building.BuildingId, _db.Power.PowerMeterId), (annex.BuildingId, annexPower.PowerMeterId) })
                {
                    buildings.SelectedItem = buildings.Items.Cast<Building>().Single(b => b.BuildingId == building);
                    TreeNode meter = Get<TreeView>(page, "MeterTree").Nodes[0].Nodes["PowerMeter"].Nodes.Cast<TreeNode>().Single(n => (Guid)n.Tag == id);
                    Drop(chart, meter.Text, id, (DataValueType)meter.Nodes[0].Tag);
                }
                // For each series, in order, this takes the largest Y value among non-empty
                // points, or 0 when the series has no non-empty point.
                highest = chart.Series.Select(s => s.Points.Where(p => !p.IsEmpty).Select(p => p.YValues[0]).DefaultIfEmpty(0).Max()).ToArray();
            });

            // The annex meter has no readings, so its line must not repeat the first meter's.
            Assert.Equal(new[] { 1600.0, 0 }, highest);
        }
    }
}
