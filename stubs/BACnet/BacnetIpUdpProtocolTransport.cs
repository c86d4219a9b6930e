/*
 * Stand-in for the BACnet library: the BACnet/IP transport. A UDP socket bound to the local
 * interface address and port it is given (an empty address binds every interface). Broadcasts go
 * to the directed broadcast address of that interface, on the same port.
 */
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace System.IO.BACnet
{
    public class BacnetIpUdpProtocolTransport
    {
        private readonly int _port;
        private readonly bool _exclusivePort;
        private readonly bool _dontFragment;
        private readonly string _localEndpointIp;
        private UdpClient _udp;

        internal int MaxPayload { get; }

        public BacnetIpUdpProtocolTransport(int port, bool useExclusivePort, bool dontFragment, int maxPayload, string localEndpointIp)
        {
            _port = port;
            _exclusivePort = useExclusivePort;
            _dontFragment = dontFragment;
            MaxPayload = maxPayload;
            _localEndpointIp = localEndpointIp;
        }

        internal void Start()
        {
            var local = string.IsNullOrEmpty(_localEndpointIp) ? IPAddress.Any : IPAddress.Parse(_localEndpointIp);
            var udp = new UdpClient(AddressFamily.InterNetwork);
            try
            {
                if (!_exclusivePort)
                    udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                if (_dontFragment)
                    udp.Client.DontFragment = true;
                udp.EnableBroadcast = true;
                udp.Client.Bind(new IPEndPoint(local, _port));
            }
            catch
            {
                udp.Close();
                throw;
            }
            _udp = udp;
        }

        internal void Send(byte[] buffer, int length, IPEndPoint destination)
        {
            if (length > MaxPayload)
                throw new InvalidOperationException("BACnet message exceeds the maximum payload");
            _udp.Send(buffer, length, destination);
        }

        /// <summary>
        /// Blocks for the next datagram; throws once the socket is closed.
        /// </summary>
        internal byte[] Receive(out IPEndPoint remote)
        {
            remote = null;
            return _udp.Receive(ref remote);
        }

        internal IPEndPoint GetBroadcastEndPoint()
        {
            var local = ((IPEndPoint)_udp.Client.LocalEndPoint).Address;
            return new IPEndPoint(GetBroadcastAddress(local), _port);
        }

        private static IPAddress GetBroadcastAddress(IPAddress local)
        {
            if (local.Equals(IPAddress.Any))
                return IPAddress.Broadcast;

            IPAddress mask = null;
            try
            {
                mask = NetworkInterface.GetAllNetworkInterfaces()
                    .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                    .Where(u => u.Address.Equals(local))
                    .Select(u => u.IPv4Mask)
                    .FirstOrDefault(m => m != null && !m.Equals(IPAddress.Any));
            }
            catch (Exception)
            {
                // No interface list on this platform: the fallbacks below apply.
            }
            // Every 127.x.y.z is on the loopback network 127.0.0.0/8, also when no interface lists it.
            if (mask == null && IPAddress.IsLoopback(local))
                mask = new IPAddress(new byte[] { 255, 0, 0, 0 });
            if (mask == null)
                return IPAddress.Broadcast;

            var a = local.GetAddressBytes();
            var m = mask.GetAddressBytes();
            for (int i = 0; i < a.Length; i++)
                a[i] = (byte)(a[i] | ~m[i]);
            return new IPAddress(a);
        }

        internal void Close()
        {
            _udp?.Close();
            _udp = null;
        }
    }
}
