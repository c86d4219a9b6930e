using System.Linq;
using MelroLix;
using ModbusDevice;
using Renmevik.Drivers;
using Xunit;

namespace Background.Tests
{
    public class MonitoringRestartTests : IClassFixture<BackgroundDatabase>
    {
        public MonitoringRestartTests(BackgroundDatabase db)
        {
            Bg.SettingsManager.Settings.Database = db.Name;
        }

        /// <summary>
        /// A visit to Settings stops and restarts monitoring; the recording's next check of a meter
        /// takes the reading received after the restart as new.
        /// </summary>
        [Fact]
        public void AReadingAfterAMonitoringRestartCountsAsNew()
        {
            var device = new ModbusTcpDevice();
            device.Set("hr@0=1500");
            device.Start(0);
            SettingObject settings = Bg.SettingsManager.Settings;
            CustomModbus driver = MonitoringTests.Driver(device, 0);
            settings.Terminals.Add(driver);
            var meter = System.Guid.NewGuid();
            settings.DataConnections.Add(new DataConnection
            {
                Input = new MeterNodePoint { Owner = meter, ValueType = PresentValueType.WattHour },
                Output = new DriverNodePoint { Owner = driver.DriverId, PointIndex = 0 }
            });
            var recorder = new RecordManager();
            int reads = 0;
            DataReadEventHandler count = (s, e) => { if (e.Packet.TrimStart().StartsWith("RX:")) reads++; };
            try
            {
                Bg.SettingsManager.StartMonitoring();
                Assert.True(Bg.WaitFor(() => Bg.SettingsManager.GetDriverReceiveVersion(driver.DriverId) >= 5));
                Assert.Null(Bg.Call(recorder, "GetAcquisitionReason", meter));

                Bg.SettingsManager.StopMonitoring();
                driver.DataRead += count;
                Bg.SettingsManager.StartMonitoring();
                // The second reply's handlers run after the first reply's count was taken.
                Assert.True(Bg.WaitFor(() => reads >= 2));

                Assert.Null(Bg.Call(recorder, "GetAcquisitionReason", meter));
            }
            finally
            {
                driver.DataRead -= count;
                Bg.SettingsManager.StopMonitoring();
                device.Stop();
                settings.Terminals.Clear();
                settings.DataConnections.Clear();
            }
        }
    }
}
