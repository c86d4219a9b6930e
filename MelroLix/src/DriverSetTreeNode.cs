/*
 * Shows a device group in a Windows Forms tree; when built for monitoring, it keeps its own text
 * and its DriverTreeNode children in step with the group's terminal. Terminal events are handled
 * on the thread that raises them. Tree changes are queued onto the tree view's UI thread through
 * BeginTreeUpdate, while the event goes straight on to this node's own DataRead and ErrorOccurred
 * subscribers. For a ModbusTcpDriverSet, the node text shows the response rate and each child is
 * refreshed by DriverId; a received packet also refreshes the one child with the matching slave
 * id. RemoveEvents detaches the node from the terminal.
 */
using Renmevik.Drivers;
using System.ComponentModel;
using System.Windows.Forms;

namespace MelroLix
{
    [DefaultProperty("Text")]
    public class DriverSetTreeNode : TreeNode
    {
        #region 변수
        private IDriverSet _DriverSet;

        private ITerminal _Terminal;

        /// <summary>
        /// Set once in the constructor. Only monitoring nodes keep a terminal and subscribe to it.
        /// </summary>
        private bool _Monitoring = false;
        #endregion

        #region 속성
        public IDriverSet DriverSet
        {
            get => _DriverSet;
            set => _DriverSet = value;
        }
        #endregion

        #region 이벤트

        public event DataReadEventHandler DataRead;

        public event ErrorOccurredEventHandler ErrorOccurred;
        #endregion

        #region 생성자
        public DriverSetTreeNode(ITerminal terminal, IDriverSet driverSet, bool monitoring = false)
        {
            // The terminal argument is used only when monitoring; otherwise it is ignored and the
            // text is the driver set's ToString. Name comes from driverSet.Name, and all later
            // status texts start with it.
            _DriverSet = driverSet;

            _Monitoring = monitoring;

            this.Text = monitoring ? $"{driverSet.Name} (통신 확인 중)" : $"{driverSet}";
            Name = driverSet.Name;
            if (monitoring)
            {
                _Terminal = terminal;

                _Terminal.DataRead += new DataReadEventHandler(Terminal_DataRead);

                _Terminal.ErrorOccurred += new ErrorOccurredEventHandler(Terminal_ErrorOccurred);
            }
        }

        ~DriverSetTreeNode()
        {
            RemoveEvents();
        }
        #endregion        

        #region 함수

        public void RemoveEvents()
        {
            if (_Monitoring && _Terminal != null)
            {
                // A new delegate instance still removes the earlier subscription, because delegate
                // equality compares target and method.
                _Terminal.DataRead -= new DataReadEventHandler(Terminal_DataRead);

                _Terminal.ErrorOccurred -= new ErrorOccurredEventHandler(Terminal_ErrorOccurred);

                // Clearing the reference makes any later call do nothing.
                _Terminal = null;
            }
        }

        /// <summary>
        /// Queues the action onto the tree view's UI thread and returns without waiting. The action
        /// is dropped when the node is not in a tree, the tree is being disposed, or the tree has
        /// no handle, since BeginInvoke needs a created handle. Disposal is checked again inside
        /// because the tree can close before the queued action runs. The catches cover disposal
        /// that races the first check.
        /// </summary>
        private void BeginTreeUpdate(System.Action action)
        {
            var treeView = this.TreeView;
            if (action == null || treeView == null || treeView.IsDisposed || treeView.Disposing || !treeView.IsHandleCreated)
            {
                return;
            }
            try
            {
                treeView.BeginInvoke(new System.Action(() =>
                {
                    if (!treeView.IsDisposed && !treeView.Disposing)
                    {
                        action();
                    }
                }));
            }
            catch (System.ObjectDisposedException)
            {
            }
            catch (System.InvalidOperationException)
            {
            }
        }
        #endregion

        #region 이벤트 핸들러
        private void Terminal_DataRead(object sender, DataReadEventArgs e)
        {
            // The sender is cast here and captured by the queued action; only a ModbusTcpDriverSet
            // sender changes the display.
            var terminal = sender as ITerminal;
            BeginTreeUpdate(() =>
            {
                try
                {
                    if (terminal is ModbusTcpDriverSet driverSet)
                    {
                        UpdateResponseText(driverSet, false);
                        // A successful read reports no connection error and passes the packet on,
                        // so the child that answered can be found by slave id.
                        UpdateChildStatuses(driverSet, false, e?.Packet);
                    }
                }
                catch
                {
                }
            });

            // Subscribers run right away on the raising thread, possibly before the queued tree
            // update. Their exceptions are swallowed so they never reach the terminal.
            try
            {
                DataRead?.Invoke(this, e);
            }
            catch
            {
            }
        }

