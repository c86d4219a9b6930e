/*
 * Polls a GIPAM1000-DG meter with two input-register reads, 58 words from address 1000 and 18
 * words from address 1108, and fills an ElectricPower object. The handler attached by
 * BeforeStartPolling routes the first reply to SetElectricPower1 and the second to
 * SetElectricPower2. SetElectricPower1 maps phase and line voltage, current, frequency and the
 * totals, and SetElectricPower2 maps per-phase active power, reactive power and power factor. No
 * per-phase energy is mapped. The three summary points come from the first reply.
 */
using System;

namespace Renmevik.Drivers.LSElectric
{
    /// <summary>
    /// LS GIPAM1000-DG
    /// </summary>
    [Serializable]
    public class Gipam1000DG : ModbusTcpDriver
    {
        /// <summary>
        /// 전력 데이터
        /// </summary>
        public ElectricPower ElectricPower { get; private set; }

        /// <summary>
        /// Gipam1000DG 클래스 인스턴스 생성
        /// </summary>
        public Gipam1000DG() : base("GIPAM1000-DG", 3)
        {
            // Created once and updated in place by both decoding methods.
            this.ElectricPower = new ElectricPower();
        }

        /// <summary>
        /// Gipam1000DG 클래스 소멸자
        /// </summary>
        ~Gipam1000DG()
        {
            // Removing a handler that was never added does nothing, so this line is fine whether
            // or not polling started.
            this.ModbusDataRead -= this.Gipam1000DG_ModbusDataRead;
            this.Dispose();
        }

