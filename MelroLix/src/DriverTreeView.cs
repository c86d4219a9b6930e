/*
 * A Windows Forms tree control that lists device communication drivers and driver sets under a
 * single root node, either for editing or for monitoring response rates. BindingDrivers clears the
 * root's children and rebuilds them from a TerminalCollection. The Add and Edit methods keep each
 * node's text, colour and icon in step with its driver's Enabled state. GetDrivers walks the tree
 * back into a new collection. The ReadOnly and Monitoring flags are linked, and double-click
 * expand or collapse is suppressed below the root through a flag shared by the mouse and expand
 * handlers.
 */
namespace MelroLix
{
    using Renmevik.Drivers;
    using Renmevik.Drivers.Bacnet;
    using Renmevik.Drivers.SqlServer;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [DefaultProperty("Text")]
    public class DriverTreeView : TreeView
    {
        /// <summary>
        /// Set by MouseDown when the press is part of a double-click. The next BeforeExpand or
        /// BeforeCollapse reads it and always clears it.
        /// </summary>
        private bool _NodeDoubleClickDecision;
        private bool _ReadOnly;
        private bool _Monitoring;

        /// <summary>
        /// When false, BindingDrivers skips terminals whose Enabled is false.
        /// </summary>
        private bool _ShowAllItems;

        /// <summary>
        /// Win32 tree-view message and extended style used in OnHandleCreated to turn on native
        /// double buffering.
        /// </summary>
        private const int TVM_SETEXTENDEDSTYLE = 0x112C;
        private const int TVS_EX_DOUBLEBUFFER = 0x0004;

        [Category("Behavior")]
        [Description("사용자가 노드를 편집할 수 있는지 여부를 나타냅니다. 만약 False일 겨우 Monitoring도 False가 됩니다.")]
        public bool ReadOnly
        {
            get
            {
                return this._ReadOnly;
            }
            // Turning ReadOnly off also turns Monitoring off. The two setters cannot loop:
            // Monitoring(false) never calls back into ReadOnly.
            set
            {
                if (value == false)
                    Monitoring = value;
                _ReadOnly = value;
            }
        }

        [Category("Behavior")]
        [Description("등록된 노드에 드라이버 동작상태(응답률)을 표시할지 여부를 나타냅니다. 만약 True일 경우 ReadOnly도 True가 됩니다.")]
        public bool Monitoring
        {
            get
            {
                return _Monitoring;
            }
            // Turning Monitoring on forces ReadOnly on. Turning it off leaves ReadOnly unchanged.
            set
            {
                if (value == true)
                    ReadOnly = value;
                _Monitoring = value;
            }
        }

        [Category("Behavior")]
        [Description("등록된 모든 드라이버를 표시할지 여부를 나타냅니다. False면 활성화 된 드라이버만 표시됩니다.")]
        public bool ShowAllItems
        {
            get
            {
                return _ShowAllItems;
            }

            set
            {
                _ShowAllItems = value;
            }
        }

        public DriverTreeView()
        {
            _NodeDoubleClickDecision = false;

            // Icon indexes used by the node methods: 0 group, 1/2 top-level driver
            // enabled/disabled, 3/4 driver set enabled/disabled, 5/6 driver inside a set,
            // enabled/disabled.
            ImageList = new ImageList()
            {
                Images = {
                    MelroLix.Properties.Resources.SettingsGroup_16x,
                    MelroLix.Properties.Resources.RemoteServiceBinding_16x,
                    MelroLix.Properties.Resources.RemoteServiceBindingError_16x,
                    MelroLix.Properties.Resources.VirtualMachine_16x,
                    MelroLix.Properties.Resources.VirtualMachineError_16x,
                    MelroLix.Properties.Resources.RouteService_16x,
                    MelroLix.Properties.Resources.RouteServiceError_16x
                }
            };

            // All three handlers cooperate to stop a double-click from toggling expansion on
            // non-root nodes.
            BeforeCollapse += DriverTreeView_BeforeCollapse;
            BeforeExpand += DriverTreeView_BeforeExpand;
            MouseDown += DriverTreeView_MouseDown;
        }

