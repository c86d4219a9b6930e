/*
 * Connects MeasureValue to a Modbus TCP polling driver. It defines a single read of 28 input
 * registers, routes that frame's result into MeasureValue.SetData, and exposes the three lifetime
 * totals as indexed points with display names. The frame is created in InitializeSequence and the
 * handler is attached in BeforeStartPolling. The handler recognises the frame by reference to
 * Sequence[0], so the two must stay in step.
 */
using System;

namespace Renmevik.Drivers.PriviRix
{
    /// <summary>
    /// Novel RTU 드라이버.
    /// </summary>
    [Serializable]
    public class NovelRtu : ModbusTcpDriver
    {
        // Properties.
        /// <summary>
        /// 연료전지 측정값.
        /// </summary>
        public MeasureValue MeasureValue { get; private set; }

        /// <summary>
        /// Novel RTU 드라이버 클래스 생성자.
        /// </summary>
        public NovelRtu() : base("가나상사 연료전지", 3)
        {
            // Assigned only here, so bindings to MeasureValue keep working for the driver's
            // lifetime. It holds zeros until the first read arrives.
            MeasureValue = new MeasureValue();
        }

        // Destructors.
        ~NovelRtu()
        {
            ModbusDataRead -= NovelRtu_ModbusDataRead;
            Dispose();
        }
        
        // Methods.
        public override object Clone()
        {
            // The copy takes the connection and polling settings but not the readings. Its
            // MeasureValue is a new all-zero instance, and its handler is attached only when its
            // own polling starts.
            return new NovelRtu
            {
                _DriverId = _DriverId,
                Name = Name,
                Enabled = Enabled,
                SlaveId = SlaveId,
                IpAddress = IpAddress,
                PortNumber = PortNumber,
                SendTimeout = SendTimeout,
                ReceiveTimeout = ReceiveTimeout,
                RequestInterval = RequestInterval
            };
        }

        /// <summary>
        /// 어떤 포인트의 값을 가져온다.
        /// </summary>
        /// <param name="index">포인트 인덱스.</param>
        public override double GetPointValue(int index)
        {
            // Indices outside 0 to PointCount-1 throw. An index inside that range but above 2
            // returns 0.
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            switch (index)
            {
                case 0:
                    return MeasureValue.TotalEnergy;

                case 1:
                    return MeasureValue.TotalHeat;

                case 2:
                    return MeasureValue.TotalConsumption;

                default:
                    return 0d;
            }
        }

        /// <summary>
        /// 어떤 포인트의 이름을 가져온다.
        /// </summary>
        /// <param name="index">포인트 인덱스.</param>
        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            // Uses the same index order as GetPointValue, so both switches must change together
            // when a point is added.
            switch (index)
            {
                case 0:
                    return "누적 발전량(kWh)";

                case 1:
                    return "누적 열 생산량(kWh)";

                case 2:
                    return "누적 LNG 소비량(N㎥)";

                default:
                    return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // Quantity 28 from address 0 covers exactly indices 0 to 27, which SetData reads.
            Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = (ushort)0,
                Quantity = 28
            });
        }

        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= NovelRtu_ModbusDataRead;
            ModbusDataRead += NovelRtu_ModbusDataRead;
        }

        private void NovelRtu_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Results from any frame other than the one added in InitializeSequence are ignored.
            if (e.ReadFrame == Sequence[0])
            {
                MeasureValue.SetData(e.Registers);
            }
        }
    }
}
