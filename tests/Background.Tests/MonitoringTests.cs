/*
 * Drives the program's two polling managers against local simulated devices and one database
 * shared by the class. SettingManager gets CustomModbus drivers, a constant, a calculator and a
 * meter connection in its Settings; its meter values, per-driver receive counts and alarms are
 * then watched while the device answers and after it stops. ValueManager gets a saved building
 * with two indoor-unit controllers, one on a Modbus device and one on a DmsControllerDevice, and
 * its unit values are compared with what the devices hold. Each test stops what it started in
 * finally, because the managers live in static Program properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DmsController;
using MelroLix;
using ModbusDevice;
using Renmevik.Drivers;
using Xunit;

namespace Background.Tests
{
    /// <summary>
    /// IClassFixture builds one BackgroundDatabase for all tests of this class, so rows from one
    /// test stay visible to the next; GUID names keep them apart.
    /// </summary>
    public class MonitoringTests : IClassFixture<BackgroundDatabase>
    {
        public MonitoringTests(BackgroundDatabase db)
        {
            // Runs before each test, because another class's fixture or test can call Bg.Start,
            // which replaces the SettingManager with one holding default settings.
            Bg.SettingsManager.Settings.Database = db.Name;
        }

        /// <summary>
        /// Saves the building at once so that later rows can refer to its BuildingId.
        /// </summary>
        internal static Building AddBuilding()
        {
            var building = new Building
            {
                BuildingId = Guid.NewGuid(), BuildingTypeId = 1, BuildingName = "B" + Guid.NewGuid().ToString("N"), Floors = 1, Address = "-",
                TotalFloorArea = 100, People = 4, ElectricityBillDate = 15, PowerRatePlanId = 1, ContractPower = 30, Enabled = true, CreateTime = DateTime.Now,
            };
            Add(building);
            return building;
        }

        /// <summary>
        /// Adds rows of mixed entity types in one context and one SaveChanges; each row's entity
        /// set is picked from its runtime type.
        /// </summary>
        internal static void Add(params object[] rows)
        {
            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                foreach (object row in rows)
                    context.Set(row.GetType()).Add(row);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Builds a driver that is not yet in Settings; point i reads the i-th address, so
        /// Driver(device, 0, 1) gives point 0 register 0 and point 1 register 1, the PointIndex
        /// values a DriverNodePoint names.
        /// </summary>
        internal static CustomModbus Driver(ModbusTcpDevice device, params int[] addresses)
        {
            var driver = new CustomModbus { Name = "D" + Guid.NewGuid().ToString("N"), Enabled = true, IpAddress = "127.0.0.1", PortNumber = device.Port, RequestInterval = 1 };
            foreach (int address in addresses)
                driver.Points.Add(new ModbusHoldingRegister { Name = "hr" + address, Address = (ushort)address, Format = ModbusRegisterFormat.Uint16 });
            return driver;
        }

        [Fact]
        public void SettingsManagerPollsTheEnabledDriversAndAlarmsWhenADeviceStopsAnswering()
        {
            var device = new ModbusTcpDevice();
            // Register 0 holds 1500, so the meter fed by point 0 times the constant 2 should read
            // 3000.
            device.Set("hr@0=1500");
            device.Start(0);
            SettingObject settings = Bg.SettingsManager.Settings;
            CustomModbus driver = Driver(device, 0), disabled = Driver(device, 0);
            // Same device and point as the enabled driver, so only the Enabled flag decides
            // whether it is polled.
            disabled.Enabled = false;
            settings.Terminals.Add(driver);
            settings.Terminals.Add(disabled);
            // meter <- calculator(driver point 0 x constant 2)
            var constant = new DecimalValue { Value = 2 };
            var calculator = new Calculator
            {
                Function = CalculateFunction.Multiply,
                InputZero = new DriverNodePoint { Owner = driver.DriverId, PointIndex = 0 },
                InputOne = new DecimalValueNodePoint { Owner = constant.DecimalValueId },
            };
            Guid meterId = Guid.NewGuid();
            settings.DecimalValues.Add(constant);
            settings.Calculators.Add(calculator);
            settings.DataConnections.Add(new DataConnection
            {
                Input = new MeterNodePoint { Owner = meterId, ValueType = PresentValueType.WattHour },
                Output = new CalculatorNodePoint { Owner = calculator.CalculatorId }
            });
            var alarms = new List<AlarmOccurredEventArgs>();
            AlarmOccurredEventHandler collect = (s, e) => { lock (alarms) alarms.Add(e); };
            Bg.AlarmManager.AlarmOccurred += collect;
            try
            {
                Bg.SettingsManager.StartMonitoring();

                // The first receive shows polling has begun; waiting for one more makes the
                // asserted values come from a later receive.
                Assert.True(Bg.WaitFor(() => Bg.SettingsManager.GetDriverReceiveVersion(driver.DriverId) > 0));
                long version = Bg.SettingsManager.GetDriverReceiveVersion(driver.DriverId);
                Assert.True(Bg.WaitFor(() => Bg.SettingsManager.GetDriverReceiveVersion(driver.DriverId) > version));
                Assert.Equal(3000, Bg.SettingsManager.GetPresentValue(meterId));
                Assert.Equal(3000, Bg.SettingsManager.GetPresentValue(meterId, PresentValueType.WattHour));
                // A receive version of 0 is what a driver that was never read reports.
                Assert.Equal(0, Bg.SettingsManager.GetDriverReceiveVersion(disabled.DriverId));

                // With the device gone, the driver's next poll fails, which should raise a
                // DriverError alarm whose message starts with the driver name in brackets.
                device.Stop();
                string prefix = "[" + driver.Name + "] ";
                Assert.True(Bg.WaitFor(() => { lock (alarms) return alarms.Any(a => a.Source == AlarmSource.DriverError && a.Message.StartsWith(prefix)); }));
                Assert.True(driver.Failed);
                Assert.Contains(alarms, a => a.Source == AlarmSource.DriverStart && a.Message.StartsWith(prefix));
                Assert.DoesNotContain(alarms, a => a.Message.StartsWith("[" + disabled.Name + "]"));
            }
            finally
            {
                // Monitoring stops before the device does, and the drivers are removed so the
                // shared SettingManager polls none of them afterwards.
                Bg.SettingsManager.StopMonitoring();
                Bg.AlarmManager.AlarmOccurred -= collect;
                device.Stop();
                settings.Terminals.Clear();
            }
        }

        [Fact]
        public void ValueManagerRunsTheBuildingsAirConControllersAndAnswersIndoorUnitValues()
        {
            // LG ACP unit 00: coil 0 running; registers mode cooling, fan high, set 24, room 27.
            var acp = new ModbusTcpDevice();
            acp.Set("co@0=1,0,0,0,0,0,0");
            acp.Set("hr@0=1,3,24,0,0,27,0,0,0,0,0");
            acp.Start(0);
            var dms = new DmsControllerDevice();
            // After the address, the fields give power off, heat mode, auto fan, set point 20 and
            // room 18.5, the values the second unit's asserts expect.
            dms.Units.Add(DmsUnit.Parse("11.00.00:Room 1:off:heat:auto:20:18.5"));
            dms.Start(0);
            Building building = AddBuilding();
            var lg = Controller(building, "LG전자", acp.Port, 1);
            var samsung = Controller(building, "Samsung", dms.Port, 100);
            IndoorUnit lgUnit = Unit(building, lg, "00"), samsungUnit = Unit(building, samsung, "11.00.00");
            Add(lg, samsung, lgUnit, samsungUnit);
            Bg.SettingsManager.Settings.BuildingId = building.BuildingId;
            object valueManager = Bg.Get("ValueManager");
            // Called by reflection because ValueManager's class is internal; each call reads the
            // current value.
            Func<IndoorUnit, IndoorUnitValue> value = unit => (IndoorUnitValue)Bg.Call(valueManager, "GetIndoorUnitValue", unit);
            try
            {
                Bg.Call(valueManager, "StartMonitoring");

                // Both room temperatures must arrive before the other fields are compared; the
                // wait allows 30 seconds instead of the default 20.
                Assert.True(Bg.WaitFor(() => value(lgUnit).Temperature == 27 && value(samsungUnit).Temperature == 18.5, 30));
                IndoorUnitValue lgValue = value(lgUnit), samsungValue = value(samsungUnit);
                // The enum members are cast to int, the form in which these fields are compared.
                Assert.Equal(new object[] { 24, (int)Renmevik.Drivers.LGElectronics.WindControl.High, (int)Renmevik.Drivers.LGElectronics.OperationMode.Cooling, true },
                             new object[] { lgValue.DesiredTemperature, lgValue.WindControl, lgValue.OperationMode, lgValue.Running });
                Assert.Equal(new object[] { 20, (int)Renmevik.Drivers.Samsung.WindControl.Automatic, (int)Renmevik.Drivers.Samsung.OperationMode.Heating, false },
                             new object[] { samsungValue.DesiredTemperature, samsungValue.WindControl, samsungValue.OperationMode, samsungValue.Running });
                Assert.Equal(lg.IndoorUnitControllerName, lgValue.IndoorUnitControllerName);
            }
            finally
            {
                Bg.Call(valueManager, "StopMonitoring");
                acp.Stop();
                dms.Stop();
            }
        }

        /// <summary>
        /// Builds an unsaved controller row aimed at a local port; the caller saves it together
        /// with its units.
        /// </summary>
        static IndoorUnitController Controller(Building building, string manufacturer, int port, int interval)
        {
            return new IndoorUnitController
            {
                IndoorUnitControllerId = Guid.NewGuid(), BuildingId = building.BuildingId, IndoorUnitControllerName = "C" + Guid.NewGuid().ToString("N"),
                Manufacturer = manufacturer, IpAddress = "127.0.0.1", PortNumber = port, SendTimeout = 3000, ReceiveTimeout = 3000,
                RequestInterval = interval, SlaveId = 1, Enabled = true, CreateTime = DateTime.Now,
            };
        }

        /// <summary>
        /// The unit code addresses the unit on its controller: 00 on the Modbus device, the parsed
        /// address 11.00.00 on the DmsControllerDevice.
        /// </summary>
        static IndoorUnit Unit(Building building, IndoorUnitController controller, string code)
        {
            return new IndoorUnit
            {
                IndoorUnitId = Guid.NewGuid(), BuildingId = building.BuildingId, IndoorUnitControllerId = controller.IndoorUnitControllerId,
                IndoorUnitName = "U" + Guid.NewGuid().ToString("N"), UnitCode = code, Enabled = true, CreateTime = DateTime.Now,
            };
        }
    }
}
