/*
 * Lets the user place field-device drivers, building meters, renewable sources and equipment on a
 * node canvas, link them with calculator and constant nodes, and save the result. The constructor
 * copies the current settings into form-owned collections, and the Load handler loads the canvas
 * before filling the side trees. Each item is either listed in a tree or placed on the canvas,
 * never both. Dropping an item removes it from its tree, and deleting its node puts it back.
 * Saving writes the canvas file and then rebuilds the three collections from the canvas, keeping
 * calorimeter-to-constant links that the canvas does not override.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Renmevik.Drivers;
using PntNodeEditor;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class DataLinkEditForm : Form
    {
        /// <summary>
        /// Relative path, so File.Exists, LoadCanvas and SaveCanvas resolve it against the
        /// process's current directory rather than the executable's folder.
        /// </summary>
        private const string FileName = "datalinks.ptn";

        /// <summary>
        /// Form-owned connection list, filled from settings in the constructor and rebuilt by
        /// ExportDataConnection on every save; callers read it through the DataConnections
        /// property.
        /// </summary>
        private DataConnectionCollection _DataConnections;
        /// <summary>
        /// Form-owned calculator list, filled from settings in the constructor and cleared and
        /// rebuilt from the canvas's calculator nodes on every save.
        /// </summary>
        private CalculatorCollection _Calculators;
        /// <summary>
        /// Form-owned constant list, rebuilt from the canvas's decimal value nodes on every save
        /// and topped up by PreserveVirtualCalorimeterSettings.
        /// </summary>
        private DecimalValueCollection _DecimalValues;

        /// <summary>
        /// Returns the form's own collection object, so a caller sees whatever the last successful
        /// or partial save left in it.
        /// </summary>
        public DataConnectionCollection DataConnections { get { return this._DataConnections; } }
        public CalculatorCollection Calculators { get { return this._Calculators; } }
        public DecimalValueCollection DecimalValues { get { return this._DecimalValues; } }

        public DataLinkEditForm()
        {
            InitializeComponent();

            // New collection objects are created here, so adding to or clearing them never changes
            // the lists held by Program.SettingsManager.Settings.
            _DataConnections = new DataConnectionCollection();
            _Calculators = new CalculatorCollection();
            _DecimalValues = new DecimalValueCollection();

            // Each setting is added as its Clone() result, so the form's lists start with the same
            // entries as settings while staying separate collections.
            foreach (DataConnection dc in Program.SettingsManager.Settings.DataConnections)
            {
                DataConnection data = dc.Clone();
                this._DataConnections.Add(data);
            }

            foreach (Calculator calculator in Program.SettingsManager.Settings.Calculators)
            {
                Calculator data = calculator.Clone();
                this._Calculators.Add(data);
            }

            foreach (DecimalValue decimalValue in Program.SettingsManager.Settings.DecimalValues)
            {
                DecimalValue data = decimalValue.Clone();
                this._DecimalValues.Add(data);
            }

            // The building list is bound here, before the Load handler runs, so LoadMeters and the
            // other tree loaders find a selected building when the form opens.
            InitializeBuildings();
            // Runs in the constructor, before DataLinkEditForm_Load calls LoadCanvas, so the
            // editor receives this executable's path before it reads the saved canvas.
            this.NodeEditor.LoadAssembly(Application.ExecutablePath);
        }

        private void DataLinkEditForm_Load(object sender, EventArgs e)
        {
            // The canvas must load first, because the tree loaders skip any driver, meter or
            // equipment that already has a node on the canvas; loading the trees first would list
            // placed items twice.
            LoadCanvas();
            LoadDrivers();
            LoadMeters();
            LoadRenewableEnergies();
            LoadEquipments();
        }
        
        private void SaveNodes_Click(object sender, EventArgs e)
        {
            SaveCanvas();
        }

        private void ClearNodes_Click(object sender, EventArgs e)
        {
            // Asks for confirmation first; on No, nothing is cleared.
            if (AppMessageBox.Show("작업된 모든 노드와 연결 정보가 삭제됩니다. 계속합니까?",
                                    "모두 지우기",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // After the canvas is emptied, the trees are reloaded, so every driver, meter and
                // equipment becomes draggable again; calculator and constant nodes are simply
                // discarded.
                this.NodeEditor.Nodes.Clear();
                LoadDrivers();
                LoadMeters();
                LoadRenewableEnergies();
                LoadEquipments();
            }
        }

        private void ZoomIn_Click(object sender, EventArgs e)
        {
            // Adds 0.1 to the scale with no upper bound here. For example, 1.0 becomes 1.1,
            // centred on the editor's middle, which is (408, 333) for an 817x666 editor.
            float scale = this.NodeEditor.CanvasScale + 0.1F;
            this.NodeEditor.ScaleCanvas(scale, this.NodeEditor.Width / 2, this.NodeEditor.Height / 2);
        }

        private void ZoomOut_Click(object sender, EventArgs e)
        {
            // Subtracts 0.1 with no lower bound in this method; any clamping is left to
            // ScaleCanvas.
            float scale = this.NodeEditor.CanvasScale - 0.1F;
            this.NodeEditor.ScaleCanvas(scale, this.NodeEditor.Width / 2, this.NodeEditor.Height / 2);
        }

        private void DeleteNodes_Click(object sender, EventArgs e)
        {
            DeleteSelectedNodes();
        }
        
        private void DriverTree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Item == null)
                return;

            // Level 0 is the root "Root" node, so Level 1 items are the drivers that
            // AddDriverTreeNode added with an IDriver in Tag; the root itself cannot be dragged.
            TreeNode treeNode = e.Item as TreeNode;
            if (treeNode.Level == 1)
            {
                DriverNode node = new DriverNode((treeNode.Tag as IDriver).DriverId);
                // "PntNodeType" is the data format that NodeEditor_DragDrop checks for, so both
                // must use the same key.
                DataObject data = new DataObject("PntNodeType", node);
                this.DoDragDrop(data, DragDropEffects.Copy);
            }
        }

        private void MeterTree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode treeNode = e.Item as TreeNode;
            PntNode node = null;

            if (treeNode != null)
            {
                // Level 2 items are individual meters under a category of the "Meter" or
                // "RenewableEnergy" root, and their Tag holds the item's Guid. Level 1 items count
                // only under the third root, "Equipment", whose children are the equipment items
                // themselves. Category nodes yield no node and start no drag.
                if (treeNode.Level == 2)
                    node = new MeterNode((Guid)treeNode.Tag);
                else if (treeNode.Level == 1 && treeNode.Parent.Index == 2)
                    node = new EquipmentNode((Guid)treeNode.Tag);
            }

            if (node != null)
            {
                DataObject data = new DataObject("PntNodeType", node);
                this.DoDragDrop(data, DragDropEffects.Copy);
            }
        }

        private void NodeEditor_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("PntNodeType"))
            {
                PntNode intakeNode = (PntNode)e.Data.GetData("PntNodeType");
                Point p = new Point(e.X, e.Y);
                // The drop position arrives in screen coordinates. It is converted first to editor
                // client coordinates and then to canvas coordinates, so the node lands under the
                // cursor at any zoom or pan.
                p = this.NodeEditor.PointToClient(p);
                p = this.NodeEditor.ControlToCanvas(p);
                intakeNode.Left = p.X;
                intakeNode.Top = p.Y;
                this.NodeEditor.Nodes.Add(intakeNode);

                // Exact type comparison. Once a driver, meter or equipment is placed, its tree
                // item is removed, which keeps each one on the canvas at most once. Equipment IDs
                // go through RemoveMeterTreeNode, which also searches the "Equipment" root.
                if (intakeNode.GetType() == typeof(DriverNode))
                    RemoveDriverTreeNode((intakeNode as DriverNode).DriverId);
                else if (intakeNode.GetType() == typeof(MeterNode))
                    RemoveMeterTreeNode((intakeNode as MeterNode).MeterId);
                else if (intakeNode.GetType() == typeof(EquipmentNode))
                    RemoveMeterTreeNode((intakeNode as EquipmentNode).EquipmentId);
            }
        }

        private void NodeEditor_CanvasLoaded(object sender, EventArgs e)
        {
            // Walks backwards because nodes are removed during the loop; going forwards would skip
            // the node that follows each removal.
            for (int i = this.NodeEditor.Nodes.Count - 1; i >= 0; i--)
            {
                PntNode node = this.NodeEditor.Nodes[i];

                if (node.GetType() == typeof(DriverNode))
                {
                    // 존재하지 않는 드라이버일 경우
                    DriverNode dn = node as DriverNode;
                    // Driver nodes whose ID is no longer known to the settings manager are dropped
                    // from the loaded canvas. Equipment, calculator and constant nodes are not
                    // checked here.
                    if (!Program.SettingsManager.ContainsDriver(dn.DriverId))
                        this.NodeEditor.Nodes.Remove(node);
                }
                else if (node.GetType() == typeof(MeterNode))
                {
                    // 존재하지 않는 계측기일 경우
                    MeterNode mn = node as MeterNode;
                    if (Core.GetMeterKind(mn.MeterId) == MeterKind.None)
                        this.NodeEditor.Nodes.Remove(node);
                }
            }
        }

        private void NodeEditor_SelectedChanged(object sender, EventArgs e)
        {
            // The delete and align buttons follow the selection, so they stay disabled, as set in
            // the designer, until at least one node is selected.
            PntNode[] nodes = this.NodeEditor.GetSelectedNode();

            this.DeleteNodes.Enabled = nodes.Length > 0;
            this.AlignLeft.Enabled = nodes.Length > 0;
            this.AlignRight.Enabled = nodes.Length > 0;
            this.AlignTop.Enabled = nodes.Length > 0;
            this.AlignBottom.Enabled = nodes.Length > 0;
        }

        private void NodeEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // The Delete key goes through the same confirmation path as the toolbar button,
                // but only when something is selected.
                if (this.NodeEditor.GetSelectedNode().Length > 0)
                    DeleteSelectedNodes();
            }
            else if (e.Control && e.KeyCode == Keys.S)
            {
                // Ctrl+S saves in the same way as the Save button, including the export of
                // connections, calculators and constants.
                SaveCanvas();
            }
        }

        private void NodeEditor_DoubleClick(object sender, EventArgs e)
        {
            // 노드 편집기에서의 더블 클릭은 상수 노드 설정 값 변경으로 처리.
            PntNode[] nodes = this.NodeEditor.GetSelectedNode();

            // Only a single selected constant node opens the editor. Double-clicking with several
            // nodes selected, or on another node type, does nothing.
            if (nodes.Length == 1 && nodes[0].GetType() == typeof(DecimalValueNode))
            {
                DecimalValueNode node = nodes[0] as DecimalValueNode;
                using (DecimalValueEditForm form = new DecimalValueEditForm(node.Value))
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The node's value changes only when the dialog returns OK; cancelling keeps
                    // the old value.
                    node.Value = form.DecimalValue;
                }
            }
        }

        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The meter, renewable and equipment trees depend on the selected building. The driver
            // tree does not, so it is not reloaded.
            LoadMeters();
            LoadRenewableEnergies();
            LoadEquipments();
        }

        private void AddCalculator_Click(object sender, EventArgs e)
        {
            // The fixed control point (100, 100) is mapped to canvas coordinates, so a new node
            // appears near the top-left of the visible area whatever the zoom or pan.
            Point p = this.NodeEditor.ControlToCanvas(new Point(100, 100));
            // Every new calculator starts with the Add function.
            CalculatorNode node = new CalculatorNode(CalculateFunction.Add);
            node.Left = p.X;
            node.Top = p.Y;
            this.NodeEditor.Nodes.Add(node);
        }

        private void AddDecimalValue_Click(object sender, EventArgs e)
        {
            using (DecimalValueEditForm form = new DecimalValueEditForm())
            // The constant node is created only when the dialog returns OK, using the value
            // entered there.
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Point p = this.NodeEditor.ControlToCanvas(new Point(100, 100));
                DecimalValueNode node = new DecimalValueNode(form.DecimalValue);
                node.Left = p.X;
                node.Top = p.Y;
                this.NodeEditor.Nodes.Add(node);
            }
                
        }

        private void AlignLeft_Click(object sender, EventArgs e)
        {
            this.NodeEditor.AlignLeft();
        }

        private void AlignRight_Click(object sender, EventArgs e)
        {
            this.NodeEditor.AlignRight();
        }

        private void AlignTop_Click(object sender, EventArgs e)
        {
            this.NodeEditor.AlignTop();
        }

        private void AlignBottom_Click(object sender, EventArgs e)
        {
            this.NodeEditor.AlignBottom();
        }

        private void LoadCanvas()
        {
            // With no saved file, the canvas keeps whatever it has and no error is raised.
            if (File.Exists(DataLinkEditForm.FileName))
            {
                try
                {
                    // Existing nodes are cleared before loading, so a load replaces the canvas
                    // rather than merging into it.
                    this.NodeEditor.Nodes.Clear();
                    this.NodeEditor.LoadCanvas(DataLinkEditForm.FileName);

                    Program.AlarmManager.Report(this, AlarmSource.CanvasLoad, AlarmLevel.Information, "데이터 노드를 로드했습니다.");
                }
                catch (Exception ex)
                {
                    Program.AlarmManager.Report(this, AlarmSource.CanvasError, AlarmLevel.Error, ex.Message);
                    AppMessageBox.Show(ex.Message, "불러오기", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void SaveCanvas()
        {
            try
            {
                // The canvas file is written first. If any later step throws, the steps after it
                // are skipped, but the file already holds the new layout.
                this.NodeEditor.SaveCanvas(DataLinkEditForm.FileName);
                Program.AlarmManager.Report(this, AlarmSource.CanvasSave, AlarmLevel.Information, "데이터 노드를 저장했습니다.");

                // Snapshot of the calorimeter-to-constant links and their constants, taken before
                // the Export* calls clear _DataConnections and _DecimalValues. Taken after the
                // exports, it would find nothing to preserve.
                DataConnectionCollection sourceConnections = GetVirtualCalorimeterConnections(this._DataConnections);
                DecimalValueCollection sourceDecimalValues = GetVirtualDecimalValues(sourceConnections, this._DecimalValues);

                ExportCalculatorNodes();
                ExportDecimalValueNodes();
                ExportDataConnection();
                // Runs last, so the preserved links are compared against the freshly exported
                // connections. A calorimeter already linked on the canvas keeps only its canvas
                // link.
                PreserveVirtualCalorimeterSettings(sourceConnections, sourceDecimalValues);

                AppMessageBox.Show("저장되었습니다.", "저장하기", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Program.AlarmManager.Report(this, AlarmSource.CanvasError, AlarmLevel.Error, ex.Message);
                AppMessageBox.Show(ex.Message, "저장하기", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeBuildings()
        {
            // Binding the DataSource may select the first building and raise SelectedIndexChanged.
            // DisplayMember and ValueMember are set after the binding.
            this.Buildings.ComboBox.DataSource = Core.GetBuildings(true);
            this.Buildings.ComboBox.DisplayMember = "BuildingName";
            this.Buildings.ComboBox.ValueMember = "BuildingId";
        }

        private void LoadDrivers()
        {
            TreeNode root = DriverTree.Nodes[0];
            for (int i = 0; i < root.Nodes.Count; i++)
            {
                root.Nodes[i].Nodes.Clear();
            }
            root.Nodes.Clear();

            // A standalone driver is listed only if it is enabled. The drivers of a driver set are
            // listed when the set is enabled, whatever their own Enabled value. In both cases,
            // drivers already on the canvas are skipped.
            foreach (ITerminal terminal in Program.SettingsManager.Settings.Terminals)
            {
                if (terminal is IDriver)
                {
                    IDriver driver = terminal as IDriver;
                    if (driver.Enabled && !ContainsDriverNode(driver.DriverId))
                        AddDriverTreeNode(driver);
                }
                else if (terminal is IDriverSet)
                {
                    IDriverSet driverSet = terminal as IDriverSet;
                    if (driverSet.Enabled)
                    {
                        foreach (IDriver driver in driverSet.Drivers)
                        {
                            if (!ContainsDriverNode(driver.DriverId))
                                AddDriverTreeNode(driver);
                        }
                    }
                }
            }

            root.ExpandAll();
        }

        private void LoadMeters()
        {
            // Each category child is looked up by the Name set in the designer ("PowerMeter",
            // "GasMeter" and so on); a renamed category would make the indexer return null.
            TreeNode rootNode = MeterTree.Nodes[0];
            rootNode.Nodes["PowerMeter"].Nodes.Clear();
            rootNode.Nodes["GasMeter"].Nodes.Clear();
            rootNode.Nodes["Calorimeter"].Nodes.Clear();
            rootNode.Nodes["AirQualityMeter"].Nodes.Clear();
            rootNode.Nodes["WaterMeter"].Nodes.Clear();

            // With no building selected, the categories stay empty after the clears above.
            Building building = (Building)this.Buildings.SelectedItem;
            if (building == null)
                return;

            List<PowerMeter> powerMeters = Core.GetPowerMeters(building.BuildingId, true);
            List<GasMeter> gasMeters = Core.GetGasMeters(building.BuildingId, true);
            List<Calorimeter> calorimeters = Core.GetCalorimeters(building.BuildingId, true);
            List<AirQualityMeter> airQualityMeters = Core.GetAirQualityMeters(building.BuildingId, true);
            List<WaterMeter> waterMeters = Core.GetWaterMeters(building.BuildingId, true);

            // Each tree item's Tag is the meter's Guid, which MeterTree_ItemDrag and
            // RemoveMeterTreeNode cast back to Guid. Meters already placed on the canvas are left
            // out.
            powerMeters.ForEach((PowerMeter meter) => {
                if (!ContainsMeterNode(meter.PowerMeterId))
                    rootNode.Nodes["PowerMeter"].Nodes.Add(new TreeNode { Text = meter.PowerMeterName, Tag = meter.PowerMeterId });
            });

            gasMeters.ForEach((GasMeter meter) => {
                if (!ContainsMeterNode(meter.GasMeterId))
                    rootNode.Nodes["GasMeter"].Nodes.Add(new TreeNode { Text = meter.GasMeterName, Tag = meter.GasMeterId });
            });

            calorimeters.ForEach((Calorimeter meter) => {
                if (!ContainsMeterNode(meter.CalorimeterId))
                    rootNode.Nodes["Calorimeter"].Nodes.Add(new TreeNode { Text = meter.CalorimeterName, Tag = meter.CalorimeterId });
            });

            airQualityMeters.ForEach((AirQualityMeter meter) => {
                if (!ContainsMeterNode(meter.AirQualityMeterId))
                    rootNode.Nodes["AirQualityMeter"].Nodes.Add(new TreeNode { Text = meter.AirQualityMeterName, Tag = meter.AirQualityMeterId });
            });

            waterMeters.ForEach((WaterMeter meter) => {
                if (!ContainsMeterNode(meter.WaterMeterId))
                    rootNode.Nodes["WaterMeter"].Nodes.Add(new TreeNode { Text = meter.WaterMeterName, Tag = meter.WaterMeterId });
            });

            rootNode.ExpandAll();
        }

        private void LoadRenewableEnergies()
        {
            // Index 1 is the "RenewableEnergy" root. Its three categories are filled the same way
            // as the meter categories, with the Guid in Tag.
            TreeNode rootNode = MeterTree.Nodes[1];
            rootNode.Nodes["Solar"].Nodes.Clear();
            rootNode.Nodes["Geothermal"].Nodes.Clear();
            rootNode.Nodes["FuelCell"].Nodes.Clear();

            Building building = (Building)this.Buildings.SelectedItem;
            if (building == null)
                return;

            List<Solar> solars = Core.GetSolars(building.BuildingId, true);
            List<Geothermal> geothermals = Core.GetGeothermals(building.BuildingId, true);
            List<FuelCell> fuelCells = Core.GetFuelCells(building.BuildingId, true);

            solars.ForEach((Solar meter) =>
            {
                if (!ContainsMeterNode(meter.SolarId))
                    rootNode.Nodes["Solar"].Nodes.Add(new TreeNode { Text = meter.SolarName, Tag = meter.SolarId });
            });

            geothermals.ForEach((Geothermal meter) =>
            {
                if (!ContainsMeterNode(meter.GeothermalId))
                    rootNode.Nodes["Geothermal"].Nodes.Add(new TreeNode { Text = meter.GeothermalName, Tag = meter.GeothermalId });
            });

            fuelCells.ForEach((FuelCell meter) =>
            {
                if (!ContainsMeterNode(meter.FuelCellId))
                    rootNode.Nodes["FuelCell"].Nodes.Add(new TreeNode { Text = meter.FuelCellName, Tag = meter.FuelCellId });
            });

            rootNode.ExpandAll();
        }

        private void LoadEquipments()
        {
            // Index 2 is the "Equipment" root. Its items sit directly under it at Level 1, which
            // is the shape MeterTree_ItemDrag expects for equipment.
            TreeNode rootNode = MeterTree.Nodes[2];
            // Clears the root's own children, since equipment has no category level.
            rootNode.Nodes.Clear();

            Building building = (Building)this.Buildings.SelectedItem;
            if (building == null)
                return;

            List<Equipment> equipments = Core.GetEquipments(building.BuildingId, true);

            equipments.ForEach((Equipment equipment) =>
            {
                if (!ContainsMeterNode(equipment.EquipmentId))
                    rootNode.Nodes.Add(new TreeNode { Text = equipment.EquipmentName, Tag = equipment.EquipmentId });
            });

            rootNode.ExpandAll();
        }

        private void AddDriverTreeNode(Guid driverId)
        {
            TreeNode root = DriverTree.Nodes[0];
            // Resolves the ID through the settings manager. When the driver is not found, the
            // overload below adds nothing.
            IDriver driver = Program.SettingsManager.GetDriver(driverId);
            AddDriverTreeNode(driver);
        }

        private void AddDriverTreeNode(IDriver driver)
        {
            if (driver == null)
                return;

            // Tag holds the IDriver object itself, not its ID, because DriverTree_ItemDrag and
            // RemoveDriverTreeNode read DriverId from it. ImageIndex 1 selects the driver icon in
            // DriverImageList.
            DriverTree.Nodes[0].Nodes.Add(new TreeNode
            {
                Text = driver.ToString(),
                Name = driver.Name,
                Tag = driver,
                ImageIndex = 1,
                SelectedImageIndex = 1,
            });

            DriverTree.ExpandAll();
        }

        private void AddMeterTreeNode(Guid meterId)
        {
            // Roots are looked up by their designer Names. The branch taken depends on the kind
            // Core reports for the ID, so each meter goes back under its own category.
            TreeNode meterNode = MeterTree.Nodes["Meter"];
            TreeNode renewableEnergyNode = MeterTree.Nodes["RenewableEnergy"];

            // An Invalid or unlisted kind matches no branch, so nothing is added for that ID.
            MeterKind meterKind = Core.GetMeterKind(meterId);
            if (meterKind == MeterKind.Power)
            {
                PowerMeter powerMeter = Core.GetPowerMeter(meterId, true);

                // A meter that Core no longer returns is not added back to the tree.
                if (powerMeter != null)
                {

                    meterNode.Nodes["PowerMeter"].Nodes.Add(new TreeNode
                    {
                        Text = powerMeter.PowerMeterName,
                        Tag = powerMeter.PowerMeterId
                    });

                    meterNode.ExpandAll();
                }
            }
            else if (meterKind == MeterKind.Gas)
            {
                GasMeter gasMeter = Core.GetGasMeter(meterId, true);

                if (gasMeter != null)
                {

                    meterNode.Nodes["GasMeter"].Nodes.Add(new TreeNode
                    {
                        Text = gasMeter.GasMeterName,
                        Tag = gasMeter.GasMeterId
                    });

                    meterNode.ExpandAll();
                }
            }
            else if (meterKind == MeterKind.Calorie)
            {
                Calorimeter calorimeter = Core.GetCalorimeter(meterId, true);

                if (calorimeter != null)
                {

                    meterNode.Nodes["Calorimeter"].Nodes.Add(new TreeNode
                    {
                        Text = calorimeter.CalorimeterName,
                        Tag = calorimeter.CalorimeterId
                    });

                    meterNode.ExpandAll();
                }
            }
            else if (meterKind == MeterKind.Solar)
            {
                Solar solar = Core.GetSolar(meterId, true);

                if (solar != null)
                {

                    renewableEnergyNode.Nodes["Solar"].Nodes.Add(new TreeNode
                    {
                        Text = solar.SolarName,
                        Tag = solar.SolarId
                    });

                    renewableEnergyNode.ExpandAll();
                }
            }
            else if (meterKind == MeterKind.Geothermal)
            {
                Geothermal geothermal = Core.GetGeothermal(meterId, true);

                if (geothermal != null)
                {

                    renewableEnergyNode.Nodes["Geothermal"].Nodes.Add(new TreeNode
                    {
                        Text = geothermal.GeothermalName,
                        Tag = geothermal.GeothermalId
                    });

                    renewableEnergyNode.ExpandAll();
                }
            }
            else if (meterKind == MeterKind.FuelCell)
            {
                FuelCell fuelCell = Core.GetFuelCell(meterId, true);

                if (fuelCell != null)
                {

                    renewableEnergyNode.Nodes["FuelCell"].Nodes.Add(new TreeNode
                    {
                        Text = fuelCell.FuelCellName,
                        Tag = fuelCell.FuelCellId
                    });

                    renewableEnergyNode.ExpandAll();
                }
            }
            else if (meterKind == MeterKind.AirQuality)
            {
                AirQualityMeter airQualityMeter = Core.GetAirQualityMeter(meterId, true);

                if (airQualityMeter != null)
                {
                    meterNode.Nodes["AirQualityMeter"].Nodes.Add(new TreeNode
                    {
                        Text = airQualityMeter.AirQualityMeterName,
                        Tag = airQualityMeter.AirQualityMeterId
                    });

                    meterNode.ExpandAll();
                }
            }
            else if (meterKind == MeterKind.Water)
            {
                WaterMeter waterMeter = Core.GetWaterMeter(meterId, true);

                if (waterMeter != null)
                {
                    meterNode.Nodes["WaterMeter"].Nodes.Add(new TreeNode
                    {
                        Text = waterMeter.WaterMeterName,
                        Tag = waterMeter.WaterMeterId
                    });

                    meterNode.ExpandAll();
                }
            }
        }

        private void AddEquipmentNode(Guid equipmentId)
        {
            // Equipment items go directly under the "Equipment" root with their Guid in Tag,
            // matching LoadEquipments.
            TreeNode equipmentTree = MeterTree.Nodes["Equipment"];

            Equipment equipment = Core.GetEquipment(equipmentId, true);

            if (equipment != null)
            {
                equipmentTree.Nodes.Add(new TreeNode
                {
                    Text = equipment.EquipmentName,
                    Tag = equipment.EquipmentId
                });

                equipmentTree.ExpandAll();
            }
        }

        private void RemoveDriverTreeNode(Guid driverId)
        {
            TreeNode root = DriverTree.Nodes[0];
            for (int i = 0; i < root.Nodes.Count; i++)
            {
                // 만일 드라이버 ID가 찾고자 하는 드라이버
                if (((IDriver)root.Nodes[i].Tag).DriverId == driverId)
                {
                    root.Nodes.RemoveAt(i);
                    break;
                }
            }
        }

        private void RemoveMeterTreeNode(Guid meterId)
        {
            TreeNode meterNode = MeterTree.Nodes["Meter"];

            // The ID could belong to any category, so every category of every root is searched.
            // The break only ends the inner loop, so at most one item per category is removed.
            for (int i = 0; i < meterNode.Nodes.Count; i++)
            {
                TreeNode parent = meterNode.Nodes[i];
                for (int j = 0; j < parent.Nodes.Count; j++)
                {
                    Guid treeMeterId = (Guid)parent.Nodes[j].Tag;
                    if (treeMeterId == meterId)
                    {
                        parent.Nodes.RemoveAt(j);
                        break;
                    }
                }
            }

            TreeNode renewableEnergyNode = MeterTree.Nodes["RenewableEnergy"];

            for (int i = 0; i < renewableEnergyNode.Nodes.Count; i++)
            {
                TreeNode parent = renewableEnergyNode.Nodes[i];
                for (int j = 0; j < parent.Nodes.Count; j++)
                {
                    Guid treeMeterId = (Guid)parent.Nodes[j].Tag;
                    if (treeMeterId == meterId)
                    {
                        parent.Nodes.RemoveAt(j);
                        break;
                    }
                }
            }

            // Equipment items have no category level, so they are scanned directly. This is why
            // DragDrop can pass equipment IDs to this method.
            TreeNode equipmentNode = MeterTree.Nodes["Equipment"];

            for (int i = 0; i < equipmentNode.Nodes.Count; i++)
            {
                Guid treeMeterId = (Guid)equipmentNode.Nodes[i].Tag;
                if (treeMeterId == meterId)
                {
                    equipmentNode.Nodes.RemoveAt(i);
                    break;
                }
            }
        }

        private bool ContainsMeterNode(Guid meterId)
        {
            // Meter and equipment IDs are checked against the same Guid, so one method serves the
            // meter, renewable and equipment loaders.
            foreach (PntNode node in this.NodeEditor.Nodes)
            {
                if (node.GetType() == typeof(MeterNode))
                {
                    if ((node as MeterNode).MeterId == meterId)
                        return true;
                }
                else if (node.GetType() == typeof(EquipmentNode))
                {
                    if ((node as EquipmentNode).EquipmentId == meterId)
                        return true;
                }
            }
            return false;
        }

        private bool ContainsDriverNode(Guid driverId)
        {
            // Only exact DriverNode types are compared, matching how DriverNode instances are
            // created on drag.
            foreach (PntNode node in this.NodeEditor.Nodes)
            {
                if (node.GetType() == typeof(DriverNode))
                {
                    if ((node as DriverNode).DriverId == driverId)
                        return true;
                }
            }
            return false;
        }

        private void DeleteSelectedNodes()
        {
            if (AppMessageBox.Show("선택한 노드를 삭제합니다. 계속합니까?",
                                    "선택 노드 삭제",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
            {
                PntNode[] nodes = this.NodeEditor.GetSelectedNode();
                // Each driver, meter or equipment node is put back into its tree before being
                // removed from the canvas, so it can be dragged again. Calculator and constant
                // nodes are only removed.
                for (int i = nodes.Length - 1; i >= 0; i--)
                {
                    if (nodes[i].GetType() == typeof(DriverNode))
                    {
                        DriverNode node = (DriverNode)nodes[i];
                        AddDriverTreeNode(node.DriverId);
                    }
                    else if (nodes[i].GetType() == typeof(MeterNode))
                    {
                        MeterNode node = (MeterNode)nodes[i];
                        AddMeterTreeNode(node.MeterId);
                    }
                    else if (nodes[i].GetType() == typeof(EquipmentNode))
                    {
                        EquipmentNode node = (EquipmentNode)nodes[i];
                        AddEquipmentNode(node.EquipmentId);
                    }
                    this.NodeEditor.Nodes.Remove(nodes[i]);
                }
                this.DeleteNodes.Enabled = nodes.Length > 0;

            }
        }

        private void ExportCalculatorNodes()
        {
            // Cleared and rebuilt from scratch, so calculators deleted from the canvas disappear
            // from the list. The as-cast also picks up subclasses of CalculatorNode.
            this._Calculators.Clear();
            foreach (PntNode node in this.NodeEditor.Nodes)
            {
                CalculatorNode calcNode = node as CalculatorNode;
                if (calcNode == null)
                    continue;
                // The calculator keeps the node's CalculatorId along with its function and the two
                // inputs, InputZero and InputOne.
                Calculator calc = new Calculator(calcNode.CalculatorId);
                calc.Function = calcNode.Function;
                calc.InputZero = calcNode.InputZero;
                calc.InputOne = calcNode.InputOne;
                this._Calculators.Add(calc);
            }   
        }

        private void ExportDecimalValueNodes()
        {
            // Rebuilt from scratch in the same way. Constants that only back a preserved
            // calorimeter link are added again later by PreserveVirtualCalorimeterSettings.
            this._DecimalValues.Clear();
            foreach (PntNode node in this.NodeEditor.Nodes)
            {
                DecimalValueNode dvNode = node as DecimalValueNode;
                if (dvNode == null)
                    continue;
                DecimalValue decimalValue = new DecimalValue(dvNode.DecimalValueId);
                decimalValue.Value = dvNode.Value;
                this._DecimalValues.Add(decimalValue);
            }
        }

        private void ExportDataConnection()
        {
            this._DataConnections.Clear();
            foreach (ConnectionInfo info in this.NodeEditor.GetConnectionInfo())
            {
                // Each editor link becomes one DataConnection. A port whose Data is not an
                // IConnectionPoint ends up as null on that side.
                IConnectionPoint input = info.Input.Data as IConnectionPoint;
                IConnectionPoint output = info.Output.Data as IConnectionPoint;
                this._DataConnections.Add(new DataConnection() { Input =  input, Output = output });
            }
        }

        private void PreserveVirtualCalorimeterSettings(DataConnectionCollection sourceConnections, DecimalValueCollection sourceDecimalValues)
        {
            foreach (DataConnection info in sourceConnections)
            {
                // Skips connections that are not calorimeter-to-constant links, and calorimeters
                // that the exported canvas already connects. For example, if the old list linked
                // calorimeter C to constant D = 2.5 and the canvas has no valid connection whose
                // input owner is C, both the link and D are added back.
                if (!IsVirtualCalorimeterConnection(info) || ContainsInputOwner(this._DataConnections, info.Input.Owner))
                    continue;

                this._DataConnections.Add(info.Clone());

                // IsVirtualCalorimeterConnection has already required Output to be a
                // DecimalValueNodePoint, so this cast is never null.
                DecimalValueNodePoint output = info.Output as DecimalValueNodePoint;
                DecimalValue sourceDecimalValue = GetDecimalValue(sourceDecimalValues, output.Owner);
                // The constant is added only if it is found in the snapshot and its ID is not yet
                // in the exported list, so a constant shared by several links is added once.
                if (sourceDecimalValue != null && this._DecimalValues.IndexOf(sourceDecimalValue.DecimalValueId) < 0)
                {
                    this._DecimalValues.Add(sourceDecimalValue.Clone());
                }
            }
        }

        /// <summary>
        /// Returns Clone() results of the matching connections in a new collection, so later
        /// changes to the source list leave this snapshot as it was.
        /// </summary>
        private DataConnectionCollection GetVirtualCalorimeterConnections(DataConnectionCollection sourceConnections)
        {
            DataConnectionCollection result = new DataConnectionCollection();
            foreach (DataConnection info in sourceConnections)
            {
                if (IsVirtualCalorimeterConnection(info))
                {
                    result.Add(info.Clone());
                }
            }

            return result;
        }

        /// <summary>
        /// Expects only virtual calorimeter connections, as produced by
        /// GetVirtualCalorimeterConnections. For any other connection, Output may not be a
        /// DecimalValueNodePoint, and output.Owner would throw.
        /// </summary>
        private DecimalValueCollection GetVirtualDecimalValues(DataConnectionCollection sourceConnections, DecimalValueCollection sourceDecimalValues)
        {
            DecimalValueCollection result = new DecimalValueCollection();
            foreach (DataConnection info in sourceConnections)
            {
                DecimalValueNodePoint output = info.Output as DecimalValueNodePoint;
                DecimalValue sourceDecimalValue = GetDecimalValue(sourceDecimalValues, output.Owner);
                // Removes duplicates by DecimalValueId. A constant missing from the source list is
                // skipped without error.
                if (sourceDecimalValue != null && result.IndexOf(sourceDecimalValue.DecimalValueId) < 0)
                {
                    result.Add(sourceDecimalValue.Clone());
                }
            }

            return result;
        }

        private bool IsVirtualCalorimeterConnection(DataConnection connection)
        {
            // Validate() runs before Input.Owner is read, and && stops at the first false, so null
            // or invalid connections never reach Core.GetMeterKind.
            return connection != null &&
                   connection.Validate() &&
                   Core.GetMeterKind(connection.Input.Owner) == MeterKind.Calorie &&
                   connection.Output as DecimalValueNodePoint != null;
        }

        private bool ContainsInputOwner(DataConnectionCollection connections, Guid owner)
        {
            foreach (DataConnection info in connections)
            {
                // Only valid connections count. A connection that fails Validate() does not block
                // preserving a calorimeter link.
                if (info != null && info.Validate() && info.Input.Owner == owner)
                    return true;
            }

            return false;
        }

        private DecimalValue GetDecimalValue(DecimalValueCollection decimalValues, Guid decimalValueId)
        {
            // Looks up the constant by ID and returns null rather than throwing when it is absent.
            int index = decimalValues.IndexOf(decimalValueId);
            if (index >= 0)
            {
                return decimalValues[index];
            }

            return null;
        }
    }
}
