/*
 * Drives one meter by polling a single read of 36 holding registers and exposes the decoded
 * results as seven indexed points. InitializeSequence defines the read frame. BeforeStartPolling
 * attaches the handler that passes each matching response to MeasureValue.SetData. GetPointValue
 * and GetPointName map indices 0–6 to properties and labels in the same order.
 */
using System;

namespace Renmevik.Drivers.BeldeLia
{
    /// <summary>
    /// TFM100-P MODBUS/TCP 드라이버
    /// </summary>
    [Serializable]
    public class Tfm100p : ModbusTcpDriver
    {
        /// <summary>
        /// 계측 값
        /// </summary>
        public MeasureValue MeasureValue { get; private set; } // Type 을 미리 알고 있는 상태이기 때문에 이렇게 개별적으로 관리

        public Tfm100p()
            : base("TFM100-P", 7)
        {
            MeasureValue = new MeasureValue();
        }
        ~Tfm100p()
        {
            ModbusDataRead -= Tfm100p_ModbusDataRead;

            Dispose();
        }

        /// <summary>
        /// The clone copies the identity and connection settings but gets a new MeasureValue from
        /// the constructor, so it starts with zero readings and has no data handler until
        /// BeforeStartPolling runs on it.
        /// </summary>
        public override object Clone()
        {
            return new Tfm100p
            {
                _DriverId = _DriverId,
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
        /// <summary>
        /// Indices outside 0 to PointCount−1 throw. Inside that range, each index matches the label
        /// at the same index in GetPointName. The two totals are uint values widened to double, and
        /// the default branch is reached only if PointCount exceeds 7.
        /// </summary>
        public override double GetPointValue(int index)
        {
            if (index < 0 ||
                index >= PointCount)
                throw new ArgumentOutOfRangeException(nameof(index));

            switch (index)
            {
                case 0:
                    return MeasureValue.FlowRate;
                case 1:
                    return MeasureValue.Calories;
                case 2:
                    return MeasureValue.Speed;
                case 3:
                    return MeasureValue.TotalFlowRate;
                case 4:
                    return MeasureValue.TotalCalories;
                case 5:
                    return MeasureValue.SupplyTemperature;
                case 6:
                    return MeasureValue.ReturnTemperature;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Labels include units and must keep the same index order as GetPointValue.
        /// </summary>
        public override string GetPointName(int index)
        {
            if (index < 0 ||
                index >= PointCount)
                throw new ArgumentOutOfRangeException(nameof(index));

            switch (index)
            {
                case 0:
                    return "유량(㎥/h)";
                case 1:
                    return "열량(kcal/h)";
                case 2:
                    return "유속(m/s)";
                case 3:
                    return "적산 유량(㎥)";
                case 4:
                    return "적산 열량(kcal)";
                case 5:
                    return "급수온도(℃)";
                case 6:
                    return "환수온도(℃)";
                default:
                    return "없음";
            }
        }
        protected override void InitializeSequence()
        {
            // The register indices in SetData assume this frame starts at address 0 and returns 36
            // registers, so changing StartAddress or Quantity shifts or shortens the array it
            // decodes.
            Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.HoldingRegister, // Function Code = 03  Hexadecimal
                StartAddress = 0x0000,
                Quantity = 36,
            });
        }
        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= Tfm100p_ModbusDataRead;
            ModbusDataRead += Tfm100p_ModbusDataRead;
        }
        private void Tfm100p_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Only responses to the first frame in Sequence are decoded, and that is the frame
            // added by InitializeSequence.
            if (e.ReadFrame == Sequence[0])
            {
                MeasureValue.SetData(e.Registers);
            }
        }
    }
}
