/*
 * Defines a polling driver that reads eight input registers in a single Modbus request and exposes
 * the decoded solar values as five indexed points. InitializeSequence queues the read, and
 * BeforeStartPolling subscribes the handler. The handler passes the registers of that read to the
 * shared SolarPower instance. GetPointValue and GetPointName then read those values back by the
 * same index order, 0 through 4.
 */
using System;

namespace Renmevik.Drivers.LorlaVan
{
	[Serializable]
    public class LorlaVanSolar : ModbusTcpDriver
    {
        public SolarPower SolarPower { get; private set; }

        public LorlaVanSolar()
            : base("예시에너지 태양광", 5)
        {
            SolarPower = new SolarPower();
        }

        ~LorlaVanSolar()
        {
            ModbusDataRead -= LorlaVanSolar_ModbusDataRead;

            Dispose();
        }

        /// <summary>
        /// Copies only the connection and polling settings; the clone gets a fresh, empty
        /// SolarPower from the constructor rather than the current readings.
        /// </summary>
        public override object Clone()
        {
            return new LorlaVanSolar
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

        public override double GetPointValue(Int32 index)
        {
            // Indices 0 to 4 map to the SolarPower properties in the same order that GetPointName
            // labels them.
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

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
            }

            return 0.0;
        }

        public override String GetPointName(Int32 index)
        {
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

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
            }

            return "없음";
        }

        protected override void InitializeSequence()
        {
            // Eight registers match what SolarPower.SetData indexes: one each for current and
            // daily power, then three two-register values.
            Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0,
                Quantity = 8
            });
        }

        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= LorlaVanSolar_ModbusDataRead;
            ModbusDataRead += LorlaVanSolar_ModbusDataRead;
        }

        private void LorlaVanSolar_ModbusDataRead(Object sender, ModbusDataReadEventArgs e)
        {
            // Reference comparison, so only the registers of the single queued frame reach
            // SetData.
            if (e.ReadFrame == Sequence[0])
            {
                SolarPower.SetData(e.Registers);
            }
        }
    }
}
