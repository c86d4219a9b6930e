/*
 * Checks RecordManager's work on readings that SettingManager polls from a local simulated Modbus
 * device, in a database shared by the class. One test moves the process clock onto a quarter-hour
 * and seeds previous records and a monthly limit. It then reads back the stored slot, the
 * correction log for a meter whose total went backwards, and the alarms. Another checks how a
 * meter's reading is judged across a monitoring restart, and a third runs the threshold check for
 * a fine-dust meter that has only a bad limit. Each test stops monitoring and clears the shared
 * Settings' drivers in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelroLix;
using ModbusDevice;
using Renmevik.Drivers;
using Xunit;

namespace Background.Tests
{
    public class RecordingTests : IClassFixture<BackgroundDatabase>
    {
        public RecordingTests(BackgroundDatabase db)
        {
            // Set again before each test, since another fixture's or test's Bg.Start may have
            // replaced the SettingManager.
            Bg.SettingsManager.Settings.Database = db.Name;
        }

        [Fact]
        public void OneQuarterHourSlotStoresTheMetersCorrectsAReversalAndChecksTheMonthlyLimit()
        {
            // Two power meters read from the device: 1200 Wh (last stored 1000) and 400 Wh (last
            // stored 500, so the cumulative value went backwards).
            var device = new ModbusTcpDevice();
            // Registers 0 and 1 hold the two meters' cumulative watt-hours, read through driver
            // points 0 and 1.
            device.Set("hr@0=1200,400");
            device.Start(0);
            SettingObject settings = Bg.SettingsManager.Settings;
            CustomModbus driver = MonitoringTests.Driver(device, 0, 1);
            settings.Terminals.Add(driver);
            Building building = MonitoringTests.AddBuilding();
            PowerMeter rising = Meter(building, driver, 0), falling = Meter(building, driver, 1);
            var alarms = new List<AlarmOccurredEventArgs>();
            AlarmOccurredEventHandler collect = (s, e) => { lock (alarms) alarms.Add(e); };
            Bg.AlarmManager.AlarmOccurred += collect;
            var recorder = new RecordManager();
            try
            {
                Bg.SettingsManager.StartMonitoring();
                // Waits for a first receive so that both meters have a present value before any
                // slot is recorded.
                Assert.True(Bg.WaitFor(() => Bg.SettingsManager.GetDriverReceiveVersion(driver.DriverId) > 0));
                // Shifts the local zone so DateTime.Now reads as a quarter-hour: at 10:44:10 UTC
                // the minute 10:44 becomes 10:45 (offset +1 min); at 10:52:40 the minute rounds up
                // to 10:53 and becomes 11:00 (+7 min).
                DateTime slot = Bg.SetClockToQuarterHour();
                // The seeded records sit one minute before the slot, so they are the last stored
                // values the slot compares against.
                DateTime before = slot.AddMinutes(-1);
                MonitoringTests.Add(
                    new PowerRecord { PowerMeterId = rising.PowerMeterId, WattHour = 1000, RecordTime = before, CreateTime = before },
                    new PowerRecord { PowerMeterId = falling.PowerMeterId, WattHour = 500, RecordTime = before, CreateTime = before },
                    // This month's power limit 0.1 kWh; the slot brings 0.2 kWh.
                    new EnergyThreshold { BuildingId = building.BuildingId, EnergySourceId = 1, TargetYear = slot.Year, TargetMonth = slot.Month, UpperLimit = 0.1, CreateTime = before });

                recorder.StartRecording();
                // The slot adds 1200 − 1000 = 200 Wh from the rising meter and nothing from the
                // falling one, whose stored value stays 500, so 0.200 kWh exceeds the 0.1 kWh
                // limit; up to 45 s are allowed.
                Assert.True(Bg.WaitFor(() => { lock (alarms) return alarms.Any(a => a.Source == AlarmSource.Application && a.Message.Contains("0.200kWh")); }, 45));

                using (var context = new BemsEntities(Helper.ConnectionString))
                {
                    var stored = context.PowerRecord.Where(r => r.RecordTime == slot).ToList();
                    Assert.Equal(1200, stored.Single(r => r.PowerMeterId == rising.PowerMeterId).WattHour);
                    // The falling meter's received 400 is below its previous 500, so 500 is stored
                    // instead of the reading.
                    Assert.Equal(500, stored.Single(r => r.PowerMeterId == falling.PowerMeterId).WattHour);
                    MeterValueCorrectionLog log = context.Database.SqlQuery<MeterValueCorrectionLog>(
                        "SELECT * FROM dbo.MeterValueCorrectionLog WHERE MeterId = @p0", falling.PowerMeterId).Single();
                    Assert.Equal(new object[] { "Power", slot, 500.0, 400.0, 500.0 },
                                 new object[] { log.MeterType, log.RecordTime, log.PreviousValue, log.ReceivedValue, log.StoredValue });
                }
                // The reversal also raises a RecordingError alarm naming the falling meter.
                Assert.Contains(alarms, a => a.Source == AlarmSource.RecordingError && a.Message.Contains(falling.PowerMeterName));
            }
            finally
            {
                // Recording stops before ClearCachedData drops the custom local zone and returns
                // DateTime.Now to real local time.
                recorder.StopRecording();
                TimeZoneInfo.ClearCachedData();
                Bg.AlarmManager.AlarmOccurred -= collect;
                Bg.SettingsManager.StopMonitoring();
                device.Stop();
                settings.Terminals.Clear();
            }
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
            var meter = Guid.NewGuid();
            settings.DataConnections.Add(new DataConnection
            {
                Input = new MeterNodePoint { Owner = meter, ValueType = PresentValueType.WattHour },
                Output = new DriverNodePoint { Owner = driver.DriverId, PointIndex = 0 }
            });
            var recorder = new RecordManager();
            int reads = 0;
            // Counts only packets whose text, after leading spaces are trimmed, begins with RX:.
            DataReadEventHandler count = (s, e) => { if (e.Packet.TrimStart().StartsWith("RX:")) reads++; };
            try
            {
                Bg.SettingsManager.StartMonitoring();
                // Five receives give the meter a run of readings before the first check; a null
                // reason is the result expected for a reading taken as new.
                Assert.True(Bg.WaitFor(() => Bg.SettingsManager.GetDriverReceiveVersion(driver.DriverId) >= 5));
                Assert.Null(Bg.Call(recorder, "GetAcquisitionReason", meter));

                Bg.SettingsManager.StopMonitoring();
                // Attached while monitoring is stopped, so it counts only packets after the
                // restart.
                driver.DataRead += count;
                Bg.SettingsManager.StartMonitoring();
                // The second reply's handlers run after the first reply's count was taken.
                Assert.True(Bg.WaitFor(() => reads >= 2));

                // The check after the restart must again give no reason.
                Assert.Null(Bg.Call(recorder, "GetAcquisitionReason", meter));
            }
            finally
            {
                driver.DataRead -= count;
                Bg.SettingsManager.StopMonitoring();
                device.Stop();
                settings.Terminals.Clear();
                // This test added its own data connection, so the shared connections are cleared
                // too.
                settings.DataConnections.Clear();
            }
        }

        [Fact]
        public void FineDustAboveTheBadLimitWarnsWhenTheThresholdSetsNoNormalLimit()
        {
            // PM10 reads 120; this year's threshold for the meter sets only the bad limit, 80.
            var device = new ModbusTcpDevice();
            // Register 0 carries the PM10 reading 120, above the bad limit of 80 set below.
            device.Set("hr@0=120");
            device.Start(0);
            SettingObject settings = Bg.SettingsManager.Settings;
            CustomModbus driver = MonitoringTests.Driver(device, 0);
            settings.Terminals.Add(driver);
            Building building = MonitoringTests.AddBuilding();
            // The result of NewAirQualityMeter is kept, so its AirQualityMeterId is the id that
            // the threshold and the connection refer to.
            AirQualityMeter air = new AirQualityMeter { BuildingId = building.BuildingId, AirQualityMeterName = "A" + Guid.NewGuid().ToString("N") }.NewAirQualityMeter();
            // Only FineDustBadLimit is set, for the current year; no normal limit is given.
            MonitoringTests.Add(air, new AirQualityThreshold { AirQualityMeterId = air.AirQualityMeterId, TargetYear = DateTime.Today.Year, FineDustBadLimit = 80, CreateTime = DateTime.Now });
            settings.DataConnections.Add(new DataConnection
            {
                Input = new MeterNodePoint { Owner = air.AirQualityMeterId, ValueType = PresentValueType.ParticulateMatterTen },
                Output = new DriverNodePoint { Owner = driver.DriverId, PointIndex = 0 }
            });
            var alarms = new List<AlarmOccurredEventArgs>();
            AlarmOccurredEventHandler collect = (s, e) => { lock (alarms) alarms.Add(e); };
            Bg.AlarmManager.AlarmOccurred += collect;
            try
            {
                Bg.SettingsManager.StartMonitoring();
                Assert.True(Bg.WaitFor(() => Bg.SettingsManager.GetDriverReceiveVersion(driver.DriverId) > 0));

                // The check that follows every recorded quarter-hour.
                Bg.Call(new RecordManager(), "CheckThreshold");

                // 120 exceeds the bad limit of 80, so the awaited alarm is an AboveThresholds one
                // naming the meter and carrying the program's level text.
                Assert.True(Bg.WaitFor(() => { lock (alarms) return alarms.Any(a => a.Source == AlarmSource.AboveThresholds && a.Message.Contains(air.AirQualityMeterName) && a.Message.Contains("매우나쁨")); }));
            }
            finally
            {
                Bg.AlarmManager.AlarmOccurred -= collect;
                Bg.SettingsManager.StopMonitoring();
                device.Stop();
                settings.Terminals.Clear();
                settings.DataConnections.Clear();
            }
        }

        /// <summary>
        /// Saves a power meter row for the building and connects its WattHour value to the given
        /// driver point in the shared Settings.
        /// </summary>
        static PowerMeter Meter(Building building, IDriver driver, int point)
        {
            var meter = new PowerMeter
            {
                PowerMeterId = Guid.NewGuid(), BuildingId = building.BuildingId, PowerMeterName = "M" + Guid.NewGuid().ToString("N"), EnergyPurposeId = 16,
                HighCurrent = 1, LowCurrent = 1, HighVoltage = 1, LowVoltage = 1, ManagementLevel = 3, Enabled = true, CreateTime = DateTime.Now,
            };
            MonitoringTests.Add(meter);
            Bg.SettingsManager.Settings.DataConnections.Add(new DataConnection
            {
                Input = new MeterNodePoint { Owner = meter.PowerMeterId, ValueType = PresentValueType.WattHour },
                Output = new DriverNodePoint { Owner = driver.DriverId, PointIndex = point }
            });
            return meter;
        }
    }
}
