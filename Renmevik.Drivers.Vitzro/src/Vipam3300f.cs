/*
 * Polls one three-phase meter over Modbus TCP in four input-register reads and turns each reply
 * into float readings spread across seven data objects. InitializeSequence fixes the four read
 * frames. BeforeStartPolling hooks the reply handler, which matches each reply to its frame by
 * position in Sequence and hands the registers to one parser. The parsers overwrite properties in
 * place on objects built once in the constructor. GetPointValue and GetPointName expose twelve of
 * those readings as numbered points, and the two methods must keep the same index order.
 */
using System;

namespace Renmevik.Drivers.Vitzro
{
    /// <summary>
    /// Every nested data class is also marked Serializable, so the driver and all the readings it
    /// holds can be serialized as one object graph.
    /// </summary>
    [Serializable]
    public class Vipam3300f : ModbusTcpDriver
    {
        /// <summary>
        /// Shared reading container, filled by SetBasicData from the first frame. Points 0–7 and
        /// 9–11 read from it. The private setter means only this class can replace the instance, so
        /// references that callers hold keep seeing later updates.
        /// </summary>
        public ElectricPower ElectricPower { get; private set; }

        /// <summary>
        /// Holds the readings with no slot in ElectricPower: neutral voltage, the In/3Io/Iz
        /// currents, apparent power and the reactive and apparent energies. Only TotalApparentPower
        /// is exposed as a point (index 8).
        /// </summary>
        public ExtraData Extra { get; private set; }

        /// <summary>
        /// Voltage and current phase angles, filled from offsets 56–73 of the first frame. They are
        /// not exposed through GetPointValue.
        /// </summary>
        public AngleData Angles { get; private set; }

        /// <summary>
        /// Written only when the reply to the second frame (Sequence[1]) arrives.
        /// </summary>
        public HarmonicSet VoltageHarmonics { get; private set; }

        /// <summary>
        /// Written only when the reply to the third frame (Sequence[2]) arrives. It uses the same
        /// register layout as VoltageHarmonics.
        /// </summary>
        public HarmonicSet CurrentHarmonics { get; private set; }

        /// <summary>
        /// Filled from offsets 0–23 of the fourth frame's reply.
        /// </summary>
        public DemandData Demand { get; private set; }

        /// <summary>
        /// Filled from offsets 26–49 of the fourth frame's reply, the same reply that fills Demand.
        /// </summary>
        public MaxMinData MaxMin { get; private set; }

        /// <summary>
        /// The count 12 passed to the base matches the twelve cases (0–11) in GetPointValue and
        /// GetPointName. Adding a point means changing this number and both switches together.
        /// </summary>
        public Vipam3300f()
            : base("VIPAM3300F", 12)
        {
            // All data objects are created once here and never replaced afterwards. They start
            // with every reading at 0 until the first matching reply is parsed.
            ElectricPower = new ElectricPower();

            Extra = new ExtraData();
            Angles = new AngleData();
            VoltageHarmonics = new HarmonicSet();
            CurrentHarmonics = new HarmonicSet();
            Demand = new DemandData();
            MaxMin = new MaxMinData();
        }

        /// <summary>
        /// Detaches the reply handler added in BeforeStartPolling before calling Dispose, so the
        /// handler no longer runs during teardown.
        /// </summary>
        ~Vipam3300f()
        {
            ModbusDataRead -= Vipam3300f_ModbusDataRead;
            Dispose();
        }

        /// <summary>
        /// Produces a new driver with the same connection and timing settings and the same id. Its
        /// data objects are new and hold zeros, and no reply handler is attached until
        /// BeforeStartPolling runs on the clone.
        /// </summary>
        public override object Clone()
        {
            Vipam3300f driver = new Vipam3300f();
            // The id field is copied directly, so the clone reports the same driver identity as
            // the source.
            driver._DriverId = this._DriverId;
            driver.Name = Name;
            driver.Enabled = Enabled;
            driver.SlaveId = SlaveId;
            driver.IpAddress = IpAddress;
            driver.PortNumber = PortNumber;
            driver.SendTimeout = SendTimeout;
            driver.ReceiveTimeout = ReceiveTimeout;
            driver.RequestInterval = RequestInterval;
            return driver;
        }