        private void Terminal_ErrorOccurred(object sender, ErrorOccurredEventArgs e)
        {
            var terminal = sender as ITerminal;
            BeginTreeUpdate(() =>
            {
                try
                {
                    if (terminal is ModbusTcpDriverSet driverSet)
                    {
                        // The set's Failed flag decides both the error text and whether children
                        // are forced into the failed state.
                        UpdateResponseText(driverSet, driverSet.Failed);
                        UpdateChildStatuses(driverSet, driverSet.Failed, null);
                    }
                }
                catch
                {
                }
            });

            try
            {
                ErrorOccurred?.Invoke(this, e);
            }
            catch
            {
            }
        }

        private void UpdateResponseText(ModbusTcpDriverSet driverSet, bool communicationError)
        {
            // N0 rounds the rate, so 97.6 shows as 98. A NaN or infinite rate shows as 0% when
            // there is an error, and as the checking text otherwise.
            var successRate = driverSet.SuccessRate;
            if (communicationError)
            {
                var displayedSuccessRate = double.IsNaN(successRate) || double.IsInfinity(successRate) ? 0 : successRate;
                Text = $"{Name} (통신 오류, 응답률: {displayedSuccessRate:N0}%)";
            }
            else if (!double.IsNaN(successRate) && !double.IsInfinity(successRate))
            {
                Text = $"{Name} (응답률: {successRate:N0}%)";
            }
            else
            {
                Text = $"{Name} (통신 확인 중)";
            }
        }

        private void UpdateChildStatuses(ModbusTcpDriverSet driverSet, bool connectionError, string packet)
        {
            // First refreshes every child from its driver's own Failed flag and failure count
            // (non-Modbus drivers report 0), noting whether any child failed.
            var hasFailedChild = false;
            foreach (var driver in driverSet.Drivers)
            {
                var communicationFailureCount = driver is ModbusTcpDriver child ? child.CommunicationFailureCount : 0;
                UpdateChildStatus(driver.DriverId, driver.Failed, communicationFailureCount);
                if (driver.Failed)
                {
                    hasFailedChild = true;
                }
            }

            // If the set's connection failed but no child reports failure, every DriverTreeNode
            // child is marked failed. UpdateStatus then falls back to each driver's own count.
            if (connectionError && !hasFailedChild)
            {
                foreach (TreeNode treeNode in Nodes)
                {
                    if (treeNode is DriverTreeNode childNode)
                    {
                        childNode.UpdateStatus(true);
                    }
                }
            }
            else if (!connectionError && TryGetSlaveId(packet, out var slaveId))
            {
                foreach (var driver in driverSet.Drivers)
                {
                    if (driver is ModbusTcpDriver modbusTcpDriver && modbusTcpDriver.SlaveId == slaveId)
                    {
                        UpdateChildStatus(driver.DriverId, modbusTcpDriver.Failed, modbusTcpDriver.CommunicationFailureCount);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Accepts only text that starts with RX: after any leading whitespace. It splits what
        /// follows the first colon on spaces and tabs and reads the seventh token as hex. For "RX:
        /// 00 01 00 00 00 06 0A 03" the token is "0A", giving 10. With six or fewer tokens, or a
        /// token that is not hex, it returns false.
        /// </summary>
        private bool TryGetSlaveId(string packet, out int slaveId)
        {
            slaveId = 0;
            if (string.IsNullOrWhiteSpace(packet) || !packet.TrimStart().StartsWith("RX:", System.StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            var offset = packet.IndexOf(':');
            var rs232Tokens = packet.Substring(offset + 1)
                .Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
            return rs232Tokens.Length > 6
                && int.TryParse(rs232Tokens[6], System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out slaveId);
        }

        /// <summary>
        /// Searches direct children only and stops at the first DriverTreeNode whose driver has
        /// this DriverId. An id with no matching node changes nothing.
        /// </summary>
        private void UpdateChildStatus(System.Guid driverId, bool failed, int communicationFailureCount)
        {
            foreach (TreeNode treeNode in Nodes)
            {
                if (treeNode is DriverTreeNode childNode && childNode.Driver != null && childNode.Driver.DriverId == driverId)
                {
                    childNode.UpdateStatus(failed, communicationFailureCount);
                    break;
                }
            }
        }
        #endregion
    }
}
