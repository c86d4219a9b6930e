/*
 * Polls one Modbus TCP slave on a background task. StartPolling runs Polling, which connects
 * through ConnectAsync, builds an NModbus master, and walks the frames in Sequence, reading coils,
 * discrete inputs, input registers or holding registers for each. Decoded values reach subclasses
 * through the protected ModbusDataRead event, raw traffic captured by the trace logger goes out
 * through DataRead, and problems go out through ErrorOccurred with Korean text.
 * RegisterCommunicationSuccess and RegisterCommunicationFailure keep the counters and the Failed
 * flag that the polling task and StopPolling share. StopPolling cancels the token and closes the
 * shared _CurrentClient so that a blocked read returns, then waits a bounded time for the task.
 */
namespace Renmevik.Drivers
{
    using NModbus;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net.Sockets;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// On deserialization every NonSerialized field, including Failed and the counters, comes back
    /// at its default, and event subscribers are never carried along.
    /// </summary>
    [Serializable]
    public abstract class ModbusTcpDriver : IDriver, ITerminal, ICloneable, IDisposable, INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event EventHandler Started;

        [field: NonSerialized]
        public event EventHandler Stopped;

        /// <summary>
        /// Raised on the polling thread once for each trace message the logger captured during a
        /// frame.
        /// </summary>
        [field: NonSerialized]
        public event DataReadEventHandler DataRead;

        [field: NonSerialized]
        public event ErrorOccurredEventHandler ErrorOccurred;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised on the polling thread with the frame and its coils or registers, and only when
        /// the response length equals the frame's Quantity; subclasses decode their points from it.
        /// </summary>
        [field: NonSerialized]
        protected event ModbusDataReadHandler ModbusDataRead;

        protected Guid _DriverId;
        protected int _PointCount;

        [NonSerialized]
        bool _Failed;
        /// <summary>
        /// Handed to the NModbus transport as one retry per request with 500 ms between tries; the
        /// same 500 ms is also the pause before a reconnect attempt.
        /// </summary>
        const int CommunicationRetryCount = 1;
        const int CommunicationRetryDelay = 500;
        /// <summary>
        /// With a threshold of 1, a single failure is enough to set Failed.
        /// </summary>
        const int ConsecutiveFailureThreshold = 1;
        ModbusReadFrameCollection _Sequence;
        [NonSerialized]
        Task _PollingTask;
        [NonSerialized]
        CancellationTokenSource _PollingCancelToken;
        /// <summary>
        /// Shared with StopPolling so that a stop can close the socket that a synchronous read is
        /// blocked on.
        /// </summary>
        [NonSerialized]
        TcpClient _CurrentClient;

        [NonSerialized]
        private int _RequestCount;

        [NonSerialized]
        private int _ResponseCount;
        [NonSerialized]
        int _ConsecutiveFailureCount;
        [NonSerialized]
        int _CommunicationFailureCount;

        public Guid DriverId => _DriverId;

        public string Title { get; }
        public string Name { get; set; }

        public bool Enabled { get; set; }

        public int SlaveId { get; set; }

        public string IpAddress { get; set; }

        public int PortNumber { get; set; }

        public int SendTimeout { get; set; }

        public int ReceiveTimeout { get; set; }

        public int RequestInterval { get; set; }

        public int PointCount => _PointCount;

