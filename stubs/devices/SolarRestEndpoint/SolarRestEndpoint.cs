/*
 * Stand-in for the solar inverter's REST endpoint that the REST driver (Renmevik.Drivers RestApiDriver, Renmevik.Drivers.Dordario DordarioSolar)
 * polls. It listens on 127.0.0.1 and answers HTTP GET /api/power with the day, month, year and total
 * generation (Wh) it is given, as a JSON object written inside a JSON string, the form the driver cleans up
 * before parsing: "{\"day\":\"12345\",\"month\":...}". Any other path gets 404, any other method 405.
 *
 * Usage: SolarRestEndpoint <port> [day month year total]
 */
namespace SolarRestEndpoint
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    public class SolarEndpoint
    {
        private readonly List<TcpClient> _Clients = new List<TcpClient>();
        private TcpListener _Listener;

        public string Path { get; set; } = "/api/power";
        public long Day { get; set; }
        public long Month { get; set; }
        public long Year { get; set; }
        public long Total { get; set; }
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

        /// <summary>The body served: the values as a JSON object of strings, itself written as a JSON string.</summary>
        public string Body()
        {
            var json = $"{{\"day\":\"{Day}\",\"month\":\"{Month}\",\"year\":\"{Year}\",\"total\":\"{Total}\"}}";
            return "\"" + json.Replace("\"", "\\\"") + "\"";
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

        /// <summary>Reads one request's head (a GET has no body) and answers it, then closes the connection.</summary>
        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    var stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    var line = reader.ReadLine();
                    if (line == null) return;
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }

                    var parts = line.Split(' ');
                    var path = parts.Length > 1 ? parts[1].Split('?')[0] : "";
                    string status, body;
                    if (parts[0] != "GET") { status = "405 Method Not Allowed"; body = ""; }
                    else if (path != Path) { status = "404 Not Found"; body = ""; }
                    else { status = "200 OK"; body = Body(); }

                    var content = Encoding.UTF8.GetBytes(body);
                    var head = Encoding.ASCII.GetBytes($"HTTP/1.1 {status}\r\nContent-Type: application/json; charset=utf-8\r\n" +
                        $"Content-Length: {content.Length}\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(content, 0, content.Length);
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
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1 && args.Length != 5 || !int.TryParse(args[0], out var port))
            {
                Console.Error.WriteLine("Usage: SolarRestEndpoint <port> [day month year total]");
                return 1;
            }

            var endpoint = new SolarEndpoint();
            if (args.Length == 5)
            {
                endpoint.Day = long.Parse(args[1]);
                endpoint.Month = long.Parse(args[2]);
                endpoint.Year = long.Parse(args[3]);
                endpoint.Total = long.Parse(args[4]);
            }

            endpoint.Start(port);
            Console.WriteLine($"Solar REST endpoint on http://127.0.0.1:{endpoint.Port}{endpoint.Path}");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
