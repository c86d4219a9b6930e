/*
 * Drives one im-PRO meter over Modbus TCP through the shared polling base. InitializeSequence
 * registers a single read of 30 input registers, and BeforeStartPolling attaches the handler. Each
 * completed read of that frame is passed to ElectricValue.SetData. GetPointValue and GetPointName
 * then expose the decoded values as fourteen indexed points with matching labels.
 */
using System;

namespace Renmevik.Drivers.Ixretor
{
    /// <summary>
    /// Ixretor 회사의 im-PRO 드라이버 기기의 Modbus 통신 드라이버를 구현한 클래스이다.
    /// </summary>
    [Serializable]
    public class ImPro : ModbusTcpDriver
    {
        /// <summary>
        /// 향상된 Modbus TCP 통신으로 전류, 전압, 전력, 역률 및 전력량 등을 검출하는 전력량 측정 장치
        /// </summary>
        public ElectricValue ElectricValue { get; private set; }

        public ImPro() 
            : base("im-PRO", 14)
        {
            ElectricValue = new ElectricValue();
        }

        ~ImPro()
        {
            ModbusDataRead -= ImPro_ModbusDataRead;
            Dispose();
        }

        /// <summary>
        /// Copies the connection and polling settings, including _DriverId, but the clone starts
        /// with a fresh ElectricValue holding zeros and with no data handler attached.
        /// </summary>
        public override object Clone()
        {
            ImPro clone = new ImPro()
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

            return clone;
        }

        public override double GetPointValue(int index)
        {
            // The index is bounded by PointCount rather than by the switch, so the 0.0 fallback is
            // reached only for an index within PointCount but above 13.
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException(nameof(index));

            switch (index)
            {
                case 0: return ElectricValue.LineVoltage.PhaseR;
                case 1: return ElectricValue.LineVoltage.PhaseS;
                case 2: return ElectricValue.LineVoltage.PhaseT;
                case 3: return ElectricValue.Voltage.PhaseR;
                case 4: return ElectricValue.Voltage.PhaseS;
                case 5: return ElectricValue.Voltage.PhaseT;
                case 6: return ElectricValue.Current.PhaseR;
                case 7: return ElectricValue.Current.PhaseS;
                case 8: return ElectricValue.Current.PhaseT;
                case 9: return ElectricValue.AveragePowerFactor;
                case 10: return ElectricValue.Frequency;
                case 11: return ElectricValue.TotalActivePower;
                case 12: return ElectricValue.TotalReactivePower;
                // The energy counter is a uint stored as a double, so it is returned exactly.
                case 13: return ElectricValue.TotalActiveEnergy;
            }

            return 0.0;
        }

        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException(nameof(index));

            switch (index)
            {
                case 0: return "선간전압 R상(V)";
                case 1: return "선간전압 S상(V)";
                case 2: return "선간전압 T상(V)";
                case 3: return "전압 R상(V)";
                case 4: return "전압 S상(V)";
                case 5: return "전압 T상(V)";
                case 6: return "전류 R상(A)";
                case 7: return "전류 S상(A)";
                case 8: return "전류 T상(A)";
                case 9: return "역률";
                case 10: return "주파수(Hz)";
                case 11: return "유효전력(W)";
                case 12: return "무효전력(Var)";
                case 13: return "유효전력량(Wh)"; 
            }

            // The same bounds rule applies as in GetPointValue, so this label appears only for an
            // index within PointCount but above 13.
            return "없음";
        }

        protected override void InitializeSequence()
        {
            // StartAddress 0 and Quantity 30 cover the register indexes 0 to 29 that SetData
            // reads, and a shorter register array makes SetData throw.
            Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0,
                Quantity = 30
            });
        }

        protected override void BeforeStartPolling()
        {
            // Removing first keeps a single subscription when polling starts again.
            ModbusDataRead -= ImPro_ModbusDataRead;
            ModbusDataRead += ImPro_ModbusDataRead;
        }

        private void ImPro_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Only results for the frame added in InitializeSequence are decoded, and reads of any
            // other frame are ignored.
            if(e.ReadFrame == Sequence[0])
            {
                ElectricValue.SetData(e.Registers);
            }
        }
    }
}
