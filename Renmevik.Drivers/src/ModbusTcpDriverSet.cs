/*
 * Polls one Modbus TCP endpoint on a background task and reads every frame of every
 * ModbusTcpDriver it holds, all over one shared connection. Start runs the Polling loop through
 * StartPolling. Stop and Dispose cancel the loop, close the live TcpClient kept in _CurrentClient
 * so that blocking reads return, and wait up to three seconds. Each frame read hands its values to
 * the driver that owns it, forwards the captured NModbus trace packets through DataRead, and
 * updates the request and response counters behind SuccessRate. Connection failures and per-driver
 * read failures feed two separate health rules that both set Failed, and any read error drops the
 * connection and resumes at the next driver.
 */
using NModbus;
using NModbus.Logging;
using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Sockets;
using System.Collections.Generic;

namespace Renmevik.Drivers
{
    /// <summary>
    /// ModbusTCP 통신을 위한 드라이버 세트 클래스 입니다.
    /// </summary>
    [Serializable]
    public class ModbusTcpDriverSet : IDriverSet, ICloneable, IDisposable, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// 기본 통신 재시도 횟수 입니다.
        /// </summary>
        private const int CommunicationRetryCount = 1;

        /// <summary>
        /// 통신 재시도 대기 시간입니다.
        /// </summary>
        private const int CommunicationRetryDelay = 500;

        /// <summary>
        /// 연속 통신 실패 판정 임계값 입니다.
        /// </summary>
        private const int ConsecutiveFailureThreshold = 3;

        #region ============== 멤버 변수 ==============
        /// <summary>
        /// 각 드라이버 세트 객체의 고유 아이디 입니다.
        /// </summary>
        protected Guid _DriverSetId;
        /// <summary>
        /// Clone copies the backing field, so a clone keeps the same id, and only Duplicate assigns
        /// a fresh one.
        /// </summary>
        public Guid DriverSetId
        {
            get { return _DriverSetId; }
        }

        /// <summary>
        /// 각 드라이버 세트 객체의 이름 입니다.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// 드라이버 세트 객체의 활성화 상태 입니다.
        /// </summary>
        public bool Enabled
        {
            get;
            set;
        }

        /// <summary>
        /// 드라이버 세트의 실패 여부 입니다.
        /// </summary>
        [NonSerialized]
        private bool _Failed;
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the value does not
        /// change. The backing field is not serialized, so a deserialized set starts as not failed.
        /// </summary>
        public bool Failed
        {
            get { return _Failed; }
            private set
            {
                _Failed = value;
                NotifyPropertyChanged("Failed");
            }
        }

        /// <summary>
        /// 포함된 드라이버 목록 입니다.
        /// </summary>
        private DriverCollection _Drivers;
        /// <summary>
        /// Polling reads only ModbusTcpDriver elements and skips other IDriver types, but
        /// UpdateFailedFromDrivers still counts those types.
        /// </summary>
        public DriverCollection Drivers
        {
            get { return _Drivers; }
        }

        /// <summary>
        /// 통신 시작 이벤트 핸들러 입니다.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler Started;

        /// <summary>
        /// 통신 종료 이벤트 핸들러 입니다.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler Stopped;

        /// <summary>
        /// 자료 읽기 이벤트 핸들러 입니다.
        /// </summary>
        [field: NonSerialized]
        public event DataReadEventHandler DataRead;

        /// <summary>
        /// 오류 발생 이벤트 핸들러 입니다.
        /// </summary>
        [field: NonSerialized]
        public event ErrorOccurredEventHandler ErrorOccurred;

        /// <summary>
        /// 속성값 변경 이벤트를 전달할 핸들러 입니다.
        /// </summary>
        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 연결할 장비의 IP입니다.
        /// </summary>
        public string IpAddress
        {
            get;
            set;
        }

        /// <summary>
        /// 연결할 장비의 Port 번호입니다.
        /// </summary>
        public int PortNumber
        {
            get;
            set;
        }

        /// <summary>
        /// 데이터 송신 제한시간입니다.
        /// </summary>
        public int SendTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// 데이터 수신 제한시간입니다.
        /// </summary>
        public int ReceiveTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// 데이터 송수신 간격입니다.
        /// </summary>
        public int RequestInterval
        {
            get;
            set;
        }

        /// <summary>
        /// 통신 폴링 작업입니다.
        /// </summary>
        [NonSerialized]
        private Task _PollingTask;

