/*
 * Polls a three-phase power meter over Modbus TCP in two holding-register blocks, at 1000 and
 * 1126, and decodes them into the shared ElectricPower object. InitializeSequence defines both
 * blocks, and BeforeStartPolling attaches the handler. The handler sends each block to its decoder
 * by matching the read frame against Sequence. The structure follows Gipam1000F, but the block
 * sizes, the second block's address and the offsets inside block 0 differ, so the decoders are not
 * interchangeable. Three values are published as points: total active power, active energy and
 * reverse energy.
 */
using System;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.LSElectric
{
    [Serializable]
    public class Gipam3000 : ModbusTcpDriver
    {
        /// <summary>
        /// Holds the latest readings, and only the constructor assigns it. Each block updates its
        /// own fields, so block 0 and block 1 values can come from different polls.
        /// </summary>
        public ElectricPower ElectricPower { get; private set; }

        /// <summary>
        /// The 3 matches the cases 0 to 2 in the point switches; change them together.
        /// </summary>
        public Gipam3000()
            : base("GIPAM3000-FI", 3)
        {
            // 데이터 초기화
            this.ElectricPower = new ElectricPower();
        }

        /// <summary>
        /// Runs at finalization: detaches the handler added in BeforeStartPolling, then calls
        /// Dispose.
        /// </summary>
        ~Gipam3000()
        {
            // 이벤트 핸들러 해제
            this.ModbusDataRead -= this.Gipam3000_ModbusDataRead;

            // (필수 아님) 관리되지 않는 리소스 정리
            this.Dispose();
        }

        /// <summary>
        /// Copies settings and _DriverId only. The clone's ElectricPower is the new one from its
        /// constructor, not a copy of these readings.
        /// </summary>
        public override object Clone()
        {
            return new Gipam3000()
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
            // Indices outside 0 to PointCount-1 throw ArgumentOutOfRangeException here, before the
            // switch.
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
                    // Returned only for an in-range index that has no case.
                    return 0.0;
            }
        }

        public override string GetPointName(int index)
        {
            // Uses the same bounds check as GetPointValue.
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
                    // Fallback name for an in-range index without a case.
                    return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // Block 0 covers addresses 1000 to 1059, so element i is address 1000 + i.
            // SetElectricPower1 reads up to index 59 (reactive energy at 1058-1059), so all 60
            // registers are needed.
            this.Sequence.Add(
                new ModbusReadFrame()
                {
                    ReadType = ModbusReadType.HoldingRegister,
                    StartAddress = 1000,
                    Quantity = 60
                });

            // Block 1 covers addresses 1126 to 1143. SetElectricPower2 uses indices 0 to 17,
            // exactly this Quantity.
            this.Sequence.Add(
                new ModbusReadFrame()
                {
                    ReadType = ModbusReadType.HoldingRegister,
                    StartAddress = 1126,
                    Quantity = 18
                });
        }

        /// <summary>
        /// Without this subscription both blocks are read but nothing is decoded.
        /// </summary>
        protected override void BeforeStartPolling()
        {
            this.ModbusDataRead -= this.Gipam3000_ModbusDataRead;
            this.ModbusDataRead += this.Gipam3000_ModbusDataRead;
        }

        private void Gipam3000_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Routing depends on the order of the Add calls in InitializeSequence: the first added
            // frame goes to SetElectricPower1 and the second to SetElectricPower2. Unmatched
            // frames are ignored.
            if (e.ReadFrame == this.Sequence[0])
            {
                this.SetElectricPower1(e.Registers);
            }
            else if (e.ReadFrame == this.Sequence[1])
            {
                this.SetElectricPower2(e.Registers);
            }
        }

        /// <summary>
        /// Decodes block 0 two registers at a time through RegistersToFloat. Indices 12-15, 22-39,
        /// 42-45 and 52-53 are not decoded. For example, total active power comes from indices 46
        /// and 47, which are addresses 1046 and 1047.
        /// </summary>
        private void SetElectricPower1(ushort[] registers)
        {
            this.ElectricPower.Voltage.PhaseR = this.RegistersToFloat(registers[0],  registers[1]);   // 상 전압 R
            this.ElectricPower.Voltage.PhaseS = this.RegistersToFloat(registers[2],  registers[3]);   // 상 전압 S
            this.ElectricPower.Voltage.PhaseT = this.RegistersToFloat(registers[4],  registers[5]);   // 상 전압 T

            this.ElectricPower.LineVoltage.PhaseR = this.RegistersToFloat(registers[6],  registers[7]);   // 선 간 전압 R
            this.ElectricPower.LineVoltage.PhaseS = this.RegistersToFloat(registers[8],  registers[9]);   // 선 간 전압 S
            this.ElectricPower.LineVoltage.PhaseT = this.RegistersToFloat(registers[10], registers[11]);   // 선 간 전압 T

            this.ElectricPower.Current.PhaseR = this.RegistersToFloat(registers[16], registers[17]);   // 전류 R
            this.ElectricPower.Current.PhaseS = this.RegistersToFloat(registers[18], registers[19]);   // 전류 S
            this.ElectricPower.Current.PhaseT = this.RegistersToFloat(registers[20], registers[21]);   // 전류 T

            this.ElectricPower.Frequency = this.RegistersToFloat(registers[40], registers[41]);   // 주파수

            this.ElectricPower.TotalActivePower = this.RegistersToFloat(registers[46], registers[47]);  // 전체 유효 전력 (positive)
            this.ElectricPower.TotalReactivePower = this.RegistersToFloat(registers[48], registers[49]);  // 전체 무효 전력

            this.ElectricPower.AveragePowerFactor = this.RegistersToFloat(registers[50], registers[51]);   // 평균 역률

            // Points 1 and 2 are these two values; here reverse energy comes before reactive
            // energy.
            this.ElectricPower.TotalActiveEnergy = this.RegistersToFloat(registers[54], registers[55]);   // 전체 유효 전력량
            this.ElectricPower.TotalReverseEnergy = this.RegistersToFloat(registers[56], registers[57]);    // 전체 유효 전력량(역송)
            this.ElectricPower.TotalReactiveEnergy = this.RegistersToFloat(registers[58], registers[59]);   // 전체 무효 전력량
        }

        /// <summary>
        /// Decodes block 1 in R, S, T order: active power at addresses 1126-1131, reactive power at
        /// 1132-1137 and power factor at 1138-1143.
        /// </summary>
        private void SetElectricPower2(ushort[] registers)
        {
            this.ElectricPower.ActivePower.PhaseR = this.RegistersToFloat(registers[0],  registers[1]);   // 유효 전력 - R
            this.ElectricPower.ActivePower.PhaseS = this.RegistersToFloat(registers[2],  registers[3]);   // 유효 전력 - S
            this.ElectricPower.ActivePower.PhaseT = this.RegistersToFloat(registers[4],  registers[5]);   // 유효 전력 - T

            this.ElectricPower.ReactivePower.PhaseR = this.RegistersToFloat(registers[6],  registers[7]);   // 무효 전력 - R
            this.ElectricPower.ReactivePower.PhaseS = this.RegistersToFloat(registers[8],  registers[9]);   // 무효 전력 - S
            this.ElectricPower.ReactivePower.PhaseT = this.RegistersToFloat(registers[10], registers[11]);   // 무효 전력 - T

            this.ElectricPower.PowerFactor.PhaseR = this.RegistersToFloat(registers[12], registers[13]);   // 역률 - R
            this.ElectricPower.PowerFactor.PhaseS = this.RegistersToFloat(registers[14], registers[15]);   // 역률 - S
            this.ElectricPower.PowerFactor.PhaseT = this.RegistersToFloat(registers[16], registers[17]);   // 역률 - T
        }
    }
}
