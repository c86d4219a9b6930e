/*
 * Polls a GIMAC-Ⅳ meter using the same register layout as the GIMAC-Ⅱ driver. It makes two
 * input-register reads, 38 words from address 0 and 42 words from address 82. The handler that
 * BeforeStartPolling attaches to ModbusDataRead routes each reply by its frame: SetElectricPower1
 * fills per-phase voltage, current and the totals, and SetElectricPower2 fills per-phase power
 * factor, power and energy. The three summary points returned by GetPointValue all come from the
 * first reply.
 */
using System;

namespace Renmevik.Drivers.LSElectric
{
    /// <summary>
    /// LS GIMAC-Ⅳ
    /// </summary>
    [Serializable]
    public class Gimac4 : ModbusTcpDriver
    {
        /// <summary>
        /// 전력 데이터
        /// </summary>
        public ElectricPower ElectricPower { get; private set; }

        /// <summary>
        /// Gimac4 클래스 인스턴스 생성
        /// </summary>
        public Gimac4() : base("GIMAC-Ⅳ", 3)
        {
            // The single readings object that both decoding methods update in place.
            this.ElectricPower = new ElectricPower();
        }

        /// <summary>
        /// Gimac4 클래스 소멸자
        /// </summary>
        ~Gimac4()
        {
            // Removing a handler that was never subscribed does nothing, so this line also covers
            // a driver that never polled.
            this.ModbusDataRead -= this.Gimac4_ModbusDataRead;
            this.Dispose();
        }

        /// <summary>
        /// 객체 복제
        /// </summary>
        /// <returns>Gimac4 객체</returns>
        public override object Clone()
        {
            // Copies identity and connection settings, including the same _DriverId; the clone's
            // readings start at zero and it has no ModbusDataRead handler until its own polling
            // starts.
            return new Gimac4()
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
            // An index outside 0 to PointCount - 1 throws; inside that range the switch maps 0 to
            // 2, and anything higher returns 0.
            if (index < 0 || index >= this.PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            switch (index)
            {
                // These totals are written by SetElectricPower1, so a reply to the second frame
                // does not change any point.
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

            // Labels are matched to GetPointValue by index and must keep the same order.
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
            // The first frame must stay at Sequence[0] and the second at Sequence[1], because the
            // handler picks the decoding map by that position; addresses 38 to 81 are never
            // requested.
            this.Sequence.Add(new ModbusReadFrame() { ReadType = ModbusReadType.InputRegister, StartAddress = 0, Quantity = 38 });
            // Index i in this reply is address 82 + i, covering addresses 82 to 123.
            this.Sequence.Add(new ModbusReadFrame() { ReadType = ModbusReadType.InputRegister, StartAddress = 82, Quantity = 42 });
        }

        /// <summary>
        /// 폴링 시작 실행 전에 호출
        /// </summary>
        protected override void BeforeStartPolling()
        {
            // Removing first keeps a single subscription when polling starts again.
            this.ModbusDataRead -= this.Gimac4_ModbusDataRead;
            this.ModbusDataRead += this.Gimac4_ModbusDataRead;
        }

        /// <summary>
        /// Modbus 데이터 읽음
        /// </summary>
        /// <param name="sender">이벤트를 발생시킨 객체</param>
        /// <param name="e">이벤트 인자</param>
        private void Gimac4_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // A reply whose frame matches neither Sequence entry is ignored.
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
            // Addresses equal indices in the first block; registers 0–3 and 28–29 are left
            // unmapped, and each reading uses a consecutive pair of registers.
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
            // Registers 36 and 37 are the final pair of the 38-word read.
            this.ElectricPower.TotalReverseEnergy = this.RegistersToFloat(registers[36], registers[37]);
        }

        /// <summary>
        /// 전력 데이터 설정
        /// </summary>
        /// <param name="registers">레지스터</param>
        private void SetElectricPower2(ushort[] registers)
        {
            // Registers 0 to 5 of the second block, addresses 82 to 87, hold the three phase power
            // factors.
            this.ElectricPower.PowerFactor.PhaseR = this.RegistersToFloat(registers[0], registers[1]);
            this.ElectricPower.PowerFactor.PhaseS = this.RegistersToFloat(registers[2], registers[3]);
            this.ElectricPower.PowerFactor.PhaseT = this.RegistersToFloat(registers[4], registers[5]);
            this.ElectricPower.ActivePower.PhaseR = this.RegistersToFloat(registers[6], registers[7]);
            this.ElectricPower.ActivePower.PhaseS = this.RegistersToFloat(registers[8], registers[9]);
            this.ElectricPower.ActivePower.PhaseT = this.RegistersToFloat(registers[10], registers[11]);
            this.ElectricPower.ReactivePower.PhaseR = this.RegistersToFloat(registers[12], registers[13]);
            this.ElectricPower.ReactivePower.PhaseS = this.RegistersToFloat(registers[14], registers[15]);
            this.ElectricPower.ReactivePower.PhaseT = this.RegistersToFloat(registers[16], registers[17]);
            // Registers 18 to 23, addresses 100 to 105, are not mapped; the phase energies begin
            // at register 24, address 106, and run to register 41.
            this.ElectricPower.ActiveEnergy.PhaseR = this.RegistersToFloat(registers[24], registers[25]);
            this.ElectricPower.ActiveEnergy.PhaseS = this.RegistersToFloat(registers[26], registers[27]);
            this.ElectricPower.ActiveEnergy.PhaseT = this.RegistersToFloat(registers[28], registers[29]);
            this.ElectricPower.ReactiveEnergy.PhaseR = this.RegistersToFloat(registers[30], registers[31]);
            this.ElectricPower.ReactiveEnergy.PhaseS = this.RegistersToFloat(registers[32], registers[33]);
            this.ElectricPower.ReactiveEnergy.PhaseT = this.RegistersToFloat(registers[34], registers[35]);
            this.ElectricPower.ReverseEnergy.PhaseR = this.RegistersToFloat(registers[36], registers[37]);
            this.ElectricPower.ReverseEnergy.PhaseS = this.RegistersToFloat(registers[38], registers[39]);
            this.ElectricPower.ReverseEnergy.PhaseT = this.RegistersToFloat(registers[40], registers[41]);
        }
    }
}