        /// <summary>
        /// 통신 폴링 취소 핸들입니다.
        /// </summary>
        [NonSerialized]
        private CancellationTokenSource _PollingCancelToken;

        /// <summary>
        /// 현재 진행 중인 TCP 연결입니다.
        /// </summary>
        [NonSerialized]
        private TcpClient _CurrentClient;

        /// <summary>
        /// 다이얼로그 통신상태 표시에 사용할 요청 건수 입니다.
        /// </summary>
        [NonSerialized]
        private int _RequestCount;

        /// <summary>
        /// 다이얼로그 통신상태 표시에 사용할 응답 건수 입니다.
        /// </summary>
        [NonSerialized]
        private int _ResponseCount;

        /// <summary>
        /// 연속 통신 실패 횟수입니다.
        /// </summary>
        [NonSerialized]
        private int _ConsecutiveFailureCount;

        /// <summary>
        /// 통신 성공률 입니다.
        /// </summary>
        public double SuccessRate
        {
            // Gives the percentage of counted requests that got a full-length reply: 9 responses
            // over 10 requests gives 90.0. Before the first request the double division 0/0 yields
            // NaN.
            get { return ((double)_ResponseCount / (double)_RequestCount) * 100; }
        }
        #endregion

        #region ============== 생성자 ==============
        /// <summary>
        /// ModbusTCP 통신을 위한 드라이버 세트 객체 생성자 입니다.
        /// </summary>
        public ModbusTcpDriverSet()
        {
            // Every new instance draws a fresh id here, including the temporary one that Clone
            // builds, and Clone then overwrites it through its object initializer.
            _DriverSetId = Guid.NewGuid();
            _RequestCount = 0;
            _ResponseCount = 0;
            _ConsecutiveFailureCount = 0;
            _Failed = false;

            _Drivers = new DriverCollection();

            // The defaults point at the local machine on the standard Modbus TCP port 502, with 3
            // s send and receive timeouts and a 1 s gap between frame requests.
            Name = "ModbusTCP 드라이버 집합";
            Enabled = true;
            IpAddress = "127.0.0.1";
            PortNumber = 502;
            SendTimeout = 3000;
            ReceiveTimeout = 3000;
            RequestInterval = 1000;
        }
        #endregion

        #region ============== 인터페이스 구현 ==============

        /// <summary>
        /// 드라이버 세트 객체의 소멸자 입니다.
        /// </summary>
        ~ModbusTcpDriverSet()
        {
            // The finalizer goes through Dispose, which is the same StopPolling path that Stop
            // uses but without the Stopped event.
            Dispose();
        }

        /// <summary>
        /// 드라이버 세트의 통신을 시작합니다.
        /// </summary>
        public void Start()
        {
            /// <summary>
            /// Modbus 통신의 폴링 작업을 시작합니다.
            /// </summary>
            StartPolling();

            //Start 이벤트를 호출합니다.
            if (Started != null)
            {
                // Started is raised after StartPolling returns. This includes the case where a
                // loop was already running and nothing new started, and the case where launching
                // failed.
                Started(this, new EventArgs());
            }
        }

        /// <summary>
        /// 드라이버 세트의 통신을 종료합니다.
        /// </summary>
        public void Stop()
        {
            /// <summary>
            /// Modbus 통신의 폴링 작업을 종료합니다.
            /// </summary>
            StopPolling();

            //Stop 이벤트를 호출합니다.
            if (Stopped != null)
            {
                // Stopped fires even when no loop was running, because StopPolling does nothing
                // when there is no cancellation source.
                Stopped(this, new EventArgs());
            }
        }

        /// <summary>
        /// 리소스 해제를 위한 Dispose() 메소드의 상세 구현입니다.
        /// </summary>
        public void Dispose()
        {
            // Dispose only stops polling and raises no Stopped event. Repeated calls are harmless,
            // because StopPolling returns at once after the cancellation source has been cleared.
            StopPolling();
        }

        /// <summary>
        /// 각 드라이버 세트 객체의 복제를 수행하여 새로운 인스턴스를 반환한다.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
        #endregion

        #region ============== 내부 메소드 ==============

