/*
 * Presents live values and a packet log for the configured field devices, whose tree is built from
 * the settings' terminals when the form loads. Each device gets a cached list of measurement
 * values keyed by its DriverId, and the nodes' data-read and error events refresh those lists or
 * mark them unavailable. Events may arrive off the UI thread, so updates are re-posted onto it
 * with BeginInvoke. The grid is filled by hand rather than bound, so only the selected device's
 * rows have their value cells rewritten. Closing the form unsubscribes every handler before the
 * cached values are disposed.
 */
using MelroLix.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Renmevik.Drivers;

namespace MelroLix
{
    /// <summary>
    /// 드라이버 모니터
    /// </summary>
    public partial class DriverMonitorForm : Form
    {
        /// <summary>
        /// Mirrors the Checked state of the auto-scroll button and is read by AddTraceItem after
        /// each new log entry.
        /// </summary>
        private bool _TraceAutoScroll = true;
        /// <summary>
        /// One value list per device, keyed by DriverId. It is filled for every device, including
        /// those inside a set, so events can update values even when that device is not shown in
        /// the grid.
        /// </summary>
        private readonly Dictionary<Guid, BindingList<DriverValue>> _DriverValueCache = new Dictionary<Guid, BindingList<DriverValue>>();
        /// <summary>
        /// Nodes whose events this form subscribed to, kept so DisposeDriverValueCache can detach
        /// exactly those handlers.
        /// </summary>
        private readonly List<DriverTreeNode> _MonitoredDriverNodes = new List<DriverTreeNode>();
        private readonly List<DriverSetTreeNode> _MonitoredDriverSetNodes = new List<DriverSetTreeNode>();
        /// <summary>
        /// The cached list currently shown in the grid, or null when a set node or nothing is
        /// selected.
        /// </summary>
        private BindingList<DriverValue> _DriverValues;
        /// <summary>
        /// At most one of this field and the next is non-null. Together they decide which events
        /// are written to the log.
        /// </summary>
        private DriverTreeNode _DriverTreeNode;
        private DriverSetTreeNode _DriverSetTreeNode;

        /// <summary>
        /// 생성자
        /// </summary>
        public DriverMonitorForm()
        {
            this.InitializeComponent();
            this.InitializeDataGridView();

            this.Values.DoubleBuffered(true);
            this.Trace.DoubleBuffered(true);
        }

        /// <summary>
        /// 양식이 로드될 때 발생하는 이벤트 처리
        /// </summary>
        private void DriverMonitorForm_Load(object sender, EventArgs e)
        {
            this.BindingDrivers();
        }

        /// <summary>
        /// 양식이 닫힐 때 발생하는 이벤트 처리
        /// </summary>
        private void DriverMonitorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the tree from its drivers before the handlers and cached values are torn
            // down.
            this.Drivers.UnbindingDrivers();
            this.DisposeDriverValueCache();
        }

        /// <summary>
        /// 드라이버(노드) 선택 후 발생하는 이벤트 처리
        /// </summary>
        private void Drivers_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Both selections are reset first, so selecting the root leaves neither set and
            // logging stops.
            this._DriverTreeNode = null;
            this._DriverSetTreeNode = null;
            // Level 0 is the single root node created in the designer. Only its descendants are
            // devices or sets.
            if (e.Node.Level < 1)
            {
                return;
            }

