/*
 * Polls a three-phase meter over Modbus TCP with one 24-register block and decodes it straight
 * inside the event handler. Floating-point values use RegistersToFloat. The two energy counters
 * are unsigned 32-bit integers built by GetUInt32, and average power factor is a single register
 * scaled by 0.01. Only total active power and active energy are published as points. The other
 * values are available through the ElectricPower property.
 */
using System;
using System.Runtime.CompilerServices;
using System.Linq;

namespace Renmevik.Drivers.LSElectric
{
    [Serializable]
    public class Sempr : ModbusTcpDriver
    {
        /// <summary>
        /// Assigned once in the constructor and written only by Sempr_ModbusDataRead.
        /// </summary>
        public ElectricPower ElectricPower { get; private set; }

        /// <summary>
        /// The 2 matches the two cases in the point switches.
        /// </summary>
        public Sempr()
            : base("S-EMPR", 2)
        {
            // 데이터 초기화
            this.ElectricPower = new ElectricPower();
        }

        /// <summary>
        /// Runs at finalization: detaches the handler added in BeforeStartPolling, then calls
        /// Dispose.
        /// </summary>
        ~Sempr()
        {
            // 이벤트 핸들러 해제
            this.ModbusDataRead -= this.Sempr_ModbusDataRead;

            // (필수 아님) 관리되지 않는 리소스 정리
            this.Dispose();
        }

        /// <summary>
        /// Copies settings and _DriverId; the clone's readings start from its own new
        /// ElectricPower.
        /// </summary>
        public override object Clone()
        {
            return new Sempr()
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
        }

        public override double GetPointValue(int index)
        {
            // Indices outside 0 to PointCount-1 throw before the switch.
            if (index < 0 || index >= this.PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            switch (index)
            {
                case 0: // 유효 전력
                    return this.ElectricPower.TotalActivePower;
                case 1: // 전체 유효 전력량
                    return this.ElectricPower.TotalActiveEnergy;
                default:
                    // Returned only for an in-range index without a case.
                    return 0.0;
            }
        }

        public override string GetPointName(int index)
        {
            if (index < 0 || index >= this.PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            switch (index)
            {
                case 0: // 유효 전력
                    return "유효 전력(W)";
                case 1: // 유효 전력량
                    return "유효 전력량(Wh)";
                default:
                    return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // Reads addresses 0 to 23. The decoder's last index is 22, so Quantity must be at
            // least 23.
            this.Sequence.Add(
                new ModbusReadFrame()
                {
                    ReadType = ModbusReadType.HoldingRegister,
                    StartAddress = 0,
                    Quantity = 24
                });
        }

        protected override void BeforeStartPolling()
        {
            this.ModbusDataRead -= this.Sempr_ModbusDataRead;
            this.ModbusDataRead += this.Sempr_ModbusDataRead;
        }

        /// <summary>
        /// Joins two registers into one unsigned value, with the high-order word as the upper 16
        /// bits when BitConverter is little-endian. For example, high 0x0001 and low 0x0002 give
        /// the bytes 02 00 01 00, which read back as 0x00010002 = 65538.
        /// </summary>
        private uint GetUInt32(ushort highOrderValue, ushort lowOrderValue)
        {
            var highBytes = BitConverter.GetBytes(highOrderValue);
            var lowBytes = BitConverter.GetBytes(lowOrderValue);

            // Low-order bytes must come first so that ToUInt32 on a little-endian host places
            // highOrderValue in the upper half.
            var bytes = lowBytes.Concat(highBytes).ToArray();

            return BitConverter.ToUInt32(bytes, 0);
        }

        private void Sempr_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Frames other than Sequence[0] are ignored. Indices 20, 21 and 23 are not decoded.
            if (e.ReadFrame == this.Sequence[0])
            {
                this.ElectricPower.Current.PhaseR = this.RegistersToFloat(e.Registers[0],  e.Registers[1]);   // 상 전류 R
                this.ElectricPower.Current.PhaseS = this.RegistersToFloat(e.Registers[2],  e.Registers[3]);   // 상 전류 S
                this.ElectricPower.Current.PhaseT = this.RegistersToFloat(e.Registers[4],  e.Registers[5]);   // 상 전류 T

                this.ElectricPower.LineVoltage.PhaseR = this.RegistersToFloat(e.Registers[6],  e.Registers[7]);   // 선간 전압 R
                this.ElectricPower.LineVoltage.PhaseS = this.RegistersToFloat(e.Registers[8],  e.Registers[9]);   // 선간 전압 S
                this.ElectricPower.LineVoltage.PhaseT = this.RegistersToFloat(e.Registers[10], e.Registers[11]);   // 선간 전압 T

                this.ElectricPower.TotalActivePower = this.RegistersToFloat(e.Registers[12], e.Registers[13]);  // 유효 전력 합계
                // The unsigned result is stored in the energy property as an integer count, not
                // passed through RegistersToFloat.
                this.ElectricPower.TotalActiveEnergy = this.GetUInt32(e.Registers[14],  e.Registers[15]);  // 유효 전력량 합계

                this.ElectricPower.TotalReactivePower = this.RegistersToFloat(e.Registers[16],  e.Registers[17]);  // 무효 전력 합계
                this.ElectricPower.TotalReactiveEnergy = this.GetUInt32(e.Registers[18], e.Registers[19]);    // 누적 무효 전력량

                // A single register holds the power factor in hundredths. For example, a raw value
                // of 95 becomes 0.95.
                this.ElectricPower.AveragePowerFactor = e.Registers[22] * 0.01;  // 유효 역률 합계
            }
        }
    }
}
