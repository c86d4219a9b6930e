/*
 * Stand-in for the air-conditioning central controller (DMS) that the Dms driver (Renmevik.Drivers.Samsung) polls. It listens on
 * 127.0.0.1 and answers the driver's XML messages (a <root> with a <header> and one command element each, UTF-8,
 * no delimiter): passwordAuth (ack status true when the password matches), shakeSerialNo (echoes the serial),
 * treeInfoEx (the indoor units it is given), getMonitoring (each unit's power, mode, fan, set and room
 * temperature) and getStatusUpload (an ack). Nothing is controlled: the units keep the states they are given.
 *
 * Usage: DmsController <port> [--password P] [file] [unit ...]
 * A unit is  addr:name:power:opMode:fanSpeed:setTemp:roomTemp, e.g. 11.00.00:Room 1:on:cool:high:24:26.5
 * (power on/off; opMode cool/heat/fan/dry/auto; fanSpeed low/mid/high/auto). A file holds one unit a line;
 * lines starting with # are skipped.
 */
namespace DmsController
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Xml.Linq;

    /// <summary>One indoor unit's state as the controller reports it.</summary>
    public class DmsUnit
    {
        public string Address { get; set; }
        public string Name { get; set; }
        public string Power { get; set; }
        public string OpMode { get; set; }
        public string FanSpeed { get; set; }
        public string SetTemp { get; set; }
        public string RoomTemp { get; set; }

        /// <summary>Reads "addr:name:power:opMode:fanSpeed:setTemp:roomTemp".</summary>
        public static DmsUnit Parse(string text)
        {
            var p = text.Split(':');
            if (p.Length != 7) throw new ArgumentException("A unit is addr:name:power:opMode:fanSpeed:setTemp:roomTemp, not " + text);
            return new DmsUnit { Address = p[0], Name = p[1], Power = p[2], OpMode = p[3], FanSpeed = p[4], SetTemp = p[5], RoomTemp = p[6] };
        }
    }

    public class DmsControllerDevice
    {
        private readonly List<TcpClient> _Clients = new List<TcpClient>();
        private TcpListener _Listener;

        public List<DmsUnit> Units { get; } = new List<DmsUnit>();
        public string Password { get; set; } = "1234";
        public int Port { get; private set; }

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

        /// <summary>Collects text until a whole &lt;root&gt; message has come, answers it, and goes on.</summary>
        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    var stream = client.GetStream();
                    var buffer = new byte[4096];
                    var received = new MemoryStream();
                    int n;
                    while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        received.Write(buffer, 0, n);
                        var text = Encoding.UTF8.GetString(received.ToArray());
                        int end = text.IndexOf("</root>", StringComparison.Ordinal);
                        if (end < 0) continue;
                        end += "</root>".Length;
                        var answer = Encoding.UTF8.GetBytes(Answer(XElement.Parse(text.Substring(0, end).Trim('\uFEFF', ' ', '\r', '\n'))));
                        stream.Write(answer, 0, answer.Length);
                        var rest = Encoding.UTF8.GetBytes(text.Substring(end));
                        received = new MemoryStream();
                        received.Write(rest, 0, rest.Length);
                    }
                }
            }
            catch (Exception)
            {
                // The connection was dropped, or a message could not be read.
            }
            finally
            {
                lock (_Clients) _Clients.Remove(client);
            }
        }

        /// <summary>The reply document for one request.</summary>
        private string Answer(XElement request)
        {
            var header = request.Element("header");
            var command = request.Elements().FirstOrDefault(e => e.Name != "header");
            XElement body;
            List<DmsUnit> units;
            lock (Units) units = Units.ToList();

            switch (command?.Name.LocalName)
            {
                case "passwordAuth":
                    bool ok = (string)command.Attribute("password") == Password;
                    body = new XElement("ack", new XAttribute("methodName", "passwordAuth"), new XAttribute("status", ok ? "true" : "false"),
                        new XAttribute("description", ok ? "success" : "wrong password"), new XAttribute("existsSecureChannel", "false"));
                    break;
                case "shakeSerialNo":
                    body = new XElement("shakeSerialNo", new XAttribute("serialNo", (string)command.Attribute("serialNo") ?? ""),
                        new XAttribute("existsSecureChannel", "false"));
                    break;
                case "treeInfoEx":
                    body = new XElement("treeInfoEx", new XAttribute("range", "all"),
                        new XElement("indoorList", units.Select(u => new XElement("indoor", new XAttribute("addr", u.Address), new XAttribute("name", u.Name)))));
                    break;
                case "getMonitoring":
                    body = new XElement("getMonitoring", new XElement("all", units.Select(u => new XElement("indoor", new XAttribute("addr", u.Address),
                        new XElement("indoorDetail", new XAttribute("power", u.Power), new XAttribute("opMode", u.OpMode), new XAttribute("fanSpeed", u.FanSpeed),
                            new XAttribute("setTemp", u.SetTemp), new XAttribute("roomTemp", u.RoomTemp))))));
                    break;
                default:
                    body = new XElement("ack", new XAttribute("methodName", command?.Name.LocalName ?? ""), new XAttribute("status", command == null ? "false" : "true"));
                    break;
            }

            var reply = new XElement("root",
                new XElement("header", new XAttribute("sa", "dms"), new XAttribute("da", (string)header?.Attribute("sa") ?? ""),
                    new XAttribute("messageType", "response"), new XAttribute("dateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                    new XAttribute("dvmControlMode", "individual")),
                body);
            return new XDeclaration("1.0", "utf-8", null) + reply.ToString(SaveOptions.DisableFormatting);
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out var port))
            {
                Console.Error.WriteLine("Usage: DmsController <port> [--password P] [file] [addr:name:power:opMode:fanSpeed:setTemp:roomTemp ...]");
                return 1;
            }

            var device = new DmsControllerDevice();
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i] == "--password" && i + 1 < args.Length)
                {
                    device.Password = args[++i];
                    continue;
                }
                var lines = File.Exists(args[i]) ? File.ReadAllLines(args[i]) : new[] { args[i] };
                device.Units.AddRange(lines.Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")).Select(DmsUnit.Parse));
            }

            device.Start(port);
            Console.WriteLine($"DMS controller with {device.Units.Count} indoor units on 127.0.0.1:{device.Port}");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