            if (e.Node is DriverTreeNode)
            {
                this._DriverTreeNode = e.Node as DriverTreeNode;
                this.BindingValues(this._DriverTreeNode.Driver);
            }
            else
            {
                // Any other node below the root is treated as a set. A set has no value list of
                // its own, so the grid is emptied.
                this._DriverSetTreeNode = e.Node as DriverSetTreeNode;
                this._DriverValues = null;
                this.Values.DataSource = null;
                this.Values.Rows.Clear();
            }
        }

        /// <summary>
        /// 스캔 기록에서 키를 작성할 때 발생하는 이벤트 처리
        /// </summary>
        private void Trace_KeyDown(object sender, KeyEventArgs e)
        {
            // Copies the selected log rows as tab-separated lines for pasting into a spreadsheet.
            if (e.Control && e.KeyCode == Keys.C)
            {
                var sb = new StringBuilder();
                foreach (ListViewItem item in this.Trace.SelectedItems)
                {
                    foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
                    {
                        sb.Append(subItem.Text + "\t");
                    }
                    sb.AppendLine();
                }

                // Trim drops the trailing tab and line break left by the loops above.
                Clipboard.SetDataObject(sb.ToString().Trim());
            }
        }

        /// <summary>
        /// 자동 스크롤 클릭 시 발생하는 이벤트 처리
        /// </summary>
        private void ToggleAutoScroll_Click(object sender, EventArgs e)
        {
            // The button does not toggle itself, so its previous state is inverted here and
            // written back.
            this._TraceAutoScroll = !this.ToggleAutoScroll.Checked;
            this.ToggleAutoScroll.Checked = this._TraceAutoScroll;
        }

        /// <summary>
        /// 기록 지우기 클릭 시 발생하는 이벤트 처리
        /// </summary>
        private void ClearTrace_Click(object sender, EventArgs e)
        {
            this.Trace.Items.Clear();
        }

        /// <summary>
        /// 에러 발생 시 발생하는 이벤트 처리 (DriverTreeNode)
        /// </summary>
        private void DriverTreeNode_ErrorOccurred(object sender, ErrorOccurredEventArgs e)
        {
            var node = sender as DriverTreeNode;
            // A device inside a set has its values handled by the set's events, so only
            // stand-alone devices are marked unavailable here.
            if (!(node.Parent is DriverSetTreeNode))
            {
                this.SetDriverValuesUnavailable(node.Driver);
            }

            // Only the selected device's messages are logged, which keeps the log readable while
            // many devices are polling.
            if (node == this._DriverTreeNode)
            {
                this.AddTrace(node.Name, e.Message);
            }
        }

        /// <summary>
        /// 데이터 읽기 시 발생하는 이벤트 처리 (DriverTreeNode)
        /// </summary>
        private void DriverTreeNode_DataRead(object sender, DataReadEventArgs e)
        {
            var node = sender as DriverTreeNode;
            // Same split as the error handler: values of devices in a set are refreshed from the
            // set's packets instead.
            if (!(node.Parent is DriverSetTreeNode))
            {
                this.RefreshDriverValues(node.Driver);
            }

            if (node == this._DriverTreeNode)
            {
                this.AddTrace(node.Name, e.Packet);
            }
        }

        /// <summary>
        /// 에러 발생 시 발생하는 이벤트 처리 (DriverSetTreeNode)
        /// </summary>
        private void DriverSetTreeNode_ErrorOccurred(object sender, ErrorOccurredEventArgs e)
        {
            var setNode = sender as DriverSetTreeNode;
            this.SetDriverSetValuesUnavailable(setNode);

            // Logs when the set itself is selected, or when one of its child devices is selected.
            if (setNode == this._DriverSetTreeNode || (this._DriverTreeNode != null && this._DriverTreeNode.Parent == setNode))
            {
                // The selected child's name labels the entry when there is one. Otherwise the
                // set's name is used.
                this.AddTrace(this._DriverTreeNode?.Name ?? setNode.Name, e.Message);
            }
        }

        /// <summary>
        /// 데이터 읽기 시 발생하는 이벤트 처리 (DriverSetTreeNode)
        /// </summary>
        private void DriverSetTreeNode_DataRead(object sender, DataReadEventArgs e)
        {
            var setNode = sender as DriverSetTreeNode;
            // Only the child whose slave id matches the received packet is refreshed, not every
            // device in the set.
            this.RefreshDriverSetValue(setNode, e?.Packet);

            if (setNode == this._DriverSetTreeNode || (this._DriverTreeNode != null && this._DriverTreeNode.Parent == setNode))
            {
                this.AddTrace(this._DriverTreeNode?.Name ?? setNode.Name, e.Packet);
            }
        }

        /// <summary>
        /// 값 데이터 그리드 뷰를 초기화한다.
        /// </summary>
        private void InitializeDataGridView()
        {
            // Columns come from the designer, and rows are added by hand in BindingValues, not
            // generated from a data source.
            this.Values.AutoGenerateColumns = false;
            this.Values.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font, FontStyle.Bold);
        }

        /// <summary>
        /// 드라이버 및 노드를 바인딩한다.
        /// </summary>
        private void BindingDrivers()
        {
            // The cache is built after the tree because InitializeDriverValueCache walks the nodes
            // this call creates.
            this.Drivers.BindingDrivers(Program.SettingsManager.Settings.Terminals);
            this.InitializeDriverValueCache();

            // Selecting the first device or set raises AfterSelect, which fills the grid. With no
            // children, the grid stays empty.
            if (this.Drivers.Nodes[0].Nodes.Count > 0)
            {
                this.Drivers.SelectedNode = this.Drivers.Nodes[0].Nodes[0];
            }
        }

        /// <summary>
        /// 계측 드라이버의 값 데이터를 바인딩한다.
        /// </summary>
        private void BindingValues(IDriver driver)
        {
            // Reuses the cached list, so values refreshed while another device was shown appear at
            // once. A device missing from the cache gets a new list here.
            if (!this._DriverValueCache.TryGetValue(driver.DriverId, out this._DriverValues))
            {
                this._DriverValues = this.CreateDriverValues(driver);
                this._DriverValueCache.Add(driver.DriverId, this._DriverValues);
            }

            // DataSource is cleared before rows are added by hand, because rows cannot be added
            // directly to a bound grid.
            this.Values.DataSource = null;
            this.Values.Rows.Clear();

            for (int i = 0; i < this._DriverValues.Count; i++)
            {
                DriverValue value = this._DriverValues[i];
                this.Values.Rows.Add(new object[] { value.No, value.Name, value.Value });
            }
        }

        /// <summary>
        /// 트레이스에 메시지를 추가한다.
        /// </summary>
        private void AddTrace(string name, string message)
        {
            // The timestamp is taken when the event happens, before any hop to the UI thread.
            var item = new ListViewItem(DateTime.Now.ToString("yyyy-MM-dd"));
            item.SubItems.Add(DateTime.Now.ToString("tt hh:mm:ss"));
            item.SubItems.Add(name);
            item.SubItems.Add(message);

            // Events can arrive on a driver's own thread. The item is built here but added to the
            // list on the UI thread.
            if (this.InvokeRequired)
            {
                try
                {
                    this.BeginInvoke(new Action(() => this.AddTraceItem(item)));
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                }
            }
            else
            {
                this.AddTraceItem(item);
            }
        }

        /// <summary>
        /// Re-reads every point of one device into its cached list, then copies the values into the
        /// grid if that device is the one shown.
        /// </summary>
        private void RefreshDriverValues(IDriver driver)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke throws if the form is already disposed or has no handle yet, as
                // while closing. Such updates are dropped.
                try
                {
                    this.BeginInvoke(new Action(() => this.RefreshDriverValues(driver)));
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }

            BindingList<DriverValue> driverValues;
            // A device that was never registered in the cache has nothing to refresh.
            if (driver == null || !this._DriverValueCache.TryGetValue(driver.DriverId, out driverValues))
            {
                return;
            }

            for (int i = 0; i < driverValues.Count; i++)
            {
                // A failing point is skipped so the remaining points still refresh.
                try
                {
                    driverValues[i].Refresh();
                }
                catch
                {
                }
            }

            if (this._DriverTreeNode != null && this._DriverTreeNode.Driver.DriverId == driver.DriverId)
            {
                // Min keeps the loop within both the grid rows and the cached list, in case their
                // counts differ.
                int count = Math.Min(this.Values.Rows.Count, driverValues.Count);
                for (int i = 0; i < count; i++)
                {
                    this.Values.Rows[i].Cells[this.ValueColumn.Index].Value = driverValues[i].Value;
                }
            }
        }

        private void RefreshDriverSetValues(DriverSetTreeNode driverSetTreeNode)
        {
            if (driverSetTreeNode == null)
            {
                return;
            }

            foreach (TreeNode child in driverSetTreeNode.Nodes)
            {
                var node = child as DriverTreeNode;
                if (node != null)
                {
                    this.RefreshDriverValues(node.Driver);
                }
            }
        }

        /// <summary>
        /// Routes a set's packet to the one child device whose Modbus TCP slave id matches the id
        /// read from the packet. Packets that are not received frames are ignored.
        /// </summary>
        private void RefreshDriverSetValue(DriverSetTreeNode driverSetTreeNode, string packet)
        {
            if (driverSetTreeNode == null || !this.TryGetSlaveId(packet, out int slaveId))
            {
                return;
            }

            foreach (TreeNode child in driverSetTreeNode.Nodes)
            {
                var node = child as DriverTreeNode;
                if (node != null && node.Driver is ModbusTcpDriver driver && driver.SlaveId == slaveId)
                {
                    this.RefreshDriverValues(node.Driver);
                    break;
                }
            }
        }

        /// <summary>
        /// Marks values unavailable for only the children the settings manager reports as failed.
        /// If none report failure, every child is marked, because the set's error cannot be traced
        /// to one device.
        /// </summary>
        private void SetDriverSetValuesUnavailable(DriverSetTreeNode driverSetTreeNode)
        {
            if (driverSetTreeNode == null)
            {
                return;
            }

            bool anyDriverFailed = false;
            foreach (TreeNode child in driverSetTreeNode.Nodes)
            {
                var node = child as DriverTreeNode;
                if (node != null && Program.SettingsManager.GetDriver(node.Driver.DriverId)?.Failed == true)
                {
                    anyDriverFailed = true;
                    SetDriverValuesUnavailable(node.Driver);
                }
            }

            if (!anyDriverFailed)
            {
                foreach (TreeNode child in driverSetTreeNode.Nodes)
                {
                    var node = child as DriverTreeNode;
                    if (node != null)
                    {
                        SetDriverValuesUnavailable(node.Driver);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the slave id from a logged receive frame. The text after the first colon is split
        /// into hex bytes, and token 6 is the Modbus TCP unit identifier that follows the six-byte
        /// header. Example: "RX: 00 01 00 00 00 05 0A 03 ..." gives tokens[6] "0A", so slaveId is
        /// 10.
        /// </summary>
        private bool TryGetSlaveId(string packet, out int slaveId)
        {
            slaveId = 0;

            // Only received frames carry the responding device's id. Other lines, and frames with
            // fewer than seven bytes, return false with slaveId 0.
            if (string.IsNullOrWhiteSpace(packet) || !packet.TrimStart().StartsWith("RX:", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            int colonIndex = packet.IndexOf(':');
            string[] tokens = packet.Substring(colonIndex + 1).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            return tokens.Length > 6 && int.TryParse(tokens[6], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out slaveId);
        }

        /// <summary>
        /// Works the same way as RefreshDriverValues, but replaces each cached value with its
        /// unavailable state instead of re-reading it.
        /// </summary>
        private void SetDriverValuesUnavailable(IDriver driver)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.BeginInvoke(new Action(() => this.SetDriverValuesUnavailable(driver)));
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }

            BindingList<DriverValue> driverValues;
            if (driver == null || !this._DriverValueCache.TryGetValue(driver.DriverId, out driverValues))
            {
                return;
            }

            foreach (var value in driverValues)
            {
                value.SetUnavailable();
            }

            if (this._DriverTreeNode != null && this._DriverTreeNode.Driver.DriverId == driver.DriverId)
            {
                int count = Math.Min(this.Values.Rows.Count, driverValues.Count);
                for (int i = 0; i < count; i++)
                {
                    this.Values.Rows[i].Cells[this.ValueColumn.Index].Value = driverValues[i].Value;
                }
            }
        }

        private void InitializeDriverValueCache()
        {
            // Detaches any earlier subscriptions first, so rebinding never leaves a node with
            // duplicate handlers.
            this.DisposeDriverValueCache();

            // Only the root's direct children are visited. RegisterDriverValueCache goes one level
            // further into sets.
            foreach (TreeNode node in this.Drivers.Nodes[0].Nodes)
            {
                this.RegisterDriverValueCache(node);
            }
        }

        private void RegisterDriverValueCache(TreeNode node)
        {
            if (node is DriverTreeNode driverTreeNode)
            {
                // The guard makes nodes that share a DriverId share one value list, and avoids the
                // exception Dictionary.Add throws on a duplicate key.
                if (!this._DriverValueCache.ContainsKey(driverTreeNode.Driver.DriverId))
                {
                    this._DriverValueCache.Add(driverTreeNode.Driver.DriverId, this.CreateDriverValues(driverTreeNode.Driver));
                }

                driverTreeNode.DataRead += this.DriverTreeNode_DataRead;
                driverTreeNode.ErrorOccurred += this.DriverTreeNode_ErrorOccurred;
                this._MonitoredDriverNodes.Add(driverTreeNode);
            }
            else if (node is DriverSetTreeNode driverSetTreeNode)
            {
                // Child devices of a set are not subscribed one by one. Their values are driven by
                // the set's events, but they still get cache entries below.
                driverSetTreeNode.DataRead += this.DriverSetTreeNode_DataRead;
                driverSetTreeNode.ErrorOccurred += this.DriverSetTreeNode_ErrorOccurred;
                this._MonitoredDriverSetNodes.Add(driverSetTreeNode);

                foreach (TreeNode child in driverSetTreeNode.Nodes)
                {
                    if (child is DriverTreeNode childDriverTreeNode && !this._DriverValueCache.ContainsKey(childDriverTreeNode.Driver.DriverId))
                    {
                        this._DriverValueCache.Add(childDriverTreeNode.Driver.DriverId, this.CreateDriverValues(childDriverTreeNode.Driver));
                    }
                }
            }
        }

        private BindingList<DriverValue> CreateDriverValues(IDriver driver)
        {
            var values = new BindingList<DriverValue>();
            for (int i = 0; i < driver.PointCount; i++)
            {
                // No is 1-based for display: point index 0 is shown as row 1. A device with
                // PointCount 0 gets an empty list.
                values.Add(new DriverValue(driver, i) { No = i + 1});
            }

            return values;
        }

        private void DisposeDriverValueCache()
        {
            // Handlers are removed before the values are disposed, so a late event cannot reach a
            // disposed value.
            for (int i = 0; i < this._MonitoredDriverNodes.Count; i++)
            {
                this._MonitoredDriverNodes[i].DataRead -= this.DriverTreeNode_DataRead;
                this._MonitoredDriverNodes[i].ErrorOccurred -= this.DriverTreeNode_ErrorOccurred;
            }

            for (int i = 0; i < this._MonitoredDriverSetNodes.Count; i++)
            {
                this._MonitoredDriverSetNodes[i].DataRead -= this.DriverSetTreeNode_DataRead;
                this._MonitoredDriverSetNodes[i].ErrorOccurred -= this.DriverSetTreeNode_ErrorOccurred;
            }

            foreach (BindingList<DriverValue> driverValues in this._DriverValueCache.Values)
            {
                for (int i = 0; i < driverValues.Count; i++)
                {
                    driverValues[i].Dispose();
                }
            }

            this._MonitoredDriverNodes.Clear();
            this._MonitoredDriverSetNodes.Clear();
            this._DriverValueCache.Clear();
            // Clearing the shown list means the grid must be rebuilt through BindingValues before
            // values are shown again.
            this._DriverValues = null;
        }

        /// <summary>
        /// 트레이스에 항목을 추가한다.
        /// </summary>
        private void AddTraceItem(ListViewItem item)
        {
            this.Trace.Items.Add(item);
            if (this._TraceAutoScroll)
            {
                // Scrolls to the newest entry only while auto-scroll is on. Otherwise the user's
                // scroll position is kept.
                this.Trace.EnsureVisible(this.Trace.Items.Count - 1);
            }

            // Adding a 101st entry empties the whole list, including the entry just added, so the
            // log never holds more than 100 rows.
            if (this.Trace.Items.Count > 100)
            {
                this.Trace.Items.Clear();
            }
        }
    }
}
