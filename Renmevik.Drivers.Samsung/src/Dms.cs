/*
 * Runs a background polling loop against an air-conditioning central controller over TCP. Each
 * request's text comes from the GetRequest method of the PasswordAuthentication,
 * SerialAuthentication, Tracking, Monitoring and StatusUpload types, and each reply is parsed by
 * the matching GetResponse. Start launches one task. Once per RequestInterval, that task opens a
 * fresh connection, logs in twice, scans the indoor units once, reads monitoring data, sends a
 * status upload and closes the connection. The scan builds IndoorUnitStatuses, and each monitoring
 * reply updates those entries in place by address. Writes and non-empty reads feed the counters
 * behind SuccessRate, and Stop cancels the task, closes the live socket and resets those counters.
 */
using System;
using System.Collections.Generic;
using Renmevik.Drivers;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Threading;
using System.Text;
using System.Linq;
using System.IO;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.Samsung
{
    [Serializable]
    public class Dms : IDriver, ITerminal, ICloneable, IDisposable, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Identity carried over by Clone; Duplicate and the Guid constructor replace it.
        /// </summary>
        protected Guid _DriverId;
        /// <summary>
        /// Set by polling faults and cleared only when StopPolling runs; the property setter raises
        /// PropertyChanged on every assignment.
        /// </summary>
        [NonSerialized]
        private bool _Failed;

        /// <summary>
        /// Stage of the current cycle, written before each request and read nowhere in this class.
        /// </summary>
        [NonSerialized]
        private Sequence _CurrentSequence;
        /// <summary>
        /// Created together with _PollingCancelToken in StartPolling and released together in
        /// StopPolling; a non-null token source means a loop was started and not yet stopped.
        /// </summary>
        [NonSerialized]
        private Task _PollingTask;
        [NonSerialized]
        private CancellationTokenSource _PollingCancelToken;
        /// <summary>
        /// The current cycle's connection, kept so StopPolling can close it from another thread and
        /// break a blocking connect or read that does not watch the token.
        /// </summary>
        [NonSerialized]
        private TcpClient _CurrentClient;
        /// <summary>
        /// Every write increments _RequestCount and every read that returns any bytes increments
        /// _ResponseCount; both go back to zero on stop.
        /// </summary>
        [NonSerialized]
        private int _RequestCount;
        [NonSerialized]
        private int _ResponseCount;

        public Guid DriverId
        {
            get { return _DriverId; }
        }
        #region IDriver 멤버
        public string Title { get; }
        public string Name { get; set; }
        public bool Enabled { get; set; }
        public int PointCount { get; }
        public bool Failed
        {
            get { return _Failed; }
            private set
            {
                _Failed = value;
                NotifyPropertyChanged(nameof(Failed));
            }
        }
        #endregion
        #region ITerminal 멤버
        [field: NonSerialized]
        public event EventHandler Started;
        [field: NonSerialized]
        public event EventHandler Stopped;
        [field: NonSerialized]
        public event DataReadEventHandler DataRead;
        [field: NonSerialized]
        public event ErrorOccurredEventHandler ErrorOccurred;
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        [field: NonSerialized]
        public event ConnectedChangedHandler ConnectedChanged;
        #endregion

        public string IpAddress { get; set; }
        public int PortNumber { get; set; }
        public int SendTimeout { get; set; }
        public int ReceiveTimeout { get; set; }
        public int RequestInterval { get; set; }
        /// <summary>
        /// Percentage of requests that got a non-empty reply, e.g. 45 responses over 50 requests
        /// gives 90; before any request the division is 0/0 and yields NaN.
        /// </summary>
        public double SuccessRate
        {
            get { return (double)_ResponseCount / (double)_RequestCount * 100; }
        }
        /// <summary>
        /// The scan assigns a new list, so a reference taken earlier keeps the previous entries;
        /// monitoring then updates entries of the current list in place.
        /// </summary>
        public List<IndoorUnitStatus> IndoorUnitStatuses { get; internal set; }

        public Dms()
        {
            _DriverId = Guid.NewGuid();
            _RequestCount = 0;
            _ResponseCount = 0;
            _Failed = false;
            _CurrentSequence = Sequence.PasswordAuthentication;

            Title = "DMS";
            Name = "DMS";
            Enabled = true;
            IpAddress = "127.0.0.1";
            PortNumber = 11000;
            SendTimeout = 3000;
            ReceiveTimeout = 3000;
            RequestInterval = 60000;
            PointCount = 0;

            IndoorUnitStatuses = new List<IndoorUnitStatus>();
        }
        /// <summary>
        /// Restores a driver with a known identity; every other default comes from the
        /// parameterless constructor.
        /// </summary>
        public Dms(Guid newId) : this()
        {
            _DriverId = newId;
        }
        ~Dms()
        {
            this.Dispose();
        }

        /// <summary>
        /// Started fires as soon as the task is queued, not after a connection succeeds; calling
        /// Start while a loop is still running starts nothing new but raises Started again.
        /// </summary>
        public void Start()
        {
            this.StartPolling();
            Started?.Invoke(this, new EventArgs());
        }
        /// <summary>
        /// Blocks for up to the stop timeout while the loop winds down, then raises Stopped.
        /// </summary>
        public void Stop()
        {
            this.StopPolling();
            Stopped?.Invoke(this, new EventArgs());
        }
        public double GetPointValue(int index)
        {
            return -1;
        }
        public string GetPointName(int index)
        {
            return string.Empty;
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
        public void Dispose()
        {
            StopPolling();
        }
        public override string ToString()
        {
            return string.Format("{0} ({1}:{2})", Name, IpAddress, PortNumber);
        }
        /// <summary>
        /// Copies configuration and the same DriverId only; statuses, counters, event subscribers
        /// and the running task are not carried over, so the copy starts idle.
        /// </summary>
        public object Clone()
        {
            return new Dms()
            {
                _DriverId = _DriverId,
                Name = Name,
                Enabled = Enabled,
                IpAddress = IpAddress,
                PortNumber = PortNumber,
                SendTimeout = SendTimeout,
                ReceiveTimeout = ReceiveTimeout,
                RequestInterval = RequestInterval
            };
        }
        /// <summary>
        /// Clone with a fresh identity and a suffixed name, so the copy shares no DriverId with
        /// this instance.
        /// </summary>
        public object Duplicate()
        {
            Dms clone = this.Clone() as Dms;
            clone._DriverId = Guid.NewGuid();
            clone.Name = Name + " 복제";
            return clone;
        }


        /// <summary>
        /// Returns early while a started loop is unfinished, keeping at most one polling task per
        /// instance. A stopped loop that has not ended yet is waited for, so the new loop starts
        /// after it. The token goes both into the loop and to Task.Run, which skips the body
        /// entirely if cancellation comes first.
        /// </summary>
        private void StartPolling()
        {
            if (_PollingCancelToken != null && _PollingTask != null && !_PollingTask.IsCompleted)
                return;
            Task previousTask = _PollingTask;
            _PollingCancelToken = new CancellationTokenSource();
            try
            {
                CancellationToken token = _PollingCancelToken.Token;
                if (previousTask == null)
                    _PollingTask = Task.Run(() => Polling(token), token);
                else
                    _PollingTask = previousTask.ContinueWith(t => Polling(token), token, TaskContinuationOptions.LazyCancellation, TaskScheduler.Default).Unwrap();
            }
            catch (Exception e)
            {
                Failed = true;
                ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(e.Message, 0));
            }
        }
        /// <summary>
        /// Cancels, then closes the client, since a socket call already blocked does not see the
        /// token. Failed is cleared before the wait, so only errors that surface from the task
        /// during the wait set it again.
        /// </summary>
        private void StopPolling()
        {
            if (_PollingCancelToken != null)
            {
                CancellationTokenSource cts = _PollingCancelToken;
                Task pollingTask = _PollingTask;

                try
                {
                    cts.Cancel();
                    CloseCurrentClient();
                    _PollingCancelToken = null;
                    Failed = false;

                    if (pollingTask != null)
                    {
                        // Waits at most GetStopWaitTimeout milliseconds; on timeout the task is
                        // left running on its own and only an error is reported.
                        bool stopped = pollingTask.Wait(GetStopWaitTimeout());
                        if (!stopped)
                        {
                            ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs("통신 종료 대기 시간이 초과되었습니다.", 0));
                        }
                    }
                }
                catch (AggregateException ae)
                {
                    // The loop normally ends when its final Task.Delay throws on cancellation,
                    // which arrives here wrapped in an AggregateException; that case is swallowed
                    // and any other inner exception is reported.
                    ae.Handle(inner =>
                    {
                        if (inner is OperationCanceledException)
                            return true;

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
                    // Task.Dispose throws on a task that has not finished, hence the IsCompleted
                    // check.
                    if (pollingTask != null && pollingTask.IsCompleted)
                        pollingTask.Dispose();

                    cts.Dispose();
                    if (pollingTask == null || pollingTask.IsCompleted)
                        _PollingTask = null;
                    _RequestCount = 0;
                    _ResponseCount = 0;
                }
            }
        }
        /// <summary>
        /// Sleeps for the given delay first so the reply can arrive, then drains whatever is
        /// buffered, pausing 10 ms between chunks to let more bytes land. If nothing arrived within
        /// the delay it returns an empty string, which each Confirm method treats as failure. Only
        /// a non-empty read counts as a response.
        /// </summary>
        private string ReadStream(NetworkStream stream,int delay)
        {
            //상태에 따른 ACK를 지연하기 위해
            System.Threading.Thread.Sleep(delay);

            int size;
            byte[] buffer = new byte[1024];
            MemoryStream ms = new MemoryStream();
            while (stream.DataAvailable)
            {
                size = stream.Read(buffer, 0, buffer.Length);
                ms.Write(buffer, 0, size);
                System.Threading.Thread.Sleep(10);
            }
            byte[] result = ms.ToArray();
            if (result.Length > 0)
                _ResponseCount += 1;
            return Encoding.UTF8.GetString(result, 0, result.Length);
        }
        /// <summary>
        /// Each call counts as one request, whether or not a reply follows.
        /// </summary>
        private void WriteStream(NetworkStream stream, string text)
        {
            byte[] buffer = Encoding.UTF8.GetBytes(text);
            stream.Write(buffer, 0, buffer.Length);
            _RequestCount += 1;
        }
        /// <summary>
        /// True only when the reply parses and its Ack.Status is exactly "true"; empty text or a
        /// null parse result gives false.
        /// </summary>
        private bool ConfirmPasswordAuthentication(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                PasswordAuthentication.Response res = PasswordAuthentication.GetResponse(text);
                if (res != null)
                {
                    if (res.Ack.Status == "true")
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// Accepts any non-empty serial number in the reply; the value itself is not checked
        /// further.
        /// </summary>
        private bool ConfirmSerialAuthentication(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                SerialAuthentication.Response res = SerialAuthentication.GetResponse(text);
                if (res != null)
                {
                    if (!string.IsNullOrEmpty(res.ShakeSerialNo.SerialNo))
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// Returns the scanned indoor list, or null for empty text or a null parse result; the
        /// caller maps null to an empty status list.
        /// </summary>
        private List<Tracking.Indoor> ConfirmTracking(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                Tracking.Response res = Tracking.GetResponse(text);
                if (res != null)
                    return res.TreeInfoEx.IndoorList.Indoor;
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Each iteration is one cycle on a new connection. When a step fails, the loop reports,
        /// waits RequestInterval and continues; because continue skips the delay at the end of the
        /// loop, that wait is the only pause before the next attempt. The finally block closes the
        /// connection on every path, continue included.
        /// </summary>
        private async Task Polling(CancellationToken token)
        {
            // Local to one task, so the indoor scan runs once per Start and again after a Stop and
            // Start.
            bool scanned = false;
            TcpClient client = null;
            NetworkStream stream = null;
            while (!token.IsCancellationRequested)
            {
                try
                {
                    client = new TcpClient(IpAddress, PortNumber);
                    _CurrentClient = client;
                    client.SendTimeout = SendTimeout;
                    client.ReceiveTimeout = ReceiveTimeout;
                    stream = client.GetStream();
                    // Reset on every cycle because each cycle logs in again on a new connection.
                    _CurrentSequence = Sequence.PasswordAuthentication;
                    string requestText = PasswordAuthentication.GetRequest();
                    WriteStream(stream, requestText);
                    string receiveText = ReadStream(stream, 1000);
                    if (ConfirmPasswordAuthentication(receiveText))
                        DataRead?.Invoke(this, new DataReadEventArgs("암호 인증에 성공했습니다."));
                    else
                    {
                        ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs("암호 인증에 실패했습니다.", 0));
                        await Task.Delay(RequestInterval, token);
                        continue;
                    }

                    _CurrentSequence = Sequence.SerialAuthentication;
                    requestText = SerialAuthentication.GetRequest();
                    WriteStream(stream, requestText);
                    receiveText = ReadStream(stream, 1000);
                    if (ConfirmSerialAuthentication(receiveText))
                        DataRead?.Invoke(this, new DataReadEventArgs("시리얼 인증에 성공했습니다."));
                    else
                    {
                        ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs("시리얼 인증에 실패했습니다.", 0));
                        await Task.Delay(RequestInterval, token);
                        continue;
                    }

                    // Runs on each cycle that passes both authentications until a scan reply
                    // parses; a reply that parses to null leaves an empty list and is retried.
                    if(!scanned)
                    {
                        _CurrentSequence = Sequence.Scanning;
                        requestText = Tracking.GetRequest();
                        WriteStream(stream, requestText);
                        receiveText = ReadStream(stream, 1000);
                        List<Tracking.Indoor> trackingResult = ConfirmTracking(receiveText);
                        // When the scan parsed to null, trackingResult?.Count is null and formats
                        // as an empty string in the message.
                        DataRead?.Invoke(this, new DataReadEventArgs(string.Format("{0}개의 실내기 정보를 스캔했습니다.", trackingResult?.Count)));
                        IndoorUnitStatuses = trackingResult == null ?
                            new List<IndoorUnitStatus>():
                            trackingResult.Select(s => new IndoorUnitStatus
                            {
                                Name = s.Name,
                                Address = s.Addr,
                            }).ToList();

                        scanned = trackingResult != null;
                    }

                    _CurrentSequence = Sequence.Monitoring;                    
                    requestText = Monitoring.GetRequest();
                    WriteStream(stream, requestText);
                    // Monitoring waits 3000 ms before reading instead of 1000.
                    receiveText = ReadStream(stream, 3000);
                    Monitoring.Response monRes = Monitoring.GetResponse(receiveText);
                    // Needs both a parsed All section and at least one scanned unit; otherwise the
                    // cycle reports an error and skips the status upload.
                    if (monRes?.ResponseGetMonitoring?.All != null && (IndoorUnitStatuses.Count > 0))
                    {
                        if (monRes.ResponseGetMonitoring.All.Indoor != null)
                        {
                            DataRead?.Invoke(this, new DataReadEventArgs(string.Format("{0}건의 실내기 데이터를 읽었습니다.", monRes.ResponseGetMonitoring.All.Indoor.Count)));
                            foreach (Monitoring.Indoor indoor in monRes.ResponseGetMonitoring.All.Indoor)
                            {
                                // Reply entries are matched to scanned units by exact address, and
                                // entries with no scanned match are ignored. Two scanned units
                                // with the same address make SingleOrDefault throw, and the
                                // general catch reports that.
                                IndoorUnitStatus unitStatus = IndoorUnitStatuses.Where(w => w.Address == indoor.Addr).SingleOrDefault();

                                if (unitStatus != null && indoor.IndoorDetail != null)
                                {
                                    // A value that does not parse leaves the previous reading in
                                    // place.
                                    if (double.TryParse(indoor.IndoorDetail.RoomTemp, out double currentTemp))
                                        unitStatus.Temperature = currentTemp;

                                    if (double.TryParse(indoor.IndoorDetail.SetTemp, out double desireTemp))
                                        unitStatus.DesiredTemperature = desireTemp;

                                    // Ordinal, case-sensitive comparison; any other text,
                                    // including null, maps to None.
                                    if (string.Equals(indoor.IndoorDetail.FanSpeed, "high"))
                                        unitStatus.WindControl = WindControl.High;
                                    else if (string.Equals(indoor.IndoorDetail.FanSpeed, "mid"))
                                        unitStatus.WindControl = WindControl.Medium;
                                    else if (string.Equals(indoor.IndoorDetail.FanSpeed, "low"))
                                        unitStatus.WindControl = WindControl.Low;
                                    else if (string.Equals(indoor.IndoorDetail.FanSpeed, "auto"))
                                        unitStatus.WindControl = WindControl.Automatic;
                                    else
                                        unitStatus.WindControl = WindControl.None;


                                    if (string.Equals(indoor.IndoorDetail.OpMode, "cool"))
                                        unitStatus.OperationMode = OperationMode.Cooling;
                                    else if (string.Equals(indoor.IndoorDetail.OpMode, "heat"))
                                        unitStatus.OperationMode = OperationMode.Heating;
                                    else if (string.Equals(indoor.IndoorDetail.OpMode, "fan"))
                                        unitStatus.OperationMode = OperationMode.Ventilation;
                                    else if (string.Equals(indoor.IndoorDetail.OpMode, "dry"))
                                        unitStatus.OperationMode = OperationMode.Dehumidification;
                                    else if (string.Equals(indoor.IndoorDetail.OpMode, "auto"))
                                        unitStatus.OperationMode = OperationMode.Automatic;
                                    else
                                        unitStatus.OperationMode = OperationMode.None;

                                    // Anything other than exactly "off", null included, counts as
                                    // running.
                                    unitStatus.Running = !string.Equals(indoor.IndoorDetail.Power, "off");
                                }
                            }
                        }
                        else
                        {
                            ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs("잘못된 모니터링 데이터입니다.", 0));
                            await Task.Delay(RequestInterval, token);
                            continue;
                        }
                    }
                    else
                    {
                        ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs("잘못된 모니터링 데이터입니다.", 0));
                        await Task.Delay(RequestInterval, token);
                        continue;
                    }

                    // The upload reply is read and counted, but it is not parsed.
                    _CurrentSequence = Sequence.StatusUpload;
                    requestText = StatusUpload.GetRequest();
                    WriteStream(stream, requestText);
                    receiveText = ReadStream(stream, 1000);
                    DataRead?.Invoke(this, new DataReadEventArgs("모니터링 모드를 완료했습니다."));
                }
                catch (SocketException sock)
                {
                    // Failed stays set until StopPolling clears it; later successful cycles do not
                    // reset it.
                    Failed = true;
                    ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(sock.Message, sock.ErrorCode));
                }
                catch (IOException io)
                {
                    // NetworkStream wraps socket failures such as a receive timeout in
                    // IOException; unwrapping the inner SocketException reports its error code the
                    // same way as a direct SocketException.
                    if (io.InnerException != null && io.InnerException.GetType() == typeof(SocketException))
                    {
                        SocketException sock = (SocketException)io.InnerException;
                        Failed = true;
                        ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(sock.Message, sock.ErrorCode));
                    }
                    else
                    {
                        Failed = true;
                        ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(io.Message, 0));
                    }
                }
                catch (OperationCanceledException) when (token.IsCancellationRequested)
                {
                    throw;
                }
                catch (Exception e)
                {
                    Failed = true;
                    ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(e.Message, 0));
                }
                finally
                {
                    stream?.Close();
                    client?.Close();
                    // Cleared only while it still refers to this cycle's client, so a client
                    // published by another loop is not dropped.
                    if (ReferenceEquals(_CurrentClient, client))
                        _CurrentClient = null;
                }
                // This wait is outside the try, so cancellation here throws out of the loop and
                // ends the task as cancelled.
                await Task.Delay(RequestInterval, token);
            }
        }

        private int GetStopWaitTimeout()
        {
            return 3000;
        }
        private void CloseCurrentClient()
        {
            try
            {
                // Any exception from Close is discarded so the rest of StopPolling still runs.
                _CurrentClient?.Close();
            }
            catch
            { }
        }

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public delegate void ConnectedChangedHandler(object sender, bool connected);
    }
}
