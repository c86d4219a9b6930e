/*
 * Runs the AcpFive driver against a local Modbus TCP device that holds coils and holding registers
 * for two indoor units, then checks each unit's decoded status. The device is filled and started
 * before the driver, one unit is added by hex string and the other by byte, and GenerateSequence
 * is called before polling. DataRead counts RX packets until four replies have arrived.
 */
using System.Linq;
using System.Threading;
using ModbusDevice;
using Renmevik.Drivers.LGElectronics;
using Xunit;

namespace DeviceDrivers.Tests
{
    public class AcpFiveTests
    {
        [Fact]
        public void AcpFive_reads_coils_and_registers_of_each_unit_at_its_hex_address()
        {
            // Unit "00" starts at 0x0000, unit "1A" at 0x01A0 = 416: coil 0 = running; registers
            // [0] mode, [1] fan, [2] set temperature, [5] room temperature.
            var device = new ModbusTcpDevice();
            device.Set("co@0=1,0,0,0,0,0,0");
            device.Set("hr@0=1,3,24,0,0,27,0,0,0,0,0");
            device.Set("co@416=0,1,1,1,1,1,1");
            // For unit 1A, coil 0 is 0, so the unit is not running. The asserts pin mode 5 to
            // Heating and fan 7 to None, against unit 00's mode 1 Cooling and fan 3 High.
            device.Set("hr@416=5,7,18,0,0,21,0,0,0,0,0");
            device.Start(0);
            var acp = new AcpFive { IpAddress = "127.0.0.1", PortNumber = device.Port, RequestInterval = 1 };
            acp.AddIndoorUnitStatus("00");
            acp.AddIndoorUnitStatus((byte)0x1A);
            acp.GenerateSequence();
            var rx = 0;
            acp.DataRead += (s, e) => { if (e.Packet.StartsWith("RX:")) Interlocked.Increment(ref rx); };

            Poll.Run(acp, () => rx >= 4);
            device.Stop();

            var units = acp.IndoorUnitStatuses;
            Assert.Equal(new[] { "00", "1A" }, units.Select(u => u.Address));
            Assert.Equal(new[] { true, false }, units.Select(u => u.Running));
            Assert.Equal(new[] { OperationMode.Cooling, OperationMode.Heating }, units.Select(u => u.OperationMode).ToArray());
            Assert.Equal(new[] { WindControl.High, WindControl.None }, units.Select(u => u.WindControl).ToArray());
            Assert.Equal(new[] { 24, 18 }, units.Select(u => u.DesiredTemperature));
            Assert.Equal(new[] { 27, 21 }, units.Select(u => u.Temperature));
            Assert.True(rx >= 4);
        }
    }
}
