/*
 * Checks that the central sync service sends stored power records to a server. The test adds a
 * meter with one PowerRecord and starts a CentralBems stub process on a free local port, giving it
 * a key and a temporary folder. It then points the settings at the stub and runs a
 * CentralBemsSyncService until centralbems-sync.txt appears in the working directory or about ten
 * seconds pass (100 polls of 100 ms). The files in that folder must name the building and carry
 * the record's time and its value of 1500.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MelroLix;
using MelroLix.CentralBems;
using Xunit;

namespace App.Tests
{
    public class CentralBemsTests : IClassFixture<AppDatabase>
    {
        public CentralBemsTests(AppDatabase db)
        {
            App.SettingsManager.Settings.Database = db.Name;
        }

        [Fact]
        public void EnabledSyncSendsTheBuildingsRecordsToTheServer()
        {
            PowerMeter meter = CanvasTests.AddPowerMeter();
            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                context.PowerRecord.Add(new PowerRecord { PowerMeterId = meter.PowerMeterId, WattHour = 1500, RecordTime = new DateTime(2024, 5, 1, 10, 15, 0), CreateTime = DateTime.Now });
                context.SaveChanges();
            }

            // Binding to port 0 lets the system choose a free port, which is read and then
            // released so the stub can bind to it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string received = App.TempDirectory();
            string server = Path.Combine(Path.GetDirectoryName(typeof(CentralBemsTests).Assembly.Location), "../../../../stubs/CentralBems/bin/Debug/CentralBems.exe");
            // The stub runs under mono and is given the port, the API key and the folder; standard
            // output is redirected so the test can wait on it.
            var process = Process.Start(new ProcessStartInfo("mono", $"\"{server}\" {port} key \"{received}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = App.TempDirectory();
            try
            {
                // Reading the first output line blocks until the stub has started, before the
                // service is pointed at it.
                process.StandardOutput.ReadLine();
                SettingObject settings = App.SettingsManager.Settings;
                settings.CentralBemsEnabled = true;
                settings.CentralBemsServerUrl = $"http://127.0.0.1:{port}/";
                settings.CentralBemsApiKey = "key";

                // Leaving the using block disposes the service; the loop only waits, up to 100
                // times 100 ms, for the sync file in the temporary working directory.
                using (new CentralBemsSyncService())
                {
                    for (int i = 0; i < 100 && !File.Exists("centralbems-sync.txt"); i++)
                        Thread.Sleep(100);
                }

                // Every file in the folder is joined into one string, so the asserts hold
                // whichever batch carried the record.
                string batches = string.Join("\n", Array.ConvertAll(Directory.GetFiles(received), File.ReadAllText));
                Assert.Contains(meter.BuildingId.ToString(), batches);
                Assert.Contains("\"recordTime\":\"2024-05-01T10:15:00\",\"value\":1500", batches);
            }
            finally
            {
                // Sync is switched off again in the shared settings, and the stub is killed if it
                // is still running, so neither outlasts this test.
                App.SettingsManager.Settings.CentralBemsEnabled = false;
                Environment.CurrentDirectory = previous;
                if (!process.HasExited)
                    process.Kill();
            }
        }
    }
}
