/*
 * Lets the user drag up to four meter value points from a tree of the selected building's meters
 * onto a chart, then queries and plots them together with a matching value table. Dropping a point
 * or pressing search computes a half-open time range from the range selector, asks the view model
 * for one DataTable covering every point, caches it, and passes it to both the chart and the table
 * builders. The cached table lets a display-mode switch redraw without a new query, and the legend
 * highlight is reset on every new query or mode change. Each dropped point's leaf is removed from
 * the tree so it cannot be added twice, and clearing rebuilds the tree. Export writes the table's
 * raw values, not the formatted text, to a CSV file.
 */
using MelroLix.Extensions;
using MelroLix.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MelroLix
{
    public partial class MultiTrendForm : Form
    {
        /// <summary>
        /// One color per series slot. BindDataToChart indexes this by point position 0 to 3, so it
        /// must hold at least four entries to match the four-point limit.
        /// </summary>
        private static readonly Color[] SeriesColors = new[]
        {
            Color.FromArgb(25, 118, 210),
            Color.FromArgb(239, 108, 0),
            Color.FromArgb(0, 137, 123),
            Color.FromArgb(194, 24, 91)
        };

        /// <summary>
        /// One marker per series slot, indexed like SeriesColors, so line series stay
        /// distinguishable by shape as well as color.
        /// </summary>
        private static readonly MarkerStyle[] SeriesMarkers = new[]
        {
            MarkerStyle.Circle,
            MarkerStyle.Square,
            MarkerStyle.Triangle,
            MarkerStyle.Diamond
        };

        /// <summary>
        /// The member order must match the items added to ChartModes, because GetChartMode casts
        /// the combo box's selected index straight to this enum: index 2 becomes Composition.
        /// </summary>
        private enum MultiTrendChartMode
        {
            Trend,
            Compare,
            /// <summary>
            /// Drawn as a 100% stacked area, so each X position shows every series' share of the
            /// total at that time.
            /// </summary>
            Composition,
            /// <summary>
            /// Each value as a percentage of its series' first nonzero value; see
            /// ConvertToChangeRate.
            /// </summary>
            ChangeRate
        }

        /// <summary>
        /// The date pickers are built in code and hosted in the tool strip. Start and End adjust
        /// each other's bounds so the start never passes the end.
        /// </summary>
        private DateTimePicker StartDatePicker;
        private DateTimePicker EndDatePicker;
        private ToolStripComboBox ChartModes;
        private List<CustomValue> _YearsDataSource;
        private List<CustomValue> _MonthesDataSource;
        /// <summary>
        /// Points currently plotted, in drop order. The order decides each series' color and
        /// marker. The drop handler caps it at four.
        /// </summary>
        private List<MultiTrendViewModel.MeterPoint> _MeterPoints;
        /// <summary>
        /// Half-open query range [_FromTime, _ToTime) set by CalculateDateRange. GetDateRangeString
        /// reads these, so titles and exports reflect the last search rather than the current
        /// picker state.
        /// </summary>
        private DateTime _FromTime;
        private DateTime _ToTime;
        private int _RangeIndex;
        private MultiTrendViewModel _ViewModel;
        /// <summary>
        /// Result of the last search, kept so a display-mode change can redraw without querying
        /// again. It is null until the first search and after clearing.
        /// </summary>
        private DataTable _CurrentTrendTable;
        /// <summary>
        /// Name of the series whose legend item was clicked, or null when no series is emphasized.
        /// </summary>
        private string _HighlightedSeriesName;
        /// <summary>
        /// Held directly because these category nodes are detached from the tree when a building
        /// has no such meters, and a lookup by name would then not find them.
        /// </summary>
        private TreeNode _SolarMeterNode;
        private TreeNode _GeothermalMeterNode;
        private TreeNode _FuelCellMeterNode;

        public MultiTrendForm()
        {
            InitializeComponent();

            ChartHelper.PrepareAll(this);
            InitializeDatePicker();
            InitializeChartModes();
            // Must run before InitializeBuildings. Binding the building list selects its first
            // item, which raises SelectedIndexChanged and calls InitializeMeters, and
            // InitializeMeters uses these node fields.
            InitializeRenewableMeterNodes();
            InitializeYearAndMonth();
            InitializeBuildings();
            
            _ViewModel = new MultiTrendViewModel();
            _MeterPoints = new List<MultiTrendViewModel.MeterPoint>();
            TrendChart.MouseClick += TrendChart_MouseClick;
        }

        #region Events

        private void MultiTrendForm_Shown(object sender, EventArgs e)
        {
            // Selecting range index 0 raises Ranges_SelectedIndexChanged, which shows only the
            // start date picker. The year and month boxes are preset to today.
            Ranges.SelectedIndex = 0;
            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Monthes.ComboBox.SelectedValue = DateTime.Today.Month;
        }

        private void MultiTrendForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the bound-keeping handlers wired in InitializeDatePicker.
            StartDatePicker.ValueChanged -= StartDatePicker_ValueChanged;
            EndDatePicker.ValueChanged -= EndDatePicker_ValueChanged;
        }

        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker DateTimePicker = sender as DateTimePicker;
            // Choosing a start date raises the end picker's lower bound, so the end cannot be set
            // before the start.
            EndDatePicker.MinDate = DateTimePicker.Value;
        }

        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker DateTimePicker = sender as DateTimePicker;
            // Choosing an end date lowers the start picker's upper bound to it.
            StartDatePicker.MaxDate = DateTimePicker.Value;
        }

        private void ChartModes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A highlight picked under one mode is dropped because the series are recreated. The
            // cached table is then redrawn in the new mode without a new query.
            _HighlightedSeriesName = null;

            if (_CurrentTrendTable != null)
            {
                BindDataToChart(_CurrentTrendTable);
            }
        }

        private void Ranges_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox toolStripComboBox = sender as ToolStripComboBox;

            // Index 0 is a single day, so only the start picker is shown. The bounds a custom
            // range put on the pickers are lifted so that any day up to today can be picked.
            if (toolStripComboBox.SelectedIndex == 0)
            {
                StartDatePicker.Visible = true;
                EndDatePicker.MinDate = DateTimePicker.MinimumDateTime; // Clear
                StartDatePicker.MaxDate = DateTime.Today;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = false;
                Monthes.Visible = false;
            }
            else if (toolStripComboBox.SelectedIndex == 1)
            {
                // Index 1 is a month, picked with the year and month boxes.
                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = true;
            }
            else if (toolStripComboBox.SelectedIndex == 2)
            {
                // Index 2 is a year, picked with the year box alone.
                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
                Years.Visible = true;
                Monthes.Visible = false;
            }
            else if (toolStripComboBox.SelectedIndex == 3)
            {
                // Index 3 is a custom range, shown as both pickers with the tilde label between
                // them.
                StartDatePicker.Visible = true;
                Wave.Visible = true;
                EndDatePicker.Visible = true;
                Years.Visible = false;
                Monthes.Visible = false;
            }
        }

        private void Buildings_DropDown(object sender, EventArgs e)
        {
            ToolStripComboBox toolStripComboBox = sender as ToolStripComboBox;
            // Starts from the current drop-down width and only ever widens it, to fit the longest
            // building name.
            int maxWidth = toolStripComboBox.DropDownWidth;
            Graphics g = toolStripComboBox.ComboBox.CreateGraphics();
            Font font = toolStripComboBox.Font;

            // Room for the scroll bar is added only when the list has more items than fit without
            // scrolling.
            int vertScrollBarWidth =
                (toolStripComboBox.Items.Count > toolStripComboBox.MaxDropDownItems)
                ? SystemInformation.VerticalScrollBarWidth : 0;

            foreach (MelroLix.Building item in toolStripComboBox.Items)
            {
                int newWidth = (int)g.MeasureString(item.BuildingName, font).Width + vertScrollBarWidth;

                if (maxWidth < newWidth)
                {
                    maxWidth = newWidth;
                }
            }
            g.Dispose();
            toolStripComboBox.DropDownWidth = maxWidth;
        }

        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox toolStripComboBox = sender as ToolStripComboBox;
            Graphics g = toolStripComboBox.ComboBox.CreateGraphics();
            Font font = toolStripComboBox.Font;

            MelroLix.Building selectedBuilding = (MelroLix.Building)toolStripComboBox.SelectedItem;
            if (selectedBuilding != null)
            {
                // Sizes the box to the selected name's measured width plus the scroll bar width
                // and 20 pixels of padding.
                toolStripComboBox.Width = (int)g.MeasureString(selectedBuilding.BuildingName, font).Width +
                    SystemInformation.VerticalScrollBarWidth + 20;
            }
            g.Dispose();

            // Changing the building rebuilds the meter tree for that building. Points already
            // plotted remain in _MeterPoints, so their leaves are removed again.
            InitializeMeters();
            _MeterPoints?.ForEach(p => RemoveMeterTreeNode(p.MeterId, p.ValueType));
        }

        private void MeterTree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode treeNode = e.Item as TreeNode;
            // Only level 3 nodes can be dragged. Level 0 is a root, level 1 a meter category,
            // level 2 a meter whose Tag holds its id, and level 3 a value leaf whose Tag holds the
            // DataValueType.
            if (treeNode != null && treeNode.Level == 3)
            {
                string meterName = treeNode.Parent.Text;
                Guid meterId = (Guid)treeNode.Parent.Tag;
                DataValueType valueType = (DataValueType)treeNode.Tag;

                MultiTrendViewModel.MeterPoint newPoint = new MultiTrendViewModel.MeterPoint(meterName, meterId, valueType);

                // Uses the custom format name that the chart's DragEnter and DragDrop handlers
                // check for.
                DataObject data = new DataObject("MeterPoint", newPoint);
                DoDragDrop(data, DragDropEffects.Copy);
            }
        }

        private void TrendChart_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts only drags that carry a meter point, so dragging other data shows the
            // no-drop cursor.
            if (!DesignMode)
            {
                if (e.Data.GetDataPresent("MeterPoint"))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        private void TrendChart_DragDrop(object sender, DragEventArgs e)
        {
            // Four matches the number of entries in SeriesColors and SeriesMarkers. A fifth drop
            // shows a warning and is ignored.
            if (_MeterPoints.Count < 4)
            {
                if (e.Data.GetDataPresent("MeterPoint"))
                {
                    MultiTrendViewModel.MeterPoint meterPoint
                        = (MultiTrendViewModel.MeterPoint)e.Data.GetData("MeterPoint");

                    _MeterPoints.Add(meterPoint);
                    // Every drop reruns the whole search, so all plotted points share the same
                    // time range.
                    Searching();

                    // Removing the leaf stops the same meter and value type from being dropped
                    // twice. ClearAll restores it by rebuilding the tree.
                    RemoveMeterTreeNode(meterPoint.MeterId, meterPoint.ValueType);
                }
            }
            else
            {
                AppMessageBox.Show("복합 트랜드는 관제점 4개를 초과할 수 없습니다.", "관제점 수량 초과", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        private void Export_Click(object sender, EventArgs e)
        {
            Exporting();
        }

        private void ClearAll_Click(object sender, EventArgs e)
        {
            // Asks for confirmation before discarding all plotted points and table rows.
            DialogResult result = AppMessageBox.Show("차트와 표의 데이터를 전부 지웁니다. 계속합니까?", "지우기", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                TrendChart.Series.Clear();
                TrendTable.Items.Clear();
                // The table is reset to just the date and time columns that the designer also
                // defines.
                TrendTable.Columns.Clear();
                TrendTable.Columns.Add("날짜", 90);
                TrendTable.Columns.Add("시간", 70);
                _MeterPoints.Clear();
                _CurrentTrendTable = null;
                _HighlightedSeriesName = null;
                // Rebuilding the tree brings back every leaf removed by earlier drops.
                InitializeMeters();

                ClearAll.Enabled = false;
            }
        }

        private void TrendChart_MouseMove(object sender, MouseEventArgs e)
        {
            if (TrendChart.Series.Count > 0)
            {
                HitTestResult hit = TrendChart.HitTest(e.X, e.Y);

                Point p = new Point(e.X, e.Y);
                // Moves the vertical cursor line to the mouse, rounded to the nearest axis
                // boundary, so it tracks the hovered time.
                TrendChart.ChartAreas[0].CursorX.SetCursorPixelPosition(p, true);
            }
        }

        private void TrendChart_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking a legend item toggles that series' highlight. Clicking anything else clears
            // the highlight.
            HitTestResult result = TrendChart.HitTest(e.X, e.Y);
            string clickedSeriesName = result.Series?.Name;

            // A legend hit may not carry the series, so the name is taken from the legend item
            // instead.
            if (string.IsNullOrEmpty(clickedSeriesName) && result.Object is LegendItem legendItem)
            {
                clickedSeriesName = legendItem.SeriesName;
            }

            if (result.ChartElementType == ChartElementType.LegendItem && !string.IsNullOrEmpty(clickedSeriesName))
            {
                // Clicking the entry that is already highlighted turns the highlight off. The
                // ordinal comparison matches the exact series name.
                _HighlightedSeriesName = string.Equals(_HighlightedSeriesName, clickedSeriesName, StringComparison.Ordinal)
                    ? null
                    : clickedSeriesName;
            }
            else
            {
                _HighlightedSeriesName = null;
            }

            ApplySeriesHighlight();
        }

        private void TrendTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView listView = sender as ListView;
            if (listView.SelectedIndices.Count > 0)
            {
                int index = listView.SelectedIndices[0];

                // Chart X values are strings, so points sit at positions 1 to n and row 0 maps to
                // position 1. This relies on the table rows and chart points coming from the same
                // DataTable in the same order.
                TrendChart.ChartAreas[0].CursorX.Position = index + 1;
            }
        }

        #endregion

        #region Methods

        private void InitializeDatePicker()
        {
            // Both pickers start at today and cannot go past today.
            StartDatePicker = new DateTimePicker
            {
                Name = "StartDatePicker",
                Value = DateTime.Today,
                Width = 170
            };
            StartDatePicker.ValueChanged += StartDatePicker_ValueChanged;
            EndDatePicker = new DateTimePicker
            {
                Name = "EndDatePicker",
                Value = DateTime.Today,
                Width = 170
            };
            EndDatePicker.ValueChanged += EndDatePicker_ValueChanged;
            StartDatePicker.MaxDate = DateTime.Today;
            EndDatePicker.MaxDate = DateTime.Today;

            // Insert positions refer to the designer's item list. The start picker goes in at 7,
            // just before the tilde label, which moves to 8, so the end picker at 9 lands after
            // the tilde.
            SearchToolStrip.Items.Insert(7, new ToolStripControlHost(StartDatePicker));
            SearchToolStrip.Items.Insert(9, new ToolStripControlHost(EndDatePicker));
        }

        private void InitializeChartModes()
        {
            ToolStripLabel label = new ToolStripLabel
            {
                Font = new Font("맑은 고딕", 9F, FontStyle.Bold),
                Margin = new Padding(8, 1, 3, 2),
                Text = "표시"
            };

            ChartModes = new ToolStripComboBox
            {
                AutoSize = false,
                DropDownStyle = ComboBoxStyle.DropDownList,
                Margin = new Padding(3, 0, 3, 0),
                Name = "ChartModes",
                Size = new Size(90, 23)
            };
            ChartModes.Items.AddRange(new object[] { "추세", "값 비교", "구성 비율", "변화율" });

            // The mode selector is placed just before the search button by looking the button up,
            // so the insert stays correct after the date pickers have shifted the items.
            int searchIndex = SearchToolStrip.Items.IndexOf(Search);
            SearchToolStrip.Items.Insert(searchIndex, label);
            SearchToolStrip.Items.Insert(searchIndex + 1, ChartModes);
            SearchToolStrip.Items.Insert(searchIndex + 2, new ToolStripSeparator());

            // The handler is attached before index 0 is selected. With no cached table yet, it
            // only clears the highlight.
            ChartModes.SelectedIndexChanged += ChartModes_SelectedIndexChanged;
            ChartModes.SelectedIndex = 0;
        }

        #region Year, Month, Building

        private void InitializeYearAndMonth()
        {
            // Offers BaseYear through BaseYear + 100 inclusive, which is 101 entries. The combo
            // boxes use Value as SelectedValue, which the Shown handler sets to today's year and
            // month.
            int minValue = Program.SettingsManager.Settings.BaseYear;
            int maxValue = minValue + 100;
            _YearsDataSource = new List<CustomValue>();

            for (int i = minValue; i <= maxValue; i++)
            {
                _YearsDataSource.Add(new CustomValue { Name = Helper.YearToString(i), Value = i });
            }

            _MonthesDataSource = new List<CustomValue>();

            for (int i = 1; i <= 12; i++)
            {
                _MonthesDataSource.Add(new CustomValue { Name = Helper.MonthToShortString(i), Value = i });
            }

            Years.ComboBox.DataSource = _YearsDataSource;
            Years.ComboBox.DisplayMember = "Name";
            Years.ComboBox.ValueMember = "Value";

            Monthes.ComboBox.DataSource = _MonthesDataSource;
            Monthes.ComboBox.DisplayMember = "Name";
            Monthes.ComboBox.ValueMember = "Value";
        }

        private void InitializeBuildings()
        {
            // Setting DataSource selects the first building, which builds the meter tree through
            // Buildings_SelectedIndexChanged. A saved building id then replaces that selection.
            Buildings.ComboBox.DataSource = ZeroEnergy.Core.GetBuildings(true);
            Buildings.ComboBox.DisplayMember = "BuildingName";
            Buildings.ComboBox.ValueMember = "BuildingId";

            if (Buildings.Items.Count > 0)
            {
                if (Program.SettingsManager.Settings.BuildingId != Guid.Empty)
                {
                    Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
                }

                // Search and dropping are enabled only when at least one building exists, since
                // both need a selected building.
                Search.Enabled = true;
                TrendChart.AllowDrop = true;
            }
            else
            {
                Search.Enabled = false;
                TrendChart.AllowDrop = false;
            }
        }

        #endregion

        #region TreeView

        private void InitializeMeters()
        {
            // Root 0 holds the meter categories and root 1 the renewable ones, in the designer's
            // order. The categories are found by their designer names.
            TreeNode MeterNode = MeterTree.Nodes[0];
            TreeNode RenewableEnergyNode = MeterTree.Nodes[1];

            // Clear
            MeterNode.Nodes["PowerMeter"].Nodes.Clear();
            MeterNode.Nodes["GasMeter"].Nodes.Clear();
            MeterNode.Nodes["Calorimeter"].Nodes.Clear();
            MeterNode.Nodes["AirQualityMeter"].Nodes.Clear();
            MeterNode.Nodes["WaterMeter"].Nodes.Clear();
            _SolarMeterNode.Nodes.Clear();
            _GeothermalMeterNode.Nodes.Clear();
            _FuelCellMeterNode.Nodes.Clear();

            // With no selected building, the tree is left with empty categories.
            MelroLix.Building building = (MelroLix.Building)Buildings.SelectedItem;
            if (building != null)
            {
                List<PowerMeter> powerMeters = ZeroEnergy.Core.GetPowerMeters(building.BuildingId, true);
                List<GasMeter> gasMeters = ZeroEnergy.Core.GetGasMeters(building.BuildingId, true);
                List<Calorimeter> calorimeters = ZeroEnergy.Core.GetCalorimeters(building.BuildingId, true);
                List<AirQualityMeter> airQualityMeters = ZeroEnergy.Core.GetAirQualityMeters(building.BuildingId, true);
                List<WaterMeter> waterMeters = ZeroEnergy.Core.GetWaterMeters(building.BuildingId, true);

                List<Solar> solars = ZeroEnergy.Core.GetSolars(building.BuildingId, true);
                List<Geothermal> geothermals = ZeroEnergy.Core.GetGeothermals(building.BuildingId, true);
                List<FuelCell> fuelCells = ZeroEnergy.Core.GetFuelCells(building.BuildingId, true);

                // Each meter becomes a level 2 node tagged with its id, holding one level 3 leaf
                // per value type it can plot. Image 7 is used for every value leaf.
                powerMeters.ForEach(meter => {
                    TreeNode treeNode = new TreeNode
                    {
                        Text = meter.PowerMeterName,
                        Tag = meter.PowerMeterId,
                        Nodes = { new TreeNode { Text = "누적 전력량", Tag = DataValueType.WattHour, ImageIndex = 7, SelectedImageIndex = 7 } }
                    };

                    MeterNode.Nodes["PowerMeter"].Nodes.Add(treeNode);
                });

                gasMeters.ForEach(meter => {
                    TreeNode treeNode = new TreeNode
                    {
                        Text = meter.GasMeterName,
                        Tag = meter.GasMeterId,
                        Nodes = { new TreeNode { Text = "누적 가스량", Tag = DataValueType.CubieMeter, ImageIndex = 7, SelectedImageIndex = 7 } }
                    };

                    MeterNode.Nodes["GasMeter"].Nodes.Add(treeNode);
                });

                calorimeters.ForEach(meter => {
                    TreeNode treeNode = new TreeNode
                    {
                        Text = meter.CalorimeterName,
                        Tag = meter.CalorimeterId,
                        Nodes = { new TreeNode { Text = "누적 열량", Tag = DataValueType.Kilocalorie, ImageIndex = 7, SelectedImageIndex = 7 } }
                    };

                    MeterNode.Nodes["Calorimeter"].Nodes.Add(treeNode);
                });

                // Air quality meters get one leaf per sensor the meter reports, rather than a
                // fixed value type.
                airQualityMeters.ForEach(meter => {
                    TreeNode parentNode = new TreeNode
                    {
                        Text = meter.AirQualityMeterName,
                        Tag = meter.AirQualityMeterId
                    };

                    foreach (var sensor in meter.GetSensors())
                    {
                        TreeNode childNode = NewSensorNode(sensor);

                        parentNode.Nodes.Add(childNode);
                    }

                    MeterNode.Nodes["AirQualityMeter"].Nodes.Add(parentNode);
                });

                waterMeters.ForEach(meter => {
                    TreeNode treeNode = new TreeNode
                    {
                        Text = meter.WaterMeterName,
                        Tag = meter.WaterMeterId,
                        Nodes = { new TreeNode { Text = "누적 유량", Tag = DataValueType.TotalFlow, ImageIndex = 7, SelectedImageIndex = 7 } }
                    };

                    MeterNode.Nodes["WaterMeter"].Nodes.Add(treeNode);
                });

                solars.ForEach(meter =>
                {
                    _SolarMeterNode.Nodes.Add(new TreeNode
                    {
                        Text = meter.SolarName,
                        Tag = meter.SolarId,
                        Nodes = { new TreeNode { Text = "누적 발전량", Tag = DataValueType.KilowattHour, ImageIndex = 7, SelectedImageIndex = 7 } }
                    });
                });

                geothermals.ForEach(meter =>
                {
                    _GeothermalMeterNode.Nodes.Add(new TreeNode
                    {
                        Text = meter.GeothermalName,
                        Tag = meter.GeothermalId,
                        Nodes = { new TreeNode { Text = "누적 열량", Tag = DataValueType.Kilocalorie, ImageIndex = 7, SelectedImageIndex = 7 } }
                    });
                });

                fuelCells.ForEach(meter =>
                {
                    // Fuel cells offer two leaves, generated energy and heat, so both can be
                    // plotted as separate points.
                    _FuelCellMeterNode.Nodes.Add(new TreeNode
                    {
                        Text = meter.FuelCellName,
                        Tag = meter.FuelCellId,
                        Nodes =
                        {
                            new TreeNode { Text = "누적 발전량", Tag = DataValueType.KilowattHour, ImageIndex = 7, SelectedImageIndex = 7 },
                            new TreeNode { Text = "누적 열량", Tag = DataValueType.Kilocalorie, ImageIndex = 7, SelectedImageIndex = 7 }
                        }
                    });
                });

                // The solar category is always shown. The geothermal and fuel cell categories
                // appear only when the building has such meters, at their designer positions 1 and
                // 2.
                SetRenewableMeterNodeVisible(RenewableEnergyNode, _SolarMeterNode, true, 0);
                SetRenewableMeterNodeVisible(RenewableEnergyNode, _GeothermalMeterNode, geothermals.Count > 0, 1);
                SetRenewableMeterNodeVisible(RenewableEnergyNode, _FuelCellMeterNode, fuelCells.Count > 0, 2);

                MeterNode.ExpandAll();
                RenewableEnergyNode.ExpandAll();
            }
        }

        /// <summary>
        /// Maps an air quality sensor type to its Korean label and to the DataValueType that the
        /// drag handler reads back from Tag.
        /// </summary>
        private TreeNode NewSensorNode(PresentValueType sensor)
        {
            TreeNode newNode = new TreeNode { ImageIndex = 7, SelectedImageIndex = 7 };

            switch (sensor)
            {
                case PresentValueType.Temperature:
                    newNode.Text = "온도";
                    newNode.Tag = DataValueType.Temperature;
                    break;
                case PresentValueType.RelativeHumidity:
                    newNode.Text = "습도";
                    newNode.Tag = DataValueType.RelativeHumidity;
                    break;
                case PresentValueType.CarbonDioxide:
                    newNode.Text = "이산화탄소";
                    newNode.Tag = DataValueType.CarbonDioxide;
                    break;
                case PresentValueType.CarbonMonoxide:
                    newNode.Text = "일산화탄소";
                    newNode.Tag = DataValueType.CarbonMonoxide;
                    break;
                case PresentValueType.ParticulateMatterTen:
                    newNode.Text = "미세먼지(PM10)";
                    newNode.Tag = DataValueType.ParticulateMatterTen;
                    break;
                case PresentValueType.ParticulateMatterTwoPointFive:
                    newNode.Text = "초미세먼지(PM2.5)";
                    newNode.Tag = DataValueType.ParticulateMatterTwoPointFive;
                    break;
                case PresentValueType.ParticulateMatterOne:
                    newNode.Text = "극초미세먼지(PM1)";
                    newNode.Tag = DataValueType.ParticulateMatterOne;
                    break;
                case PresentValueType.Formaldehyde:
                    newNode.Text = "포름알데히드";
                    newNode.Tag = DataValueType.Formaldehyde;
                    break;
                case PresentValueType.TotalVolatileOrganicCompounds:
                    newNode.Text = "총휘발성유기화합물";
                    newNode.Tag = DataValueType.TotalVolatileOrganicCompounds;
                    break;
            }

            return newNode;
        }

        /// <summary>
        /// Walks both roots down to level 3 and removes the leaf whose meter node Tag equals
        /// meterId and whose own Tag equals type. The break leaves the current meter once a match
        /// is removed, because RemoveAt shifts the later leaves. A meter left without leaves stays
        /// in the tree.
        /// </summary>
        private void RemoveMeterTreeNode(Guid meterId, MelroLix.DataValueType type)
        {
            TreeNode MeterTreeNode = MeterTree.Nodes["Meter"];

            for (int i = 0; i < MeterTreeNode.Nodes.Count; i++)
            {
                TreeNode level1Node = MeterTreeNode.Nodes[i];

                for (int k = 0; k < level1Node.Nodes.Count; k++)
                {
                    TreeNode level2Node = level1Node.Nodes[k];

                    for (int n = 0; n < level2Node.Nodes.Count; n++)
                    {
                        TreeNode level3Node = level2Node.Nodes[n];

                        if ((Guid)level2Node.Tag == meterId && (DataValueType)level3Node.Tag == type)
                        {
                            level2Node.Nodes.RemoveAt(n);
                            break;
                        }
                    }
                }
            }

            // The renewable root is searched the same way, because its meters use the same
            // three-level layout.
            TreeNode RenewableNode = MeterTree.Nodes["RenewableEnergy"];

            for (int i = 0; i < RenewableNode.Nodes.Count; i++)
            {
                TreeNode level1Node = RenewableNode.Nodes[i];

                for (int k = 0; k < level1Node.Nodes.Count; k++)
                {
                    TreeNode level2Node = level1Node.Nodes[k];

                    for (int n = 0; n < level2Node.Nodes.Count; n++)
                    {
                        TreeNode level3Node = level2Node.Nodes[n];

                        if ((Guid)level2Node.Tag == meterId && (DataValueType)level3Node.Tag == type)
                        {
                            level2Node.Nodes.RemoveAt(n);
                            break;
                        }
                    }
                }
            }
        }

        #endregion

        #region Chart

        /// <summary>
        /// Empties the points of the existing series but keeps the series themselves.
        /// BindDataToChart later replaces the series.
        /// </summary>
        private void ClearChartData()
        {
            foreach (Series series in TrendChart.Series)
            {
                series.Points.Clear();
            }
        }

        #endregion

        /// <summary>
        /// Each case gives a half-open range whose end is the start of the next period, so the
        /// query covers the whole last day.
        /// </summary>
        private void CalculateDateRange()
        {
            _RangeIndex = Ranges.SelectedIndex;
            if (Ranges.SelectedIndex == 0)
            {
                // Day: from midnight of the picked day to midnight of the next day.
                _FromTime = StartDatePicker.Value.Date;
                _ToTime = _FromTime.AddDays(1);
            }
            else if (Ranges.SelectedIndex == 1)
            {
                // Month: December of year Y runs from the first of December to the first of
                // January of Y + 1, because AddMonths rolls the year over.
                _FromTime = new DateTime(((CustomValue)Years.SelectedItem).Value, ((CustomValue)Monthes.SelectedItem).Value, 1);
                _ToTime = _FromTime.AddMonths(1);
            }
            else if (Ranges.SelectedIndex == 2)
            {
                // Year: from the first of January to the first of January of the next year.
                _FromTime = new DateTime(((CustomValue)Years.SelectedItem).Value, 1, 1);
                _ToTime = _FromTime.AddYears(1);
            }
            else if (Ranges.SelectedIndex == 3)
            {
                // Custom: the end date's day is included by moving the end to the following
                // midnight. Picking the same day for both gives a single day.
                _FromTime = StartDatePicker.Value.Date;
                _ToTime = EndDatePicker.Value.Date;
                _ToTime = _ToTime.AddDays(1);
            }
        }

        private void BindDataToChart(DataTable table)
        {
            // Built from the range stored by the last CalculateDateRange.
            string dateRangeString = GetDateRangeString();
            MultiTrendChartMode chartMode = GetChartMode();

            TrendChart.Titles[0].Text = string.Format("{0} - {1} ({2})", PageTitle.Text, ChartModes.SelectedItem, dateRangeString);
            TrendChart.Series.Clear();
            // Axis settings are reset for the mode before the new series are added.
            ConfigureChartArea(chartMode);

            // The idx < 4 bound keeps the index inside SeriesColors and SeriesMarkers.
            for (int idx = 0; idx < _MeterPoints.Count && idx < 4; idx++)
            {
                // The point's column is found by position, and its name, which the view model
                // keeps unique, is also the name that the legend and the highlight use.
                string seriesName = table.Columns[idx + 3].ColumnName;

                // Every row becomes a point whose X label is the row's combined date-time text. A
                // null cell stays a null value rather than zero.
                List<DataValue> points = table.AsEnumerable().Select(s =>
                    new DataValue
                    {
                        Name = s.Field<string>("날짜와시간"),
                        Value = s.IsNull(seriesName) ? null : s.Field<double?>(seriesName)
                    }).ToList();

                if (chartMode == MultiTrendChartMode.ChangeRate)
                {
                    // Converted per series, so each line is relative to its own baseline.
                    points = ConvertToChangeRate(points);
                }

                Series series = CreateSeries(seriesName, idx, chartMode);

                series.Points.DataBind(points, "Name", "Value", null);

                // Line modes label the latest point that has a value with its number to one
                // decimal, in the series color. Trailing gaps are skipped.
                if (chartMode == MultiTrendChartMode.Trend || chartMode == MultiTrendChartMode.ChangeRate)
                {
                    if (series.Points.Count > 0)
                    {
                        DataPoint lastPoint = series.Points
                            .LastOrDefault(p => !p.IsEmpty && p.YValues.Length > 0 && !double.IsNaN(p.YValues[0]));

                        if (lastPoint != null)
                        {
                            lastPoint.Label = lastPoint.YValues[0].ToString("N1");
                            lastPoint.LabelForeColor = SeriesColors[idx];
                        }
                    }
                }

                TrendChart.Series.Add(series);
            }

            // Re-applies the stored highlight to the new series. After a search or mode change it
            // is null, which restores full opacity.
            ApplySeriesHighlight();
            ChartHelper.SafeUpdate(TrendChart);
        }

        /// <summary>
        /// Builds a series styled for the mode. Only the line modes, Trend and ChangeRate, get
        /// markers and a thicker line. Tooltips add a percent sign for the modes whose values are
        /// percentages.
        /// </summary>
        private Series CreateSeries(string name, int seriesIndex, MultiTrendChartMode mode)
        {
            bool highlightCapable = mode == MultiTrendChartMode.Trend || mode == MultiTrendChartMode.ChangeRate;
            Series series = new Series
            {
                Name = name,
                XValueType = ChartValueType.String,
                LabelFormat = "{N1}",
                Font = new Font("Consolas", 9.75F, FontStyle.Bold),
                ToolTip = mode == MultiTrendChartMode.ChangeRate || mode == MultiTrendChartMode.Composition
                    ? "#VALX\n#SERIESNAME: #VAL{N1}%"
                    : "#VALX\n#SERIESNAME: #VAL{N1}",
                Legend = "Legend1",
                ChartArea = "ChartArea1",
                ChartType = GetSeriesChartType(mode),
                BorderWidth = highlightCapable ? 3 : 2,
                Color = SeriesColors[seriesIndex],
                MarkerBorderColor = Color.White,
                MarkerBorderWidth = highlightCapable ? 1 : 0,
                MarkerColor = SeriesColors[seriesIndex],
                MarkerSize = highlightCapable ? 7 : 0,
                MarkerStyle = highlightCapable ? SeriesMarkers[seriesIndex] : MarkerStyle.None
            };

            if (mode == MultiTrendChartMode.Compare)
            {
                // Narrows the columns to 0.65 of the default slot width.
                series["PointWidth"] = "0.65";
            }

            return series;
        }

        /// <summary>
        /// Compare draws columns, Composition draws a 100% stacked area, and every other mode draws
        /// lines.
        /// </summary>
        private static SeriesChartType GetSeriesChartType(MultiTrendChartMode mode)
        {
            if (mode == MultiTrendChartMode.Compare)
            {
                return SeriesChartType.Column;
            }

            if (mode == MultiTrendChartMode.Composition)
            {
                return SeriesChartType.StackedArea100;
            }

            return SeriesChartType.Line;
        }

        /// <summary>
        /// Falls back to Trend while ChartModes is not yet built or has no selection. Otherwise the
        /// index is cast directly, which relies on the enum order.
        /// </summary>
        private MultiTrendChartMode GetChartMode()
        {
            if (ChartModes != null && ChartModes.SelectedIndex >= 0)
            {
                return (MultiTrendChartMode)ChartModes.SelectedIndex;
            }

            return MultiTrendChartMode.Trend;
        }

        /// <summary>
        /// Resets the Y axis on every bind. NaN limits restore automatic scaling, so Composition's
        /// 0 to 100 range does not carry over to another mode. The quoted percent sign in the
        /// format is printed literally, so values are not multiplied by 100.
        /// </summary>
        private void ConfigureChartArea(MultiTrendChartMode mode)
        {
            Axis yAxis = TrendChart.ChartAreas[0].AxisY;
            yAxis.Minimum = double.NaN;
            yAxis.Maximum = double.NaN;
            yAxis.IsStartedFromZero = mode == MultiTrendChartMode.Compare || mode == MultiTrendChartMode.Composition;
            yAxis.Title = string.Empty;
            yAxis.LabelStyle.Format = "N1";

            if (mode == MultiTrendChartMode.Composition)
            {
                yAxis.Minimum = 0;
                yAxis.Maximum = 100;
                yAxis.Title = "구성 비율 (%)";
                yAxis.LabelStyle.Format = "0.#'%'";
            }
            else if (mode == MultiTrendChartMode.ChangeRate)
            {
                yAxis.Title = "기준시점 대비 (%)";
                yAxis.LabelStyle.Format = "0.#'%'";
            }
        }

        private void InitializeRenewableMeterNodes()
        {
            // Looks up the three renewable categories once, while the designer still has them
            // attached.
            TreeNode renewableNode = MeterTree.Nodes[1];
            _SolarMeterNode = renewableNode.Nodes["Solar"];
            _GeothermalMeterNode = renewableNode.Nodes["Geothermal"];
            _FuelCellMeterNode = renewableNode.Nodes["FuelCell"];
        }

        /// <summary>
        /// Attaches or detaches a category node under parent. The insert position is clamped to the
        /// current child count: with geothermal removed, fuel cell's index 2 becomes 1, next to
        /// solar.
        /// </summary>
        private static void SetRenewableMeterNodeVisible(TreeNode parent, TreeNode node, bool visible, int index)
        {
            if (visible)
            {
                if (node.Parent == null)
                {
                    parent.Nodes.Insert(Math.Min(index, parent.Nodes.Count), node);
                }
            }
            else if (node.Parent != null)
            {
                parent.Nodes.Remove(node);
            }
        }

        /// <summary>
        /// Expresses each value as a percentage of the series' first value that is present and
        /// nonzero. For 0, 200, 250 and 150 the baseline is 200 and the result is 0, 100, 125 and
        /// 75. Nulls stay null, and a series with no such value becomes all null.
        /// </summary>
        private static List<DataValue> ConvertToChangeRate(List<DataValue> points)
        {
            double? baseline = points.Select(p => p.Value)
                .FirstOrDefault(v => v.HasValue && Math.Abs(v.Value) > double.Epsilon);

            return points.Select(p => new DataValue
            {
                Name = p.Name,
                Value = baseline.HasValue && p.Value.HasValue
                    ? p.Value.Value / baseline.Value * 100
                    : (double?)null
            }).ToList();
        }

        /// <summary>
        /// Rewrites only the alpha of each series' color and keeps its RGB, so repeated calls do
        /// not fade colors further. With no highlight every series counts as highlighted;
        /// highlighted series get full opacity, or 210 in Composition so the stacked areas stay
        /// slightly translucent, and the rest drop to 55.
        /// </summary>
        private void ApplySeriesHighlight()
        {
            bool hasHighlight = !string.IsNullOrEmpty(_HighlightedSeriesName);
            MultiTrendChartMode mode = GetChartMode();

            foreach (Series series in TrendChart.Series)
            {
                bool highlighted = !hasHighlight || string.Equals(series.Name, _HighlightedSeriesName, StringComparison.Ordinal);
                Color baseColor = series.Color;
                int alpha = highlighted ? (mode == MultiTrendChartMode.Composition ? 210 : 255) : 55;

                series.Color = Color.FromArgb(alpha, baseColor.R, baseColor.G, baseColor.B);
                series.MarkerColor = Color.FromArgb(alpha, baseColor.R, baseColor.G, baseColor.B);

                if (mode == MultiTrendChartMode.Trend || mode == MultiTrendChartMode.ChangeRate)
                {
                    // In line modes the chosen series widens to 5, and every other series returns
                    // to the width 3 that CreateSeries gives.
                    series.BorderWidth = hasHighlight && highlighted ? 5 : 3;
                }
            }

            TrendChart.Invalidate();
        }

        /// <summary>
        /// Rebuilds the list view with the date and time columns, then one column per table column
        /// from index 3 on. The first three table columns are the combined date-time, date and time
        /// columns, which the rows read by name.
        /// </summary>
        private void BindDataToTable(DataTable table)
        {
            TrendTable.Columns.Clear();
            TrendTable.Columns.Add("날짜", 90);
            TrendTable.Columns.Add("시간", 70);
            TrendTable.Items.Clear();

            if (table != null)
            {
                // With two plotted points the table has five columns, so count is 2.
                int count = table.Columns.Count - 3;

                for (int i = 0; i < count; i++)
                {
                    TrendTable.Columns.Add(table.Columns[i + 3].ColumnName, 90);
                }

                foreach (DataRow mrow in table.Rows)
                {
                    // Tag keeps the combined date-time text, which export writes as each row's
                    // first field.
                    ListViewItem item = new ListViewItem
                    {
                        Tag = mrow["날짜와시간"].ToString(),
                        Text = mrow["날짜"].ToString()
                    };

                    item.SubItems.Add(mrow["시간"].ToString());

                    for (int i = 0; i < count; i++)
                    {
                        if (!mrow.IsNull(i + 3))
                        {
                            // The subitem Tag keeps the raw value for export, while Text shows it
                            // with three decimals. Empty cells get a blank subitem so the columns
                            // stay aligned.
                            item.SubItems.Add(new ListViewItem.ListViewSubItem
                            {
                                Tag = mrow[i + 3],
                                Text = string.Format("{0:N3}", mrow[i + 3])
                            });
                        }
                        else
                        {
                            item.SubItems.Add(string.Empty);
                        }
                    }

                    TrendTable.Items.Add(item);
                }
            }
        }

        #region Search and Export

        /// <summary>
        /// Order matters here: the range must be computed before the query, and the table is cached
        /// before binding so that a later mode switch can redraw it.
        /// </summary>
        private void Searching()
        {
            ClearChartData();
            CalculateDateRange();

            MelroLix.Building building = (MelroLix.Building)Buildings.SelectedItem;
            if (building != null)
            {
                // One query returns the values of all plotted points over the range.
                DataTable table = _ViewModel.Search(_FromTime, _ToTime, _MeterPoints);

                _CurrentTrendTable = table;
                _HighlightedSeriesName = null;
                BindDataToChart(table);
                BindDataToTable(table);
            }

            // Clearing is offered whenever at least one point has been dropped.
            if (_MeterPoints.Count > 0)
            {
                ClearAll.Enabled = true;
            }
        }

        /// <summary>
        /// Writes a CSV of the table as last bound. It starts with three header lines padded with
        /// commas to six fields and a column header with the series names. Then each row gives the
        /// row Tag and each subitem's raw value from index 2; blank cells have no Tag and format as
        /// empty fields.
        /// </summary>
        private void Exporting()
        {
            ExportFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // The default file name is the page title plus the current time to the second.
            ExportFileDialog.FileName = string.Format("{0} {1:yyyyMMddHHmmss}", PageTitle.Text, DateTime.Now);

            if (ExportFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Encoding.UTF8 writes the Korean text as UTF-8 with a byte order mark.
                using (StreamWriter sw = new StreamWriter(ExportFileDialog.FileName, false, Encoding.UTF8))
                {
                    string periodString = GetDateRangeString();

                    // Write Header
                    sw.WriteLine(((string.Format("{0} ({1}),,,,,", PageTitle.Text, periodString))));
                    sw.WriteLine(((string.Format(",,,,,"))));
                    sw.WriteLine(((string.Format("{0},,,,,", PageTitle.Text))));

                    StringBuilder sb = new StringBuilder();
                    sb.Append("날짜,");

                    for (int i = 0; i < _MeterPoints.Count; i++)
                    {
                        // Uses the same name format as the chart series, so the header matches the
                        // legend.
                        string meterName = _MeterPoints[i].Name + " " + _MeterPoints[i].ValueType.ToDescription();
                        sb.Append(meterName + ",");
                    }

                    sw.WriteLine(sb.ToString());

                    // Write Table
                    for (int i = 0; i < TrendTable.Items.Count; i++)
                    {
                        ListViewItem item = TrendTable.Items[i];
                        sb.Clear();

                        sb.Append(string.Format("{0},", item.Tag));

                        // Starts at 2 to skip the date and time subitems, because the row's
                        // date-time comes from the item Tag instead.
                        for (int j = 2; j < item.SubItems.Count; j++)
                        {
                            sb.Append(string.Format("{0},", item.SubItems[j].Tag));
                        }

                        sw.WriteLine(sb.ToString());
                        sb.Clear();
                    }
                }

                // Logs the saved path, then confirms the save to the user.
                Program.AlarmManager.Report(this, AlarmSource.DataExport, AlarmLevel.Information, Translation.FileSave + " : '" + ExportFileDialog.FileName + "'");
                AppMessageBox.Show(Translation.FileSave, Translation.LogSource11, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        /// <summary>
        /// Formats the range from the last computed _FromTime and _ToTime, for titles and export
        /// headers.
        /// </summary>
        private string GetDateRangeString()
        {
            string result;

            if (_RangeIndex == 0)
            {
                result = Helper.DateToString(_FromTime);
            }
            else if (_RangeIndex == 1)
            {
                result = Helper.YearAndMonthToString(_FromTime);
            }
            else if (_RangeIndex == 2)
            {
                result = Helper.YearToString(_FromTime);
            }
            else
            {
                // The stored end is exclusive, the midnight after the last day. One second earlier
                // gives that last day for display.
                result = Helper.DateToString(_FromTime, _ToTime.AddSeconds(-1));
            }

            return result;
        }

        #endregion
    }
}
