/*
 * Polls an OMNI controller over Modbus TCP with a single 62-register holding-register read and
 * exposes ten of the decoded values as numbered points. The handler passes the whole response to
 * MeasureValue.SetData, which decodes all thirty-one 32-bit values. The values not mapped to
 * points stay reachable through the MeasureValue property. Indexes 0 to 9 use the same readings,
 * names and order as GreenFlowTcbTa.
 */
using System;

namespace Renmevik.Drivers.Omni
{
    [Serializable()]
    public class TcbTa : ModbusTcpDriver
    {
        public MeasureValue MeasureValue { get; private set; }

        public TcbTa() : base("OMNI TCB-TA", 10)
        {
            MeasureValue = new MeasureValue();
        }

        ~TcbTa()
        {
            this.ModbusDataRead -= this.TcbTa_ModbusDataRead;
            Dispose();
        }
        /// <summary>
        /// Copies only settings and the driver id; the copy starts with its own zeroed
        /// MeasureValue.
        /// </summary>
        public override object Clone()
        {
            var result = new TcbTa()
            {
                _DriverId = this._DriverId,
                Name = this.Name,
                Enabled = this.Enabled,
                SlaveId = this.SlaveId,
                IpAddress = this.IpAddress,
                PortNumber = this.PortNumber,
                SendTimeout = this.SendTimeout,
                ReceiveTimeout = this.ReceiveTimeout,
                RequestInterval = this.RequestInterval,
            };
            return result;
        }

        /// <summary>
        /// Indexes 0 and 1 come from registers 0 to 3 and indexes 2 to 9 from registers 46 to 61;
        /// the electrical values in between are decoded but not exposed as points.
        /// </summary>
        public override double GetPointValue(int index)
        {
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            switch (index)
            {

                case 0:
                    return MeasureValue.ReceptionEnergy;
                case 1:
                    return MeasureValue.TransmissionEnergy;
                case 2:
                    return MeasureValue.CurrentWater;
                case 3:
                    return MeasureValue.TotalWater;
                case 4:
                    return MeasureValue.CurrentHotWater;
                case 5:
                    return MeasureValue.TotalHotWater;
                case 6:
                    return MeasureValue.CurrentGas;
                case 7:
                    return MeasureValue.TotalGas;
                case 8:
                    return MeasureValue.CurrentHeating;
                case 9:
                    return MeasureValue.TotalHeating;
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// Labels and order match GreenFlowTcbTa.GetPointName; keep index n aligned with
        /// GetPointValue.
        /// </summary>
        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            switch (index)
            {
                case 0:
                    return "전기(수전) 유효전력량(Wh)";
                case 1:
                    return "전기(송전) 유효전력량(Wh)";
                case 2:
                    return "수도 현재값(㎥/h)";
                case 3:
                    return "수도 적산값(㎥)";
                case 4:
                    return "온수 현재값(㎥/h)";
                case 5:
                    return "온수 적산값(㎥)";
                case 6:
                    return "가스 현재값(㎥/h)";
                case 7:
                    return "가스 적산값(㎥)";
                case 8:
                    return "난방 현재값(kW/h)";
                case 9:
                    return "난방 적산값(kWh)";
                default:
                    return "없음";
            }
        }

        /// <summary>
        /// One request covers offsets 0 to 61 of the 40001-based map, all thirty-one two-register
        /// values, so each poll cycle refreshes every reading at once.
        /// </summary>
        protected override void InitializeSequence()
        {
            Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 0,
                Quantity = 62
            });
        }

        protected override void BeforeStartPolling()
        {
            this.ModbusDataRead -= this.TcbTa_ModbusDataRead;
            this.ModbusDataRead += this.TcbTa_ModbusDataRead;
        }

        /// <summary>
        /// Matches the frame that InitializeSequence placed at position 0. SetData reads indexes 0
        /// to 61, so a response with fewer than 62 registers throws inside it.
        /// </summary>
        private void TcbTa_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            if (e.ReadFrame == Sequence[0])
            {
                MeasureValue.SetData(e.Registers);
            }
        }
    }
}
