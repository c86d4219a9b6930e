/*
 * Driver for the eight-point corrector model; it polls one Modbus TCP frame and maps its registers
 * onto a dmvc100GAS instance. InitializeSequence defines the single 16-register read.
 * BeforeStartPolling attaches the handler that feeds each matching read into SetData.
 * GetPointValue and GetPointName then expose the readings by index 0 to 7, both in the same order.
 */
using System;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.VeldaVio
{
    [Serializable]
    public class dmvc100 : ModbusTcpDriver
    {
        public dmvc100GAS dmvc100GAS
        {
            get;
            private set;
        }

        /// <summary>
        /// The 8 passed to the base matches the eight indexes served below; the readings object
        /// exists before any poll, so every point reads 0 until data arrives.
        /// </summary>
        public dmvc100() : base("DMVC100", 8)
        {
            dmvc100GAS = new dmvc100GAS();
        }

        ~dmvc100()
        {
            ModbusDataRead -= dmvc100GAS_ModbusDataRead;
            Dispose();
        }

        /// <summary>
        /// Copies only the connection and polling settings; the clone gets a fresh dmvc100GAS, so
        /// its readings start at 0 and no PropertyChanged subscribers carry over.
        /// </summary>
        public override object Clone()
        {
            var clone = new dmvc100()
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
            // Indexes outside PointCount throw instead of reaching the default case.
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            switch (index)
            {
                case 0:
                    return dmvc100GAS.CorrectedTotal;
                case 1:
                    return dmvc100GAS.CorrectedFlowRate;
                case 2:
                    return dmvc100GAS.UncorrectedTotal;
                case 3:
                    return dmvc100GAS.UncorrectedFlowRate;
                case 4:
                    return dmvc100GAS.Pressure;
                case 5:
                    return dmvc100GAS.Temperature;
                case 6:
                    return dmvc100GAS.CorrectionFactor;
                case 7:
                    return dmvc100GAS.CompressionFactor;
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
            // GetPointValue, so the two switches must change together.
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
                default:
                    return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // Reads 16 input registers from address 0, exactly the indexes 0 to 15 that SetData
            // uses.
            Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0,
                Quantity = 16
            });
        }

        protected override void BeforeStartPolling()
        {
            // The handler is attached here, so readings are updated only after polling begins.
            ModbusDataRead -= dmvc100GAS_ModbusDataRead;
            ModbusDataRead += dmvc100GAS_ModbusDataRead;
        }

        private void dmvc100GAS_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Compares by reference against the frame added in InitializeSequence, so reads of any
            // other frame are ignored.
            if (e.ReadFrame == Sequence[0])
            {
                dmvc100GAS.SetData(e.Registers);
            }
        }
    }
}
