/*
 * Stand-in for the BACnet library: a BACnet/IP client with the services the BACnet/IP driver uses.
 * It broadcasts a global Who-Is, raises OnIam for every I-Am that arrives and passes other
 * unconfirmed requests on through OnUnconfirmedServiceRequest. ReadPropertyRequest sends a
 * confirmed ReadProperty and waits for the Complex-ACK (values), Error, Reject or Abort.
 * Segmented replies are not supported: the request never says it accepts them.
 */
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace System.IO.BACnet
{
    /// <summary>
    /// Replies are matched to requests by invoke id in a locked table. ReadPropertyRequest
    /// registers an entry, sends and waits on its event. The background receive thread parses the
    /// BVLC and NPDU headers and completes the entry whose id and sender endpoint match.
    /// </summary>
    public class BacnetClient : IDisposable
    {
        public delegate void IamHandler(BacnetClient sender, BacnetAddress adr, uint deviceId, uint maxAPDU, BacnetSegmentations segmentation, ushort vendorId);
        public delegate void UnconfirmedServiceRequestHandler(BacnetClient sender, BacnetAddress adr, BacnetPduTypes type, BacnetUnconfirmedServices service, byte[] buffer, int offset, int length);

        /// <summary>
        /// The reply timeout in milliseconds and the retry count are fixed here, whereas the
        /// library's client accepts both as constructor arguments.
        /// </summary>
        private const int Timeout = 1000;
        private const int Retries = 3;
        private const byte ServiceReadProperty = 12;

        private class PendingRequest
        {
            public BacnetAddress Target;
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim(false);
            public byte[] Buffer;
            public int Offset;
            public string Error;
        }

        private readonly BacnetIpUdpProtocolTransport _transport;
        private readonly Dictionary<byte, PendingRequest> _pending = new Dictionary<byte, PendingRequest>();
        private byte _invokeId;
        private volatile bool _disposed;

        public BacnetMaxSegments MaxSegments { get; set; }

        public event IamHandler OnIam;
        public event UnconfirmedServiceRequestHandler OnUnconfirmedServiceRequest;

        public BacnetClient(BacnetIpUdpProtocolTransport transport)
        {
            _transport = transport;
            MaxSegments = BacnetMaxSegments.MAX_SEG0;
        }

        public void Start()
        {
            _transport.Start();
            new Thread(ReceiveLoop) { IsBackground = true, Name = "BACnet/IP receive" }.Start();
        }

        public void WhoIs(int lowLimit = -1, int highLimit = -1)
        {
            var apdu = new List<byte> { (byte)BacnetPduTypes.PDU_TYPE_UNCONFIRMED_SERVICE_REQUEST, (byte)BacnetUnconfirmedServices.SERVICE_UNCONFIRMED_WHO_IS };
            if (lowLimit >= 0 && highLimit >= 0)
            {
                Asn.EncodeContextUnsigned(apdu, 0, (uint)lowLimit);
                Asn.EncodeContextUnsigned(apdu, 1, (uint)highLimit);
            }
            var frame = BuildFrame(null, false, apdu);
            _transport.Send(frame, frame.Length, _transport.GetBroadcastEndPoint());
        }

        /// <summary>
        /// Returns false when no answer came after all tries; throws when the device answers with
        /// Error, Reject or Abort. Invoke id 0 picks the next id; array index uint.MaxValue reads
        /// the whole property.
        /// </summary>
        public bool ReadPropertyRequest(BacnetAddress adr, BacnetObjectId objectId, BacnetPropertyIds propertyId, out IList<BacnetValue> valueList, byte invokeId = 0, uint arrayIndex = uint.MaxValue)
        {
            if (_disposed)
                throw new ObjectDisposedException(nameof(BacnetClient));

            valueList = null;
            var request = new PendingRequest { Target = adr };
            lock (_pending)
            {
                if (invokeId == 0)
                    invokeId = unchecked(++_invokeId);
                _pending[invokeId] = request;
            }

            var apdu = new List<byte>
            {
                (byte)BacnetPduTypes.PDU_TYPE_CONFIRMED_SERVICE_REQUEST,
                (byte)((byte)MaxSegments | MaxApduCode()),
                invokeId,
                ServiceReadProperty
            };
            Asn.EncodeContextObjectId(apdu, 0, objectId);
            Asn.EncodeContextUnsigned(apdu, 1, (uint)propertyId);
            if (arrayIndex != uint.MaxValue)
                Asn.EncodeContextUnsigned(apdu, 2, arrayIndex);
            var frame = BuildFrame(adr, true, apdu);

            try
            {
                for (int r = 0; r < Retries && !_disposed; r++)
                {
                    _transport.Send(frame, frame.Length, adr.EndPoint);
                    if (!request.Done.Wait(Timeout))
                        continue;
                    if (_disposed)
                        return false;
                    if (request.Error != null)
                        throw new Exception(request.Error);

                    valueList = Asn.DecodeReadPropertyAck(request.Buffer, request.Offset);
                    return true;
                }
                return false;
            }
            finally
            {
                lock (_pending)
                {
                    if (_pending.TryGetValue(invokeId, out var p) && p == request)
                        _pending.Remove(invokeId);
                }
            }
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            _transport.Close();
            lock (_pending)
            {
                foreach (var p in _pending.Values)
                    p.Done.Set();
            }
        }

        /// <summary>
        /// The maximum APDU length accepted, as its standard code, from what fits in a datagram.
        /// </summary>
        private byte MaxApduCode()
        {
            int[] sizes = { 50, 128, 206, 480, 1024, 1476 };
            byte code = 0;
            for (byte i = 0; i < sizes.Length; i++)
                if (sizes[i] + 4 + 2 <= _transport.MaxPayload)
                    code = i;
            return code;
        }

        /// <summary>
        /// BVLC and NPDU around an APDU. A null destination is a global broadcast (DNET 0xFFFF);
        /// a device behind a router gets its network number and MAC address as DNET/DADR.
        /// </summary>
        private static byte[] BuildFrame(BacnetAddress destination, bool expectingReply, List<byte> apdu)
        {
            var b = new List<byte> { 0x81, (byte)(destination == null ? 0x0B : 0x0A), 0, 0, 0x01 };
            byte control = (byte)(expectingReply ? 0x04 : 0x00);
            if (destination == null || destination.Net != 0)
            {
                b.Add((byte)(control | 0x20));
                ushort net = destination == null ? (ushort)0xFFFF : destination.Net;
                b.Add((byte)(net >> 8));
                b.Add((byte)net);
                var dadr = destination == null ? new byte[0] : destination.Adr;
                b.Add((byte)dadr.Length);
                b.AddRange(dadr);
                b.Add(0xFF);
            }
            else
            {
                b.Add(control);
            }
            b.AddRange(apdu);
            b[2] = (byte)(b.Count >> 8);
            b[3] = (byte)b.Count;
            return b.ToArray();
        }

        private void ReceiveLoop()
        {
            while (!_disposed)
            {
                byte[] buffer;
                IPEndPoint remote;
                try
                {
                    buffer = _transport.Receive(out remote);
                }
                catch (Exception)
                {
                    if (_disposed)
                        return;
                    continue;
                }

                try
                {
                    OnReceive(buffer, remote);
                }
                catch (IndexOutOfRangeException)
                {
                    // A truncated or malformed frame is dropped.
                }
                catch (ArgumentException)
                {
                }
            }
        }

        private void OnReceive(byte[] buffer, IPEndPoint remote)
        {
            if (buffer.Length < 6 || buffer[0] != 0x81)
                return;

            int offset = 4;
            var source = remote;
            byte function = buffer[1];
            if (function == 0x04)
            {
                // Forwarded-NPDU: the original sender's B/IP address follows the header.
                source = new IPEndPoint(new IPAddress(new[] { buffer[4], buffer[5], buffer[6], buffer[7] }), (buffer[8] << 8) | buffer[9]);
                offset = 10;
            }
            else if (function != 0x0A && function != 0x0B)
            {
                return;
            }

            if (buffer[offset] != 0x01)
                return;
            byte control = buffer[offset + 1];
            offset += 2;
            if ((control & 0x20) != 0)
                offset += 3 + buffer[offset + 2];
            ushort snet = 0;
            byte[] sadr = null;
            if ((control & 0x08) != 0)
            {
                snet = (ushort)((buffer[offset] << 8) | buffer[offset + 1]);
                sadr = new byte[buffer[offset + 2]];
                Array.Copy(buffer, offset + 3, sadr, 0, sadr.Length);
                offset += 3 + sadr.Length;
            }
            if ((control & 0x20) != 0)
                offset++;
            if ((control & 0x80) != 0)
                return; // network layer message

            var adr = new BacnetAddress(source, snet, sadr);
            var type = (BacnetPduTypes)(buffer[offset] & 0xF0);
            switch (type)
            {
                case BacnetPduTypes.PDU_TYPE_UNCONFIRMED_SERVICE_REQUEST:
                    OnUnconfirmed(adr, type, (BacnetUnconfirmedServices)buffer[offset + 1], buffer, offset, buffer.Length - offset);
                    break;
                case BacnetPduTypes.PDU_TYPE_COMPLEX_ACK:
                    // A segmented Complex-ACK fails the waiting request with an error in this
                    // stub, whereas the library reassembles segmented replies.
                    if ((buffer[offset] & 0x08) != 0)
                        Complete(adr, buffer[offset + 1], null, 0, "Segmented BACnet replies are not supported");
                    else if (buffer[offset + 2] == ServiceReadProperty)
                        Complete(adr, buffer[offset + 1], buffer, offset + 3, null);
                    break;
                case BacnetPduTypes.PDU_TYPE_ERROR:
                    int pos = offset + 3;
                    var errorClass = Asn.DecodeApplicationValue(buffer, ref pos);
                    var errorCode = Asn.DecodeApplicationValue(buffer, ref pos);
                    Complete(adr, buffer[offset + 1], null, 0, string.Format("BACnet error: class {0}, code {1}", errorClass, errorCode));
                    break;
                case BacnetPduTypes.PDU_TYPE_REJECT:
                    Complete(adr, buffer[offset + 1], null, 0, string.Format("BACnet reject: reason {0}", buffer[offset + 2]));
                    break;
                case BacnetPduTypes.PDU_TYPE_ABORT:
                    Complete(adr, buffer[offset + 1], null, 0, string.Format("BACnet abort: reason {0}", buffer[offset + 2]));
                    break;
            }
        }

        /// <summary>
        /// Handlers run on the thread pool, so a handler may itself wait for a confirmed reply.
        /// </summary>
        private void OnUnconfirmed(BacnetAddress adr, BacnetPduTypes type, BacnetUnconfirmedServices service, byte[] buffer, int offset, int length)
        {
            var iam = OnIam;
            if (service == BacnetUnconfirmedServices.SERVICE_UNCONFIRMED_I_AM && iam != null)
            {
                int pos = offset + 2;
                var id = Asn.DecodeApplicationValue(buffer, ref pos);
                var maxApdu = Asn.DecodeApplicationValue(buffer, ref pos);
                var segmentation = Asn.DecodeApplicationValue(buffer, ref pos);
                var vendor = Asn.DecodeApplicationValue(buffer, ref pos);
                if (!(id.Value is BacnetObjectId deviceId) || deviceId.type != BacnetObjectTypes.OBJECT_DEVICE)
                    return;
                ThreadPool.QueueUserWorkItem(_ => iam(this, adr, deviceId.instance, Convert.ToUInt32(maxApdu.Value),
                    (BacnetSegmentations)Convert.ToInt32(segmentation.Value), Convert.ToUInt16(vendor.Value)));
                return;
            }

            var handler = OnUnconfirmedServiceRequest;
            if (handler != null)
                ThreadPool.QueueUserWorkItem(_ => handler(this, adr, type, service, buffer, offset, length));
        }

        private void Complete(BacnetAddress source, byte invokeId, byte[] buffer, int offset, string error)
        {
            lock (_pending)
            {
                if (!_pending.TryGetValue(invokeId, out var request) || !request.Target.EndPoint.Equals(source.EndPoint))
                    return;
                request.Buffer = buffer;
                request.Offset = offset;
                request.Error = error;
                request.Done.Set();
            }
        }
    }
}