        /// <summary>
        /// 각 드라이버 세트 객체를 문자열로 변환합니다.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} ({1}:{2})"
                ,Name, IpAddress, PortNumber);
        }

        /// <summary>
        /// 각 드라이버 세트 객체의 복제를 수행하여 새로운 인스턴스를 반환한다.
        /// </summary>
        public object Clone()
        {
            // Copies the id and all settings but no runtime state: counters, Failed, the polling
            // task and event subscribers all start fresh in the clone.
            ModbusTcpDriverSet driverSet = new ModbusTcpDriverSet()
            {
                _DriverSetId = this.DriverSetId, Name = this.Name, Enabled = this.Enabled,
                IpAddress = this.IpAddress, PortNumber = this.PortNumber, SendTimeout = this.SendTimeout,
                ReceiveTimeout = this.ReceiveTimeout, RequestInterval = this.RequestInterval
            };

            // Each cloneable element is copied through its own Clone, so the copy owns separate
            // driver objects rather than sharing them; other drivers are added as they are.
            foreach (IDriver item in this.Drivers)
            {
                if (item is ICloneable cloneable)
                {
                    driverSet.Drivers.Add((IDriver)cloneable.Clone());
                }
                else
                {
                    driverSet.Drivers.Add(item);
                }
            }

            return driverSet;
        }

        /// <summary>
        /// 주어진 드라이버 세트 객체를 복제한다.
        /// </summary>
        public object Duplicate()
        {
            // Builds on Clone, then gives the copy a new id and a suffixed name, so lookups by
            // Guid or by name in a TerminalCollection can tell the two apart.
            ModbusTcpDriverSet driverSet = (ModbusTcpDriverSet)this.Clone();

            //기본 생성자에서 생성한 객체 아이디를 재생성한다.
            driverSet._DriverSetId = Guid.NewGuid();

            //이름을 변경한다.
            driverSet.Name = Name + " 복제";

            return driverSet;
        }

        /// <summary>
        /// 폴링 스레드의 메소드 시작 전에 작업을 수행합니다.
        /// </summary>
        private void BeforeStartPolling()
        {
            // Calls each ModbusTcpDriver once before the loop starts, in collection order; other
            // driver types are skipped.
            for (int i = 0; i < this.Drivers.Count; i++)
            {
                var driver = this.Drivers[i] as ModbusTcpDriver;
                if (driver != null) //MODBUS TCP Driver
                {
                    driver.BeforeStartPollingDelegate();
                }
            }
        }

        /// <summary>
        /// Modbus 통신의 폴링 작업을 시작합니다.
        /// </summary>
        private void StartPolling()
        {
            // Guards against a second loop: while the previous task is still running, Start does
            // nothing and the existing token and counters stay as they are.
            if (_PollingTask != null && _PollingTask.IsCompleted == false)
            {
                return;
            }

            // Drivers are prepared and health flags cleared before the task exists, so the loop
            // never sees a Failed state left over from an earlier run.
            BeforeStartPolling();
            ResetCommunicationState();

            // A new source is needed for every run, because StopPolling disposes the previous one.
            _PollingCancelToken = new CancellationTokenSource();

            try
            {
                var token = _PollingCancelToken.Token;
                // Task.Run with an async lambda returns a proxy for the whole Polling task, so
                // Wait in StopPolling observes the end of the loop, including cancellation thrown
                // by its delays.
                _PollingTask = Task.Run(() => Polling(token), token);
            }
            catch (Exception e)
            {
                // Only a failure to schedule the task lands here; Polling reports errors inside
                // the loop itself.
                Failed = true;
                if (ErrorOccurred != null)
                {
                    ErrorOccurred(this, new ErrorOccurredEventArgs(e.Message, 0));
                }
            }
        }

        /// <summary>
        /// Modbus 통신의 폴링 작업을 종료합니다.
        /// </summary>
        private void StopPolling()
        {
            if (_PollingCancelToken != null)
            {
                // Local copies let the finally block dispose this run's task and source after the
                // fields have been cleared.
                var cancelToken = _PollingCancelToken;
                var task = _PollingTask;
                try
                {
                    cancelToken.Cancel();
                    // Cancelling alone cannot interrupt a synchronous read blocked on the socket.
                    // Closing the client makes that read throw, so the loop reaches a cancellation
                    // check.
                    CloseCurrentClient();
                    _PollingCancelToken = null;
                    // Failed is cleared before the wait, so a stopped set reports healthy unless
                    // the wait itself surfaces a fault other than cancellation.
                    Failed = false;
                    if (task != null)
                    {
                        // Waits at most GetStopWaitTimeout (3000 ms). A loop still running after
                        // that is reported through ErrorOccurred and left to finish on its own.
                        if (task.Wait(GetStopWaitTimeout()) == false)
                        {
                            ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs("통신 종료 대기 시간이 초과되었습니다.",0));
                        }
                    }
                }
                catch (AggregateException ae)
                {
                    // A cancelled proxy task makes Wait throw an AggregateException holding a
                    // TaskCanceledException, which counts as a normal stop. Every other inner
                    // exception marks the set failed and is reported.
                    ae.Handle(inner =>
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
                catch (Exception e)
                {
                    Failed = true;
                    ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(e.Message, 0));
                }
                finally
                {
                    // Task.Dispose throws for a task that has not completed, so a loop still
                    // running after the timeout is not disposed.
                    if (task != null && task.IsCompleted)
                    {
                        task.Dispose();
                    }
                    cancelToken.Dispose();
                    _PollingTask = null;
                    // Both counters restart at zero on every stop, so SuccessRate covers only the
                    // current run.
                    _RequestCount = 0;
                    _ResponseCount = 0;
                }
            }
        }

        /// <summary>
        /// 실제 modbus 통신을 수행합니다.
        /// </summary>
        /// <param name="token">폴링 작업 취소 핸들입니다.</param>
        private async Task Polling(CancellationToken token)
        {
            // The state of one connection lives in these locals. connected tells whether client,
            // master and logger are usable, and nextDriverIndex remembers where to resume after a
            // read failure dropped the link.
            bool connected = false;
            TcpClient client = null;
            IModbusMaster master = null;
            ModbusTraceLogger logger = null;
            int nextDriverIndex = 0;

            try
            {
                while (token.IsCancellationRequested == false)
                {
                    // With no drivers the loop idles at RequestInterval without opening a
                    // connection, and drivers added later are picked up on the next pass.
                    if (_Drivers.Count < 1)
                    {
                        await Task.Delay(RequestInterval, token);
                        continue;
                    }

                    if (connected == false)
                    {
                        try
                        {
                            // A fresh trace logger for every connection collects the packet text
                            // that NModbus logs at Trace level for the master built on it.
                            logger = new ModbusTraceLogger(NModbus.LoggingLevel.Trace);
                            client = await ConnectAsync(token);
                            // The factory gets no extra function services, keeps the built-in ones
                            // and attaches the trace logger, so the master's traffic is captured.
                            var factory = new ModbusFactory(null, true, logger);
                            master = factory.CreateMaster(client);
                            // The number of retries and the wait between them come from the class
                            // constants. SlaveBusyUsesRetryCount makes slave-busy replies count
                            // against the same limit.
                            master.Transport.Retries = CommunicationRetryCount;
                            master.Transport.WaitToRetryMilliseconds = CommunicationRetryDelay;
                            master.Transport.SlaveBusyUsesRetryCount = true;
                            connected = true;
                        }
                        catch (Exception) when (token.IsCancellationRequested)
                        {
                            // A connect cut short by stopping ends the loop without reporting an
                            // error.
                            break;
                        }
                        catch (SocketException ex)
                        {
                            // Connection-level failures, including the timed-out SocketException
                            // from ConnectAsync, feed the consecutive-failure rule and report the
                            // socket error code.
                            RegisterCommunicationFailure();
                            ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(ex.Message, ex.ErrorCode));
                        }
                        catch (System.IO.IOException ex)
                        {
                            // An IOException that wraps a SocketException is unwrapped, so
                            // listeners get the real socket error code; otherwise the code is 0.
                            if (ex.InnerException != null && ex.InnerException.GetType() == typeof(SocketException))
                            {
                                var socketEx = (SocketException)ex.InnerException;
                                RegisterCommunicationFailure();
                                ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(socketEx.Message, socketEx.ErrorCode));
                            }
                            else
                            {
                                RegisterCommunicationFailure();
                                ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(ex.Message, 0));
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure caused by stopping ends the loop without reporting an
                            // error, and the finally block then releases the client.
                            if (token.IsCancellationRequested)
                            {
                                break;
                            }

                            // SlaveException replies are turned into the readable Modbus exception
                            // text; any other exception keeps its own message.
                            string errorMessage = (ex is SlaveException sx)
                                ? GetModbusErrorMessage(sx.FunctionCode, sx.SlaveExceptionCode)
                                : ex.Message;
                            RegisterCommunicationFailure();
                            ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(errorMessage, 0));
                        }
                    }

                    // Reached in the same pass right after a successful connect, so reading starts
                    // without an extra wait.
                    if (connected == true)
                    {
                        // Starts at nextDriverIndex, so after a failure the driver after the one
                        // that failed is polled first. With three drivers, a failure on index 1
                        // resumes at index 2 on the new connection. A failure on index 2 sets the
                        // index to 3, so this loop runs no iteration and the index then falls back
                        // to 0.
                        for (int driverIndex = nextDriverIndex; driverIndex < this.Drivers.Count; driverIndex++)
                        {
                            if (token.IsCancellationRequested)
                            {
                                break;
                            }

                            var driver = this.Drivers[driverIndex];
                            var modbusTcpDriver = driver as ModbusTcpDriver;
                            // Drivers of other types are skipped without counting a request.
                            if (modbusTcpDriver != null)
                            {
                                for (int frameIndex = 0; frameIndex < modbusTcpDriver.Sequence.Count; frameIndex++)
                                {
                                    if (token.IsCancellationRequested)
                                    {
                                        break;
                                    }

                                    var frame = modbusTcpDriver.Sequence[frameIndex];

                                    try
                                    {
                                        ///요청 건수를 증가합니다.
                                        _RequestCount++;

                                        // Each frame counts as one request before the read, so a
                                        // read that throws or returns a short array lowers
                                        // SuccessRate.
                                        if (frame.ReadType == ModbusReadType.Coil)
                                        {
                                            var values = master.ReadCoils((byte)modbusTcpDriver.SlaveId, frame.StartAddress, frame.Quantity);
                                            // A reply is accepted only when it carries exactly
                                            // Quantity values. A null or shorter result counts
                                            // neither as a response nor as a failure, and polling
                                            // moves on to the next frame.
                                            if (values != null && values.Length == frame.Quantity)
                                            {
                                                ///응답 건수를 증가합니다.
                                                _ResponseCount++;
                                                // The driver receives the frame together with the
                                                // raw values. The success then resets the connection
                                                // failure count and recomputes Failed from the
                                                // drivers' flags.
                                                modbusTcpDriver.ModbusDataReadDelegate(new ModbusDataReadEventArgs(frame, values));
                                                RegisterCommunicationSuccess(modbusTcpDriver);
                                            }
                                        }
                                        else if (frame.ReadType == ModbusReadType.DiscreteInput)
                                        {
                                            // Discrete inputs come back as bool values, one per
                                            // address, the same as coils.
                                            var values = master.ReadInputs((byte)modbusTcpDriver.SlaveId, frame.StartAddress, frame.Quantity);
                                            if (values != null && values.Length == frame.Quantity)
                                            {
                                                ///응답 건수를 증가합니다.
                                                _ResponseCount++;
                                                modbusTcpDriver.ModbusDataReadDelegate(new ModbusDataReadEventArgs(frame, values));
                                                RegisterCommunicationSuccess(modbusTcpDriver);
                                            }
                                        }
                                        else if (frame.ReadType == ModbusReadType.InputRegister)
                                        {
                                            // Input registers come back as 16-bit words, one per
                                            // requested address.
                                            var values = master.ReadInputRegisters((byte)modbusTcpDriver.SlaveId, frame.StartAddress, frame.Quantity);
                                            if (values != null && values.Length == frame.Quantity)
                                            {
                                                ///응답 건수를 증가합니다.
                                                _ResponseCount++;
                                                modbusTcpDriver.ModbusDataReadDelegate(new ModbusDataReadEventArgs(frame, values));
                                                RegisterCommunicationSuccess(modbusTcpDriver);
                                            }
                                        }
                                        else if (frame.ReadType == ModbusReadType.HoldingRegister)
                                        {
                                            // Holding registers use the same length check and
                                            // success path as the other three read types.
                                            var values = master.ReadHoldingRegisters((byte)modbusTcpDriver.SlaveId, frame.StartAddress, frame.Quantity);
                                            if (values != null && values.Length == frame.Quantity)
                                            {
                                                ///응답 건수를 증가합니다.
                                                _ResponseCount++;
                                                modbusTcpDriver.ModbusDataReadDelegate(new ModbusDataReadEventArgs(frame, values));
                                                RegisterCommunicationSuccess(modbusTcpDriver);
                                            }
                                        }

                                        // 통신 패킷을 이벤트로 전달한다.
                                        logger.Messages.ForEach((packet) =>
                                        {
                                            // Every packet captured for this frame is forwarded as
                                            // its own DataRead event, raised on the polling
                                            // thread.
                                            DataRead?.Invoke(this, new DataReadEventArgs(packet));
                                        });
                                        // Clearing after forwarding limits the next frame's events
                                        // to its own packets. If the read throws, these lines are
                                        // skipped and the logger is discarded along with the
                                        // connection.
                                        logger.Clear();
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failure caused by stopping ends the frame loop
                                        // without reporting an error.
                                        if (token.IsCancellationRequested)
                                        {
                                            break;
                                        }

                                        // A read failure is charged to this driver only, not to
                                        // the whole set, and the set's Failed is then recomputed
                                        // from all drivers' flags.
                                        string errorMessage = ex is SlaveException sx
                                            ? GetModbusErrorMessage(sx.FunctionCode, sx.SlaveExceptionCode)
                                            : ex.Message;
                                        modbusTcpDriver.RegisterCommunicationFailure();
                                        UpdateFailedFromDrivers();
                                        ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(errorMessage, 0));
                                        // Any read error forces a reconnect, and the next pass
                                        // starts with the following driver, so a driver that keeps
                                        // failing is not retried first after every reconnect.
                                        nextDriverIndex = driverIndex + 1;
                                        connected = false;
                                    }
                                    finally
                                    {
                                        //통신 성공률을 갱신합니다.
                                        NotifyPropertyChanged("SuccessRate");
                                    }

                                    // Leaving both loops here keeps a broken master from being
                                    // used for the remaining frames.
                                    if (connected == false)
                                    {
                                        break;
                                    }

                                    // RequestInterval separates consecutive frame requests,
                                    // including those of different drivers. Cancellation during
                                    // this delay throws out of Polling straight to the finally
                                    // block.
                                    await Task.Delay(RequestInterval, token);
                                }
                            }

                            if (connected == false)
                            {
                                break;
                            }
                        }

                        if (connected == true)
                        {
                            // A full pass without a failure starts the next pass from the first
                            // driver.
                            nextDriverIndex = 0;
                        }
                    }

                    // Tears down the broken connection. Master and logger are tied to this client,
                    // so they are discarded with it.
                    if (connected == false && client != null)
                    {
                        client.Close();
                        client.Dispose();
                        client = null;
                        master = null;
                        logger = null;
                    }

                    if (connected == false)
                    {
                        // Clearing the shared field keeps StopPolling from closing a client that
                        // no longer belongs to a live connection, and the 500 ms pause spaces out
                        // reconnect attempts.
                        _CurrentClient = null;
                        if (token.IsCancellationRequested == false)
                        {
                            await Task.Delay(CommunicationRetryDelay, token);
                        }
                    }
                }
            }
            finally
            {
                // Runs on every exit, normal or by exception, so the socket is released even when
                // cancellation was thrown from a delay.
                if (client != null)
                {
                    client.Close();
                    client.Dispose();
                }

                // The shared field is cleared only when it still refers to this loop's client.
                if (ReferenceEquals(_CurrentClient, client))
                {
                    _CurrentClient = null;
                }
            }
        }

        /// <summary>
        /// 통신 성공 시 연결 실패 상태를 해제합니다.
        /// </summary>
        private void RegisterCommunicationSuccess(ModbusTcpDriver driver)
        {
            // Any successful read ends a run of connection failures, so the three-in-a-row rule
            // restarts from zero.
            _ConsecutiveFailureCount = 0;
            driver.RegisterCommunicationSuccess();
            UpdateFailedFromDrivers();
        }

        /// <summary>
        /// 통신 실패 횟수에 따라 연결 실패 상태를 갱신합니다.
        /// </summary>
        private void RegisterCommunicationFailure()
        {
            // Stopping the count at int.MaxValue keeps a long outage from wrapping it negative,
            // which would clear Failed.
            if (_ConsecutiveFailureCount < int.MaxValue)
            {
                _ConsecutiveFailureCount++;
            }

            // A connection failure affects every Modbus driver, because the shared link reaches
            // none of them.
            foreach (IDriver driver in this.Drivers)
            {
                var modbusTcpDriver = driver as ModbusTcpDriver;
                modbusTcpDriver?.RegisterCommunicationFailure();
            }

            // With the threshold of 3, the first two consecutive failures leave Failed false and
            // the third sets it. This overwrites whatever UpdateFailedFromDrivers last set.
            Failed = _ConsecutiveFailureCount >= ConsecutiveFailureThreshold;
        }

        /// <summary>
        /// 통신 상태 표시를 초기화합니다.
        /// </summary>
        private void ResetCommunicationState()
        {
            // StartPolling calls this before each run, so the health flags of the set and of each
            // ModbusTcpDriver start clean.
            _ConsecutiveFailureCount = 0;
            Failed = false;

            foreach (IDriver driver in this.Drivers)
            {
                var modbusTcpDriver = driver as ModbusTcpDriver;
                modbusTcpDriver?.ResetCommunicationState();
            }
        }

        /// <summary>
        /// 드라이버별 연결 실패 상태에서 드라이버 세트 상태를 계산합니다.
        /// </summary>
        private void UpdateFailedFromDrivers()
        {
            // The set counts as failed only when it has drivers and none of them is healthy. Two
            // drivers with one failed gives false, both failed gives true, and an empty set is
            // never failed by this rule.
            bool hasDriver = this.Drivers.Count > 0;
            bool hasHealthyDriver = false;

            foreach (IDriver driver in this.Drivers)
            {
                if (driver.Failed == false)
                {
                    hasHealthyDriver = true;
                    break;
                }
            }

            Failed = hasDriver && hasHealthyDriver == false;
        }

        /// <summary>
        /// 설정된 제한시간 안에 Modbus TCP 연결을 시도합니다.
        /// </summary>
        private async Task<TcpClient> ConnectAsync(CancellationToken token)
        {
            // These timeouts apply to later socket reads and writes; the connect itself is bounded
            // separately below.
            TcpClient client = new TcpClient()
            {
                SendTimeout = this.SendTimeout,
                ReceiveTimeout = this.ReceiveTimeout,
            };

            // Stored before connecting, so StopPolling can close a client whose connect is still
            // pending.
            _CurrentClient = client;
            Task connectTask = client.ConnectAsync(IpAddress, PortNumber);
            // A cancelled token also ends the delay early, so stopping during a connect surfaces
            // as the same timed-out SocketException.
            Task timeoutTask = Task.Delay(GetConnectTimeout(), token);
            Task completedTask = await Task.WhenAny(connectTask, timeoutTask);

            if (ReferenceEquals(completedTask, connectTask) == false)
            {
                client.Close();
                // Reported as a socket timeout, so Polling handles it together with the other
                // SocketException failures.
                throw new SocketException((int)SocketError.TimedOut);
            }

            // Awaiting the finished connect rethrows its failure, such as a refused connection,
            // for Polling to catch.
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

        /// <summary>
        /// 연결 제한시간을 계산합니다.
        /// </summary>
        private int GetConnectTimeout()
        {
            // Never less than one second: a SendTimeout of 3000 gives 3000 ms, and a SendTimeout
            // of 200 gives 1000 ms.
            return Math.Max(1000, this.SendTimeout);
        }

        /// <summary>
        /// 폴링 작업 종료 대기 제한시간을 계산합니다.
        /// </summary>
        private int GetStopWaitTimeout()
        {
            // A fixed bound on how long Stop and Dispose block their caller while waiting for the
            // loop.
            return 3000;
        }

        /// <summary>
        /// 진행 중인 연결을 닫아 블로킹 통신을 중단합니다.
        /// </summary>
        private void CloseCurrentClient()
        {
            try
            {
                // Any exception from Close is ignored, so StopPolling goes on to its wait whatever
                // state the client is in.
                _CurrentClient?.Close();
            }
            catch
            {
            }
        }
        #endregion

        #region ============== 보조 메소드 ==============

        /// <summary>
        /// Modbus 예외코드를 이용하여 오류메시지를 생성합니다.
        /// </summary>
        /// <param name="functionCode">오류 발생 기능 코드입니다.</param>
        /// <param name="exceptionCode">Modbus 예외 코드입니다.</param>
        /// <returns>오류 메시지</returns>
        private string GetModbusErrorMessage(byte functionCode, byte exceptionCode)
        {
            // An exception code of 0 means there is no Modbus exception to describe, so the result
            // is an empty string.
            if(exceptionCode == 0)
            {
                return string.Empty;
            }

            StringBuilder strErrMsg = new StringBuilder();
            // Removes the 0x80 flag from the function code, so 0x83 becomes 0x03; only the first
            // message shows this value.
            functionCode -= 0x80;
            // Codes 0x01 to 0x0B follow the standard Modbus exception codes. 0x09 and any other
            // unlisted value fall to the generic message.
            switch (exceptionCode)
            {
                case 0x01:
                    strErrMsg.Append(string.Format("수신된 기능코드(0x{0:x2})는 해당 장치에 허용되는 동작이 아닙니다."
                        , functionCode));
                    break;
                case 0x02:
                    strErrMsg.Append(string.Format("수신된 데이터 주소는 해당 장치에 허용되는 주소가 아닙니다."));
                    break;
                case 0x03:
                    strErrMsg.Append(string.Format("요청한 데이터 필드에 포함된 값은 해당 장치에 허용되는 값이 아닙니다."));
                    break;
                case 0x04:
                    strErrMsg.Append(string.Format("해당 장치가 요청된 작업을 수행하는 동안 복구할 수 없는 오류가 발생했습니다."));
                    break;
                case 0x05:
                    strErrMsg.Append(string.Format("해당 장치가 요청을 수락하고 처리 중이지만 이를 처리하는 데 오랜 시간이 소요됩니다."));
                    break;
                case 0x06:
                    strErrMsg.Append(string.Format("해당 장치가 장기간의 프로그램 명령을 처리하고 있습니다."));
                    break;
                case 0x07:
                    strErrMsg.Append(string.Format("해당 장치가 수신된 프로그램 기능을 수행할 수 없습니다."));
                    break;
                case 0x08:
                    strErrMsg.Append(string.Format("해당 장치가 확장 메모리 또는 레코드 파일을 읽으려고 시도했지만 메모리에서 패리티 오류를 감지했습니다."));
                    break;
                case 0x0A:
                    strErrMsg.Append(string.Format("게이트웨이가 잘못 구성되었거나 과부하 되었습니다."));
                    break;
                case 0x0B:
                    strErrMsg.Append(string.Format("해당 장치가 네트워크에 존재하지 않습니다."));
                    break;
                default:
                    strErrMsg.Append(string.Format("알 수 없는 오류가 발생했습니다."));
                    break;
            }

            // Every message ends with the code in two-digit hex; code 2, for example, appends
            // 0x02.
            strErrMsg.Append(string.Format(" (오류코드: 0x{0:x2})", exceptionCode));
            return strErrMsg.ToString();
        }

        /// <summary>
        /// PropertyChanged 이벤트를 발생 시킵니다.
        /// </summary>
        /// <param name="propertyName">변경된 속성명</param>
        protected void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            // Handlers run on the thread that changed the property, which for Failed and
            // SuccessRate is usually the polling task.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }

    /// <summary>
    /// Modbus 통신 패킷을 수집하기 위한 Logger
    /// </summary>
    internal class ModbusTraceLogger : NModbus.Logging.ModbusLogger
    {
        /// <summary>
        /// 전송된 Modbus 메시지
        /// </summary>
        internal List<string> Messages { get; set; }

        /// <summary>
        /// 생성자
        /// </summary>
        internal ModbusTraceLogger(NModbus.LoggingLevel minimumLoggingLevel) : base(minimumLoggingLevel)
        {
            // The list exists from construction, so LogCore can append from the first request.
            Messages = new List<string>();
        }

        /// <summary>
        /// Modbus 통신 패킷을 캡쳐
        /// </summary>
        protected override void LogCore(NModbus.LoggingLevel level, string message)
        {
            // Only Trace-level messages are kept, uppercased. They pile up until Polling forwards
            // and clears them after each frame.
            if (level == NModbus.LoggingLevel.Trace) // 통신 Packet만 로그로 남김
            {
                // 대문자로 변경
                var strMsg = message.ToUpper();
                Messages.Add(strMsg);
            }
        }

        /// <summary>
        /// Modbus 통신 패킷 저장영역을 초기화합니다.
        /// </summary>
        internal void Clear()
        {
            // The null check covers a Messages list that was replaced through its setter.
            if (Messages != null)
            {
                Messages.Clear();
            }
        }
    }
}
