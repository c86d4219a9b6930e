/*
 * Polls a power meter over Modbus TCP with a single read of registers 0 to 19 and publishes two of
 * the decoded readings as points. BeforeStartPolling subscribes to the base class's ModbusDataRead
 * event, and InitializeSequence supplies the one read frame. Each completed read is copied into
 * the ElectricPower object, and GetPointValue reads energy and active power from it. Point names
 * and values share the same index order, so index 0 is always the energy counter and index 1 the
 * instantaneous power.
 */
using System;
using System.Runtime.Serialization;

namespace Renmevik.Drivers.PSTec {
    /// <summary>
    /// PSTec-Hcum전력계 드라이버 클래스<br />
    /// 제조사 : PS-Tec<br />
    /// 제조사 URL : <a href="http://pstec.co.kr/sub/product/product_09.asp">http://pstec.co.kr/sub/product/product_09.asp</a>
    /// </summary>
    [Serializable()]
    public class Hcum : ModbusTcpDriver {
        #region Public Properties
        /// <summary>
        /// 전력 정보
        /// </summary>
        public ElectricPower ElectricPower { get; private set; }
        #endregion

        #region Constructors
        /// <summary>
        /// 기본 생성자를 사용하여 초기화
        /// </summary>
        public Hcum()
            : base("PSTEC HCUM", 2) {
            // Created here so GetPointValue has zeroed readings to return before the first read
            // completes.
            ElectricPower = new ElectricPower();
        }
        #endregion

        #region Serialization Members
        /// <summary>
        /// 역직렬화 완료 이벤트
        /// </summary>
        /// <param name="context">Streaming Context</param>
        [OnDeserialized()]
        private void OnDeserialized(StreamingContext context) {
            // 전력계의 경우 드라이버 타입의 버전 업을 위하여, _PointCount를 항상 채워줌
            _PointCount = 2;

            // 버전 상승으로 인한 클래스 멤버 추가에 대한 방어로직
            if (ElectricPower == null) {
                // Deserialization does not run the constructor, so without this ElectricPower
                // would stay null when the stream lacks it, and GetPointValue would throw
                // NullReferenceException.
                ElectricPower = new ElectricPower();
            }
        }
        #endregion

        #region Destructor
        /// <summary>
        /// Finalizer
        /// </summary>
        ~Hcum() {
            // 이벤트 핸들러 등록 해제
            ModbusDataRead -= Hcum_ModbusDataRead;

            Dispose();
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// 복제 생성
        /// </summary>
        /// <returns>복제된 인스턴스</returns>
        public override object Clone() {
            // Copies only identity and connection settings; the clone starts with a fresh
            // ElectricPower holding zero readings.
            return new Hcum {
                _DriverId = this._DriverId,
                Name = Name,
                Enabled = Enabled,
                SlaveId = SlaveId,
                IpAddress = IpAddress,
                PortNumber = PortNumber,
                SendTimeout = SendTimeout,
                ReceiveTimeout = ReceiveTimeout,
                RequestInterval = RequestInterval,
            };
        }
        #endregion

        #region Public Members
        /// <summary>
        /// 지정한 인덱스의 포인트에 해당하는 값을 반환<br />
        /// 유효전력량의 경우 단위가 (Wh), 유효전력은 (Watt)
        /// </summary>
        /// <param name="index">값을 얻고자 하는 드라이버의 포인트 인덱스</param>
        /// <returns>지정한 인덱스의 포인트에 해당하는 값</returns>
        /// <exception cref="ArgumentOutOfRangeException">index 인수가 잘못 되었을 때</exception>
        public override double GetPointValue(int index) {
            // Valid indices run from 0 to PointCount - 1; anything outside throws before the
            // switch is reached.
            if (index < 0 || index >= PointCount) { throw new ArgumentOutOfRangeException("index"); }

            switch (index) {
                // Index 0 maps to the energy counter and index 1 to active power; both are uint
                // values widened to double.
                case 0x00: return this.ElectricPower.Energy;
                case 0x01: return this.ElectricPower.ActivePower;
                // Reached only if the range check lets through an index beyond 1, which has no
                // reading mapped to it.
                default: return 0;
            }
        }

        /// <summary>
        /// 지정한 인덱스의 포인트에 해당하는 이름을 반환
        /// </summary>
        /// <param name="index">이름을 얻고자 하는 드라이버의 포인트 인덱스</param>
        /// <returns>지정한 인덱스의 포인트에 해당하는 이름</returns>
        /// <exception cref="ArgumentOutOfRangeException">index 인수가 잘못 되었을 때</exception>
        public override string GetPointName(int index) {
            if (index < 0 || index >= PointCount) { throw new ArgumentOutOfRangeException("index"); }

            switch (index) {
                case 0x00: return "유효전력량(Wh)";
                case 0x01: return "유효전력(W)";
                // Mirrors the default branch of GetPointValue so names and values stay aligned.
                default: return "없음";
            }
        }
        #endregion

        #region Protected Overrides
        /// <summary>
        /// 시퀀스를 초기화합니다.<br />
        /// 0 레지스터부터 20 레지스터 읽기
        /// </summary>
        protected override void InitializeSequence() {
            // 0 레지스터부터 20 레지스터 읽기 프레임을 추가
            Sequence.Add(new ModbusReadFrame() {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 0,
                Quantity = 20
            });
        }

        /// <summary>
        /// 폴링을 시작하기 전에 호출되는 메서드
        /// </summary>
        protected override void BeforeStartPolling() {
            // ModbusDataRead 이벤트 핸들러 등록
            this.ModbusDataRead -= new ModbusDataReadHandler(Hcum_ModbusDataRead);
            this.ModbusDataRead += new ModbusDataReadHandler(Hcum_ModbusDataRead);
        }
        #endregion

        #region Event Subscriber
        /// <summary>
        /// Modbus가 데이터를 읽는 경우, 데이터 클래스에 반영
        /// </summary>
        /// <param name="sender">이벤트 송신자</param>
        /// <param name="e">이벤트 인수</param>
        private void Hcum_ModbusDataRead(object sender, ModbusDataReadEventArgs e) {
            // 전력계 정보 설정
            if (e.ReadFrame == Sequence[0]) { this.ElectricPower.SetData(e.Registers); }
        }
        #endregion
    }
}
