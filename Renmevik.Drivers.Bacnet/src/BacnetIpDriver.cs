/*
 * Runs a BACnet/IP client. Activate opens the UDP transport and client, ScanDevices broadcasts
 * Who-Is, and each I-Am reply adds the device, with its address and name, to the detected list.
 * ScanBacnetObjects reads a device's object list so points can be picked, and AddToRead puts the
 * chosen ones in the polled collection. Start launches a background loop that reads each point's
 * present value in turn, resolves its address through the detected list, and raises read and error
 * events. Stop cancels the loop, closes the client and waits. Configuration and selected points
 * are serialized; client, task, detected devices and counters are not.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.BACnet;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace Renmevik.Drivers.Bacnet
{
    /// <summary>
    /// Activate casts this enum straight to the library's BacnetMaxSegments, so each member must
    /// keep the same numeric value as its counterpart there. The count code sits in the upper four
    /// bits, hence the shifts; for example, MAX_SEG4 is 2 &lt;&lt; 4 = 32.
    /// </summary>
    public enum BacnetMaxSegment : byte
    {
        //MAX_SEG0 = 0 => don't send segmented messages; 
        //MAX_SEG2 = 16 => max 2 segments (= to 2*1476=2952 bytes); 
        //MAX_SEG4 = 32 => max 4 segments; 
        //MAX_SEG8 = 48 => max 8 segments; 
        //MAX_SEG16 = 64 => max 16 segments; 
        //MAX_SEG32 = 80 => max 32 segments
        //MAX_SEG64 = 96 => max 64 segments
        //MAX_SEG65 = 112 => max > 65 segments
        MAX_SEG0 = (0) << 4,
        MAX_SEG2 = (1) << 4,
        MAX_SEG4 = (2) << 4,
        MAX_SEG8 = (3) << 4,
        MAX_SEG16 = (4) << 4,
        MAX_SEG32 = (5) << 4,
        MAX_SEG64 = (6) << 4,
        MAX_SEG65 = (7) << 4
    }

    [Serializable]
    public class BacnetIpDriver : IDriver, ITerminal, ICloneable, IDisposable, INotifyPropertyChanged
    {
        public const int MaxPayload = 1472;

        private Guid _DriverId;
        private int _PointCount;

        /// <summary>
        /// Holds the last id handed out by AddToRead. It is serialized and copied by Clone, so ids
        /// keep rising across save, load and clone instead of restarting at 1.
        /// </summary>
        private int _LastItemIndex;
        private BacnetObjectCollection _BacnetObjects;

        /// <summary>
        /// Not serialized: OnDeserialized creates a fresh empty list, so after loading, ScanDevices
        /// must run again before any point can be read.
        /// </summary>
        [NonSerialized]
        private BacnetDeviceCollection _DetectedDevices;
        [NonSerialized]
        private bool _Failed;
        [NonSerialized]
        private Task _ReadTask;
        [NonSerialized]
        private CancellationTokenSource _ReadCancelToken;
        [NonSerialized]
        private int _RequestCount;
        [NonSerialized]
        private int _ResponseCount;
        [NonSerialized]
        private uint _ReadCount;
        [NonSerialized]
        private uint _ReadTryCount;
        /// <summary>
        /// Null while inactive. Activate creates the client and Deactivate disposes and clears it;
        /// StopRead calls Deactivate, so every Stop also closes the client.
        /// </summary>
        [NonSerialized]
        private BacnetClient _BacnetClient;

        #region IDriver members & events

        public Guid DriverId
        {
            get { return _DriverId; }
        }

        public string Title { get; }

        public string Name { get; set; }

        public bool Enabled { get; set; }

        public int PointCount
        {
            get { return _BacnetObjects.Count; }
        }

        public bool Failed
        {
            get { return _Failed; }
            private set
            {
                _Failed = value;
                NotifyPropertyChanged("Failed");
            }
        }

        [field: NonSerialized]
        public event EventHandler Started;
        [field: NonSerialized]
        public event EventHandler Stopped;
        [field: NonSerialized]
        public event DataReadEventHandler DataRead;
        [field: NonSerialized]
        public event ErrorOccurredEventHandler ErrorOccurred;

        #endregion

        #region Properties

        public string IpAddress { get; set; }

        public int PortNumber { get; set; }

        public int ReadInterval { get; set; }

        public bool UdpExclusiveUseOfSocket { get; set; }

        public bool DontFragment { get; set; }

        public BacnetMaxSegment MaxSegments { get; set; }

        public int LastItemIndex
        {
            get { return _LastItemIndex; }
        }

        public BacnetDeviceCollection DetectedDevices
        {
            get { return _DetectedDevices; }
        }

        public BacnetObjectCollection BacnetObjects
        {
            get { return _BacnetObjects; }
        }

        /// <summary>
        /// Percentage of attempts that produced a value, for example 45 values from 50 attempts
        /// gives 90. It is cumulative over the driver's life because Stop does not reset either
        /// counter. Before the first attempt both counters are zero and the result is NaN.
        /// </summary>
        public double ReadSuccessRate
        {
            get { return (double)_ReadCount / (double)_ReadTryCount * 100; }
        }

        #endregion

        #region Events

        [field: NonSerialized]
        public event EventHandler Activated;
        [field: NonSerialized]
        public event IamRespondedEventHandler IamResponded;
        [field: NonSerialized]
        public event BacnetReadEventHandler BacnetRead;
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        public BacnetIpDriver()
        {
            this._DriverId = Guid.NewGuid();
            this._RequestCount = 0;
            this._ResponseCount = 0;
            this._Failed = false;
            this._LastItemIndex = 0;
            this._ReadCount = 0;
            this._ReadTryCount = 0;

            this._DetectedDevices = new BacnetDeviceCollection();
            this._BacnetObjects = new BacnetObjectCollection();

            Title = "BACnet/IP";
            Name = "BACnet/IP";
            Enabled = true;
            IpAddress = "127.0.0.1";
            PortNumber = 47808;
            UdpExclusiveUseOfSocket = true;
            DontFragment = false;
            MaxSegments = BacnetMaxSegment.MAX_SEG0;
            ReadInterval = 1000;
        }

        ~BacnetIpDriver()
        {
            Dispose();
        }

        #region IDriver methods

        /// <summary>
        /// Start only launches polling. Activate and ScanDevices must have run first, otherwise no
        /// point has a known address and no values arrive. Started is raised even when a loop was
        /// already running.
        /// </summary>
        public void Start()
        {
            StartRead();
            Started?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// StopRead also deactivates the client, so a later Start needs Activate again. The
        /// detected devices are kept.
        /// </summary>
        public void Stop()
        {
            StopRead();
            Stopped?.Invoke(this, new EventArgs());
        }

        public double GetPointValue(int index)
        {
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException("index");

            return Convert.ToDouble(_BacnetObjects[index].PresentValue.Value);
        }

        public string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException("index");

            return _BacnetObjects[index].Name;
        }

        #endregion

        object ICloneable.Clone()
        {
            return Clone();
        }

        public void Dispose()
        {
            StopRead();
            Deactivate();
        }

        /// <summary>
        /// Runs for each I-Am the client receives. A new id triggers a synchronous name read inside
        /// the lock, so other I-Am handlers wait on that request. A failed name read leaves the
        /// name empty. IamResponded fires for every reply, including devices already known.
        /// </summary>
        private void BacnetClient_OnIam(BacnetClient sender, BacnetAddress adr, uint deviceId, uint maxAPDU, BacnetSegmentations segmentation, ushort vendorId)
        {
            lock (_DetectedDevices)
            {
                if (!this._DetectedDevices.Contains(deviceId))
                {
                    var name = ReadDeviceName(adr, deviceId);

                    var device = new BacnetDevice(adr, deviceId, name);
                    this._DetectedDevices.Add(device);
                }
            }

            IamResponded?.Invoke(this, new IamRespondedEventArgs(deviceId, adr));
        }

        /// <summary>
        /// Every unconfirmed service request the client passes on is reported through
        /// ErrorOccurred, with code 0, the sender's address and the service.
        /// </summary>
        private void BacnetClient_OnUnconfirmedServiceRequest(BacnetClient sender, BacnetAddress adr, BacnetPduTypes type, BacnetUnconfirmedServices service, byte[] buffer, int offset, int length)
        {
            var msg = string.Format("BACnet Unconfirmed Service : ({0}), {1}", adr, service);
            ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(msg, 0));
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", Name, PortNumber);
        }

        /// <summary>
        /// The object initializer runs after the constructor, so the new GUID is overwritten and
        /// the clone shares this driver's id. Points are copied as member-wise clones; detected
        /// devices, client, task, counters and subscribers start fresh.
        /// </summary>
        public object Clone()
        {
            var clone = new BacnetIpDriver()
            {
                _DriverId = this._DriverId,
                _PointCount = this._PointCount,
                _LastItemIndex = this._LastItemIndex,
                Name = this.Name,
                Enabled = this.Enabled,
                IpAddress = this.IpAddress,
                PortNumber = this.PortNumber,
                UdpExclusiveUseOfSocket = this.UdpExclusiveUseOfSocket,
                DontFragment = this.DontFragment,
                MaxSegments = this.MaxSegments,
                ReadInterval = this.ReadInterval,
            };

            foreach (BacnetObject item in this._BacnetObjects)
                clone.BacnetObjects.Add(item.Clone());

            return clone;
        }

        public object Duplicate()
        {
            var clone = Clone() as BacnetIpDriver;
            clone._DriverId = Guid.NewGuid();
            clone.Name = Name + " 복제";

            return clone;
        }

        /// <summary>
        /// BacnetClient를 활성화 합니다.
        /// 실패할 경우 예외가 발생합니다.
        /// </summary>
        public void Activate()
        {
            // Builds a client only when none exists. If Start throws, the error is reported and the
            // client is closed and cleared, so a retry builds a new client.
            if (_BacnetClient == null)
            {
                var transport = new BacnetIpUdpProtocolTransport(PortNumber, UdpExclusiveUseOfSocket, DontFragment, MaxPayload, IpAddress);

                _BacnetClient = new BacnetClient(transport)
                {
                    MaxSegments = (BacnetMaxSegments)MaxSegments
                };
                _BacnetClient.OnIam += BacnetClient_OnIam;
                _BacnetClient.OnUnconfirmedServiceRequest += BacnetClient_OnUnconfirmedServiceRequest;

                try
                {
                    _BacnetClient.Start();
                    Activated?.Invoke(this, new EventArgs());
                }
                catch (Exception ex)
                {
                    ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(ex.Message, 0));
                    Deactivate();
                }
            }
            else
            {
                var error = "BACnet 서비스가 이미 활성화되어 있습니다.";
                ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(error, 0));
            }
        }

        /// <summary>
        /// BacnetClient를 비활성화 합니다.
        /// </summary>
        public void Deactivate()
        {
            // Detaching both handlers before Dispose stops further callbacks into this driver.
            // Clearing the field lets Activate build a new client.
            if (_BacnetClient != null)
            {
                _BacnetClient.OnIam -= BacnetClient_OnIam;
                _BacnetClient.OnUnconfirmedServiceRequest -= BacnetClient_OnUnconfirmedServiceRequest;
                _BacnetClient.Dispose();
                _BacnetClient = null;
            }
        }

        /// <summary>
        /// BACnet Devices를 스캔합니다.
        /// </summary>
        public void ScanDevices()
        {
            try
            {
                if (_BacnetClient != null)
                {
                    // The list is emptied first and then refilled asynchronously by
                    // BacnetClient_OnIam as replies arrive. Right after this call the list may
                    // still be empty, and reads find no addresses.
                    _DetectedDevices.Clear();
                    // Limits of -1 leave the Who-Is unbounded, so every device on the network is
                    // asked to answer.
                    _BacnetClient.WhoIs(lowLimit: -1, highLimit: -1);
                }
                else
                {
                    var error = "BACnet 서비스가 활성화되지 않았습니다.";
                    ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(error, 0));
                }
            }
            catch (Exception ex)
            {
                ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(ex.Message, 0));
            }
        }

        /// <summary>
        /// BacnetDevice에서 사용가능한 BacnetObject 목록을 가져옵니다.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public BacnetObjectCollection ScanBacnetObjects(BacnetDevice device)
        {
            // The returned collection is new and not attached to the driver; points are polled
            // only after they are passed to AddToRead.
            return ReadObjectList(device);
        }

        public int AddToRead(BacnetObject bacnetObject)
        {
            if (bacnetObject == null)
                throw new ArgumentNullException(nameof(bacnetObject));

            // The counter rises even when Add rejects a repeated key, so a rejected point still
            // uses up an id. For example, after ids 1 to 3, a duplicate takes 4 and the next new
            // point gets 5.
            _LastItemIndex++;

            bacnetObject.BacnetValueId = _LastItemIndex;
            // Returns the new index, or -1 when a point with the same device, type and instance is
            // already polled.
            return BacnetObjects.Add(bacnetObject);
        }

        public bool DeleteFromRead(BacnetObject bacnetObject)
        {
            if (bacnetObject != null && BacnetObjects.Contains(bacnetObject))
            {
                BacnetObjects.Remove(bacnetObject);
                return true;
            }

            return false;
        }

        #region ISerializable Support

        /// <summary>
        /// Runs after deserialization restores the fields. The detected list is not serialized and
        /// would otherwise be null, which would break the lock in BacnetClient_OnIam and every
        /// address lookup.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            //후처리
            this._DetectedDevices = new BacnetDeviceCollection();
        }

        #endregion

        private void StartRead()
        {
            // A running loop is left alone, so repeated Start calls never run two loops over the
            // same points.
            if (_ReadTask != null && !_ReadTask.IsCompleted)
                return;

            _ReadCancelToken = new CancellationTokenSource();

            try
            {
                var token = _ReadCancelToken.Token;
                // The token goes to Task.Run, so a token cancelled before scheduling prevents the
                // run. It also goes to ReadAll, whose delays end when cancellation is requested.
                _ReadTask = Task.Run(() => ReadAll(token), token);
            }
            catch (Exception ex)
            {
                Failed = true;
                ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(ex.Message, 0));
            }
        }

        private void StopRead()
        {
            // Does nothing unless StartRead has created a token source, so Stop before Start only
            // raises Stopped.
            if (_ReadCancelToken != null)
            {
                var cancel = _ReadCancelToken;
                var readTask = _ReadTask;

                try
                {
                    cancel.Cancel();

                    Deactivate();

                    _ReadCancelToken = null;
                    // Failed is reset before the wait, so only faults surfaced by this wait, in
                    // the catch blocks below, leave it true afterwards.
                    Failed = false;

                    if (readTask != null)
                    {
                        //readTask가 완료될 때까지 10초 동안 대기합니다.
                        bool isCompleted = readTask.Wait(TimeSpan.FromSeconds(10));
                        if (isCompleted == false)
                        {
                            var error = "BACnet 읽기 종료 대기 시간이 초과되었습니다.";
                            ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(error, 0));
                        }
                    }
                }
                catch (AggregateException ex)
                {
                    // A cancelled task makes Wait throw an AggregateException holding a
                    // TaskCanceledException, which is an OperationCanceledException. That is the
                    // normal stop path and is swallowed; any other inner fault sets Failed and is
                    // reported.
                    ex.Handle(inner =>
                    {
                        //이거 무시해도 됨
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
                catch (Exception ex)
                {
                    Failed = true;
                    ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(ex.Message, 0));
                }
                finally
                {
                    if (readTask != null)
                    {
                        if (readTask.IsCompleted)
                            readTask.Dispose();
                    }

                    cancel.Dispose();
                    _ReadTask = null;

                    this._RequestCount = 0;
                    this._ResponseCount = 0;
                }
            }
        }

        private async Task ReadAll(CancellationToken token)
        {
            // Runs on a pool thread. The point count is re-read on each pass and at each index, so
            // points added or removed while the loop runs are picked up on the next step.
            while (token.IsCancellationRequested == false)
            {
                if (BacnetObjects.Count < 1)
                {
                    // With no points, the loop idles one interval and checks again. A cancelled
                    // delay throws and ends the task as cancelled.
                    await Task.Delay(ReadInterval, token);
                    continue;
                }

                // Points are read one at a time with a full interval after each, so each point is
                // refreshed about once per count times interval. For example, 5 points at 1000 ms
                // give roughly 5 s per cycle plus request time.
                for (int i = 0; i < BacnetObjects.Count; i++)
                {
                    if (token.IsCancellationRequested)
                        break;

                    BacnetObject bacnetObject;
                    try
                    {
                        bacnetObject = BacnetObjects[i];
                    }
                    catch (Exception ex) when (ex is ArgumentOutOfRangeException || ex is IndexOutOfRangeException)
                    {
                        // A point was removed after the count check; restart the pass.
                        break;
                    }

                    try
                    {
                        this._ReadTryCount++;

                        BacnetValue presentValue;
                        if (ReadPresentValue(bacnetObject, out presentValue))
                        {
                            bacnetObject.SetPresentValue(presentValue);
                            this._ReadCount++;
                            BacnetRead?.Invoke(this, new BacnetReadEventArgs(bacnetObject));
                            DataRead?.Invoke(this, new DataReadEventArgs($"{bacnetObject} : {presentValue}"));
                        }
                        else if (!token.IsCancellationRequested)
                        {
                            bacnetObject.SetFail();
                            ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs($"BACnet read failed : {bacnetObject}", 0));
                        }
                    }
                    catch (Exception ex)
                    {
                        // ReadScalarValues already catches request errors, so this catch sees what
                        // fails after the request, such as an empty value list or a throwing event
                        // handler. The point is marked failed and the loop moves on.
                        bacnetObject.SetFail();
                        ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(ex.Message, 0));
                    }
                    finally
                    {
                        NotifyPropertyChanged("ReadSuccessRate");
                    }

                    await Task.Delay(ReadInterval, token);
                }
            }
        }

        /// <summary>
        /// This is the path every read takes. A null address, meaning the device was not detected,
        /// returns false without sending a request. Any exception, including one from an absent or
        /// disposed client, is reported and also returns false. Array index uint.MaxValue asks for
        /// the whole property rather than one element, which ReadObjectList needs to get the full
        /// list.
        /// </summary>
        private bool ReadScalarValues(BacnetAddress address, BacnetObjectId objectId, BacnetPropertyIds propertyId, out IList<BacnetValue> values)
        {
            values = null;

            try
            {
                if (address == null)
                    return false;

                return _BacnetClient.ReadPropertyRequest(address, objectId, propertyId, out values, 0, uint.MaxValue);
            }
            catch (Exception ex)
            {
                ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(ex.Message, 0));
            }

            return false;
        }

        /// <summary>
        /// Reads the name of the device object, whose instance number is the device id. Returns an
        /// empty string when the address is null, the read fails or no value comes back.
        /// </summary>
        private string ReadDeviceName(BacnetAddress address, uint deviceId)
        {
            if (address != null)
            {
                var objectId = new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, deviceId);
                var propertyId = BacnetPropertyIds.PROP_OBJECT_NAME;

                IList<BacnetValue> values;
                var success = ReadScalarValues(address, objectId, propertyId, out values);
                if (success && values.Count > 0)
                {
                    return values[0].Value.ToString();
                }
            }
            return string.Empty;
        }

        private string ReadObjectName(BacnetObject bacnetObject)
        {
            if (bacnetObject != null)
            {
                var deviceId = bacnetObject.DeviceId;

                var address = this._DetectedDevices.GetAddress(deviceId);
                var objectId = bacnetObject.GetBacnetObjectId();

                return ReadObjectName(address, objectId);
            }

            return string.Empty;
        }

        private string ReadObjectName(BacnetAddress address, BacnetObjectId objectId)
        {
            if (address != null)
            {
                var propertyId = BacnetPropertyIds.PROP_OBJECT_NAME;

                IList<BacnetValue> values;
                var success = ReadScalarValues(address, objectId, propertyId, out values);
                if (success && values.Count > 0)
                {
                    return values[0].Value.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 디바이스의 object list를 읽습니다.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        private BacnetObjectCollection ReadObjectList(BacnetDevice device)
        {
            var objectList = new BacnetObjectCollection();

            if (device != (BacnetDevice)null)
            {
                var objectId = new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, device.DeviceId);
                var propertyId = BacnetPropertyIds.PROP_OBJECT_LIST;

                IList<BacnetValue> values;
                var success = ReadScalarValues(device.Address, objectId, propertyId, out values);
                if (success && values != null && values.Count > 0)
                {
                    foreach (var value in values)
                    {
                        // Only object-identifier entries become points; other value types in the
                        // reply are skipped.
                        if (value.Value.GetType() == typeof(BacnetObjectId))
                        {
                            var btObjectId = (BacnetObjectId)value.Value;
                            // Each object costs one extra request, so a device listing 200 objects
                            // costs 201 requests. A failed name read leaves the name empty.
                            var name = ReadObjectName(device.Address, btObjectId);
                            var btObjectType = btObjectId.type;

                            var btObject = new BacnetObject()
                            {
                                Name = name,
                                DeviceId = device.DeviceId,
                                ObjectType = btObjectType,
                                Instance = btObjectId.instance
                            };

                            objectList.Add(btObject);
                        }
                    }
                }
            }

            return objectList;
        }

        private bool ReadPresentValue(BacnetObject bacnetObject, out BacnetValue value)
        {
            value = new BacnetValue(null);

            if (bacnetObject != null)
            {
                var deviceId = bacnetObject.DeviceId;

                // The address comes from the detected list by device id, because GetBacnetObjectId
                // carries only the type and instance.
                var address = this._DetectedDevices.GetAddress(deviceId);
                var objectId = bacnetObject.GetBacnetObjectId();
                var propertyId = BacnetPropertyIds.PROP_PRESENT_VALUE;

                IList<BacnetValue> values;
                var success = ReadScalarValues(address, objectId, propertyId, out values);
                if (success)
                {
                    value = values[0];
                    return true;
                }
            }

            return false;
        }

        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
