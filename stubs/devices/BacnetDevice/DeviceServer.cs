/*
 * Stand-in for a BACnet/IP device (not a real product): one device object and the analog, binary
 * and multi-state objects it is given, each with a name and a fixed present value. It listens on a
 * loopback address and port for unicast requests and on that network's broadcast address for
 * Who-Is, answers Who-Is with a unicast I-Am, and ReadProperty for object-list (device),
 * object-name and present-value. Anything else gets an Error, Reject or Abort as the standard says.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BacnetDeviceStub
{
    public class DeviceObject
    {
        public uint Type;
        public uint Instance;
        public string Name;
        public double Value;

        private static readonly Dictionary<string, uint> Types = new Dictionary<string, uint>
        {
            { "AI", 0 }, { "AO", 1 }, { "AV", 2 }, { "BI", 3 }, { "BO", 4 }, { "BV", 5 },
            { "MSI", 13 }, { "MSO", 14 }, { "MSV", 19 }
        };

        /// <summary>
        /// TYPE:INSTANCE:NAME:VALUE, for example "AI:0:Supply Temp:21.5" or "BV:3:Fan:1".
        /// </summary>
        public static DeviceObject Parse(string spec)
        {
            var parts = spec.Split(':');
            if (parts.Length != 4 || !Types.ContainsKey(parts[0].ToUpperInvariant()))
                throw new FormatException("Object must be TYPE:INSTANCE:NAME:VALUE with TYPE one of " + string.Join(",", Types.Keys) + ": " + spec);
            return new DeviceObject
            {
                Type = Types[parts[0].ToUpperInvariant()],
                Instance = uint.Parse(parts[1]),
                Name = parts[2],
                Value = double.Parse(parts[3], System.Globalization.CultureInfo.InvariantCulture)
            };
        }
    }

    public class DeviceServer : IDisposable
    {
        private const uint ObjectDevice = 8;
        private const uint PropObjectList = 76, PropObjectName = 77, PropPresentValue = 85;
        private const int MaxApdu = 1476;

        private readonly uint _deviceId;
        private readonly string _deviceName;
        private readonly List<DeviceObject> _objects;
        private readonly UdpClient _unicast;
        private readonly UdpClient _broadcast;
        private volatile bool _stopped;

        public DeviceServer(IPAddress address, int port, IPAddress broadcast, uint deviceId, string deviceName, IEnumerable<DeviceObject> objects)
        {
            _deviceId = deviceId;
            _deviceName = deviceName;
            _objects = objects.ToList();
            _unicast = new UdpClient(new IPEndPoint(address, port));
            _broadcast = new UdpClient(AddressFamily.InterNetwork);
            _broadcast.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _broadcast.Client.Bind(new IPEndPoint(broadcast, port));
        }

        /// <summary>
        /// The directed broadcast address of a loopback address's network, 127.255.255.255.
        /// </summary>
        public static IPAddress LoopbackBroadcast(IPAddress address)
        {
            if (!IPAddress.IsLoopback(address))
                throw new ArgumentException("Only loopback addresses are served: " + address);
            var b = address.GetAddressBytes();
            return new IPAddress(new byte[] { b[0], 255, 255, 255 });
        }

        public void Start()
        {
            foreach (var socket in new[] { _unicast, _broadcast })
                new Thread(() => ReceiveLoop(socket)) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _stopped = true;
            _unicast.Close();
            _broadcast.Close();
        }

        private void ReceiveLoop(UdpClient socket)
        {
            while (!_stopped)
            {
                try
                {
                    IPEndPoint remote = null;
                    var frame = socket.Receive(ref remote);
                    var reply = Handle(frame);
                    // Every reply goes to the UDP sender, so for a Forwarded-NPDU it reaches the
                    // forwarding node, whereas BACnet/IP sends the reply to the original source
                    // address carried in that frame.
                    if (reply != null)
                        _unicast.Send(reply, reply.Length, remote);
                }
                catch (Exception) when (!_stopped)
                {
                    // A malformed frame is dropped.
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Takes one BVLC frame and returns the reply frame, or null.
        /// </summary>
        private byte[] Handle(byte[] f)
        {
            if (f.Length < 6 || f[0] != 0x81)
                return null;
            int p = f[1] == 0x04 ? 10 : 4;  // Forwarded-NPDU carries the original source first
            if (f[1] != 0x0A && f[1] != 0x0B && f[1] != 0x04)
                return null;
            if (f[p] != 0x01)
                return null;
            byte control = f[p + 1];
            p += 2;
            if ((control & 0x80) != 0)
                return null;
            if ((control & 0x20) != 0)
            {
                int dnet = (f[p] << 8) | f[p + 1];
                if (dnet != 0xFFFF)
                    return null;  // for a remote network; this device has no router behind it
                p += 3 + f[p + 2];
            }
            if ((control & 0x08) != 0)
                p += 3 + f[p + 2];
            if ((control & 0x20) != 0)
                p++;

            var apdu = new Reader(f, p);
            byte first = apdu.Byte();
            if ((first & 0xF0) == 0x10)
                return apdu.Byte() == 8 ? WhoIs(apdu) : null;
            if ((first & 0xF0) == 0x00)
                return Confirmed(first, apdu);
            return null;
        }

        private byte[] WhoIs(Reader r)
        {
            if (!r.End)
            {
                uint low = r.ContextUnsigned(0), high = r.ContextUnsigned(1);
                if (_deviceId < low || _deviceId > high)
                    return null;
            }
            var w = new Writer();
            w.Add(0x10, 0x00);
            w.ObjectId(12, false, ObjectDevice, _deviceId);
            w.Unsigned(2, false, MaxApdu);
            w.Tag(9, false, 1); w.Add(3);   // segmentation: none
            w.Unsigned(2, false, 0);        // vendor id
            return Frame(w, false);
        }

        private byte[] Confirmed(byte first, Reader r)
        {
            byte maxResponse = r.Byte();
            if ((first & 0x08) != 0)
                return Abort(r.Byte(), 4);  // segmented request: segmentation not supported
            byte invokeId = r.Byte();
            byte service = r.Byte();
            if (service != 12)
                return Frame(new Writer().Add(0x60, invokeId, 9), false);  // reject: unrecognized service

            r.ContextObjectId(0, out uint type, out uint instance);
            uint property = r.ContextUnsigned(1);
            uint? index = r.End ? (uint?)null : r.ContextUnsigned(2);
            if (type == ObjectDevice && instance == 4194303)
                instance = _deviceId;  // "this device"

            var values = new Writer();
            var error = ReadProperty(type, instance, property, index, values);
            if (error != null)
                return Frame(new Writer().Add(0x50, invokeId, 12).Enumerated(error[0]).Enumerated(error[1]), false);

            var w = new Writer().Add(0x30, invokeId, 12);
            w.ObjectId(0, true, type, instance);
            w.Unsigned(1, true, property);
            if (index.HasValue)
                w.Unsigned(2, true, index.Value);
            w.Add(0x3E).Add(values.ToArray()).Add(0x3F);
            int[] sizes = { 50, 128, 206, 480, 1024, 1476 };
            if (w.Length > sizes[Math.Min(maxResponse & 0x0F, 5)])
                return Abort(invokeId, 4);
            return Frame(w, false);
        }

        /// <summary>
        /// Writes the property's value(s), or returns {error class, error code}.
        /// </summary>
        private uint[] ReadProperty(uint type, uint instance, uint property, uint? index, Writer w)
        {
            // Only object-list, object-name and present-value are served, so properties every
            // BACnet object must have, such as object-identifier and object-type, get an
            // unknown-property error here where a real device returns their values.
            if (type == ObjectDevice && instance == _deviceId)
            {
                if (property == PropObjectName && index == null)
                    w.CharacterString(_deviceName);
                else if (property == PropObjectList)
                {
                    var list = new[] { new DeviceObject { Type = ObjectDevice, Instance = _deviceId } }.Concat(_objects).ToList();
                    if (index == 0)
                        w.Unsigned(2, false, (uint)list.Count);
                    else if (index > list.Count)
                        return new uint[] { 2, 42 };  // property, invalid array index
                    else
                        foreach (var o in index == null ? list : list.Skip((int)index.Value - 1).Take(1))
                            w.ObjectId(12, false, o.Type, o.Instance);
                }
                else if (property == PropObjectName)
                    return new uint[] { 2, 50 };  // property, property is not an array
                else
                    return new uint[] { 2, 32 };  // property, unknown property
                return null;
            }

            // Identifiers are not checked for uniqueness, which a BACnet device must keep: two
            // objects given with the same type and instance both appear in the object-list, and
            // every read reaches only the first one given.
            var obj = _objects.FirstOrDefault(o => o.Type == type && o.Instance == instance);
            if (obj == null)
                return new uint[] { 1, 31 };  // object, unknown object
            if (index != null && (property == PropObjectName || property == PropPresentValue))
                return new uint[] { 2, 50 };
            if (property == PropObjectName)
                w.CharacterString(obj.Name);
            else if (property == PropPresentValue && type <= 2)
                w.Real((float)obj.Value);
            else if (property == PropPresentValue && type <= 5)
                w.Enumerated(obj.Value != 0 ? 1u : 0u);
            else if (property == PropPresentValue)
                w.Unsigned(2, false, (uint)obj.Value);
            else
                return new uint[] { 2, 32 };
            return null;
        }

        private static byte[] Abort(byte invokeId, byte reason)
        {
            return Frame(new Writer().Add(0x71, invokeId, reason), false);  // abort sent by the server
        }

        private static byte[] Frame(Writer apdu, bool broadcast)
        {
            var body = apdu.ToArray();
            int length = 4 + 2 + body.Length;
            var w = new Writer().Add(0x81, (byte)(broadcast ? 0x0B : 0x0A), (byte)(length >> 8), (byte)length, 0x01, 0x00);
            return w.Add(body).ToArray();
        }

        private class Writer
        {
            private readonly List<byte> _b = new List<byte>();

            public int Length { get { return _b.Count; } }

            public byte[] ToArray() { return _b.ToArray(); }

            public Writer Add(params byte[] bytes) { _b.AddRange(bytes); return this; }

            public Writer Tag(byte number, bool context, int length)
            {
                _b.Add((byte)((number << 4) | (context ? 0x08 : 0) | (length <= 4 ? length : 5)));
                if (length > 4)
                {
                    if (length < 254) _b.Add((byte)length);
                    else _b.AddRange(new byte[] { 254, (byte)(length >> 8), (byte)length });
                }
                return this;
            }

            private Writer BigEndian(uint value, int length)
            {
                for (int i = length - 1; i >= 0; i--)
                    _b.Add((byte)(value >> (8 * i)));
                return this;
            }

            public Writer Unsigned(byte number, bool context, uint value)
            {
                int length = value < 0x100 ? 1 : value < 0x10000 ? 2 : value < 0x1000000 ? 3 : 4;
                return Tag(number, context, length).BigEndian(value, length);
            }

            public Writer Enumerated(uint value) { return Unsigned(9, false, value); }

            public Writer ObjectId(byte number, bool context, uint type, uint instance)
            {
                return Tag(number, context, 4).BigEndian((type << 22) | (instance & 0x3FFFFF), 4);
            }

            public Writer Real(float value)
            {
                return Tag(4, false, 4).BigEndian(BitConverter.ToUInt32(BitConverter.GetBytes(value), 0), 4);
            }

            public Writer CharacterString(string value)
            {
                var text = Encoding.UTF8.GetBytes(value);
                Tag(7, false, text.Length + 1).Add(0);  // character set 0: UTF-8
                return Add(text);
            }
        }

        private class Reader
        {
            private readonly byte[] _f;
            private int _p;

            public Reader(byte[] f, int p) { _f = f; _p = p; }

            public bool End { get { return _p >= _f.Length; } }

            public byte Byte() { return _f[_p++]; }

            private int ContextTag(byte number)
            {
                byte b = Byte();
                if ((b >> 4) != number || (b & 0x08) == 0 || (b & 0x07) > 4)
                    throw new FormatException("Expected context tag " + number);
                return b & 0x07;
            }

            public uint ContextUnsigned(byte number)
            {
                int length = ContextTag(number);
                uint value = 0;
                for (int i = 0; i < length; i++)
                    value = (value << 8) | Byte();
                return value;
            }

            public void ContextObjectId(byte number, out uint type, out uint instance)
            {
                if (ContextTag(number) != 4)
                    throw new FormatException("Object identifier must have 4 octets");
                uint value = ContextUnsigned4();
                type = value >> 22;
                instance = value & 0x3FFFFF;
            }

            private uint ContextUnsigned4()
            {
                uint value = 0;
                for (int i = 0; i < 4; i++)
                    value = (value << 8) | Byte();
                return value;
            }
        }
    }
}
