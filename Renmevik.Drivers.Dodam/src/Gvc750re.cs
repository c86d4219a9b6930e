/*
 * Drives the corrector with one input-register read per polling cycle and keeps the decoded
 * readings in Gas. Once polling starts, each reply to that frame is handed to Gas.SetData.
 * GetPointValue and GetPointName then expose the readings by index 0 to 7.
 */
using System;

namespace Renmevik.Drivers.Dodam
{
    [Serializable()]
    public class Gvc750re : ModbusTcpDriver
    {
        #region Properties
        public Gas Gas { get; private set; }
        #endregion

        /// <summary>
        /// The 8 matches the eight indices handled by GetPointValue and GetPointName.
        /// </summary>
        public Gvc750re() : base("GVC-750RE", 8)
        {
            Gas = new Gas();
        }
        ~Gvc750re()
        {
            ModbusDataRead -= Gvc750re_ModbusDataRead;
            Dispose();
        }

        /// <summary>
        /// Copies only connection and identity settings. The clone starts with a fresh Gas, so it
        /// holds no readings until it polls.
        /// </summary>
        public override object Clone()
        {
            var driver = new Gvc750re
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
            return driver;
        }

        public override double GetPointValue(int index)
        {
            if (index < 0 || index >= PointCount) { throw new ArgumentOutOfRangeException("index"); }
            switch (index)
            {
                case 0: return Gas.UncorrectedTotal;
                case 1: return Gas.UncorrectedFlowRate;
                case 2: return Gas.Pressure;
                case 3: return Gas.Temperature;
                // The unsigned alarm register is widened to double, so its bit pattern reaches
                // callers as a whole number.
                case 4: return Gas.Alert;
                case 5: return Gas.CorrectedTotal;
                case 6: return Gas.CorrectedFlowRate;
                case 7: return Gas.CorrectionFactor;
                default: return 0;
            }
        }

        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount) { throw new ArgumentOutOfRangeException("index"); }
            switch (index)
            {
                case 0: return "비보정 적산량(㎥)";
                case 1: return "비보정 유량(㎥/h)";
                case 2: return "압력(bar)";
                case 3: return "온도(℃)";
                case 4: return "경보 상태";
                case 5: return "보정 적산량(㎥)";
                case 6: return "보정 유량(㎥/h)";
                case 7: return "보정 계수";
                default: return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // Reads thirteen registers starting at 0x000A. This covers indices 0 to 12, which is
            // exactly what Gas.SetData reads, so changing Quantity or the layout breaks decoding.
            Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0x000A,
                Quantity = 0x000D
            });
        }

        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= Gvc750re_ModbusDataRead;
            ModbusDataRead += Gvc750re_ModbusDataRead;
        }

        private void Gvc750re_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // The frame is compared by reference, so only the reply to the frame added in
            // InitializeSequence is decoded.
            if (e.ReadFrame == Sequence[0])
            {
                Gas.SetData(e.Registers);
            }
        }
    }
}
