/*
 * Stand-in for a BACnet/IP device (console program). Usage:
 *   BacnetDevice.exe --ip 127.0.0.2 --port 47808 --device 1001 --name "AHU-1"
 *                    [--object TYPE:INSTANCE:NAME:VALUE]... [--file objects.txt]
 * TYPE is AI, AO, AV, BI, BO, BV, MSI, MSO or MSV; the file holds one such object per line
 * (lines starting with # are skipped). Loopback addresses only: Who-Is broadcasts are taken on the
 * loopback network's broadcast address at the same port. Runs until it is stopped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

namespace BacnetDeviceStub
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var ip = IPAddress.Parse("127.0.0.2");
            int port = 47808;
            uint deviceId = 1;
            string name = "Device";
            var objects = new List<DeviceObject>();
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string value = i + 1 < args.Length ? args[i + 1] : throw new ArgumentException("Missing value after " + args[i]);
                    switch (args[i++])
                    {
                        case "--ip": ip = IPAddress.Parse(value); break;
                        case "--port": port = int.Parse(value); break;
                        case "--device": deviceId = uint.Parse(value); break;
                        case "--name": name = value; break;
                        case "--object": objects.Add(DeviceObject.Parse(value)); break;
                        case "--file":
                            objects.AddRange(File.ReadAllLines(value)
                                .Where(l => l.Trim().Length > 0 && !l.TrimStart().StartsWith("#"))
                                .Select(l => DeviceObject.Parse(l.Trim())));
                            break;
                        default: throw new ArgumentException("Unknown option " + args[i - 1]);
                    }
                }

                var server = new DeviceServer(ip, port, DeviceServer.LoopbackBroadcast(ip), deviceId, name, objects);
                server.Start();
                Console.WriteLine("BACnet device {0} \"{1}\" with {2} objects on {3}:{4}", deviceId, name, objects.Count, ip, port);
                Thread.Sleep(Timeout.Infinite);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }
    }
}
