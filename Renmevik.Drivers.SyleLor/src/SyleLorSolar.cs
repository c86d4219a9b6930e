/*
 * Polls the solar monitoring device over Modbus TCP. One frame reads twelve holding registers, and
 * the read event passes them to a SolarPower instance, which decodes six values. GetPointValue and
 * GetPointName expose those values by index 0 to 5. The read handler is attached in
 * BeforeStartPolling and detached in the finalizer, so decoding happens only after polling has
 * started.
 */
using System;

namespace Renmevik.Drivers.SyleLor
{
    [Serializable]
    public class SyleLorSolar : ModbusTcpDriver
    {
        public SolarPower SolarPower { get; private set; }

        public SyleLorSolar() : base("예시전력 태양광", 6)
        {
            SolarPower = new SolarPower();
        }

        ~SyleLorSolar()
        {
            ModbusDataRead -= SyleLorSolar_ModbusDataRead;
            Dispose();
        }

        /// <summary>
        /// The copy gets its own empty SolarPower from the constructor, so no readings carry over.
        /// It decodes nothing until its own BeforeStartPolling attaches the handler.
        /// </summary>
        public override object Clone()
        {
            return new SyleLorSolar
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
        /// The index order must match the register order in SolarPower.SetData and the names in
        /// GetPointName. The uint readings widen to double when returned here.
        /// </summary>
        public override double GetPointValue(int index)
        {
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException("index");

            switch (index)
            {
                case 0:
                    return SolarPower.CurrentPower;
                case 1:
                    return SolarPower.DailyPower;
                case 2:
                    return SolarPower.MonthlyPower;
                case 3:
                    return SolarPower.YearlyPower;
                case 4:
                    return SolarPower.TotalPower;
                case 5:
                    return SolarPower.CarbonReduction;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Each name carries the unit in parentheses and must use the same index as the value it
        /// labels in GetPointValue.
        /// </summary>
        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException("index");

            switch (index)
            {
                case 0:
                    return "현재 발전 전력(kW)";
                case 1:
                    return "금일 발전량(kWh)";
                case 2:
                    return "금월 발전량(kWh)";
                case 3:
                    return "금년 발전량(kWh)";
                case 4:
                    return "누적 발전량(kWh)";
                case 5:
                    return "탄소 저감량(kg)";
                default:
                    return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // A single frame covers all six values: twelve registers from address 0, two per
            // value, which SetData splits into fixed pairs.
            Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.HoldingRegister, // Function Code(0x03)
                StartAddress = 0x00,                            // Start Address(0x0000)
                Quantity = 12                                   // Quantity of Registers(0x000C) ** 6개 항목은 2개의 레지스터로 구성되어 있으므로 12이다.
            });
        }

        protected override void BeforeStartPolling()
        {
            // Subscribing here rather than in the constructor means a freshly built or cloned
            // driver updates nothing until polling starts.
            ModbusDataRead -= SyleLorSolar_ModbusDataRead;
            ModbusDataRead += SyleLorSolar_ModbusDataRead;
        }

        private void SyleLorSolar_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // This compares by reference against the frame added in InitializeSequence, so
            // registers from any other frame are ignored.
            if (e.ReadFrame == Sequence[0])
                SolarPower.SetData(e.Registers);
        }
    }
}
