/*
 * Polls one fuel-cell unit with a single input-register read each cycle and exposes the decoded
 * readings as indexed points. InitializeSequence builds the one read frame, and BeforeStartPolling
 * subscribes the handler. Each completed read of that frame is passed to FuelCellData.SetData,
 * which keeps the latest values. GetPointValue and GetPointName map the same indices 0–7 to a
 * reading and its label, so the two switches must be changed together.
 */
using System;

namespace Renmevik.Drivers.RalreTix
{
    [Serializable]
    public class RalreTixSystem : ModbusTcpDriver
    {
        public FuelCellData FuelCellData { get; private set; }

        /// <summary>
        /// The reading holder is created once here, and its private setter keeps outside code from
        /// replacing it.
        /// </summary>
        public RalreTixSystem() : base("한빛에너지 연료전지", 8)
        {
            FuelCellData = new FuelCellData();
        }

        /// <summary>
        /// Detaches the read handler that BeforeStartPolling added, then disposes.
        /// </summary>
        ~RalreTixSystem()
        {
            ModbusDataRead -= RalreTixSystem_ModbusDataRead;
            Dispose();
        }

        public override object Clone()
        {
            // Copies only the connection and polling settings. The clone gets its own empty
            // FuelCellData and subscribes its handler only when its own polling starts.
            return new RalreTixSystem() {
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

        public override double GetPointValue(int index)
        {
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException("index");

            switch (index)
            {
                case 0:
                    // The status is reported as its enum number, so Running gives 2.0.
                    return (int)FuelCellData.Status;
                case 1:
                    return FuelCellData.TotalPower;
                case 2:
                    return FuelCellData.TotalHeat;
                case 3:
                    return FuelCellData.HotWaterTemperature;
                case 4:
                    return FuelCellData.OperationTime;
                case 5:
                    // True becomes 1.0 and false becomes 0.0.
                    return Convert.ToDouble(FuelCellData.Error);
                case 6:
                    return FuelCellData.CurrentPower;
                case 7:
                    return FuelCellData.CurrentHeat;
                default:
                    return 0.0;
            }
        }

        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException("index");

            switch (index)
            {
                case 0:
                    return "시스템 상태";
                case 1:
                    return "누적 발전량(kWh)";
                case 2:
                    return "누적 온수생성량(kcal)";
                case 3:
                    return "온수 온도(℃)";
                case 4:
                    return "운전시간";
                case 5:
                    return "에러발생 여부";
                case 6:
                    return "순간 발전 전력(kW)";
                case 7:
                    return "순간 온수생성량(kcal/h)";
                default:
                    return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // Reads input registers 0 through 8 in one request. SetData uses only indices 1–8, so
            // register 0 is read but ignored.
            Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0,
                Quantity = 9
            });
        }

        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= RalreTixSystem_ModbusDataRead;
            ModbusDataRead += RalreTixSystem_ModbusDataRead;
        }

        private void RalreTixSystem_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // The comparison is by reference, so only reads of this exact frame update the data.
            if (e.ReadFrame == Sequence[0])
            {
                FuelCellData.SetData(e.Registers);
            }
        }
    }
}
