/*
 * Stand-in for a Modbus TCP device (the meters, inverters and controllers the drivers poll). It listens
 * on 127.0.0.1 and answers FC 1-4 reads from the coils, discrete inputs, holding and input registers it
 * is given; a read touching an address it doesn't hold gets exception 2 (illegal data address), an
 * unknown function exception 1, a bad quantity exception 3.
 *
 * Usage: ModbusDevice <port> [file] [value ...]
 * A value is  [unit:]kind@start=v1,v2,...  with kind co (coils), di (discrete inputs), hr (holding
 * registers) or ir (input registers); without a unit it is served to every unit id. A file holds one
 * value a line; lines starting with # are skipped. Example: ModbusDevice 1502 hr@0=100,200 3:ir@10=7
 */
namespace ModbusDevice
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    public class ModbusTcpDevice
    {
        private static readonly string[] Kinds = { "co", "di", "hr", "ir" };
        private readonly Dictionary<string, ushort> _Values = new Dictionary<string, ushort>();
        private readonly List<TcpClient> _Clients = new List<TcpClient>();
        private TcpListener _Listener;

        public int Port { get; private set; }

        /// <summary>Puts values at start, start+1, ... of a table (kind co/di/hr/ir), for one unit or, with null, every unit.</summary>
        public void Set(string kind, int start, IEnumerable<ushort> values, byte? unit = null)
        {
            var fc = Array.IndexOf(Kinds, kind) + 1;
            if (fc < 1) throw new ArgumentException("Unknown table " + kind);
            lock (_Values)
            {
                foreach (var v in values) _Values[$"{unit?.ToString() ?? "*"}:{fc}:{start++}"] = v;
            }
        }

        /// <summary>Reads one "[unit:]kind@start=v1,v2" value.</summary>
        public void Set(string text)
        {
            var colon = text.IndexOf(':');
            byte? unit = colon > 0 ? byte.Parse(text.Substring(0, colon)) : (byte?)null;
            var parts = text.Substring(colon + 1).Split('@', '=');
            Set(parts[0].Trim().ToLowerInvariant(), int.Parse(parts[1]), parts[2].Split(',').Select(v => (ushort)int.Parse(v.Trim())), unit);
        }

        public void Start(int port)
        {
            _Listener = new TcpListener(IPAddress.Loopback, port);
            _Listener.Start();
            Port = ((IPEndPoint)_Listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        /// <summary>Stops listening and drops every open connection.</summary>
        public void Stop()
        {
            _Listener?.Stop();
            lock (_Clients)
            {
                _Clients.ForEach(c => c.Close());
                _Clients.Clear();
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var client = _Listener.AcceptTcpClient();
                    lock (_Clients) _Clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    var stream = client.GetStream();
                    while (true)
                    {
                        var header = ReadExactly(stream, 7);
                        if (header == null) return;
                        var pdu = ReadExactly(stream, ((header[4] << 8) | header[5]) - 1);
                        if (pdu == null) return;
                        var answer = Answer(header[6], pdu);
                        var frame = header.Take(4).Concat(new[] { (byte)((answer.Length + 1) >> 8), (byte)(answer.Length + 1), header[6] }).Concat(answer).ToArray();
                        stream.Write(frame, 0, frame.Length);
                    }
                }
            }
            catch (Exception)
            {
                // The connection was dropped.
            }
            finally
            {
                lock (_Clients) _Clients.Remove(client);
            }
        }

        /// <summary>The response PDU for a request PDU.</summary>
        private byte[] Answer(byte unit, byte[] pdu)
        {
            var fc = pdu[0];
            if (fc < 1 || fc > 4 || pdu.Length < 5) return new[] { (byte)(fc | 0x80), (byte)1 };
            int start = (pdu[1] << 8) | pdu[2], count = (pdu[3] << 8) | pdu[4];
            if (count < 1 || count > (fc <= 2 ? 2000 : 125)) return new[] { (byte)(fc | 0x80), (byte)3 };

            var values = new ushort[count];
            lock (_Values)
            {
                for (int i = 0; i < count; i++)
                {
                    if (!_Values.TryGetValue($"{unit}:{fc}:{start + i}", out values[i]) && !_Values.TryGetValue($"*:{fc}:{start + i}", out values[i]))
                    {
                        return new[] { (byte)(fc | 0x80), (byte)2 };
                    }
                }
            }

            var data = fc <= 2
                ? Enumerable.Range(0, (count + 7) / 8).Select(b => (byte)Enumerable.Range(0, Math.Min(8, count - 8 * b)).Sum(i => values[8 * b + i] != 0 ? 1 << i : 0))
                : values.SelectMany(v => new[] { (byte)(v >> 8), (byte)v });
            var bytes = data.ToArray();
            return new[] { fc, (byte)bytes.Length }.Concat(bytes).ToArray();
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[Math.Max(0, count)];
            for (int read = 0, n; read < buffer.Length; read += n)
            {
                if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0) return null;
            }

            return buffer;
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out var port))
            {
                Console.Error.WriteLine("Usage: ModbusDevice <port> [file] [[unit:]kind@start=v1,v2,... ...]");
                return 1;
            }

            var device = new ModbusTcpDevice();
            foreach (var arg in args.Skip(1))
            {
                var lines = File.Exists(arg) ? File.ReadAllLines(arg) : new[] { arg };
                foreach (var line in lines.Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
                {
                    device.Set(line);
                }
            }

            device.Start(port);
            Console.WriteLine($"Modbus TCP device on 127.0.0.1:{device.Port}");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
