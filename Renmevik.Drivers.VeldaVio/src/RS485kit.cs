/*
 * Driver for the ten-point corrector model; it polls one Modbus TCP frame and maps its registers
 * onto a Gas instance. InitializeSequence defines a single 18-register read. BeforeStartPolling
 * attaches the handler that passes each matching read to Gas.SetData. GetPointValue and
 * GetPointName expose the readings by index 0 to 9, both in the same order.
 */
using System;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.VeldaVio
{
    [Serializable]
    public class Rs485kit : ModbusTcpDriver
    {
        public Gas Gas
        {
            get;
            private set;
        }

        /// <summary>
        /// The 10 passed to the base matches the ten indexes below: the eight gas values, then the
        /// two voltages at 8 and 9. Gas exists from construction, so every point reads 0 before the
        /// first poll.
        /// </summary>
        public Rs485kit() : base("RS485KIT", 10)
        {
            Gas = new Gas();
        }

        /// <summary>
        /// Detaches the handler before calling Dispose, so a finalized driver no longer routes
        /// reads into Gas.
        /// </summary>
        ~Rs485kit()
        {
            ModbusDataRead -= Rs485kit_ModbusDataRead;
            Dispose();
        }

        /// <summary>
        /// Copies only the settings; the clone builds its own Gas, so readings and PropertyChanged
        /// subscribers are not shared with the original.
        /// </summary>
        public override object Clone()
        {
            var clone = new Rs485kit()
            {
                _DriverId = this._DriverId,
                Name = this.Name,
                Enabled = this.Enabled,
                SlaveId = this.SlaveId,
                IpAddress = this.IpAddress,
                PortNumber = this.PortNumber,
                SendTimeout = this.SendTimeout,
                ReceiveTimeout = this.ReceiveTimeout,
                RequestInterval = this.RequestInterval
            };

            return clone;
        }

        public override double GetPointValue(int index)
        {
            // Out-of-range indexes throw instead of returning the default 0.
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            switch (index)
            {
                case 0:
                    return Gas.CorrectedTotal;
                case 1:
                    return Gas.CorrectedFlowRate;
                case 2:
                    return Gas.UncorrectedTotal;
                case 3:
                    return Gas.UncorrectedFlowRate;
                case 4:
                    return Gas.Pressure;
                case 5:
                    return Gas.Temperature;
                case 6:
                    return Gas.CorrectionFactor;
                case 7:
                    return Gas.CompressionFactor;
                case 8:
                    return Gas.Voltage;
                case 9:
                    return Gas.ConvertVoltage;
                default:
                    return 0;
            }
        }

        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            // Each name carries its unit in parentheses and uses the same index order as
            // GetPointValue, so adding a point means changing both switches and the count passed
            // to the base.
            switch (index)
            {
                case 0:
                    return "보정 적산량(㎥)";
                case 1:
                    return "보정 유량(㎥/h)";
                case 2:
                    return "비보정 적산량(㎥)";
                case 3:
                    return "비보정 유량(㎥/h)";
                case 4:
                    return "압력(kPa)";
                case 5:
                    return "온도(℃)";
                case 6:
                    return "보정 계수";
                case 7:
                    return "압축 계수";
                case 8:
                    return "보정기 전압(V)";
                case 9:
                    return "CONVERT 전압(V)";
                default:
                    return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // Reads 18 input registers from address 0: the 16 gas registers plus the two voltage
            // registers that SetData reads at 16 and 17.
            Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0,
                Quantity = 18
            });
        }

        protected override void BeforeStartPolling()
        {
            // The handler is attached only when polling starts, so reads update Gas only from then
            // on.
            ModbusDataRead -= Rs485kit_ModbusDataRead;
            ModbusDataRead += Rs485kit_ModbusDataRead;
        }

        private void Rs485kit_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Matches by reference against the single frame from InitializeSequence, so reads of
            // other frames never reach SetData.
            if (e.ReadFrame == Sequence[0])
            {
                Gas.SetData(e.Registers);
            }
        }
    }
}
