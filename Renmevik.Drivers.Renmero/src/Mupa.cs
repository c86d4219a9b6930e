/*
 * Drives one meter as a Modbus TCP device with eleven measurement points. Its polling sequence
 * holds a single read of 36 input registers, and once polling starts the read handler passes each
 * response for that frame to the shared MeasureValue for decoding. GetPointValue and GetPointName
 * map the same indices 0 to 10 to a reading and its display name, so the two switches must stay in
 * the same order.
 */
using System;

namespace Renmevik.Drivers.Renmero
{
    /// <summary>
    /// MU-PA
    /// </summary>
    [Serializable]
    public class Mupa : ModbusTcpDriver
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so listeners attached to its
        /// PropertyChanged stay attached across polls.
        /// </summary>
        public MeasureValue MeasureValue { get; private set; }

        /// <summary>
        /// 생성자
        /// </summary>
        public Mupa()
            : base("MU-PA", 11)
        {
            MeasureValue = new MeasureValue();
        }
        /// <summary>
        /// 소멸자
        /// </summary>
        ~Mupa()
        {
            ModbusDataRead -= Mupa_ModbusDataRead;
            Dispose();
        }
        /// <summary>
        /// 드라이버의 복사본을 만들어 반환합니다.
        /// </summary>
        /// <returns>새로 만들어진 드라이버</returns>
        public override object Clone()
        {
            // Copies configuration, including the driver id, but not readings: the clone gets a
            // fresh MeasureValue with zero values and has no read handler until its own polling
            // starts.
            return new Mupa
            {
                _DriverId = _DriverId,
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
        /// 지정된 인덱스의 측정값을 반환합니다.
        /// </summary>
        /// <param name="index">인덱스</param>
        /// <returns>측정값</returns>
        public override double GetPointValue(int index)
        {
            // A valid index runs from 0 to 10, one per switch case; integer totals are widened to
            // double without loss.
            if (index < 0 || index >= PointCount) throw new ArgumentOutOfRangeException("index");

            switch (index)
            {
                case (0):
                    return MeasureValue.FlowRate;
                case (1):
                    return MeasureValue.Calories;
                case (2):
                    return MeasureValue.Speed;
                case (3):
                    return MeasureValue.TotalFlowRate;
                case (4):
                    return MeasureValue.TotalReverseFlowRate;
                case (5):
                    return MeasureValue.TotalCalories;
                case (6):
                    return MeasureValue.TotalReverseCalories;
                case (7):
                    return MeasureValue.TotalNetFlowRate;
                case (8):
                    return MeasureValue.TotalNetCalories;
                case (9):
                    return MeasureValue.InletTemperature;
                case (10):
                    return MeasureValue.OutletTemperature;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 지정된 인덱스의 포인트 명칭을 반환합니다.
        /// </summary>
        /// <param name="index">인덱스</param>
        /// <returns>포인트 명칭</returns>
        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount) throw new ArgumentOutOfRangeException("index");

            // Keep this order in step with GetPointValue, so that index 4, for example, pairs the
            // reverse flow total with its name.
            switch (index)
            {
                case (0):
                    return "유량(㎥/h)";
                case (1):
                    return "열량(GJ/h)";
                case (2):
                    return "유속(m/s)";
                case (3):
                    return "정 적산 유량(㎥)";
                case (4):
                    return "역 적산 유량(㎥)";
                case (5):
                    return "정 적산 열량(GJ)";
                case (6):
                    return "역 적산 열량(GJ)";
                case (7):
                    return "순 적산 유량(㎥)";
                case (8):
                    return "순 적산 열량(GJ)";
                case (9):
                    return "입구온도(℃)";
                case (10):
                    return "출구온도(℃)";
                default:
                    return "없음";
            }
        }
        /// <summary>
        /// Polling Protocol Sequence 초기화
        /// </summary>
        protected override void InitializeSequence()
        {
            // Registers 0 to 35 are exactly the range SetData indexes; the read handler recognises
            // this frame as Sequence[0].
            Sequence.Add(new ModbusReadFrame() { ReadType = ModbusReadType.InputRegister, StartAddress = 0, Quantity = 36 });
        }
        /// <summary>
        ///  폴링 작성 전에 호출 되는 메서드
        ///  Modbus 읽기 이벤트 핸들러 연결
        /// </summary>
        protected override void BeforeStartPolling()
        {
            // Without this subscription, responses still arrive but MeasureValue keeps its initial
            // zeros.
            ModbusDataRead -= Mupa_ModbusDataRead;
            ModbusDataRead += Mupa_ModbusDataRead;
        }

        private void Mupa_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // A reference comparison with the frame added in InitializeSequence, so responses for
            // any other frame are ignored.
            if (e.ReadFrame == Sequence[0])
            {
                MeasureValue.SetData(e.Registers);
            }
		}
	}
}