        public bool Failed
        {
            get { return _Failed; }
            internal set
            {
                _Failed = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Percentage of frame requests that got a full-length response since the last start; 3
        /// responses out of 4 requests gives 75. StopPolling resets both counts.
        /// </summary>
        public double SuccessRate => ((double)_ResponseCount / (double)_RequestCount) * 100;

        public int ConsecutiveFailureCount => _ConsecutiveFailureCount;

        public int CommunicationFailureCount => _CommunicationFailureCount;

        public ModbusReadFrameCollection Sequence => _Sequence;

        public ModbusTcpDriver()
        {
            _DriverId = Guid.NewGuid();
            _RequestCount = 0;
            _ResponseCount = 0;
            _ConsecutiveFailureCount = 0;
            _CommunicationFailureCount = 0;
            _Failed = false;
            _Sequence = new ModbusReadFrameCollection();

            this.Enabled = true;
            this.SlaveId = 1;
            this.IpAddress = "127.0.0.1";
            this.PortNumber = 502;
            this.SendTimeout = 3000;
            this.ReceiveTimeout = 3000;
            this.RequestInterval = 1000;

            // This abstract call runs before the protected constructor sets Title and _PointCount
            // and before any derived constructor body, so overrides cannot rely on those values.
            InitializeSequence();
        }

        protected ModbusTcpDriver(string title, int pointCount) : this()
        {

            Title = title;
            Name = title;
            _PointCount = pointCount;

        }

        /// <summary>
        /// The finalizer stops polling through Dispose.
        /// </summary>
        ~ModbusTcpDriver()
        {
            Dispose();
        }

        /// <summary>
        /// Started is raised even when StartPolling returned early because a polling task was still
        /// running.
        /// </summary>
        public void Start()
        {
            StartPolling();
            {
                var e = Started;
                if (e != null)
                {
                    e(this, new EventArgs());
                }
            }
        }

        public void Stop()
        {
            StopPolling();
            {
                var e = Stopped;
                if (e != null)
                {
                    e(this, new EventArgs());
                }
            }
        }

        public abstract double GetPointValue(int index);

        public abstract string GetPointName(int index);

        object ICloneable.Clone() => Clone();

        public abstract object Clone();

        public void Dispose()
        {
            StopPolling();
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", Name, SlaveId);
        }

        /// <summary>
        /// Clone comes from the subclass; the copy gets a new id so that two drivers never share
        /// one, and its name gets a Korean suffix meaning copy.
        /// </summary>
        public object Duplicate()
        {
            var driver = this.Clone() as ModbusTcpDriver;
            driver._DriverId = Guid.NewGuid();
            driver.Name = Name + " 복제";

            return driver;
        }

        void StartPolling()
        {
            // Only one polling task runs at a time; a second start while one is active does
            // nothing.
            if (_PollingTask != null && !_PollingTask.IsCompleted)
            {
                return;
            }

            // BeforeStartPolling runs on the caller's thread before the failure state is reset and
            // before the task starts.
            BeforeStartPolling();
            ResetCommunicationState();

            // A fresh source is needed on each start because StopPolling disposes the previous
            // one.
            _PollingCancelToken = new CancellationTokenSource();

            try
            {
                var cancellationToken = _PollingCancelToken.Token;
#pragma warning disable CS4014
                // Because the token is also passed to Task.Run, an OperationCanceledException
                // thrown with it inside Polling leaves the task Canceled rather than Faulted.
                _PollingTask = Task.Run(() => Polling(cancellationToken), cancellationToken);
#pragma warning restore CS4014
            }
            catch (Exception ex)
            {
                Failed = true;
                ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(ex.Message, 0));
            }
        }

        void StopPolling()
        {
            // Does nothing when polling was never started or was already stopped, since the source
            // is set to null below.
            if (_PollingCancelToken != null)
            {
                var cancellationTokenSource = _PollingCancelToken;
                var pollingTask = _PollingTask;

                try
                {
                    // Cancel first, then close the socket: NModbus reads are synchronous and never
                    // see the token, so closing the client is what makes a blocked read throw and
                    // the loop end.
                    cancellationTokenSource.Cancel();
                    CloseCurrentClient();
                    _PollingCancelToken = null;
                    Failed = false;

                    // Waits at most 3000 ms. On timeout the Korean message says that waiting for
                    // communication to end took too long, and the task is left running and is not
                    // disposed.
                    if (pollingTask != null && !pollingTask.Wait(GetStopWaitTimeout()))
                    {
                        ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs("통신 종료 대기 시간이 초과되었습니다.", 0));
                    }
                }
                catch (AggregateException aggregateException)
                {
                    // A task ended by cancellation makes Wait throw an AggregateException that
                    // holds a TaskCanceledException. That case counts as a normal stop; any other
                    // inner exception sets Failed and is reported.
                    aggregateException.Handle(inner =>
                    {
                        if (inner is OperationCanceledException)
                        {
                            Failed = false;
                            return true;
                        }

                        Failed = true;
                        ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(inner.Message, 0));
                        return true;
                    });
                }
                catch (OperationCanceledException)
                {
                    Failed = false;
                }
                catch (Exception ex)
                {
                    Failed = true;
                    ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(ex.Message, 0));
                }
                finally
                {
                    // Task.Dispose throws for a task that has not completed, so only a finished
                    // task is disposed.
                    if (pollingTask != null && pollingTask.IsCompleted)
                    {
                        pollingTask.Dispose();
                    }

                    cancellationTokenSource.Dispose();

                    _PollingTask = null;
                    // Resetting the counts makes SuccessRate start fresh on the next start.
                    _RequestCount = 0;
                    _ResponseCount = 0;
                }
            }
        }

        protected abstract void InitializeSequence();

        private async Task Polling(CancellationToken token)
        {
            var connected = false;
            TcpClient client = null;
            IModbusMaster master = null;
            ModbusTraceLogger logger = null;

            try
            {
                while (!token.IsCancellationRequested)
                {
                    // With an empty sequence the loop never connects; it rechecks every
                    // RequestInterval.
                    if (_Sequence.Count < 1)
                    {
                        // A cancelled delay throws TaskCanceledException, which leaves the loop
                        // and ends the task through the outer finally; the delays further down
                        // behave the same way.
                        await Task.Delay(RequestInterval, token);
                        continue;
                    }

                    if (!connected)
                    {
                        try
                        {
                            // Each new connection gets its own logger and master, so traffic from
                            // an old socket is never mixed with traffic from the new one.
                            client = await ConnectAsync(token);
                            logger = new ModbusTraceLogger(LoggingLevel.Trace);
                            var factory = new ModbusFactory(logger: logger);
                            master = factory.CreateMaster(client);
                            master.Transport.Retries = CommunicationRetryCount;
                            master.Transport.WaitToRetryMilliseconds = CommunicationRetryDelay;
                            master.Transport.SlaveBusyUsesRetryCount = true;
                            connected = true;
                        }
                        catch (Exception) when (token.IsCancellationRequested)
                        {
                            break;
                        }
                        catch (SocketException ex)
                        {
                            RegisterCommunicationFailure();
                            ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(ex.Message, ex.ErrorCode));
                        }
                        catch (IOException ex)
                        {
                            // When the socket error is wrapped in an IOException, it is unwrapped
                            // so that listeners get the socket's own error code rather than 0.
                            if (ex.InnerException != null && ex.InnerException.GetType() == typeof(SocketException))
                            {
                                var se = (SocketException)ex.InnerException;

                                RegisterCommunicationFailure();
                                ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(se.Message, se.ErrorCode));
                            }
                            else
                            {
                                RegisterCommunicationFailure();
                                ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(ex.Message, 0));
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception raised after a stop request ends the loop without being
                            // reported.
                            if (token.IsCancellationRequested)
                            {
                                break;
                            }

                            var slaveException = ex as SlaveException;
                            string message;

                            // A slave exception is turned into readable Korean text; any other
                            // exception passes its own message through.
                            if (slaveException != null)
                            {
                                message = GetModbusErrorMessage(
                                    slaveException.FunctionCode,
                                    slaveException.SlaveExceptionCode);
                            }
                            else
                            {
                                message = ex.Message;
                            }

                            RegisterCommunicationFailure();
                            ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(message, 0));
                        }
                    }

                    if (connected)
                    {
                        // Frames are read in sequence order, with one request per frame on each
                        // pass.
                        for (int i = 0; i < _Sequence.Count; i++)
                        {
                            if (token.IsCancellationRequested)
                            {
                                break;
                            }

                            var readFrame = _Sequence[i];

                            try
                            {
                                // The request is counted before the read, so a failed or short
                                // read lowers SuccessRate.
                                _RequestCount++;

                                if (readFrame.ReadType == ModbusReadType.Coil)
                                {
                                    var coils = master.ReadCoils(
                                        (byte)SlaveId,
                                        readFrame.StartAddress,
                                        readFrame.Quantity);

                                    // A null or short result counts as a request with no response.
                                    // It registers neither success nor failure and keeps the
                                    // connection.
                                    if (coils != null && coils.Length == readFrame.Quantity)
                                    {
                                        _ResponseCount++;
                                        ModbusDataRead?.Invoke(this, new ModbusDataReadEventArgs(readFrame, coils));
                                        RegisterCommunicationSuccess();
                                    }
                                }
                                else if (readFrame.ReadType == ModbusReadType.DiscreteInput)
                                {
                                    var coils = master.ReadInputs(
                                        (byte)SlaveId,
                                        readFrame.StartAddress,
                                        readFrame.Quantity);

                                    if (coils != null && coils.Length == readFrame.Quantity)
                                    {
                                        _ResponseCount++;
                                        ModbusDataRead?.Invoke(this, new ModbusDataReadEventArgs(readFrame, coils));
                                        RegisterCommunicationSuccess();
                                    }
                                }
                                else if (readFrame.ReadType == ModbusReadType.InputRegister)
                                {
                                    var registers = master.ReadInputRegisters(
                                        (byte)SlaveId,
                                        readFrame.StartAddress,
                                        readFrame.Quantity);

                                    if (registers != null && registers.Length == readFrame.Quantity)
                                    {
                                        _ResponseCount++;
                                        ModbusDataRead?.Invoke(this, new ModbusDataReadEventArgs(readFrame, registers));
                                        RegisterCommunicationSuccess();
                                    }
                                }
                                else if (readFrame.ReadType == ModbusReadType.HoldingRegister)
                                {
                                    var registers = master.ReadHoldingRegisters(
                                        (byte)SlaveId,
                                        readFrame.StartAddress,
                                        readFrame.Quantity);

                                    if (registers != null && registers.Length == readFrame.Quantity)
                                    {
                                        _ResponseCount++;
                                        ModbusDataRead?.Invoke(this, new ModbusDataReadEventArgs(readFrame, registers));
                                        RegisterCommunicationSuccess();
                                    }
                                }

                                // Traffic is forwarded only after a read that did not throw; on an
                                // exception the loop breaks first, and the buffered messages go
                                // away with the logger.
                                logger.Messages.ForEach(packet => DataRead?.Invoke(this, new DataReadEventArgs(packet)));
                                logger.Clear();
                            }
                            catch (Exception) when (token.IsCancellationRequested)
                            {
                                break;
                            }
                            catch (SocketException ex)
                            {
                                RegisterCommunicationFailure();
                                ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(ex.Message, ex.ErrorCode));
                                // Any exception drops the connection and abandons the rest of this
                                // pass; the client is closed below and a new connection is made
                                // after the retry delay.
                                connected = false;
                                break;
                            }
                            catch (IOException ex)
                            {
                                if (ex.InnerException != null && ex.InnerException.GetType() == typeof(SocketException))
                                {
                                    var se = (SocketException)ex.InnerException;

                                    RegisterCommunicationFailure();
                                    ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(se.Message, se.ErrorCode));
                                }
                                else
                                {
                                    RegisterCommunicationFailure();
                                    ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(ex.Message, 0));
                                }

                                connected = false;
                                break;
                            }
                            catch (Exception ex)
                            {
                                var slaveException = ex as SlaveException;
                                string message;

                                if (slaveException != null)
                                {
                                    message = GetModbusErrorMessage(
                                        slaveException.FunctionCode,
                                        slaveException.SlaveExceptionCode);
                                }
                                else
                                {
                                    message = ex.Message;
                                }

                                RegisterCommunicationFailure();
                                ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(message, 0));
                                connected = false;
                                break;
                            }
                            finally
                            {
                                // SuccessRate listeners are notified after every frame, whether it
                                // succeeded or failed.
                                NotifyPropertyChanged("SuccessRate");
                            }

                            // Pause between frames, including after the last frame before the next
                            // pass starts.
                            await Task.Delay(RequestInterval, token);
                        }
                    }

                    // The master and logger are dropped together with the client so that the next
                    // pass builds new ones on a new socket.
                    if (!connected && client != null)
                    {
                        client.Close();
                        client.Dispose();
                        client = null;
                        master = null;
                        logger = null;
                    }

                    if (!connected)
                    {
                        _CurrentClient = null;

                        if (!token.IsCancellationRequested)
                        {
                            // Back-off before trying to connect again.
                            await Task.Delay(CommunicationRetryDelay, token);
                        }
                    }
                }
            }
            finally
            {
                // Closes the client on every way out, including cancellation and unexpected
                // exceptions.
                if (client != null)
                {
                    client.Close();
                    client.Dispose();
                }

                // The identity check keeps a client published by a later polling task from being
                // cleared by this one.
                if (ReferenceEquals(_CurrentClient, client))
                {
                    _CurrentClient = null;
                }
            }
        }

        protected void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// A single success clears both counters and Failed.
        /// </summary>
        internal void RegisterCommunicationSuccess()
        {
            _ConsecutiveFailureCount = 0;
            _CommunicationFailureCount = 0;
            Failed = false;
        }

        internal void RegisterCommunicationFailure()
        {
            // The counters stop at int.MaxValue rather than wrapping to negative values.
            if (_CommunicationFailureCount < int.MaxValue)
            {
                _CommunicationFailureCount++;
            }

            if (_ConsecutiveFailureCount < int.MaxValue)
            {
                _ConsecutiveFailureCount++;
            }

            Failed = _ConsecutiveFailureCount >= ConsecutiveFailureThreshold;
        }

        /// <summary>
        /// The total failure count is kept here; only a successful read clears it.
        /// </summary>
        internal void ResetCommunicationState()
        {
            _ConsecutiveFailureCount = 0;
            Failed = false;
        }

        /// <summary>
        /// The client is published in _CurrentClient before connecting, so StopPolling can close it
        /// while the connect is still pending.
        /// </summary>
        private async Task<TcpClient> ConnectAsync(CancellationToken token)
        {
            var client = new TcpClient
            {
                SendTimeout = this.SendTimeout,
                ReceiveTimeout = this.ReceiveTimeout
            };
            _CurrentClient = client;

            var connectTask = client.ConnectAsync(IpAddress, PortNumber);
            // The connect wait is at least one second: SendTimeout 3000 gives 3000 ms, and
            // SendTimeout 500 gives 1000 ms.
            var timeoutTask = Task.Delay(GetConnectTimeout(), token);
            var completedTask = await Task.WhenAny(connectTask, timeoutTask);

            // A cancelled token also completes the delay first, so a stop during a connect goes
            // through this timeout path as well.
            if (!ReferenceEquals(completedTask, connectTask))
            {
                client.Close();
                throw new SocketException((int)SocketError.TimedOut);
            }

            // Awaiting the finished connect task rethrows its failure, such as a refused
            // connection.
            try
            {
                await connectTask;
            }
            catch
            {
                client.Close();
                throw;
            }

            return client;
        }

        private int GetConnectTimeout()
        {
            return Math.Max(1000, this.SendTimeout);
        }

        private int GetStopWaitTimeout()
        {
            return 3000;
        }

        private void CloseCurrentClient()
        {
            try
            {
                _CurrentClient?.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps a Modbus exception code to a Korean message with the code appended in hex; a code
        /// of 0 gives an empty string.
        /// </summary>
        private string GetModbusErrorMessage(byte functionCode, byte exceptionCode)
        {
            if (exceptionCode == 0)
            {
                return string.Empty;
            }

            var message = new StringBuilder();
            // Removes the high bit that marks an exception response: 0x83 becomes 0x03, and that
            // value is shown in the code 1 message.
            functionCode -= 0x80;

            // These cases follow the standard Modbus exception codes; 9 and anything above 11 fall
            // through to the generic unknown-error text.
            switch (exceptionCode)
            {
                case 1:
                    message.Append(string.Format("수신된 기능코드(0x{0:x2})는 해당 장치에 허용되는 동작이 아닙니다.", functionCode));
                    break;
                case 2:
                    message.Append("수신된 데이터 주소는 해당 장치에 허용되는 주소가 아닙니다.");
                    break;
                case 3:
                    message.Append("요청한 데이터 필드에 포함된 값은 해당 장치에 허용되는 값이 아닙니다.");
                    break;
                case 4:
                    message.Append("해당 장치가 요청된 작업을 수행하는 동안 복구할 수 없는 오류가 발생했습니다.");
                    break;
                case 5:
                    message.Append("해당 장치가 요청을 수락하고 처리 중이지만 이를 처리하는 데 오랜 시간이 소요됩니다.");
                    break;
                case 6:
                    message.Append("해당 장치가 장기간의 프로그램 명령을 처리하고 있습니다.");
                    break;
                case 7:
                    message.Append("해당 장치가 수신된 프로그램 기능을 수행할 수 없습니다.");
                    break;
                case 8:
                    message.Append("해당 장치가 확장 메모리 또는 레코드 파일을 읽으려고 시도했지만 메모리에서 패리티 오류를 감지했습니다.");
                    break;
                case 10:
                    message.Append("게이트웨이가 잘못 구성되었거나 과부하 되었습니다.");
                    break;
                case 11:
                    message.Append("해당 장치가 네트워크에 존재하지 않습니다.");
                    break;
                default:
                    message.Append("알 수 없는 오류가 발생했습니다.");
                    break;
            }

            // For example, exception code 2 ends the message with the suffix for 0x02.
            message.Append(string.Format(" (오류코드: 0x{0:x2})", exceptionCode));

            return message.ToString();
        }

        protected abstract void BeforeStartPolling();

        /// <summary>
        /// On a little-endian host the bytes are laid out low register first, so the float bits are
        /// high register shifted left by 16, plus the low register; a high register of 0x3F80 with
        /// a low register of 0 gives 1.0.
        /// </summary>
        protected float RegistersToFloat(ushort highRegister, ushort lowRegister)
        {
            var upper = BitConverter.GetBytes(highRegister);
            var lower = BitConverter.GetBytes(lowRegister);
            var bytes = lower.Concat(upper).ToArray();

            return BitConverter.ToSingle(bytes, 0);
        }

        /// <summary>
        /// Lets code outside the class hierarchy run the subclass's BeforeStartPolling hook.
        /// </summary>
        public void BeforeStartPollingDelegate()
        {
            BeforeStartPolling();
        }

        /// <summary>
        /// Lets outside code raise the protected ModbusDataRead event, for example to feed a frame
        /// to the subclass's decoding.
        /// </summary>
        public void ModbusDataReadDelegate(ModbusDataReadEventArgs e)
        {
            if (this.ModbusDataRead != null)
            {
                this.ModbusDataRead(this, e);
            }
        }
    }
}