        /// <summary>
        /// 객체 복제
        /// </summary>
        /// <returns>Gipam1000DG 객체</returns>
        public override object Clone()
        {
            // Only settings are copied, including _DriverId; the clone has zeroed readings and no
            // ModbusDataRead handler until its own polling starts.
            return new Gipam1000DG()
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

        /// <summary>
        /// 포인트 값을 구한다
        /// </summary>
        /// <param name="index">포인트 인덱스</param>
        /// <returns>값</returns>
        public override double GetPointValue(int index)
        {
            // Indices below 0 or at PointCount and above throw; valid indices past 2 return 0 from
            // the default branch.
            if (index < 0 || index >= this.PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            switch (index)
            {
                // The point values come from the totals that SetElectricPower1 writes from the
                // block at address 1000.
                case 0: return this.ElectricPower.TotalActivePower; // 유효전력
                case 1: return this.ElectricPower.TotalActiveEnergy; // 유효전력량
                case 2: return this.ElectricPower.TotalReverseEnergy; // 역 유효전력량
                default: return 0;
            }
        }

        /// <summary>
        /// 포인트 이름을 구한다
        /// </summary>
        /// <param name="index">포인트 인덱스</param>
        /// <returns>이름</returns>
        public override string GetPointName(int index)
        {
            if (index < 0 || index >= this.PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            // Names and values share indices, so the order of these cases must follow
            // GetPointValue.
            switch (index)
            {
                case 0: return "유효전력(W)";
                case 1: return "유효전력량(Wh)";
                case 2: return "역 유효전력량(Wh)";
                default: return "없음";
            }
        }

        /// <summary>
        /// 시퀀스를 초기화
        /// </summary>
        protected override void InitializeSequence()
        {
            // In this block registers[i] is address 1000 + i, covering addresses 1000 to 1057;
            // Sequence[0] must stay this frame because the handler decodes it with
            // SetElectricPower1.
            this.Sequence.Add(new ModbusReadFrame() { ReadType = ModbusReadType.InputRegister, StartAddress = 1000, Quantity = 58 });
            // In this block registers[i] is address 1108 + i, so registers[17] is address 1125;
            // addresses 1058 to 1107 are not read.
            this.Sequence.Add(new ModbusReadFrame() { ReadType = ModbusReadType.InputRegister, StartAddress = 1108, Quantity = 18 });
        }

        /// <summary>
        /// 폴링 시작 실행 전에 호출
        /// </summary>
        protected override void BeforeStartPolling()
        {
            // Removing first keeps a single subscription when polling starts again.
            this.ModbusDataRead -= this.Gipam1000DG_ModbusDataRead;
            this.ModbusDataRead += this.Gipam1000DG_ModbusDataRead;
        }

        /// <summary>
        /// Modbus 데이터 읽음
        /// </summary>
        /// <param name="sender">이벤트를 발생시킨 객체</param>
        /// <param name="e">이벤트 인자</param>
        private void Gipam1000DG_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // The reply is routed by comparing its frame with the Sequence entries, and an
            // unmatched frame is ignored.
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
        /// 전력 데이터 설정
        /// </summary>
        /// <param name="registers">레지스터</param>
        private void SetElectricPower1(ushort[] registers)
        {
            // This layout begins with voltages rather than current; registers 12–13, 20–37, 40–41,
            // 48–49 and 56–57 are not mapped, and each value uses two consecutive registers.
            this.ElectricPower.Voltage.PhaseR = RegistersToFloat(registers[0], registers[1]);
            this.ElectricPower.Voltage.PhaseS = RegistersToFloat(registers[2], registers[3]);
            this.ElectricPower.Voltage.PhaseT = RegistersToFloat(registers[4], registers[5]);
            this.ElectricPower.LineVoltage.PhaseR = RegistersToFloat(registers[6], registers[7]);
            this.ElectricPower.LineVoltage.PhaseS = RegistersToFloat(registers[8], registers[9]);
            this.ElectricPower.LineVoltage.PhaseT = RegistersToFloat(registers[10], registers[11]);
            this.ElectricPower.Current.PhaseR = RegistersToFloat(registers[14], registers[15]);
            this.ElectricPower.Current.PhaseS = RegistersToFloat(registers[16], registers[17]);
            this.ElectricPower.Current.PhaseT = RegistersToFloat(registers[18], registers[19]);
            // Frequency is at registers 38 and 39, which is address 1038.
            this.ElectricPower.Frequency = RegistersToFloat(registers[38], registers[39]);
            this.ElectricPower.TotalActivePower = RegistersToFloat(registers[42], registers[43]);
            this.ElectricPower.TotalReactivePower = RegistersToFloat(registers[44], registers[45]);
            // Here the average power factor follows the power totals, at registers 46 and 47,
            // which is address 1046.
            this.ElectricPower.AveragePowerFactor = RegistersToFloat(registers[46], registers[47]);
            this.ElectricPower.TotalActiveEnergy = RegistersToFloat(registers[50], registers[51]);
            this.ElectricPower.TotalReverseEnergy = RegistersToFloat(registers[52], registers[53]);
            this.ElectricPower.TotalReactiveEnergy = RegistersToFloat(registers[54], registers[55]);
        }

        /// <summary>
        /// 전력 데이터 설정
        /// </summary>
        /// <param name="registers">레지스터</param>
        private void SetElectricPower2(ushort[] registers)
        {
            // Per-phase active power starts the second block, at addresses 1108 to 1113.
            this.ElectricPower.ActivePower.PhaseR = RegistersToFloat(registers[0], registers[1]);
            this.ElectricPower.ActivePower.PhaseS = RegistersToFloat(registers[2], registers[3]);
            this.ElectricPower.ActivePower.PhaseT = RegistersToFloat(registers[4], registers[5]);
            this.ElectricPower.ReactivePower.PhaseR = RegistersToFloat(registers[6], registers[7]);
            this.ElectricPower.ReactivePower.PhaseS = RegistersToFloat(registers[8], registers[9]);
            this.ElectricPower.ReactivePower.PhaseT = RegistersToFloat(registers[10], registers[11]);
            // The per-phase power factors end the 18-word read, at registers 12 to 17, which are
            // addresses 1120 to 1125.
            this.ElectricPower.PowerFactor.PhaseR = RegistersToFloat(registers[12], registers[13]);
            this.ElectricPower.PowerFactor.PhaseS = RegistersToFloat(registers[14], registers[15]);
            this.ElectricPower.PowerFactor.PhaseT = RegistersToFloat(registers[16], registers[17]);
        }
    }
}