        private void DriverTreeView_MouseDown(
            object sender,
            MouseEventArgs e)
        {
            // Clicks is 2 on the second press of a double-click, so only that press arms the flag.
            _NodeDoubleClickDecision = e.Clicks > 1;
        }

        private void DriverTreeView_BeforeExpand(
            object sender,
            TreeViewCancelEventArgs e)
        {
            // Level 0 is the root, so the root can still be toggled by double-click. Cancels only
            // when the action is reported as Expand.
            if (e.Node.Level > 0 &&
                _NodeDoubleClickDecision == true &&
                e.Action == TreeViewAction.Expand)
                e.Cancel = true;
            // Reset on every expand so a later keyboard or programmatic expand is not blocked by a
            // stale flag.
            _NodeDoubleClickDecision = false;
        }

        private void DriverTreeView_BeforeCollapse(
            object sender,
            TreeViewCancelEventArgs e)
        {
            // Same rule as BeforeExpand, applied to collapse.
            if (e.Node.Level > 0 &&
                _NodeDoubleClickDecision == true &&
                e.Action == TreeViewAction.Collapse)
                e.Cancel = true;
            _NodeDoubleClickDecision = false;
        }

        /// <summary>
        /// Requires the tree to already contain a root node at Nodes[0]; all driver nodes are
        /// placed under it.
        /// </summary>
        public void BindingDrivers(Renmevik.Drivers.TerminalCollection terminals)
        {
            // Detaches events from the old nodes before they are replaced, so repeated binds do
            // not leave old handlers attached.
            UnbindingDrivers();

            foreach (ITerminal terminal in terminals)
            {
                // ShowAllItems true lists every terminal. Otherwise a disabled terminal and all of
                // its children are skipped.
                if (ShowAllItems == true || terminal.Enabled == true)
                {
                    if (terminal is IDriver driver)
                    {
                        // Only these four driver types get a node; any other IDriver is silently
                        // skipped. Each node receives the result of Clone() rather than the
                        // collection's own instance.
                        switch (driver)
                        {
                            case ModbusTcpDriver modbus:
                                {
                                    ModbusTcpDriver getDriver = (ModbusTcpDriver)modbus.Clone();
                                    AddDriverNode(terminal, getDriver);
                                    break;
                                }
                            case BacnetIpDriver bacnet:
                                {
                                    BacnetIpDriver getDriver = (BacnetIpDriver)bacnet.Clone();
                                    AddDriverNode(terminal, getDriver);
                                    break;
                                }
                            case SqlServerReader sql:
                                {
                                    SqlServerReader getDriver = (SqlServerReader)sql.Clone();
                                    AddDriverNode(terminal, getDriver);
                                    break;
                                }
                            case RestApiDriver rest:
                                {
                                    RestApiDriver getDriver = (RestApiDriver)rest.Clone();
                                    AddDriverNode(terminal, getDriver);
                                    break;
                                }
                        }
                    }
                    else if (terminal is IDriverSet driverSet)
                    {
                        switch (driverSet)
                        {
                            case ModbusTcpDriverSet modbusSet:
                                {
                                    var getDriverSet = (ModbusTcpDriverSet)modbusSet.Clone();
                                    // The set node holds a cloned set. The child loop below reads
                                    // drivers from the original driverSet, and GetDrivers later
                                    // refills the clone's Drivers from the child nodes.
                                    DriverSetTreeNode setNode = AddDriverSetNode(terminal, getDriverSet);
                                    foreach (IDriver item in driverSet.Drivers)
                                    {
                                        switch (item)
                                        {
                                            // Only ModbusTcpDriver children are shown; other
                                            // driver types inside a set are dropped from the tree.
                                            case ModbusTcpDriver modbusItem:
                                                {
                                                    ModbusTcpDriver getDriver = (ModbusTcpDriver)modbusItem.Clone();
                                                    AddDriverNode(setNode, terminal, getDriver);
                                                    break;
                                                }
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                }
            }

            // Called after all adds so the rebuilt tree ends fully expanded, whatever was
            // collapsed before.
            ExpandAll();
        }

        public void UnbindingDrivers()
        {
            // Iterates backwards so RemoveAt does not shift the indexes still to be visited. With
            // zero children the loop does nothing.
            for (int index = Nodes[0].Nodes.Count - 1; index >= 0; --index)
            {
                RemoveNodeEvents(Nodes[0].Nodes[index]);
                Nodes[0].Nodes.RemoveAt(index);
            }
        }

        /// <summary>
        /// Depth-first: children are detached before their parent. A null node is ignored.
        /// </summary>
        private void RemoveNodeEvents(TreeNode node)
        {
            if (node == null)
                return;

            foreach (TreeNode subNode in node.Nodes)
            {
                RemoveNodeEvents(subNode);
            }

            if (node is DriverTreeNode driverNode)
                driverNode.RemoveEvents();
            else if (node is DriverSetTreeNode driverSetNode)
                driverSetNode.RemoveEvents();
        }

        /// <summary>
        /// Rebuilds a collection from the root's direct children in on-screen order. Node types
        /// other than driver and driver-set nodes are ignored.
        /// </summary>
        public TerminalCollection GetDrivers()
        {
            TerminalCollection getTerminals = new TerminalCollection();
            foreach (TreeNode node in Nodes[0].Nodes)
            {
                if (node is DriverTreeNode driverNode)
                {
                    getTerminals.Add(driverNode.Driver);
                }
                else if (node is DriverSetTreeNode driverSetNode)
                {
                    // The set's Drivers list is cleared and refilled from its child nodes, so
                    // removals and reorders in the tree are carried over. This alters the
                    // DriverSet object held by the node itself.
                    driverSetNode.DriverSet.Drivers.Clear();
                    foreach (TreeNode treeNode in driverSetNode.Nodes)
                    {
                        if (treeNode is DriverTreeNode subDriverNode)
                        {
                            driverSetNode.DriverSet.Drivers.Add(subDriverNode.Driver);
                        }
                    }
                    getTerminals.Add(driverSetNode.DriverSet);
                }
            }

            return getTerminals;
        }

        [DllImport("user32.dll", EntryPoint = "SendMessage", SetLastError = true)]
        private static extern IntPtr SendMessage(
            IntPtr HWnd,
            Int32 Msg,
            IntPtr Wp,
            IntPtr Lp);

        /// <summary>
        /// Runs on each handle creation, so the double-buffer style is reapplied whenever Windows
        /// Forms recreates the handle.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            // For TVM_SETEXTENDEDSTYLE, wParam is the mask and lParam the value, so only
            // TVS_EX_DOUBLEBUFFER is switched on.
            SendMessage(
                this.Handle,
                TVM_SETEXTENDEDSTYLE,
                (IntPtr)TVS_EX_DOUBLEBUFFER,
                (IntPtr)TVS_EX_DOUBLEBUFFER);

            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Adds a top-level driver under the root and selects it. A null driver adds nothing and
        /// returns null.
        /// </summary>
        public DriverTreeNode AddDriverNode(
            ITerminal terminal,
            IDriver driver)
        {
            DriverTreeNode node = null;

            if (driver != null)
            {
                // A disabled driver is shown grey with icon 2. An enabled one is black with icon
                // 1.
                node = new DriverTreeNode(terminal, driver, false, this.Monitoring)
                {
                    ForeColor = driver.Enabled ? Color.Black : Color.Gray,
                    ImageIndex = driver.Enabled ? 1 : 2,
                    SelectedImageIndex = driver.Enabled ? 1 : 2
                };
                this.Nodes[0].Nodes.Add(node);
                this.Nodes[0].ExpandAll();
                this.SelectedNode = node;
            }

            return node;
        }

        /// <summary>
        /// Adds a driver under a set node. Its colour comes from the parent node, and its icon (5
        /// or 6) follows the set's Enabled state rather than the driver's.
        /// </summary>
        public DriverTreeNode AddDriverNode(
            DriverSetTreeNode parent,
            ITerminal terminal,
            IDriver driver)
        {
            DriverTreeNode node = null;

            if (driver != null)
            {
                // Passes true where the top-level overload passes false.
                node =new DriverTreeNode(terminal, driver,  true, this.Monitoring)
                {
                    ForeColor = parent.ForeColor,
                    ImageIndex = parent.DriverSet.Enabled ? 5 : 6,
                    SelectedImageIndex = parent.DriverSet.Enabled ? 5 : 6
                };
                parent.Nodes.Add(node);
                parent.ExpandAll();
                this.SelectedNode = node;
            }
            
            return node;
        }

        /// <summary>
        /// Adds a driver set under the root with icon 3 (enabled) or 4 (disabled) and selects it. A
        /// null set returns null.
        /// </summary>
        public DriverSetTreeNode AddDriverSetNode(
            ITerminal terminal,
            IDriverSet driverSet)
        {
            DriverSetTreeNode node = null;

            if (driverSet != null)
            {
                node = new DriverSetTreeNode(terminal, driverSet, this.Monitoring)
                {
                    ForeColor = driverSet.Enabled ? Color.Black : Color.Gray,
                    ImageIndex = driverSet.Enabled ? 3 : 4,
                    SelectedImageIndex = driverSet.Enabled ? 3 : 4
                };
                TreeNode root = this.Nodes[0];
                root.Nodes.Add(node);
                root.ExpandAll();
                this.SelectedNode = node;
            }
            
            return node;
        }

        /// <summary>
        /// Updates an existing node after its driver was edited. An unmatched driver type leaves
        /// Text and Driver unchanged but still recolours the node.
        /// </summary>
        public void EditDriverNode(
            DriverTreeNode node,
            IDriver driver)
        {
            if (node != null)
            {
                switch (driver)
                {
                    case ModbusTcpDriver modbus:
                        {
                            // Monitoring shows only the Name. Otherwise the text is whatever the
                            // driver's ToString() returns.
                            node.Text = Monitoring ? modbus.Name : modbus.ToString();
                            node.Driver = modbus;
                            break;
                        }
                    case BacnetIpDriver bacnet:
                        {
                            node.Text = Monitoring ? bacnet.Name : bacnet.ToString();
                            node.Driver = bacnet;
                            break;
                        }
                    case SqlServerReader sql:
                        {
                            node.Text = Monitoring ? sql.Name : sql.ToString();
                            node.Driver = sql;
                            break;
                        }
                    case RestApiDriver rest:
                        {
                            node.Text = Monitoring ? rest.Name : rest.ToString();
                            node.Driver = rest;
                            break;
                        }
                }

                node.ForeColor = driver.Enabled ? Color.Black : Color.Gray;

                // Level 1 is a driver directly under the root; level 2 or deeper is a driver
                // inside a set. Here the icon follows the driver's own Enabled state.
                if (node.Level > 1)
                {
                    node.ImageIndex = driver.Enabled ? 5 : 6;
                    node.SelectedImageIndex = driver.Enabled ? 5 : 6;
                }
                else
                {
                    node.ImageIndex = driver.Enabled ? 1 : 2;
                    node.SelectedImageIndex = driver.Enabled ? 1 : 2;
                }
            }
        }

        /// <summary>
        /// Updates a set node, then repaints every child so children stay in step with the set's
        /// enabled state.
        /// </summary>
        public void EditDriverSetNode(
            DriverSetTreeNode node,
            IDriverSet driverSet)
        {
            if (node != null)
            {
                switch (driverSet)
                {
                    case ModbusTcpDriverSet modbus:
                        {
                            node.Text = Monitoring ? modbus.Name : modbus.ToString();
                            node.DriverSet = modbus;
                            break;
                        }
                }

                node.ForeColor = driverSet.Enabled ? Color.Black : Color.Gray;
                node.ImageIndex = driverSet.Enabled ? 3 : 4;
                node.SelectedImageIndex = driverSet.Enabled ? 3 : 4;

                // For example, disabling a set with three drivers turns all four nodes grey and
                // the three children to icon 6.
                for (int index = 0; index < node.Nodes.Count; index++)
                {
                    node.Nodes[index].ForeColor = node.ForeColor;
                    node.Nodes[index].ImageIndex = driverSet.Enabled ? 5 : 6;
                    node.Nodes[index].SelectedImageIndex = driverSet.Enabled ? 5 : 6;
                }
            }
        }
    }
}
