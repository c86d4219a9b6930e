/*
 * Stand-in for the NModbus library (not served here): only the members Renmevik.Drivers calls.
 * A Modbus TCP master (MBAP framing) over an already connected TcpClient, reading coils, discrete
 * inputs, holding and input registers (FC 1-4). Each request and response is logged at Trace level
 * as "TX: "/"RX: " plus the whole frame, header included, in hex. Exception responses are thrown as
 * SlaveException; timeouts and broken frames are tried again as the transport's retry settings say.
 */
namespace NModbus
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net.Sockets;
    using System.Threading;

    public enum LoggingLevel
    {
        Trace = 0,
        Debug = 1,
        Information = 2,
        Warning = 3,
        Error = 4,
        Critical = 5
    }

    public interface IModbusLogger
    {
        void Log(LoggingLevel level, string message);
    }

    /// <summary>Marker for custom function services; none are used, only the built-in reads.</summary>
    public interface IModbusFunctionService
    {
    }

    /// <summary>
    /// Only these three settings exist here, while NModbus's transport also has read and write
    /// timeouts.
    /// </summary>
    public interface IModbusTransport
    {
        int Retries { get; set; }
        int WaitToRetryMilliseconds { get; set; }
        bool SlaveBusyUsesRetryCount { get; set; }
    }

    /// <summary>
    /// Only the four reads are declared here, while NModbus's IModbusMaster also declares write and
    /// read/write methods.
    /// </summary>
    public interface IModbusMaster : IDisposable
    {
        IModbusTransport Transport { get; }
        bool[] ReadCoils(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        bool[] ReadInputs(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
    }

    public class SlaveException : Exception
    {
        public SlaveException(byte functionCode, byte slaveExceptionCode)
            : base($"Modbus exception response: function 0x{functionCode:X2}, exception code {slaveExceptionCode}")
        {
            FunctionCode = functionCode;
            SlaveExceptionCode = slaveExceptionCode;
        }

        /// <summary>Function code as received, with the 0x80 error bit set.</summary>
        public byte FunctionCode { get; }

        public byte SlaveExceptionCode { get; }
    }

    public class ModbusFactory
    {
        private readonly IModbusLogger _Logger;

        public ModbusFactory(IEnumerable<IModbusFunctionService> functionServices = null, bool includeBuiltIn = true, IModbusLogger logger = null)
        {
            // functionServices and includeBuiltIn are ignored in this stub, unlike NModbus, where
            // they choose the function services the masters use; only the four built-in reads
            // exist here.
            _Logger = logger;
        }

        public IModbusMaster CreateMaster(TcpClient client)
        {
            return new ModbusIpMaster(client, _Logger);
        }
    }

    internal class ModbusIpMaster : IModbusMaster, IModbusTransport
    {
        private const byte Acknowledge = 5;
        private const byte SlaveDeviceBusy = 6;

        private readonly TcpClient _Client;
        private readonly IModbusLogger _Logger;
        private ushort _TransactionId;

        internal ModbusIpMaster(TcpClient client, IModbusLogger logger)
        {
            _Client = client ?? throw new ArgumentNullException(nameof(client));
            _Logger = logger;
            Retries = 3;
            WaitToRetryMilliseconds = 250;
        }

        public IModbusTransport Transport => this;
        public int Retries { get; set; }
        public int WaitToRetryMilliseconds { get; set; }
        public bool SlaveBusyUsesRetryCount { get; set; }

        /// <summary>
        /// numberOfPoints is not checked here, unlike NModbus, which throws ArgumentException for
        /// counts outside 1 to 2000 for bits or 1 to 125 for registers.
        /// </summary>
        public bool[] ReadCoils(byte slaveAddress, ushort startAddress, ushort numberOfPoints) => ReadBits(1, slaveAddress, startAddress, numberOfPoints);
        public bool[] ReadInputs(byte slaveAddress, ushort startAddress, ushort numberOfPoints) => ReadBits(2, slaveAddress, startAddress, numberOfPoints);
        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints) => ReadWords(3, slaveAddress, startAddress, numberOfPoints);
        public ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints) => ReadWords(4, slaveAddress, startAddress, numberOfPoints);

        public void Dispose()
        {
            _Client.Close();
        }

        private bool[] ReadBits(byte function, byte slave, ushort start, ushort count)
        {
            var data = Request(function, slave, start, count);
            // Coils are packed LSB first, eight to a byte.
            return Enumerable.Range(0, Math.Min(count, data.Length * 8))
                .Select(i => (data[i / 8] & (1 << (i % 8))) != 0).ToArray();
        }

        private ushort[] ReadWords(byte function, byte slave, ushort start, ushort count)
        {
            var data = Request(function, slave, start, count);
            return Enumerable.Range(0, data.Length / 2)
                .Select(i => (ushort)((data[2 * i] << 8) | data[2 * i + 1])).ToArray();
        }

        /// <summary>Sends one read request and returns the data bytes of its response.</summary>
        private byte[] Request(byte function, byte slave, ushort start, ushort count)
        {
            int attempt = 0;

            while (true)
            {
                try
                {
                    var id = ++_TransactionId;
                    var request = new byte[] { (byte)(id >> 8), (byte)id, 0, 0, 0, 6, slave, function, (byte)(start >> 8), (byte)start, (byte)(count >> 8), (byte)count };
                    var stream = _Client.GetStream();
                    Log("TX", request);
                    stream.Write(request, 0, request.Length);

                    while (true)
                    {
                        var response = ReadFrame(stream);
                        if (((response[0] << 8) | response[1]) != id)
                        {
                            throw new IOException($"Response transaction id {(response[0] << 8) | response[1]} does not match request {id}.");
                        }

                        if (response[7] == (function | 0x80))
                        {
                            var code = response[8];
                            if (code == Acknowledge)
                            {
                                // The slave has the request and answers later: wait and read again.
                                Thread.Sleep(WaitToRetryMilliseconds);
                                continue;
                            }

                            if (code == SlaveDeviceBusy && !SlaveBusyUsesRetryCount)
                            {
                                Thread.Sleep(WaitToRetryMilliseconds);
                                break;
                            }

                            throw new SlaveException(response[7], code);
                        }

                        if (response[7] != function || response.Length < 9 || response[8] != response.Length - 9)
                        {
                            throw new IOException("Malformed Modbus response.");
                        }

                        return response.Skip(9).ToArray();
                    }
                }
                catch (Exception ex) when (attempt < Retries && IsRetried(ex))
                {
                    attempt++;
                    Thread.Sleep(WaitToRetryMilliseconds);
                }
            }
        }

        private static bool IsRetried(Exception ex)
        {
            if (ex is SlaveException sx)
            {
                return sx.SlaveExceptionCode == SlaveDeviceBusy;
            }

            if (ex is SocketException se)
            {
                return se.SocketErrorCode == SocketError.TimedOut;
            }

            return ex is IOException || ex is TimeoutException || ex is FormatException;
        }

        /// <summary>Reads one whole MBAP frame: 7 header bytes, then the length the header gives.</summary>
        private byte[] ReadFrame(NetworkStream stream)
        {
            var header = ReadExactly(stream, 7);
            var length = (header[4] << 8) | header[5];
            if (length < 2 || length > 254)
            {
                throw new IOException($"Invalid MBAP length {length}.");
            }

            var frame = header.Concat(ReadExactly(stream, length - 1)).ToArray();
            Log("RX", frame);
            return frame;
        }

        private static byte[] ReadExactly(NetworkStream stream, int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                var n = stream.Read(buffer, read, count - read);
                if (n == 0)
                {
                    throw new IOException("The connection was closed by the remote host.");
                }

                read += n;
            }

            return buffer;
        }

        private void Log(string direction, byte[] frame)
        {
            _Logger?.Log(LoggingLevel.Trace, direction + ": " + string.Join(" ", frame.Select(b => b.ToString("X2"))));
        }
    }
}

namespace NModbus.Logging
{
    /// <summary>Base for loggers: passes messages at or above the minimum level to LogCore.</summary>
    public abstract class ModbusLogger : IModbusLogger
    {
        protected ModbusLogger(LoggingLevel minimumLoggingLevel)
        {
            MinimumLoggingLevel = minimumLoggingLevel;
        }

        protected LoggingLevel MinimumLoggingLevel { get; }

        public void Log(LoggingLevel level, string message)
        {
            if (level >= MinimumLoggingLevel)
            {
                LogCore(level, message);
            }
        }

        protected abstract void LogCore(LoggingLevel level, string message);
    }
}
