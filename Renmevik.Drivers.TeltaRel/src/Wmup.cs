/*
 * Polls the inverter with one Modbus request for 26 input registers and feeds each answer into a
 * SolarPower instance. InitializeSequence defines the request and BeforeStartPolling subscribes
 * the read handler. The handler passes the registers to SolarPower.SetData only when the answer
 * belongs to that request. GetPointValue and GetPointName map the same indexes 0 to 17 onto a
 * reading and its label.
 */
using System;

namespace Renmevik.Drivers.TeltaRel
{
    [Serializable]
    public class Wmup : ModbusTcpDriver
    {
        public SolarPower SolarPower { get; private set; }

        /// <summary>
        /// The 18 passed to the base matches the point indexes 0 to 17 that both switches below
        /// use.
        /// </summary>
        public Wmup() : base("WMU-P", 18)
        {
            SolarPower = new SolarPower();
        }

        /// <summary>
        /// Removing the handler does nothing if BeforeStartPolling never ran, because removing an
        /// absent delegate from an event has no effect.
        /// </summary>
        ~Wmup()
        {
            ModbusDataRead -= Wmup_ModbusDataRead;
            Dispose();
        }

        /// <summary>
        /// Copies configuration only: the copy gets a fresh SolarPower with every reading at zero.
        /// Its read handler is added only when its own BeforeStartPolling runs.
        /// </summary>
        public override object Clone()
        {
            return new Wmup()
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

        public override double GetPointValue(int index)
        {
            // Point indexes follow the order of the SetData assignments, not register positions.
            // For example, point 10 is OutputPower, read from register 11, and point 14 comes from
            // register 22.
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException(nameof(index));

            switch (index)
            {
                case 0: return SolarPower.CellVoltage;
                case 1: return SolarPower.CellCurrent;
                case 2: return SolarPower.CellPower;
                case 3: return SolarPower.LineVoltageRS;
                case 4: return SolarPower.CurrentR;
                case 5: return SolarPower.LineVoltageST;
                case 6: return SolarPower.CurrentS;
                case 7: return SolarPower.LineVoltageTR;
                case 8: return SolarPower.CurrentT;
                case 9: return SolarPower.Frequency;
                case 10: return SolarPower.OutputPower;
                case 11: return SolarPower.DailyPower;
                case 12: return SolarPower.MonthlyPower;
                case 13: return SolarPower.TotalPower;
                case 14: return SolarPower.InclinedRadiation;
                case 15: return SolarPower.HorizontalRadiation;
                case 16: return SolarPower.ModuleTemperature;
                case 17: return SolarPower.OutdoorTemperature;

                default:
                    return 0d;
            }
        }

        /// <summary>
        /// Each label is the reading's name with its unit in parentheses, and labels use the same
        /// indexes as GetPointValue.
        /// </summary>
        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException(nameof(index));

            switch (index)
            {
                case 0: return "태양전지 전압(V)";
                case 1: return "태양전지 전류(A)";
                case 2: return "태양전지 전력(kW)";
                case 3: return "RS 선간전압(V)";
                case 4: return "R상 전류(A)";
                case 5: return "ST 선간전압(V)";
                case 6: return "S상 전류(A)";
                case 7: return "TR 선간전압(V)";
                case 8: return "T상 전류(A)";
                case 9: return "주파수(Hz)";
                case 10: return "출력 전력(kW)";
                case 11: return "금일 발전량(kWh)";
                case 12: return "금월 발전량(kWh)";
                case 13: return "누적 발전량(kWh)";
                case 14: return "경사면 일사량(W/㎡)";
                case 15: return "수평면 일사량(W/㎡)";
                case 16: return "모듈온도(℃)";
                case 17: return "외기온도(℃)";
                default:
                    return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // The quantity of 26 must reach index 25, the highest index SetData reads.
            Sequence.Add(new ModbusReadFrame() { ReadType = ModbusReadType.InputRegister, StartAddress = 0, Quantity = 26 });
        }

        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= Wmup_ModbusDataRead;
            ModbusDataRead += Wmup_ModbusDataRead;
        }

        private void Wmup_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Compares the frame by reference against the single frame in Sequence, so answers to
            // any other frame are ignored.
            if (e.ReadFrame == Sequence[0])
            {
                SolarPower.SetData(e.Registers);
            }
        }
    }
}
