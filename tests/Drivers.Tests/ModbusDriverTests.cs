/*
 * Drives Modbus TCP drivers against a local ModbusTcpDevice. Device fills and starts the device,
 * At points a driver at it with a 1 ms request interval, and Run starts the driver, checks a
 * condition every 20 ms for up to 10 seconds, then stops it. Value strings name an optional slave
 * id, a table and a start address, followed by values at consecutive addresses. The tests cover
 * reading all four tables with frame logging, a driver set reading each child by slave id, a
 * duplicated driver decoding shared registers, an exception reply and a dropped connection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using ModbusDevice;
using Renmevik.Drivers;
using Xunit;

namespace Drivers.Tests
{
    public class ModbusDriverTests
    {
        /// <summary>Starts a terminal against the device until `done` holds (or 10 s pass), then stops it.</summary>
        internal static void Run(ITerminal terminal, Func<bool> done)
        {
            // Stop runs even if the condition never holds, so a stuck test fails in its asserts
            // instead of hanging.
            terminal.Start();
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 10000) Thread.Sleep(20);
            terminal.Stop();
        }

        internal static ModbusTcpDevice Device(params string[] values)
        {
            var device = new ModbusTcpDevice();
            foreach (var v in values) device.Set(v);
            // Started with 0; the tests then read the port to use from device.Port.
            device.Start(0);
            return device;
        }

        internal static T At<T>(T driver, ModbusTcpDevice device) where T : ModbusTcpDriver
        {
            driver.IpAddress = "127.0.0.1";
            driver.PortNumber = device.Port;
            driver.RequestInterval = 1;
            return driver;
        }

        [Fact]
        public void ModbusTcpDriver_reads_every_table_and_raises_DataRead()
        {
            // Coil 6 is the second value after co@5, so it reads 1. The holding registers sit
            // under slave 3 to match SlaveId. 4660 and 22136 are 0x1234 and 0x5678, which Uint32
            // joins into 0x12345678, and 65535 read as Int16 is -1.
            var device = Device("co@5=0,1", "di@7=1", "3:hr@100=4660,22136", "ir@9=65535");
            var driver = At(new CustomModbus { SlaveId = 3 }, device);
            driver.Points.Add(new ModbusCoil { Name = "c", Address = 6 });
            driver.Points.Add(new ModbusDiscreteInput { Name = "d", Address = 7 });
            driver.Points.Add(new ModbusHoldingRegister { Name = "h", Address = 100, Format = ModbusRegisterFormat.Uint32 });
            driver.Points.Add(new ModbusInputRegister { Name = "i", Address = 9, Format = ModbusRegisterFormat.Int16 });
            var packets = new List<string>();
            driver.DataRead += (s, e) => { lock (packets) packets.Add(e.Packet); };

            var failed = true;
            // The assignment records Failed while the driver is still running. failed starts as
            // true, so the final assert fails if the condition never held.
            Run(driver, () => { lock (packets) return packets.Count(p => p.StartsWith("RX:")) >= 4 && !(failed = driver.Failed); });
            device.Stop();

            Assert.Equal(new double[] { 1, 1, 0x12345678, -1 }, Enumerable.Range(0, 4).Select(driver.GetPointValue));
            // Packets are logged as TX or RX followed by the frame bytes in hex; the request and
            // reply for the Uint32 holding register must match exactly.
            Assert.Contains("TX: 00 03 00 00 00 06 03 03 00 64 00 02", packets);
            Assert.Contains("RX: 00 03 00 00 00 07 03 03 04 12 34 56 78", packets);
            Assert.False(failed); // read before Stop, which closes the socket under a running read
        }

        [Fact]
        public void ModbusTcpDriverSet_reads_each_child_by_its_slave_id()
        {
            // Both slaves hold register 0, with 10 under slave 1 and 20 under slave 2, so each
            // child's value shows which slave it asked.
            var device = Device("1:hr@0=10", "2:hr@0=20");
            var set = new ModbusTcpDriverSet { IpAddress = "127.0.0.1", PortNumber = device.Port, RequestInterval = 1 };
            var points = new[] { 1, 2 }.Select(id =>
            {
                var d = new CustomModbus { SlaveId = id, Name = "d" + id };
                d.Points.Add(new ModbusHoldingRegister { Name = "h", Address = 0, Format = ModbusRegisterFormat.Uint16 });
                set.Drivers.Add(d);
                return d;
            }).ToList();
            var rx = 0;
            set.DataRead += (s, e) => { if (e.Packet.StartsWith("RX:")) Interlocked.Increment(ref rx); };

            var failed = true;
            // Waits for two replies and, as in the first test, captures Failed while the set is
            // still running.
            Run(set, () => rx >= 2 && !(failed = set.Failed));
            device.Stop();

            Assert.Equal(new double[] { 10, 20 }, points.Select(d => d.GetPointValue(0)));
            Assert.False(failed);
        }

        [Fact]
        public void Duplicated_CustomModbus_polls_points_of_its_own_each_decoding_shared_registers()
        {
            // u and s read the same register; w (Uint32, swapped) reads {1, 2} as 0x00020001.
            var device = Device("hr@0=65535,1,2");
            var original = new CustomModbus();
            original.Points.Add(new ModbusHoldingRegister { Name = "u", Address = 0, Format = ModbusRegisterFormat.Uint16 });
            original.Points.Add(new ModbusHoldingRegister { Name = "s", Address = 0, Format = ModbusRegisterFormat.Int16 });
            original.Points.Add(new ModbusHoldingRegister { Name = "w", Address = 1, Format = ModbusRegisterFormat.Uint32, Swap = true });
            // Only the copy is pointed at the device and run. The original's values staying at 0
            // show that the copy's points are its own.
            var copy = At((CustomModbus)original.Duplicate(), device);
            var rx = 0;
            copy.DataRead += (s, e) => { if (e.Packet.StartsWith("RX:")) Interlocked.Increment(ref rx); };

            Run(copy, () => rx >= 2);
            device.Stop();

            Assert.Equal(new[] { "u", "s", "w" }, Enumerable.Range(0, 3).Select(copy.GetPointName));
            // Register 0 holds 65535, which Uint16 reads as 65535 and Int16 reads as -1.
            Assert.Equal(new double[] { 65535, -1, 0x00020001 }, Enumerable.Range(0, 3).Select(copy.GetPointValue));
            Assert.Equal(new double[] { 0, 0, 0 }, Enumerable.Range(0, 3).Select(original.GetPointValue));
        }

        [Fact]
        public void Exception_response_raises_ErrorOccurred_with_its_text()
        {
            var device = Device("hr@0=1");
            var driver = At(new CustomModbus(), device);
            // The device holds only register 0, so reading address 50 must bring an exception
            // reply whose invalid-address text begins the error message.
            driver.Points.Add(new ModbusHoldingRegister { Name = "h", Address = 50, Format = ModbusRegisterFormat.Uint16 });
            string message = null;
            // The ?? keeps the first error's text even if more errors arrive before Stop.
            driver.ErrorOccurred += (s, e) => message = message ?? e.Message;

            Run(driver, () => message != null);
            device.Stop();

            Assert.StartsWith("수신된 데이터 주소는 해당 장치에 허용되는 주소가 아닙니다.", message);
        }

        [Fact]
        public void Dropped_connection_raises_ErrorOccurred()
        {
            var device = Device("ir@0=1");
            var driver = At(new CustomModbus(), device);
            driver.Points.Add(new ModbusInputRegister { Name = "i", Address = 0, Format = ModbusRegisterFormat.Uint16 });
            var read = false;
            var errors = 0;
            driver.DataRead += (s, e) => read = true;
            driver.ErrorOccurred += (s, e) => Interlocked.Increment(ref errors);

            Run(driver, () =>
            {
                // After the first successful read the device is stopped while polling continues,
                // and the driver must raise at least one error.
                if (read) device.Stop();
                return errors > 0;
            });

            Assert.True(errors > 0);
        }
    }
}
