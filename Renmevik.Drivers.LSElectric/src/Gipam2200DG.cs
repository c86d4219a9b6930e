/*
 * Polls a three-phase power meter over Modbus TCP with one holding-register block of 56 registers
 * and decodes it into ElectricPower. InitializeSequence defines the block, BeforeStartPolling
 * attaches the handler, and the handler forwards the registers to SetElectricPower when the frame
 * matches Sequence[0]. Three values are published as points: total active power, active energy and
 * reverse energy. Unlike Gipam1000F and Gipam3000, every reading here, reverse energy included,
 * comes from a single read.
 */
using System;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.LSElectric
{
    [Serializable]
    public class Gipam2200DG : ModbusTcpDriver
    {
        /// <summary>
        /// Filled only by SetElectricPower and assigned once in the constructor.
        /// </summary>
        public ElectricPower ElectricPower { get; private set; }

        /// <summary>
        /// The 3 matches the cases 0 to 2 in GetPointValue and GetPointName.
        /// </summary>
        public Gipam2200DG()
            : base("GIPAM2200-DG", 3)
        {
            // 데이터 초기화
            this.ElectricPower = new ElectricPower();
        }

        /// <summary>
        /// Runs at finalization: detaches the handler added in BeforeStartPolling, then calls
        /// Dispose.
        /// </summary>
        ~Gipam2200DG()
        {
            // 이벤트 핸들러 해제
            this.ModbusDataRead -= this.Gipam2200DG_ModbusDataRead;

            // (필수 아님) 관리되지 않는 리소스 정리
            this.Dispose();
        }

        /// <summary>
        /// Copies identity and connection settings, including _DriverId, but leaves the clone's
        /// readings at those of its freshly built ElectricPower.
        /// </summary>
        public override object Clone()
        {
            return new Gipam2200DG()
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
            // Any index outside 0 to PointCount-1 throws before the switch.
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
                case 2: // 전체 유효 전력량(역송)
                    return this.ElectricPower.TotalReverseEnergy;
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
                case 0: // 전체 유효 전력
                    return "유효전력(W)";
                case 1: // 전체 유효 전력량
                    return "유효전력량(Wh)";
                case 2: // 전체 유효 전력량(역송)
                    return "역 유효전력량(Wh)";
                default:
                    return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // Reads addresses 0 to 55. The decoder's last pair, reverse energy, is at indices 54
            // and 55, so Quantity 56 is the minimum that avoids IndexOutOfRangeException.
            this.Sequence.Add(
                new ModbusReadFrame()
                {
                    ReadType = ModbusReadType.HoldingRegister,
                    StartAddress = 0,
                    Quantity = 56
                });
        }

        /// <summary>
        /// Attaches the decoder; without it, ElectricPower keeps its initial values.
        /// </summary>
        protected override void BeforeStartPolling()
        {
            this.ModbusDataRead -= this.Gipam2200DG_ModbusDataRead;
            this.ModbusDataRead += this.Gipam2200DG_ModbusDataRead;
        }

        private void Gipam2200DG_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Frames other than Sequence[0] are ignored.
            if (e.ReadFrame == this.Sequence[0])
            {
                this.SetElectricPower(e.Registers);
            }
        }

        /// <summary>
        /// Decodes register pairs with RegistersToFloat. Indices 0-5, 18-21, 28-35, 38-39 and 44-47
        /// are not decoded. Note that the order differs from Gipam1000F: average power factor is at
        /// 48-49, and reverse energy comes last at 54-55, after reactive energy.
        /// </summary>
        private void SetElectricPower(ushort[] registers)
        {
            this.ElectricPower.Voltage.PhaseR = this.RegistersToFloat(registers[6],  registers[7]);   // 상 전압 R
            this.ElectricPower.Voltage.PhaseS = this.RegistersToFloat(registers[8],  registers[9]);   // 상 전압 S
            this.ElectricPower.Voltage.PhaseT = this.RegistersToFloat(registers[10],  registers[11]);   // 상 전압 T

            this.ElectricPower.LineVoltage.PhaseR = this.RegistersToFloat(registers[12], registers[13]);   // 선 간 전압 R
            this.ElectricPower.LineVoltage.PhaseS = this.RegistersToFloat(registers[14], registers[15]);   // 선 간 전압 S
            this.ElectricPower.LineVoltage.PhaseT = this.RegistersToFloat(registers[16], registers[17]);   // 선 간 전압 T

            this.ElectricPower.Current.PhaseR = this.RegistersToFloat(registers[22], registers[23]);   // 전류 R
            this.ElectricPower.Current.PhaseS = this.RegistersToFloat(registers[24], registers[25]);   // 전류 S
            this.ElectricPower.Current.PhaseT = this.RegistersToFloat(registers[26], registers[27]);   // 전류 T

            this.ElectricPower.Frequency = this.RegistersToFloat(registers[36], registers[37]);   // 주파수

            this.ElectricPower.TotalActivePower = this.RegistersToFloat(registers[40], registers[41]);  // 전체 유효 전력 (positive)
            this.ElectricPower.TotalReactivePower = this.RegistersToFloat(registers[42], registers[43]);  // 전체 무효 전력

            this.ElectricPower.AveragePowerFactor = this.RegistersToFloat(registers[48], registers[49]);   // 평균 역률
 
            this.ElectricPower.TotalActiveEnergy = this.RegistersToFloat(registers[50], registers[51]);   // 전체 유효 전력량
            this.ElectricPower.TotalReactiveEnergy = this.RegistersToFloat(registers[52], registers[53]);   // 전체 무효 전력량
            this.ElectricPower.TotalReverseEnergy = this.RegistersToFloat(registers[54], registers[55]);    // 전체 유효 전력량(역송)
        }
    }
}