        /// <summary>
        /// Maps a point index to its current reading. The reading is a float widened to double, so
        /// the value is exactly what the last parsed reply produced.
        /// </summary>
        public override double GetPointValue(int index)
        {
            // Rejects negative indices and any index at or beyond the base's point count before
            // the switch is reached.
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException("index");
            switch (index)
            {
                case 0:
                    return ElectricPower.Voltage.PhaseR;
                case 1:
                    return ElectricPower.Voltage.PhaseS;
                case 2:
                    return ElectricPower.Voltage.PhaseT;
                case 3:
                    return ElectricPower.Current.PhaseR;
                case 4:
                    return ElectricPower.Current.PhaseS;
                case 5:
                    return ElectricPower.Current.PhaseT;
                case 6:
                    return ElectricPower.TotalActivePower;
                case 7:
                    return ElectricPower.TotalReactivePower;
                case 8:
                    // Apparent power has no property in ElectricPower, so this point is read from
                    // Extra.
                    return Extra.TotalApparentPower;
                case 9:
                    // Points 9 and 10 return the energy totals that SetBasicData assembles from an
                    // integer part and a fractional part.
                    return ElectricPower.TotalEnergy;
                case 10:
                    return ElectricPower.TotalReverseEnergy;
                case 11:
                    return ElectricPower.Frequency;
                // Reached only for an index that passes the range check but has no case.
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// Returns the display label for an index. The order must match GetPointValue case for
        /// case, or the monitoring side will show a value under the wrong name.
        /// </summary>
        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException("index");
            switch (index)
            {
                case 0:
                    return "전압 R(V)";
                case 1:
                    return "전압 S(V)";
                case 2:
                    return "전압 T(V)";
                case 3:
                    return "전류 R(A)";
                case 4:
                    return "전류 S(A)";
                case 5:
                    return "전류 T(A)";
                case 6:
                    return "유효전력(W)";
                case 7:
                    return "무효전력(Var)";
                case 8:
                    return "피상전력(VA)";
                case 9:
                    return "유효전력량(Wh)";
                case 10:
                    return "역 유효전력량(Wh)";
                case 11:
                    return "주파수(Hz)";
                default:
                    return "없음";
            }
        }

        /// <summary>
        /// The order of Add calls fixes each frame's position in Sequence, and the reply handler
        /// selects a parser by that position. Reordering these lines without updating the handler
        /// sends replies to the wrong parser.
        /// </summary>
        protected override void InitializeSequence()
        {
            // 74 registers cover offsets 0–73. SetBasicData reads up to offset 73 through its last
            // call, ToFloat(registers, 72).
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.InputRegister, StartAddress = 0000, Quantity = 74 });
            // 48 registers cover the 24 two-register values (offsets 0–47) that
            // SetVoltageHarmonics reads.
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.InputRegister, StartAddress = 1280, Quantity = 48 });
            // Also 48 registers, because SetCurrentHarmonics uses the same offsets 0–47 as the
            // voltage parser.
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.InputRegister, StartAddress = 2560, Quantity = 48 });
            // 50 registers cover offsets 0–49. SetDemandAndMaxMin's last call, ToFloat(registers,
            // 48), reads registers 48 and 49.
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.InputRegister, StartAddress = 2816, Quantity = 50 });
        }

        /// <summary>
        /// Removing first keeps a single subscription when polling starts again.
        /// </summary>
        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= Vipam3300f_ModbusDataRead;
            ModbusDataRead += Vipam3300f_ModbusDataRead;
        }

        /// <summary>
        /// Runs once per completed read. The frame that produced the reply decides which parser
        /// gets the registers. A reply whose frame matches none of the four entries is ignored.
        /// </summary>
        private void Vipam3300f_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Compares the reply's frame against the frame objects stored in Sequence, so the
            // instances added in InitializeSequence must be the ones the base sends.
            if (e.ReadFrame == Sequence[0])
            {
                SetBasicData(e.Registers);
            }
            else if (e.ReadFrame == Sequence[1])
            {
                SetVoltageHarmonics(e.Registers);
            }
            else if (e.ReadFrame == Sequence[2])
            {
                SetCurrentHarmonics(e.Registers);
            }
            else if (e.ReadFrame == Sequence[3])
            {
                SetDemandAndMaxMin(e.Registers);
            }
        }

        /// <summary>
        /// Parses the first frame. Readings are laid out back to back as two-register floats: phase
        /// voltages at 0, line voltages at 6, neutral voltage at 12, currents at 14–25, powers at
        /// 26–31, five split energies at 32–51, then frequency, power factor and nine angles.
        /// </summary>
        private void SetBasicData(ushort[] registers)
        {
            // Each float spans two consecutive registers, so offsets advance by 2. R, S and T land
            // at 0, 2 and 4.
            ElectricPower.Voltage.PhaseR = ToFloat(registers, 0);
            ElectricPower.Voltage.PhaseS = ToFloat(registers, 2);
            ElectricPower.Voltage.PhaseT = ToFloat(registers, 4);

            ElectricPower.LineVoltage.PhaseR = ToFloat(registers, 6);
            ElectricPower.LineVoltage.PhaseS = ToFloat(registers, 8);
            ElectricPower.LineVoltage.PhaseT = ToFloat(registers, 10);

            // The neutral voltage sits between the line voltages and the phase currents in the
            // layout. That is why the currents start at offset 14, not 12.
            Extra.VoltagePhaseN = ToFloat(registers, 12);

            ElectricPower.Current.PhaseR = ToFloat(registers, 14);
            ElectricPower.Current.PhaseS = ToFloat(registers, 16);
            ElectricPower.Current.PhaseT = ToFloat(registers, 18);

            Extra.CurrentIn = ToFloat(registers, 20);
            Extra.Current3Io = ToFloat(registers, 22);
            Extra.CurrentIz = ToFloat(registers, 24);

            ElectricPower.TotalActivePower = ToFloat(registers, 26);
            ElectricPower.TotalReactivePower = ToFloat(registers, 28);
            Extra.TotalApparentPower = ToFloat(registers, 30);

            // Each energy total arrives as two floats: a whole part and a second value counted in
            // ten-thousandths.
            float integer = ToFloat(registers, 32);
            float decimals = ToFloat(registers, 34);
            // Worked example: integer 1234 and decimals 5678 give 1234 + 5678 / 10000 = 1234.5678.
            // The division is done in float because decimals is a float.
            ElectricPower.TotalEnergy = (double)integer + (decimals / 10000);

            integer = ToFloat(registers, 36);
            decimals = ToFloat(registers, 38);
            ElectricPower.TotalReverseEnergy = (double)integer + (decimals / 10000);

            // The same whole-plus-fraction rule applies here. Each energy uses four registers, so
            // the reactive pair starts at 40, four after the reverse pair at 36.
            integer = ToFloat(registers, 40);
            decimals = ToFloat(registers, 42);
            Extra.TotalReactiveEnergy = integer + (decimals / 10000);

            integer = ToFloat(registers, 44);
            decimals = ToFloat(registers, 46);
            Extra.TotalReverseReactiveEnergy = integer + (decimals / 10000);

            integer = ToFloat(registers, 48);
            decimals = ToFloat(registers, 50);
            Extra.TotalApparentEnergy = integer + (decimals / 10000);

            // Frequency and power factor follow the last energy pair, which ends at offset 51.
            ElectricPower.Frequency = ToFloat(registers, 52);
            ElectricPower.AveragePowerFactor = ToFloat(registers, 54);

            // The angles fill offsets 56–73 and close out the 74-register frame. CurrentAngleIzct
            // at 72 reads registers 72 and 73.
            Angles.VoltageAngleVR = ToFloat(registers, 56);
            Angles.VoltageAngleVS = ToFloat(registers, 58);
            Angles.VoltageAngleVT = ToFloat(registers, 60);
            Angles.VoltageAngleVN = ToFloat(registers, 62);

            Angles.CurrentAngleIR = ToFloat(registers, 64);
            Angles.CurrentAngleIS = ToFloat(registers, 66);
            Angles.CurrentAngleIT = ToFloat(registers, 68);
            Angles.CurrentAngleIN = ToFloat(registers, 70);
            Angles.CurrentAngleIzct = ToFloat(registers, 72);
        }

        /// <summary>
        /// Layout: three THD values at offsets 0–5, then odd orders 3 through 15 with R, S and T
        /// for each. Each order takes 6 registers, so order n starts at 6 + 6 * (n - 3) / 2. For
        /// example, the 9th order starts at 6 + 6 * 3 = 24.
        /// </summary>
        private void SetVoltageHarmonics(ushort[] registers)
        {
            VoltageHarmonics.THDPhaseR = ToFloat(registers, 0);
            VoltageHarmonics.THDPhaseS = ToFloat(registers, 2);
            VoltageHarmonics.THDPhaseT = ToFloat(registers, 4);

            VoltageHarmonics.PhaseR3rd = ToFloat(registers, 6);
            VoltageHarmonics.PhaseS3rd = ToFloat(registers, 8);
            VoltageHarmonics.PhaseT3rd = ToFloat(registers, 10);

            VoltageHarmonics.PhaseR5th = ToFloat(registers, 12);
            VoltageHarmonics.PhaseS5th = ToFloat(registers, 14);
            VoltageHarmonics.PhaseT5th = ToFloat(registers, 16);

            VoltageHarmonics.PhaseR7th = ToFloat(registers, 18);
            VoltageHarmonics.PhaseS7th = ToFloat(registers, 20);
            VoltageHarmonics.PhaseT7th = ToFloat(registers, 22);

            VoltageHarmonics.PhaseR9th = ToFloat(registers, 24);
            VoltageHarmonics.PhaseS9th = ToFloat(registers, 26);
            VoltageHarmonics.PhaseT9th = ToFloat(registers, 28);

            VoltageHarmonics.PhaseR11th = ToFloat(registers, 30);
            VoltageHarmonics.PhaseS11th = ToFloat(registers, 32);
            VoltageHarmonics.PhaseT11th = ToFloat(registers, 34);

            VoltageHarmonics.PhaseR13th = ToFloat(registers, 36);
            VoltageHarmonics.PhaseS13th = ToFloat(registers, 38);
            VoltageHarmonics.PhaseT13th = ToFloat(registers, 40);

            VoltageHarmonics.PhaseR15th = ToFloat(registers, 42);
            VoltageHarmonics.PhaseS15th = ToFloat(registers, 44);
            VoltageHarmonics.PhaseT15th = ToFloat(registers, 46);
        }

        /// <summary>
        /// Uses the same offsets as SetVoltageHarmonics on the third frame's reply. A layout change
        /// made to one of the two parsers normally needs the same change in the other.
        /// </summary>
        private void SetCurrentHarmonics(ushort[] registers)
        {
            CurrentHarmonics.THDPhaseR = ToFloat(registers, 0);
            CurrentHarmonics.THDPhaseS = ToFloat(registers, 2);
            CurrentHarmonics.THDPhaseT = ToFloat(registers, 4);

            CurrentHarmonics.PhaseR3rd = ToFloat(registers, 6);
            CurrentHarmonics.PhaseS3rd = ToFloat(registers, 8);
            CurrentHarmonics.PhaseT3rd = ToFloat(registers, 10);

            CurrentHarmonics.PhaseR5th = ToFloat(registers, 12);
            CurrentHarmonics.PhaseS5th = ToFloat(registers, 14);
            CurrentHarmonics.PhaseT5th = ToFloat(registers, 16);

            CurrentHarmonics.PhaseR7th = ToFloat(registers, 18);
            CurrentHarmonics.PhaseS7th = ToFloat(registers, 20);
            CurrentHarmonics.PhaseT7th = ToFloat(registers, 22);

            CurrentHarmonics.PhaseR9th = ToFloat(registers, 24);
            CurrentHarmonics.PhaseS9th = ToFloat(registers, 26);
            CurrentHarmonics.PhaseT9th = ToFloat(registers, 28);

            CurrentHarmonics.PhaseR11th = ToFloat(registers, 30);
            CurrentHarmonics.PhaseS11th = ToFloat(registers, 32);
            CurrentHarmonics.PhaseT11th = ToFloat(registers, 34);

            CurrentHarmonics.PhaseR13th = ToFloat(registers, 36);
            CurrentHarmonics.PhaseS13th = ToFloat(registers, 38);
            CurrentHarmonics.PhaseT13th = ToFloat(registers, 40);

            CurrentHarmonics.PhaseR15th = ToFloat(registers, 42);
            CurrentHarmonics.PhaseS15th = ToFloat(registers, 44);
            CurrentHarmonics.PhaseT15th = ToFloat(registers, 46);
        }

        /// <summary>
        /// Splits the fourth frame in two. Demand values fill offsets 0–23 in twelve two-register
        /// steps, and max/min values fill offsets 26–49. Offsets 24 and 25 are not assigned to any
        /// property.
        /// </summary>
        private void SetDemandAndMaxMin(ushort[] registers)
        {
            Demand.KFactorPhaseR = ToFloat(registers, 0);
            Demand.KFactorPhaseS = ToFloat(registers, 2);
            Demand.KFactorPhaseT = ToFloat(registers, 4);
            Demand.DemandCurrentPhaseR = ToFloat(registers, 6);
            Demand.DemandCurrentPhaseS = ToFloat(registers, 8);
            Demand.DemandCurrentPhaseT = ToFloat(registers, 10);
            Demand.DemandActivePower = ToFloat(registers, 12);
            Demand.DemandReactivePower = ToFloat(registers, 14);
            Demand.DemandApparentPower = ToFloat(registers, 16);
            Demand.LoadRateCurrentR = ToFloat(registers, 18);
            Demand.LoadRateCurrentS = ToFloat(registers, 20);
            Demand.LoadRateCurrentT = ToFloat(registers, 22);

            // The max/min block starts at 26, not 24, and runs in max-then-min pairs up to the
            // frequency pair at 46–49.
            MaxMin.MaxPhaseVoltage = ToFloat(registers, 26);
            MaxMin.MinPhaseVoltage = ToFloat(registers, 28);
            MaxMin.MaxLineVoltage = ToFloat(registers, 30);
            MaxMin.MinLineVoltage = ToFloat(registers, 32);
            MaxMin.MaxCurrent = ToFloat(registers, 34);
            MaxMin.MinCurrent = ToFloat(registers, 36);
            MaxMin.MaxActivePower = ToFloat(registers, 38);
            MaxMin.MinActivePower = ToFloat(registers, 40);
            MaxMin.MaxReactivePower = ToFloat(registers, 42);
            MaxMin.MinReactivePower = ToFloat(registers, 44);
            MaxMin.MaxFrequency = ToFloat(registers, 46);
            MaxMin.MinFrequency = ToFloat(registers, 48);
        }

        /// <summary>
        /// Reads the float that starts at startIndex. It passes the later register first and the
        /// earlier one second to RegistersToFloat. The caller must keep startIndex + 1 inside the
        /// reply, or the array access throws IndexOutOfRangeException.
        /// </summary>
        private float ToFloat(ushort[] registers, int startIndex)
        {
            // Example: ToFloat(registers, 14) calls RegistersToFloat(registers[15],
            // registers[14]).
            return RegistersToFloat(registers[startIndex + 1], registers[startIndex]);
        }

        /// <summary>
        /// 고조파 데이터 집합을 나타냅니다.
        /// </summary>
        [Serializable]
        public class HarmonicSet
        {
            /// <summary>
            /// THD를 가져오거나 설정합니다.
            /// </summary>
            public float THDPhaseR { get; set; }

            /// <summary>
            /// THD를 가져오거나 설정합니다.
            /// </summary>
            public float THDPhaseS { get; set; }

            /// <summary>
            /// THD를 가져오거나 설정합니다.
            /// </summary>
            public float THDPhaseT { get; set; }

            /// <summary>
            /// PhaseR 2차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseR2nd { get; set; }

            /// <summary>
            /// PhaseS 2차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseS2nd { get; set; }

            /// <summary>
            /// PhaseT 2차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseT2nd { get; set; }

            /// <summary>
            /// PhaseR 3차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseR3rd { get; set; }

            /// <summary>
            /// PhaseS 3차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseS3rd { get; set; }

            /// <summary>
            /// PhaseT 3차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseT3rd { get; set; }

            /// <summary>
            /// PhaseR 4차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseR4th { get; set; }

            /// <summary>
            /// PhaseS 4차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseS4th { get; set; }

            /// <summary>
            /// PhaseT 4차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseT4th { get; set; }

            /// <summary>
            /// PhaseR 5차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseR5th { get; set; }

            /// <summary>
            /// PhaseS 5차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseS5th { get; set; }

            /// <summary>
            /// PhaseT 5차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseT5th { get; set; }

            /// <summary>
            /// PhaseR 6차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseR6th { get; set; }

            /// <summary>
            /// PhaseS 6차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseS6th { get; set; }

            /// <summary>
            /// PhaseT 6차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseT6th { get; set; }

            /// <summary>
            /// PhaseR 7차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseR7th { get; set; }

            /// <summary>
            /// PhaseS 7차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseS7th { get; set; }

            /// <summary>
            /// PhaseT 7차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseT7th { get; set; }

            /// <summary>
            /// PhaseR 8차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseR8th { get; set; }

            /// <summary>
            /// PhaseS 8차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseS8th { get; set; }

            /// <summary>
            /// PhaseT 8차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseT8th { get; set; }

            /// <summary>
            /// PhaseR 9차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseR9th { get; set; }

            /// <summary>
            /// PhaseS 9차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseS9th { get; set; }

            /// <summary>
            /// PhaseT 9차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseT9th { get; set; }

            /// <summary>
            /// PhaseR 10차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseR10th { get; set; }

            /// <summary>
            /// PhaseS 10차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseS10th { get; set; }

            /// <summary>
            /// PhaseT 10차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseT10th { get; set; }

            /// <summary>
            /// PhaseR 11차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseR11th { get; set; }

            /// <summary>
            /// PhaseS 11차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseS11th { get; set; }

            /// <summary>
            /// PhaseT 11차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseT11th { get; set; }

            /// <summary>
            /// PhaseR 12차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseR12th { get; set; }

            /// <summary>
            /// PhaseS 12차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseS12th { get; set; }

            /// <summary>
            /// PhaseT 12차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseT12th { get; set; }

            /// <summary>
            /// PhaseR 13차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseR13th { get; set; }

            /// <summary>
            /// PhaseS 13차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseS13th { get; set; }

            /// <summary>
            /// PhaseT 13차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseT13th { get; set; }

            /// <summary>
            /// PhaseR 14차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseR14th { get; set; }

            /// <summary>
            /// PhaseS 14차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseS14th { get; set; }

            /// <summary>
            /// PhaseT 14차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseT14th { get; set; }

            /// <summary>
            /// PhaseR 15차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseR15th { get; set; }

            /// <summary>
            /// PhaseS 15차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseS15th { get; set; }

            /// <summary>
            /// PhaseT 15차를 가져오거나 설정합니다.
            /// </summary>
            public float PhaseT15th { get; set; }
        }

        /// <summary>
        /// 검침 데이터 집합을 나타냅니다.
        /// </summary>
        [Serializable]
        public class DemandData
        {
            /// <summary>
            /// PhaseR k-Factor를 가져오거나 설정합니다.
            /// </summary>
            public float KFactorPhaseR { get; set; }

            /// <summary>
            /// PhaseS k-Factor를 가져오거나 설정합니다.
            /// </summary>
            public float KFactorPhaseS { get; set; }

            /// <summary>
            /// PhaseT k-Factor를 가져오거나 설정합니다.
            /// </summary>
            public float KFactorPhaseT { get; set; }

            /// <summary>
            /// PhaseR 수배전류(A)를 가져오거나 설정합니다.
            /// </summary>
            public float DemandCurrentPhaseR { get; set; }

            /// <summary>
            /// PhaseS 수배전류(A)를 가져오거나 설정합니다.
            /// </summary>
            public float DemandCurrentPhaseS { get; set; }

            /// <summary>
            /// PhaseT 수배전류(A)를 가져오거나 설정합니다.
            /// </summary>
            public float DemandCurrentPhaseT { get; set; }

            /// <summary>
            /// 수배전 유효전력을 가져오거나 설정합니다.
            /// </summary>
            public float DemandActivePower { get; set; }

            /// <summary>
            /// 수배전 무효전력을 가져오거나 설정합니다.
            /// </summary>
            public float DemandReactivePower { get; set; }

            /// <summary>
            /// 수배전 피상전력을 가져오거나 설정합니다.
            /// </summary>
            public float DemandApparentPower { get; set; }

            /// <summary>
            /// PhaseR 순시부하율(%)를 가져오거나 설정합니다.
            /// </summary>
            public float LoadRateCurrentR { get; set; }

            /// <summary>
            /// PhaseS 순시부하율(%)를 가져오거나 설정합니다.
            /// </summary>
            public float LoadRateCurrentS { get; set; }

            /// <summary>
            /// PhaseT 순시부하율(%)를 가져오거나 설정합니다.
            /// </summary>
            public float LoadRateCurrentT { get; set; }
        }

        /// <summary>
        /// 최대/최소 데이터 집합을 나타냅니다.
        /// </summary>
        [Serializable]
        public class MaxMinData
        {
            /// <summary>
            /// 상전압 최대(V)를 가져오거나 설정합니다.
            /// </summary>
            public float MaxPhaseVoltage { get; set; }

            /// <summary>
            /// 상전압 최소(V)를 가져오거나 설정합니다.
            /// </summary>
            public float MinPhaseVoltage { get; set; }

            /// <summary>
            /// 선간전압 최대(V)를 가져오거나 설정합니다.
            /// </summary>
            public float MaxLineVoltage { get; set; }

            /// <summary>
            /// 선간전압 최소(V)를 가져오거나 설정합니다.
            /// </summary>
            public float MinLineVoltage { get; set; }

            /// <summary>
            /// 전류 최대(A)를 가져오거나 설정합니다.
            /// </summary>
            public float MaxCurrent { get; set; }

            /// <summary>
            /// 전류 최소(A)를 가져오거나 설정합니다.
            /// </summary>
            public float MinCurrent { get; set; }

            /// <summary>
            /// 유효전력(W) 최대를 가져오거나 설정합니다.
            /// </summary>
            public float MaxActivePower { get; set; }

            /// <summary>
            /// 유효전력(W) 최소를 가져오거나 설정합니다.
            /// </summary>
            public float MinActivePower { get; set; }

            /// <summary>
            /// 무효전력(Var) 최대를 가져오거나 설정합니다.
            /// </summary>
            public float MaxReactivePower { get; set; }

            /// <summary>
            /// 무효전력(Var) 최소를 가져오거나 설정합니다.
            /// </summary>
            public float MinReactivePower { get; set; }

            /// <summary>
            /// 주파수(Hz) 최대를 가져오거나 설정합니다.
            /// </summary>
            public float MaxFrequency { get; set; }

            /// <summary>
            /// 주파수(Hz) 최소를 가져오거나 설정합니다.
            /// </summary>
            public float MinFrequency { get; set; }
        }

        /// <summary>
        /// 전압/전류 위상각 데이터 집합을 나타냅니다.
        /// </summary>
        [Serializable]
        public class AngleData
        {
            /// <summary>
            /// PhaseR 전압각(°)을 가져오거나 설정합니다.
            /// </summary>
            public float VoltageAngleVR { get; set; }

            /// <summary>
            /// PhaseS 전압각(°)을 가져오거나 설정합니다.
            /// </summary>
            public float VoltageAngleVS { get; set; }

            /// <summary>
            /// PhaseT 전압각(°)을 가져오거나 설정합니다.
            /// </summary>
            public float VoltageAngleVT { get; set; }

            /// <summary>
            /// PhaseN 전압각(°)을 가져오거나 설정합니다.
            /// </summary>
            public float VoltageAngleVN { get; set; }

            /// <summary>
            /// PhaseR 전류각(°)을 가져오거나 설정합니다.
            /// </summary>
            public float CurrentAngleIR { get; set; }

            /// <summary>
            /// PhaseS 전류각(°)을 가져오거나 설정합니다.
            /// </summary>
            public float CurrentAngleIS { get; set; }

            /// <summary>
            /// PhaseT 전류각(°)을 가져오거나 설정합니다.
            /// </summary>
            public float CurrentAngleIT { get; set; }

            /// <summary>
            /// PhaseN 전류각(°)을 가져오거나 설정합니다.
            /// </summary>
            public float CurrentAngleIN { get; set; }

            /// <summary>
            /// Io(3Io) 전류각(°)을 가져오거나 설정합니다.
            /// </summary>
            public float CurrentAngleIzct { get; set; }
        }

        /// <summary>
        /// 부가적인 데이터를 나타냅니다.
        /// </summary>
        [Serializable]
        public class ExtraData
        {
            /// <summary>
            /// PhaseN 전압(V)를 가져오거나 설정합니다.
            /// </summary>
            public float VoltagePhaseN { get; set; }

            /// <summary>
            /// In 전류(A)를 가져오거나 설정합니다.
            /// </summary>
            public float CurrentIn { get; set; }

            /// <summary>
            /// 3Io(Io) 전류(A)를 가져오거나 설정합니다.
            /// </summary>
            public float Current3Io { get; set; }

            /// <summary>
            /// 3Io(Iz) 전류(A)를 가져오거나 설정합니다.
            /// </summary>
            public float CurrentIz { get; set; }

            /// <summary>
            /// 총 피상 전력(VA)를 가져오거나 설정합니다.
            /// </summary>
            public float TotalApparentPower { get; set; }

            /// <summary>
            /// 총 무효 전력량(Varh)를 가져오거나 설정합니다.
            /// </summary>
            public float TotalReactiveEnergy { get; set; }

            /// <summary>
            /// 총 역 무효 전력량(Varh)를 가져오거나 설정합니다.
            /// </summary>
            public float TotalReverseReactiveEnergy { get; set; }

            /// <summary>
            /// 총 피상 전력량(Vah)를 가져오거나 설정합니다.
            /// </summary>
            public float TotalApparentEnergy { get; set; }
        }
    }
}
