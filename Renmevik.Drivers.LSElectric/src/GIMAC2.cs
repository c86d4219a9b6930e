/*
 * Polls a GIMAC-Ⅱ meter with two input-register reads, 38 words from address 0 and 42 words from
 * address 82, and fills an ElectricPower object from the replies. BeforeStartPolling attaches the
 * handler to ModbusDataRead, and the handler tells the replies apart by the frame they answer. It
 * sends the first reply to SetElectricPower1 for per-phase voltage, current and the totals, and
 * the second to SetElectricPower2 for per-phase power factor, power and energy. The two replies
 * are decoded separately, so between them the object can hold values from different polls.
 */
using System;

namespace Renmevik.Drivers.LSElectric
{
    /// <summary>
    /// LS GIMAC-Ⅱ
    /// </summary>
    [Serializable]
    public class Gimac2 : ModbusTcpDriver
    {
        /// <summary>
        /// 전력 데이터
        /// </summary>
        public ElectricPower ElectricPower { get; private set; }

        /// <summary>
        /// Gimac2 클래스 인스턴스 생성
        /// </summary>
        public Gimac2() : base("GIMAC-Ⅱ", 3)
        {
            // Created once; both decoding methods write into this same object.
            this.ElectricPower = new ElectricPower();
        }

        /// <summary>
        /// Gimac2 클래스 소멸자
        /// </summary>
        ~Gimac2()
        {
            // Removing a handler that was never added does nothing, so this line is fine even if
            // BeforeStartPolling never ran.
            this.ModbusDataRead -= this.Gimac2_ModbusDataRead;
            this.Dispose();
        }

        /// <summary>
        /// 객체 복제
        /// </summary>
        /// <returns>Gimac2 객체</returns>
        public override object Clone()
        {
            // Only configuration is copied, _DriverId included; the clone gets a new, zeroed
            // ElectricPower and no ModbusDataRead subscription.
            return new Gimac2()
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
            // Any index from 0 to PointCount - 1 passes; the three cases match the 3 given to the
            // base constructor, and higher valid indices fall to the default 0.
            if (index < 0 || index >= this.PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            switch (index)
            {
                // All three points come from the first frame's reply, so SetElectricPower2 never
                // changes them.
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

            switch (index)
            {
                // Keep these labels in the same index order as GetPointValue, since callers pair
                // the name and value by index.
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
            // Order matters, because the handler sends Sequence[0] to SetElectricPower1 and
            // Sequence[1] to SetElectricPower2; swapping these adds would decode each reply with
            // the wrong map. Addresses 38 to 81 are not read.
            this.Sequence.Add(new ModbusReadFrame() { ReadType = ModbusReadType.InputRegister, StartAddress = 0, Quantity = 38 });
            // registers[i] in SetElectricPower2 is address 82 + i, so registers[41] is address
            // 123, the last word of this read.
            this.Sequence.Add(new ModbusReadFrame() { ReadType = ModbusReadType.InputRegister, StartAddress = 82, Quantity = 42 });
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
            // Frames are recognised by comparing against the entries in Sequence; a reply for any
            // other frame changes nothing.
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
            // Indices equal addresses in this block; registers 0–3 and 28–29 are not mapped, and
            // each value spans two consecutive registers.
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
            // TotalReverseEnergy uses the last pair of the 38-word read, registers 36 and 37.
            this.ElectricPower.TotalReverseEnergy = this.RegistersToFloat(registers[36], registers[37]);
        }

        /// <summary>
        /// 전력 데이터 설정
        /// </summary>
        /// <param name="registers">레지스터</param>
        private void SetElectricPower2(ushort[] registers)
        {
            // This block starts with the per-phase power factors at addresses 82 to 87.
            this.ElectricPower.PowerFactor.PhaseR = this.RegistersToFloat(registers[0], registers[1]);
            this.ElectricPower.PowerFactor.PhaseS = this.RegistersToFloat(registers[2], registers[3]);
            this.ElectricPower.PowerFactor.PhaseT = this.RegistersToFloat(registers[4], registers[5]);
            this.ElectricPower.ActivePower.PhaseR = this.RegistersToFloat(registers[6], registers[7]);
            this.ElectricPower.ActivePower.PhaseS = this.RegistersToFloat(registers[8], registers[9]);
            this.ElectricPower.ActivePower.PhaseT = this.RegistersToFloat(registers[10], registers[11]);
            this.ElectricPower.ReactivePower.PhaseR = this.RegistersToFloat(registers[12], registers[13]);
            this.ElectricPower.ReactivePower.PhaseS = this.RegistersToFloat(registers[14], registers[15]);
            this.ElectricPower.ReactivePower.PhaseT = this.RegistersToFloat(registers[16], registers[17]);
            // Registers 18 to 23, which are addresses 100 to 105, are skipped; the per-phase
            // energies start at register 24, address 106.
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
