/*
 * Polls a GIMAC1000 meter with a single input-register read of 84 words from address 0, and maps
 * each reply into an ElectricPower object. InitializeSequence defines that read, and
 * BeforeStartPolling attaches the handler to ModbusDataRead. Each reply for the frame in
 * Sequence[0] is decoded by SetElectricPower, which combines register pairs with RegistersToFloat.
 * GetPointValue and GetPointName expose three summary points: total active power, total active
 * energy and total reverse energy.
 */
using System;

namespace Renmevik.Drivers.LSElectric
{
    /// <summary>
    /// LS GIMAC1000
    /// </summary>
    [Serializable]
    public class Gimac1000 : ModbusTcpDriver
    {
        /// <summary>
        /// 전력 데이터
        /// </summary>
        public ElectricPower ElectricPower { get; private set; }

        /// <summary>
        /// Gimac1000 클래스 인스턴스 생성
        /// </summary>
        public Gimac1000() : base("GIMAC1000", 3)
        {
            // The readings object is created once and updated in place on every poll, so
            // references to it stay current.
            this.ElectricPower = new ElectricPower();
        }

        /// <summary>
        /// Gimac1000 클래스 소멸자
        /// </summary>
        ~Gimac1000()
        {
            // Removing a handler that was never added does nothing, so this line also holds when
            // polling never started.
            this.ModbusDataRead -= this.Gimac2_ModbusDataRead;
            this.Dispose();
        }

        /// <summary>
        /// 객체 복제
        /// </summary>
        /// <returns>Gimac 객체</returns>
        public override object Clone()
        {
            // Copies only identity and connection settings, including _DriverId, so the clone
            // shares this driver's id. It starts with a fresh ElectricPower holding zero readings,
            // and has no handler attached until its own BeforeStartPolling runs.
            return new Gimac1000()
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
            // Valid indices run from 0 to PointCount - 1; the switch below names three points,
            // matching the 3 passed to the base constructor, and returns 0 for any further index.
            if (index < 0 || index >= this.PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            // The points are live values from the last decoded reply and stay 0 until the first
            // reply has been handled.
            switch (index)
            {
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

            // The names carry the units of the values GetPointValue returns at the same index, so
            // the two switches must stay in the same order.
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
            // One frame covers addresses 0 to 83, so registers[i] in SetElectricPower is address
            // i, and the highest index read, 83, is the last word of the reply.
            this.Sequence.Add(new ModbusReadFrame() { ReadType = ModbusReadType.InputRegister, StartAddress = 0, Quantity = 84 });
        }

        /// <summary>
        /// 폴링 시작 실행 전에 호출
        /// </summary>
        protected override void BeforeStartPolling()
        {
            // Removing first keeps a single subscription when polling starts again.
            this.ModbusDataRead -= this.Gimac2_ModbusDataRead;
            this.ModbusDataRead += this.Gimac2_ModbusDataRead;
        }

        /// <summary>
        /// Modbus 데이터 읽음
        /// </summary>
        /// <param name="sender">이벤트를 발생시킨 객체</param>
        /// <param name="e">이벤트 인자</param>
        private void Gimac2_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Replies are matched against the frame stored in Sequence[0], and any other frame is
            // ignored.
            if (e.ReadFrame == this.Sequence[0])
            {
                this.SetElectricPower(e.Registers);
            }
        }

        /// <summary>
        /// 전력 데이터 설정
        /// </summary>
        /// <param name="registers">레지스터</param>
        private void SetElectricPower(ushort[] registers)
        {
            // Each value takes two consecutive registers; in this 84-word layout registers 0–3,
            // 28–29, 36–43, 46–47 and 60–77 are not mapped, and no per-phase energy is filled.
            this.ElectricPower.Current.PhaseR = this.RegistersToFloat(registers[4], registers[5]);
            this.ElectricPower.Current.PhaseS = this.RegistersToFloat(registers[6], registers[7]);
            this.ElectricPower.Current.PhaseT = this.RegistersToFloat(registers[8], registers[9]);
            this.ElectricPower.Voltage.PhaseR = this.RegistersToFloat(registers[10], registers[11]);
            this.ElectricPower.Voltage.PhaseS = this.RegistersToFloat(registers[12], registers[13]);
            this.ElectricPower.Voltage.PhaseT = this.RegistersToFloat(registers[14], registers[15]);
            this.ElectricPower.LineVoltage.PhaseR = this.RegistersToFloat(registers[16], registers[17]);
            this.ElectricPower.LineVoltage.PhaseS = this.RegistersToFloat(registers[18], registers[19]);
            this.ElectricPower.LineVoltage.PhaseT = this.RegistersToFloat(registers[20], registers[21]);
            this.ElectricPower.AveragePowerFactor = this.RegistersToFloat(registers[22], registers[23]);
            this.ElectricPower.TotalActivePower = this.RegistersToFloat(registers[24], registers[25]);
            this.ElectricPower.TotalReactivePower = this.RegistersToFloat(registers[26], registers[27]);
            this.ElectricPower.Frequency = this.RegistersToFloat(registers[30], registers[31]);
            this.ElectricPower.TotalActiveEnergy = this.RegistersToFloat(registers[32], registers[33]);
            this.ElectricPower.TotalReactiveEnergy = this.RegistersToFloat(registers[34], registers[35]);
            // The reverse energy total sits at registers 44 and 45, after the unmapped run 36 to
            // 43.
            this.ElectricPower.TotalReverseEnergy = this.RegistersToFloat(registers[44], registers[45]);
            this.ElectricPower.ActivePower.PhaseR = this.RegistersToFloat(registers[48], registers[49]);
            this.ElectricPower.ActivePower.PhaseS = this.RegistersToFloat(registers[50], registers[51]);
            this.ElectricPower.ActivePower.PhaseT = this.RegistersToFloat(registers[52], registers[53]);
            this.ElectricPower.ReactivePower.PhaseR = this.RegistersToFloat(registers[54], registers[55]);
            this.ElectricPower.ReactivePower.PhaseS = this.RegistersToFloat(registers[56], registers[57]);
            this.ElectricPower.ReactivePower.PhaseT = this.RegistersToFloat(registers[58], registers[59]);
            // The per-phase power factors sit at the end of the block, in registers 78 to 83.
            this.ElectricPower.PowerFactor.PhaseR = this.RegistersToFloat(registers[78], registers[79]);
            this.ElectricPower.PowerFactor.PhaseS = this.RegistersToFloat(registers[80], registers[81]);
            this.ElectricPower.PowerFactor.PhaseT = this.RegistersToFloat(registers[82], registers[83]);
        }
    }
}
