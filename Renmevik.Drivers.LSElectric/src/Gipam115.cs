/*
 * Polls a three-phase power meter over Modbus TCP with a single holding-register block and decodes
 * it into ElectricPower. InitializeSequence defines the block, and BeforeStartPolling attaches the
 * handler. When the frame read is the one in Sequence, the handler passes its registers to
 * SetElectricPower. Two values, total active power and active energy, are exposed as points 0 and
 * 1. The other decoded values are available through the ElectricPower property.
 */
using System;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.LSElectric
{
    [Serializable]
    public class Gipam115 : ModbusTcpDriver
    {
        /// <summary>
        /// Written only by SetElectricPower, and assigned once in the constructor.
        /// </summary>
        public ElectricPower ElectricPower { get; private set; }

        /// <summary>
        /// The 2 matches the two cases in the point switches. This driver has no reverse-energy
        /// point, and TotalReverseEnergy is never set here.
        /// </summary>
        public Gipam115()
            : base("GIPAM115", 2)
        {
            // 데이터 초기화
            this.ElectricPower = new ElectricPower();
        }

        /// <summary>
        /// Runs at finalization: detaches the handler attached in BeforeStartPolling, then calls
        /// Dispose.
        /// </summary>
        ~Gipam115()
        {
            // 이벤트 핸들러 해제
            this.ModbusDataRead -= this.Gipam115_ModbusDataRead;

            // (필수 아님) 관리되지 않는 리소스 정리
            this.Dispose();  
        }

        /// <summary>
        /// Copies settings and _DriverId but not readings; the clone gets its own new
        /// ElectricPower.
        /// </summary>
        public override object Clone()
        {
            return new Gipam115()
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
            // Indices outside 0 to PointCount-1 throw before the switch runs.
            if (index < 0 || index >= this.PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            switch (index)
            {
                case 0: // 전체 유효 전력
                    return this.ElectricPower.TotalActivePower;
                case 1: // 전체 유효 전력량
                    return this.ElectricPower.TotalActiveEnergy;
                default:
                    // Returned only for an in-range index that has no case.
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
                case 0: // 전체 유효 전력
                    return "유효전력(W)";
                case 1: // 전체 유효 전력량
                    return "유효전력량(Wh)";
                default:
                    return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // One request reads addresses 0 to 37, so element i is address i. SetElectricPower
            // uses indices 4 through 37, which makes 38 the smallest Quantity that avoids
            // IndexOutOfRangeException.
            this.Sequence.Add(
                new ModbusReadFrame()
                {
                    ReadType = ModbusReadType.HoldingRegister,
                    StartAddress = 0,
                    Quantity = 38
                });
        }

        /// <summary>
        /// Without this subscription the block is read but never decoded.
        /// </summary>
        protected override void BeforeStartPolling()
        {
            this.ModbusDataRead -= this.Gipam115_ModbusDataRead;
            this.ModbusDataRead += this.Gipam115_ModbusDataRead;
        }
        
        private void Gipam115_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Matches the finished frame against the single Sequence entry; any other frame is
            // ignored.
            if (e.ReadFrame == this.Sequence[0])
            {
                this.SetElectricPower(e.Registers);
            }
        }

        /// <summary>
        /// Each value is built from two consecutive registers by RegistersToFloat. Indices 0-3,
        /// 16-17 and 26-27 are not decoded. Total active power at 28-29 and active energy at 34-35
        /// are the two published points.
        /// </summary>
        private void SetElectricPower(ushort[] registers)
        {
            this.ElectricPower.Voltage.PhaseR = this.RegistersToFloat(registers[4],  registers[5]);   // 상 전압 R
            this.ElectricPower.Voltage.PhaseS = this.RegistersToFloat(registers[6],  registers[7]);   // 상 전압 S
            this.ElectricPower.Voltage.PhaseT = this.RegistersToFloat(registers[8],  registers[9]);   // 상 전압 T

            this.ElectricPower.LineVoltage.PhaseR = this.RegistersToFloat(registers[10], registers[11]);   // 선 간 전압 R
            this.ElectricPower.LineVoltage.PhaseS = this.RegistersToFloat(registers[12], registers[13]);   // 선 간 전압 S
            this.ElectricPower.LineVoltage.PhaseT = this.RegistersToFloat(registers[14], registers[15]);   // 선 간 전압 T

            this.ElectricPower.Current.PhaseR = this.RegistersToFloat(registers[18], registers[19]);   // 전류 R
            this.ElectricPower.Current.PhaseS = this.RegistersToFloat(registers[20], registers[21]);   // 전류 S
            this.ElectricPower.Current.PhaseT = this.RegistersToFloat(registers[22], registers[23]);   // 전류 T

            this.ElectricPower.Frequency = this.RegistersToFloat(registers[24], registers[25]);   // 주파수

            this.ElectricPower.TotalActivePower = this.RegistersToFloat(registers[28], registers[29]);  // 전체 유효 전력 (positive)
            this.ElectricPower.TotalReactivePower = this.RegistersToFloat(registers[30], registers[31]);  // 전체 무효 전력

            this.ElectricPower.AveragePowerFactor = this.RegistersToFloat(registers[32], registers[33]);   // 평균 역률

            this.ElectricPower.TotalActiveEnergy = this.RegistersToFloat(registers[34], registers[35]);   // 전체 유효 전력량
            this.ElectricPower.TotalReactiveEnergy = this.RegistersToFloat(registers[36], registers[37]);   // 전체 무효 전력량
        }
    }
}
