/*
 * Polls one block of 24 holding registers from an inverter and turns them into twelve energy
 * readings. InitializeSequence defines the single read frame, and BeforeStartPolling hooks the
 * data event. Each response to that frame is handed to the SolarPower object, which decodes and
 * stores the values. GetPointValue and GetPointName then expose those stored values by index 0 to
 * 11, and both switches must keep the same order.
 */
using System;
using Renmevik.Drivers;

namespace Renmevik.Drivers.RensaLor
{
    [Serializable]
    public class SofarG3 : ModbusTcpDriver
    {
        /// <summary>
        /// Holds the latest decoded readings. Within this class it is assigned only in the
        /// constructor, so callers can keep one reference across polls.
        /// </summary>
        public SolarPower SolarPower { get; private set; }

        /// <summary>
        /// Passes 12 to the base constructor, matching the twelve cases in GetPointValue and
        /// GetPointName.
        /// </summary>
        public SofarG3() : base("DSP 인버터", 12)
        {
            SolarPower = new SolarPower();
        }

        ~SofarG3()
        {
            ModbusDataRead -= SofarG3_ModbusDataRead;
            Dispose();
        }

        /// <summary>
        /// Copies identity and connection settings only. The copy starts with its own empty
        /// SolarPower and is not hooked to ModbusDataRead until its own polling starts.
        /// </summary>
        public override object Clone()
        {
            return new SofarG3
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

        public override double GetPointValue(int index)
        {
            // Indexes outside 0 to PointCount-1 throw. The default case below is reached only if
            // PointCount exceeds 12.
            if (0 > index || index >= PointCount)
                throw new ArgumentOutOfRangeException("index");

            switch (index)
            {
                case 0: return SolarPower.DailyPower;
                case 1: return SolarPower.TotalPower;
                case 2: return SolarPower.DailyLoadPower;
                case 3: return SolarPower.TotalLoadPower;
                case 4: return SolarPower.DailyPurchase;
                case 5: return SolarPower.TotalPurchase;
                case 6: return SolarPower.DailySelling;
                case 7: return SolarPower.TotalSelling;
                case 8: return SolarPower.DailyBatteryCharge;
                case 9: return SolarPower.TotalBatteryCharge;
                case 10: return SolarPower.DailyBatteryDischarge;
                case 11: return SolarPower.TotalBatteryDischarge;
                default: return 0;
            }
        }

        public override string GetPointName(int index)
        {
            if (0 > index || index >= PointCount)
                throw new ArgumentOutOfRangeException("index");

            switch (index)
            {
                // These labels must stay in the same index order as GetPointValue: even indexes
                // are today's figures and odd ones are cumulative totals.
                case 0: return "금일 발전량(kWh)";
                case 1: return "누적 발전량(kWh)";
                case 2: return "금일 부하전력 소모량(kWh)";
                case 3: return "누적 부하전력 소모량(kWh)";
                case 4: return "금일 전력 구매량(kWh)";
                case 5: return "누적 전력 구매량(kWh)";
                case 6: return "금일 전력 판매량(kWh)";
                case 7: return "누적 전력 판매량(kWh)";
                case 8: return "금일 배터리 충전량(kWh)";
                case 9: return "누적 배터리 충전량(kWh)";
                case 10: return "금일 배터리 방전량(kWh)";
                case 11: return "누적 배터리 방전량(kWh)";
                default: return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // Reads from register 1668 onward in one request. Quantity 24 gives exactly the twelve
            // two-register values that SetData decodes, so changing it means changing SetData's
            // indexes too.
            Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 1668,
                Quantity = 24,
            });
        }

        protected override void BeforeStartPolling()
        {
            // Because the subscription is made here rather than in the constructor, responses are
            // decoded only once polling begins.
            ModbusDataRead -= SofarG3_ModbusDataRead;
            ModbusDataRead += SofarG3_ModbusDataRead;
        }

        private void SofarG3_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Only the response to the first frame in Sequence, the one added in
            // InitializeSequence, is decoded.
            if (e.ReadFrame == Sequence[0])
            {
                SolarPower.SetData(e.Registers);
            }
        }
    }
}
