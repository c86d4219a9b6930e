/*
 * Polls a three-phase power meter over Modbus TCP in two holding-register blocks and decodes each
 * block into the shared ElectricPower object. InitializeSequence defines the blocks, and
 * BeforeStartPolling attaches the handler that receives each block's registers. The handler picks
 * a decoder by matching the frame that was read against Sequence. The first block fills voltages,
 * currents, frequency, totals and energy; the second fills per-phase power and power factor.
 * GetPointValue and GetPointName then expose three of those values by index: total active power,
 * active energy and reverse energy.
 */
using System;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.LSElectric
{
    [Serializable]
    public class Gipam1000F : ModbusTcpDriver
    {
        /// <summary>
        /// Holds the latest decoded readings, and only the constructor assigns it. The two decoders
        /// write into it as their blocks arrive, so values from block 0 and block 1 can come from
        /// different polls.
        /// </summary>
        public ElectricPower ElectricPower { get; private set; }

        /// <summary>
        /// The point switches below cover indices 0 to 2, matching the 3 passed to the base. Keep
        /// the two in step when a point is added or removed.
        /// </summary>
        public Gipam1000F()
            : base("GIPAM1000-F", 3)
        {
            // 데이터 초기화
            this.ElectricPower = new ElectricPower();
        }

        /// <summary>
        /// Runs when the garbage collector finalizes the driver. It detaches the handler attached
        /// in BeforeStartPolling, then calls Dispose.
        /// </summary>
        ~Gipam1000F()
        {
            // 이벤트 핸들러 해제
            this.ModbusDataRead -= this.Gipam1000F_ModbusDataRead;

            // (필수 아님) 관리되지 않는 리소스 정리
            this.Dispose();  
        }

        /// <summary>
        /// Copies only identity and connection settings, and _DriverId is copied too, so the clone
        /// carries the same id. Readings are not copied: the clone starts with the new
        /// ElectricPower made by its own constructor.
        /// </summary>
        public override object Clone()
        {
            return new Gipam1000F()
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
            // Rejects any index outside 0 to PointCount-1 before the switch, so callers get
            // ArgumentOutOfRangeException rather than the 0.0 default.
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
                // Reached only by an index that passes the bounds check but has no case, which
                // then reads as 0.0 instead of throwing.
                default:
                    return 0.0;
            }
        }

        public override string GetPointName(int index)
        {
            // Uses the same bounds check as GetPointValue, so a bad index fails the same way for
            // names and values.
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
                    // Fallback name for an in-range index that has no case.
                    return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // Block 0 covers addresses 1000 to 1057. Element i of the received array is address
            // 1000 + i, so registers[42] in SetElectricPower1 is address 1042. The decoder reads
            // up to index 55, so Quantity must stay at least 56 to avoid IndexOutOfRangeException.
            this.Sequence.Add(
                new ModbusReadFrame()
                {
                    ReadType = ModbusReadType.HoldingRegister,
                    StartAddress = 1000,
                    Quantity = 58
                });

            // Block 1 covers addresses 1108 to 1125. SetElectricPower2 uses every index from 0 to
            // 17, so this Quantity cannot shrink.
            this.Sequence.Add(
                new ModbusReadFrame()
                {
                    ReadType = ModbusReadType.HoldingRegister,
                    StartAddress = 1108,
                    Quantity = 18
                });
        }

        /// <summary>
        /// Attaches the routing handler. Without it, blocks are still read but ElectricPower is
        /// never updated.
        /// </summary>
        protected override void BeforeStartPolling()
        {
            this.ModbusDataRead -= this.Gipam1000F_ModbusDataRead;
            this.ModbusDataRead += this.Gipam1000F_ModbusDataRead;
        }

        private void Gipam1000F_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Routes by comparing the finished frame with the Sequence entries. The order of the
            // Add calls in InitializeSequence therefore decides which decoder gets which block. A
            // frame that matches neither entry is ignored.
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
        /// Decodes block 0, where each value spans two consecutive registers passed to
        /// RegistersToFloat in array order. Indices 12-13, 20-37, 40-41, 48-49 and 56-57 are not
        /// decoded.
        /// </summary>
        private void SetElectricPower1(ushort[] registers)
        {
            this.ElectricPower.Voltage.PhaseR = this.RegistersToFloat(registers[0],  registers[1]);   // 상 전압 R
            this.ElectricPower.Voltage.PhaseS = this.RegistersToFloat(registers[2],  registers[3]);   // 상 전압 S
            this.ElectricPower.Voltage.PhaseT = this.RegistersToFloat(registers[4],  registers[5]);   // 상 전압 T

            this.ElectricPower.LineVoltage.PhaseR = this.RegistersToFloat(registers[6],  registers[7]);   // 선 간 전압 R
            this.ElectricPower.LineVoltage.PhaseS = this.RegistersToFloat(registers[8],  registers[9]);   // 선 간 전압 S
            this.ElectricPower.LineVoltage.PhaseT = this.RegistersToFloat(registers[10], registers[11]);   // 선 간 전압 T

            this.ElectricPower.Current.PhaseR = this.RegistersToFloat(registers[14], registers[15]);   // 전류 R
            this.ElectricPower.Current.PhaseS = this.RegistersToFloat(registers[16], registers[17]);   // 전류 S
            this.ElectricPower.Current.PhaseT = this.RegistersToFloat(registers[18], registers[19]);   // 전류 T

            this.ElectricPower.Frequency = this.RegistersToFloat(registers[38], registers[39]);   // 주파수

            // Published as point 0 through GetPointValue.
            this.ElectricPower.TotalActivePower = this.RegistersToFloat(registers[42], registers[43]);  // 전체 유효 전력 (positive)
            this.ElectricPower.TotalReactivePower = this.RegistersToFloat(registers[44], registers[45]);  // 전체 무효 전력

            this.ElectricPower.AveragePowerFactor = this.RegistersToFloat(registers[46], registers[47]);  // 평균 역률

            // These two energy totals are points 1 and 2. Here reverse energy sits between active
            // and reactive energy, at addresses 1052 and 1053.
            this.ElectricPower.TotalActiveEnergy = this.RegistersToFloat(registers[50], registers[51]);  // 전체 유효 전력량
            this.ElectricPower.TotalReverseEnergy = this.RegistersToFloat(registers[52], registers[53]);  // 전체 유효 전력량(역송)
            this.ElectricPower.TotalReactiveEnergy = this.RegistersToFloat(registers[54], registers[55]);  // 전체 무효 전력량
        }

        /// <summary>
        /// Decodes block 1 in R, S, T order: per-phase active power at addresses 1108-1113,
        /// reactive power at 1114-1119 and power factor at 1120-1125.
        /// </summary>
        private void SetElectricPower2(ushort[] registers)
        {
            this.ElectricPower.ActivePower.PhaseR = this.RegistersToFloat(registers[0],  registers[1]);   // 유효 전력 - R
            this.ElectricPower.ActivePower.PhaseS = this.RegistersToFloat(registers[2],  registers[3]);   // 유효 전력 - S
            this.ElectricPower.ActivePower.PhaseT = this.RegistersToFloat(registers[4],  registers[5]);   // 유효 전력 - T

            this.ElectricPower.ReactivePower.PhaseR = this.RegistersToFloat(registers[6],  registers[7]);   // 무효 전력 - R
            this.ElectricPower.ReactivePower.PhaseS = this.RegistersToFloat(registers[8],  registers[9]);   // 무효 전력 - S
            this.ElectricPower.ReactivePower.PhaseT = this.RegistersToFloat(registers[10], registers[11]);    // 무효 전력 - T

            this.ElectricPower.PowerFactor.PhaseR = this.RegistersToFloat(registers[12], registers[13]);   // 역률 - R
            this.ElectricPower.PowerFactor.PhaseS = this.RegistersToFloat(registers[14], registers[15]);   // 역률 - S
            this.ElectricPower.PowerFactor.PhaseT = this.RegistersToFloat(registers[16], registers[17]);   // 역률 - T
        }
    }
}
