/*
 * Shows one field device in the tree and reflects its communication state through the node image
 * and text. A child whose terminal is a device group leaves the events to its DriverSetTreeNode
 * parent, which calls UpdateStatus with a failure count. Any other monitoring node subscribes to
 * its terminal and updates itself. Each terminal event queues an image and text change onto the
 * tree view's UI thread, one call at a time. There, failure is read from the terminal and the
 * response rate from whichever driver type the terminal is. The events are then passed on to this
 * node's own subscribers.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Renmevik.Drivers;
using Renmevik.Drivers.Bacnet;
using Renmevik.Drivers.SqlServer;

namespace MelroLix
{
    [DefaultProperty("Text")]
    public class DriverTreeNode : TreeNode
    {
        #region 변수
        private IDriver _Driver;

        private ITerminal _Terminal;

        private bool _Monitoring = false;

        /// <summary>
        /// True only when the node was built as a child and its terminal is an IDriverSet. Such
        /// nodes never subscribe to the terminal.
        /// </summary>
        private bool _IsChildOfDriverSet = false;

        /// <summary>
        /// Reads waiting for the tree view's UI thread, and 1 while a call that hands them over is
        /// queued there.
        /// </summary>
        private readonly System.Collections.Concurrent.ConcurrentQueue<DataReadEventArgs> _Reads = new System.Collections.Concurrent.ConcurrentQueue<DataReadEventArgs>();
        private int _Queued;
        #endregion

        #region 속성
        public IDriver Driver
        {
            get => _Driver;
            set => _Driver = value;
        }
        #endregion

        #region 이벤트

        public event DataReadEventHandler DataRead;

        public event ErrorOccurredEventHandler ErrorOccurred;
        #endregion

        #region 생성자
        public DriverTreeNode(ITerminal terminal, IDriver driver, bool isChild, bool monitoring = false)
        {
            _Driver = driver;

            _Monitoring = monitoring;

            _IsChildOfDriverSet = isChild && (terminal is IDriverSet);

            // A monitoring child shows its cumulative failure count, read from the terminal, and a
            // monitoring top-level node shows the checking text. A non-monitoring Modbus TCP child
            // shows its SlaveId, a non-monitoring top-level one shows IpAddress:PortNumber, and
            // any other driver uses its ToString.
            if (monitoring)
            {
                var communicationFailureCount = GetCommunicationFailureCount(terminal, driver);
                this.Text = isChild ? $"{driver.Name} (누적 실패: {communicationFailureCount}회)" : $"{driver.Name} (통신 확인 중)";
            }
            else if (isChild)
            {
                if (driver is ModbusTcpDriver modbusTcpDriver)
                {
                    this.Text = $"{driver.Name} ({modbusTcpDriver.SlaveId})";
                }
                else
                {
                    this.Text = $"{driver}";
                }                
            }
            else
            {
                if (driver is ModbusTcpDriver modbusTcpDriver)
                {
                    this.Text = $"{driver.Name} ({modbusTcpDriver.IpAddress}:{modbusTcpDriver.PortNumber})";
                }
                else
                {
                    this.Text = $"{driver}";
                }
            }
            Name = driver.Name;

            // A monitoring child whose terminal is not an IDriverSet still subscribes, because
            // only _IsChildOfDriverSet hands its updates to the parent.
            if (monitoring && !_IsChildOfDriverSet)
            {
                _Terminal = terminal;

                _Terminal.DataRead += new DataReadEventHandler(Terminal_DataRead);

                _Terminal.ErrorOccurred += new ErrorOccurredEventHandler(Terminal_ErrorOccurred);
            }
        }

        ~DriverTreeNode()
        {
            RemoveEvents();
        }
        #endregion        

        #region 함수
        /// <summary>
        /// Nodes that never subscribed have no terminal, so this does nothing for them. After one
        /// call, _Terminal is null and later calls do nothing as well.
        /// </summary>
        public void RemoveEvents()
        {
            if (_Monitoring && _Terminal != null)
            {
                _Terminal.DataRead -= new DataReadEventHandler(Terminal_DataRead);

                _Terminal.ErrorOccurred -= new ErrorOccurredEventHandler(Terminal_ErrorOccurred);

                _Terminal = null;
            }
        }

        public void UpdateStatus(bool failed, int? communicationFailureCount = null)
        {
            // The image pair depends on whether the parent is a DriverSetTreeNode.
            // SelectedImageIndex follows ImageIndex so the image stays the same when the node is
            // selected.
            if (this.Parent is DriverSetTreeNode)
            {
                ImageIndex = (failed) ? 6 : 5;
                SelectedImageIndex = ImageIndex;
            }
            else
            {
                ImageIndex = (failed) ? 2 : 1;
                SelectedImageIndex = ImageIndex;
            }

            // Text is rewritten only for monitoring children of a driver set. Other nodes keep the
            // text that UpdateResponseText sets.
            if (_Monitoring && _IsChildOfDriverSet)
            {
                // A passed count takes precedence. Without one, a Modbus TCP driver's own count is
                // read, and any other driver shows 0.
                var count = communicationFailureCount ?? (_Driver is ModbusTcpDriver driver ? driver.CommunicationFailureCount : 0);
                Text = failed
                    ? $"{Name} (통신 오류, 누적 실패: {count}회)"
                    : $"{Name} (누적 실패: {count}회)";
            }
        }

        #endregion

        #region 이벤트 핸들러

        private void Terminal_DataRead(object sender, DataReadEventArgs e)
        {
            // While the node is outside a tree view, nothing is queued and the event is not
            // forwarded. The view is read once, so a node removed meanwhile cannot leave a null
            // view to call.
            var treeView = this.TreeView;
            if (treeView != null)
            {
                var terminal = sender as ITerminal;
                _Reads.Enqueue(e);
                // One call at a time is queued and hands over every read waiting, so a
                // fast-polling driver cannot flood the UI thread.
                if (System.Threading.Interlocked.Exchange(ref _Queued, 1) == 0)
                {
                    try
                    {
                    treeView.BeginInvoke(new System.Action(() =>
                    {
                        // Status is set before the response text. For nodes whose text UpdateStatus
                        // leaves alone, the response text is what remains.
                        UpdateStatus(GetTerminalFailed(terminal));
                        UpdateResponseText(terminal, false);
                        // Forwarded from the UI thread, so subscribers can update the screen
                        // directly; of a backlog only the newest 10 reads are passed on.
                        for (int count = _Reads.Count; count > 0 && _Reads.TryDequeue(out var read); count--)
                        {
                            if (count <= 10)
                                DataRead?.Invoke(this, read);
                        }
                        _Queued = 0;
                    }));
                    }
                    catch (System.ObjectDisposedException)
                    {
                        _Queued = 0;
                    }
                    catch (System.InvalidOperationException)
                    {
                        _Queued = 0;
                    }
                }
            }
        }

        private void Terminal_ErrorOccurred(object sender, ErrorOccurredEventArgs e)
        {
            var terminal = sender as ITerminal;
            try
            {
                var treeView = this.TreeView;
                // Disposal and handle creation are checked before queuing and again inside the
                // queued action. Any exception is swallowed there so it never reaches the thread
                // that raised the error.
                if (treeView != null && !treeView.IsDisposed && !treeView.Disposing && treeView.IsHandleCreated)
                {
                    treeView.BeginInvoke(new System.Action(() =>
                    {
                        try
                        {
                            if (treeView.IsDisposed || treeView.Disposing)
                            {
                                return;
                            }
                            // The error text appears only if the terminal still reports failure
                            // for this driver; otherwise the rate is shown as after a read.
                            var failed = GetTerminalFailed(terminal);
                            UpdateStatus(failed);
                            UpdateResponseText(terminal, failed);
                        }
                        catch
                        {
                        }
                    }));
                }
            }
            catch (System.ObjectDisposedException)
            {
            }
            catch (System.InvalidOperationException)
            {
            }
            catch (System.Exception)
            {
                // Avoid propagating handle disposal exceptions into communication threads.
            }

            try
            {
                ErrorOccurred?.Invoke(this, e);
            }
            catch
            {
            }
        }

        /// <summary>
        /// A driver terminal reports its own Failed flag, and a driver set reports the child with
        /// this node's DriverId. A null or other terminal, or a set with no matching child, falls
        /// back to this node's own driver.
        /// </summary>
        private bool GetTerminalFailed(ITerminal terminal)
        {
            if (terminal is IDriver driver)
            {
                return driver.Failed;
            }

            if (terminal is IDriverSet driverSet)
            {
                foreach (var childDriver in driverSet.Drivers)
                {
                    if (childDriver.DriverId == _Driver.DriverId)
                    {
                        return childDriver.Failed;
                    }
                }
            }

            return _Driver?.Failed == true;
        }

        /// <summary>
        /// A Modbus TCP terminal's own count is returned whatever driver is passed. From a set,
        /// only a Modbus TCP child with the same DriverId counts. Everything else gives 0.
        /// </summary>
        private static int GetCommunicationFailureCount(ITerminal terminal, IDriver driver)
        {
            if (terminal is ModbusTcpDriver terminalDriver)
            {
                return terminalDriver.CommunicationFailureCount;
            }

            if (terminal is IDriverSet driverSet && driver != null)
            {
                foreach (var childDriver in driverSet.Drivers)
                {
                    if (childDriver.DriverId == driver.DriverId && childDriver is ModbusTcpDriver childModbusTcpDriver)
                    {
                        return childModbusTcpDriver.CommunicationFailureCount;
                    }
                }
            }

            return 0;
        }

        private void UpdateResponseText(ITerminal terminal, bool communicationError)
        {
            // Each driver type exposes its rate under a different property. Other terminal types
            // leave NaN, which shows as the checking text, or as 0% when there is an error.
            double successRate = double.NaN;
            if (terminal is ModbusTcpDriver modbusTcpDriver)
            {
                successRate = modbusTcpDriver.SuccessRate;
            }
            else if (terminal is BacnetIpDriver bacnetIpDriver)
            {
                successRate = bacnetIpDriver.ReadSuccessRate;
            }
            else if (terminal is SqlServerReader sqlServerReader)
            {
                successRate = sqlServerReader.ReadSuccessRate;
            }
            else if (terminal is RestApiDriver restApiDriver)
            {
                successRate = restApiDriver.SuccessRate;
            }

            if (communicationError)
            {
                // N0 rounds, so a rate of 97.6 shows as 98%.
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
        #endregion
    }
}
