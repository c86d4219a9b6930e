/*
 * Polls one meter with two input-register reads and exposes three points: total active power,
 * total energy and total reverse energy. The first frame holds voltages, currents, frequency,
 * power factor and the total power and energy values. The second frame holds per-phase power and
 * energy. The reply handler picks the parser by the frame's position in Sequence. Both parsers
 * write different properties of the same ElectricPower object, so between the two replies the
 * totals and the per-phase values may come from different polls.
 */
using System;

namespace Renmevik.Drivers.Vitzro
{
    /// <summary>
    /// The class is serializable together with its ElectricPower reading object.
    /// </summary>
    [Serializable]
    public class Vipam3500 : ModbusTcpDriver
    {
        public ElectricPower ElectricPower { get; private set; }

        /// <summary>
        /// The count 3 matches the three cases in GetPointValue and GetPointName.
        /// </summary>
        public Vipam3500()
            : base("VIPAM3500-FM", 3)
        {
            ElectricPower = new ElectricPower();
        }

        /// <summary>
        /// Detaches the handler attached in BeforeStartPolling, then calls Dispose.
        /// </summary>
        ~Vipam3500()
        {
            ModbusDataRead -= Vipam3500_ModbusDataRead;
            Dispose();
        }

        /// <summary>
        /// Copies connection and timing settings and the id. Readings on the clone start at zero,
        /// and its handler is attached only when BeforeStartPolling runs on it.
        /// </summary>
        public override object Clone()
        {
            Vipam3500 driver = new Vipam3500();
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
        /// All three points come from the first frame's reply. The per-phase values from the second
        /// frame are not exposed as points.
        /// </summary>
        public override double GetPointValue(int index)
        {
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException("index");

            switch (index)
            {
                case 0:
                    return ElectricPower.TotalActivePower;
                case 1:
                    return ElectricPower.TotalEnergy;
                case 2:
                    return ElectricPower.TotalReverseEnergy;
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// The labels must stay in the same index order as GetPointValue.
        /// </summary>
        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException("index");
            switch (index)
            {
                case 0:
                    return "유효전력(W)";
                case 1:
                    return "유효전력량(Wh)";
                case 2:
                    return "역 유효전력량(Wh)";
                default:
                    return "없음";
            }
        }

        /// <summary>
        /// Frame order matters: the handler sends Sequence[0] to SetElectricPower1 and Sequence[1]
        /// to SetElectricPower2.
        /// </summary>
        protected override void InitializeSequence()
        {
            // 60 registers cover offsets 0–59. The reverse-energy pair at 56–59 is the last one
            // read.
            Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0000,
                Quantity = 60
            });

            // The parser's offsets count from the start of this reply, not from the device address
            // 100. The 78 registers cover offsets 0–77, the last being the T-phase reverse-energy
            // pair.
            Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0100,
                Quantity = 78
            });
        }

        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= Vipam3500_ModbusDataRead;
            ModbusDataRead += Vipam3500_ModbusDataRead;
        }

        /// <summary>
        /// Replies from frames other than the two in Sequence fall through both checks and are
        /// ignored.
        /// </summary>
        private void Vipam3500_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            if (e.ReadFrame == Sequence[0])
            {
                SetElectricPower1(e.Registers);
            }
            else if (e.ReadFrame == Sequence[1])
            {
                SetElectricPower2(e.Registers);
            }
        }

        /// <summary>
        /// Reads scattered two-register floats from the first frame, passing the later register
        /// first to RegistersToFloat. Properties receive the converted values with no unit scaling
        /// applied.
        /// </summary>
        private void SetElectricPower1(ushort[] registers)
        {
            //  전기량 Modbus 레지스터 목록
            //  Index       내용                                    단위
            //  0   ~  1    R상 전압                                0.1 V
            //  2   ~  3    S상 전압                                0.1 V
            //  4   ~  5    T상 전압                                0.1 V
            //  10  ~  11   R-S 선간전압                            0.1 V
            //  12  ~  13   S-T 선간전압                            0.1 V
            //  14  ~  15   T-R 선간전압                            0.1 V
            //  16  ~  17   R상 전류                                0.001 A
            //  18  ~  19   S상 전류                                0.001 A
            //  20  ~  21   T상 전류                                0.001 A
            //  28  ~  29   주파수                                  0.1 Hz
            //  32  ~  33   종합 역률                               0.1 %
            //  34  ~  35   종합 유효전력                           0.1 kW
            //  36  ~  37   종합 무효전력                           0.1 kVar
            //  40  ~  41   누적 유효전력량 (적산값)                0.1 kWh
            //  42  ~  43   누적 유효전력량 (소수점 4자리 이하)     0.0001 kWh
            //  44  ~  45   누적 무효전력량 (적산값)                0.1 kVarh
            //  46  ~  47   누적 무효전력량 (소수점 4자리 이하)     0.0001 kVarh
            //  56  ~  57   누적 역방향 유효전력량 (적산값)         0.1 kWh
            //  58  ~  59   누적 역방향 유효전력량 (소수점 4자리 이하) 0.0001 kWh

            // 전압(Phase-R) (V)
            ElectricPower.Voltage.PhaseR = RegistersToFloat(registers[1], registers[0]);

            // 전압(Phase-S) (V)
            ElectricPower.Voltage.PhaseS = RegistersToFloat(registers[3], registers[2]);

            // 전압(Phase-T) (V)
            ElectricPower.Voltage.PhaseT = RegistersToFloat(registers[5], registers[4]);

            // 선간전압(Phase-R) (V)
            ElectricPower.LineVoltage.PhaseR = RegistersToFloat(registers[11], registers[10]);

            // 선간전압(Phase-S) (V)
            ElectricPower.LineVoltage.PhaseS = RegistersToFloat(registers[13], registers[12]);

            // 선간전압(Phase-T) (V)
            ElectricPower.LineVoltage.PhaseT = RegistersToFloat(registers[15], registers[14]);

            // 전류(Phase-R) (A)
            ElectricPower.Current.PhaseR = RegistersToFloat(registers[17], registers[16]);

            // 전류(Phase-S) (A)
            ElectricPower.Current.PhaseS = RegistersToFloat(registers[19], registers[18]);

            // 전류(Phase-T) (A)
            ElectricPower.Current.PhaseT = RegistersToFloat(registers[21], registers[20]);

            // 주파수(Hz)
            ElectricPower.Frequency = RegistersToFloat(registers[29], registers[28]);

            // 종합 역률
            ElectricPower.AveragePowerFactor = RegistersToFloat(registers[33], registers[32]);

            // 유효전력(W)
            ElectricPower.TotalActivePower = RegistersToFloat(registers[35], registers[34]);

            // 무효전력(var)
            ElectricPower.TotalReactivePower = RegistersToFloat(registers[37], registers[36]);

            // 유효전력량(Wh)
            float kWh = RegistersToFloat(registers[41], registers[40]);
            // The second float holds ten-thousandths of the first.
            float lowkWh = RegistersToFloat(registers[43], registers[42]);
            // Worked example: kWh 1200 and lowkWh 340 give 1200 + 340 / 10000 = 1200.034.
            ElectricPower.TotalEnergy = kWh + (lowkWh / 10000f);

            // 무효전력량(VArh)
            kWh = RegistersToFloat(registers[45], registers[44]);
            lowkWh = RegistersToFloat(registers[47], registers[46]);
            // The reactive-energy pair at 44–47 is stored in TotalLostEnergy.
            ElectricPower.TotalLostEnergy = kWh + (lowkWh / 10000f);

            // 역 유효전력량(Wh)
            kWh = RegistersToFloat(registers[57], registers[56]);
            lowkWh = RegistersToFloat(registers[59], registers[58]);
            // Offsets 48–55 are skipped; the reverse total sits at 56–59, at the end of the
            // 60-register frame.
            ElectricPower.TotalReverseEnergy = kWh + (lowkWh / 10000f);
        }

        /// <summary>
        /// Fills per-phase powers and energies from the second frame. Each energy uses four
        /// registers (whole part plus ten-thousandths), so the R, S and T pairs start 4 apart.
        /// Offsets 12–17 and 42–65 are not read.
        /// </summary>
        private void SetElectricPower2(ushort[] registers)
        {
            //  전기량 Modbus 레지스터 목록
            //  Index   내용                                        단위
            //  0   ~  1    R상 유효전력                            0.1 kW
            //  2   ~  3    S상 유효전력                            0.1 kW
            //  4   ~  5    T상 유효전력                            0.1 kW
            //  6   ~  7    R상 무효전력                            0.1 kVar
            //  8   ~  9    S상 무효전력                            0.1 kVar
            //  10  ~  11   T상 무효전력                            0.1 kVar
            //  18  ~  19   R상 유효전력량 (적산값)                 0.1 kWh
            //  20  ~  21   R상 유효전력량 (소수점 4자리 이하)      0.0001 kWh
            //  22  ~  23   S상 유효전력량 (적산값)                 0.1 kWh
            //  24  ~  25   S상 유효전력량 (소수점 4자리 이하)      0.0001 kWh
            //  26  ~  27   T상 유효전력량 (적산값)                 0.1 kWh
            //  28  ~  29   T상 유효전력량 (소수점 4자리 이하)      0.0001 kWh
            //  30  ~  31   R상 무효전력량 (적산값)                 0.1 kVarh
            //  32  ~  33   R상 무효전력량 (소수점 4자리 이하)      0.0001 kVarh
            //  34  ~  35   S상 무효전력량 (적산값)                 0.1 kVarh
            //  36  ~  37   S상 무효전력량 (소수점 4자리 이하)      0.0001 kVarh
            //  38  ~  39   T상 무효전력량 (적산값)                 0.1 kVarh
            //  40  ~  41   T상 무효전력량 (소수점 4자리 이하)      0.0001 kVarh
            //  66  ~  67   R상 역방향 유효전력량 (적산값)          0.1 kWh
            //  68  ~  69   R상 역방향 유효전력량 (소수점 4자리 이하) 0.0001 kWh
            //  70  ~  71   S상 역방향 유효전력량 (적산값)          0.1 kWh
            //  72  ~  73   S상 역방향 유효전력량 (소수점 4자리 이하) 0.0001 kWh
            //  74  ~  75   T상 역방향 유효전력량 (적산값)          0.1 kWh
            //  76  ~  77   T상 역방향 유효전력량 (소수점 4자리 이하) 0.0001 kWh

            // R 상 유효전력(W)
            ElectricPower.ActivePower.PhaseR = RegistersToFloat(registers[1], registers[0]);

            // S 상 유효전력(W)
            ElectricPower.ActivePower.PhaseS = RegistersToFloat(registers[3], registers[2]);
            
            // T 상 유효전력(W)
            ElectricPower.ActivePower.PhaseT = RegistersToFloat(registers[5], registers[4]);

            // R 상 무효전력(VAR)
            ElectricPower.ReactivePower.PhaseR = RegistersToFloat(registers[7], registers[6]);

            // S 상 무효전력(VAR)
            ElectricPower.ReactivePower.PhaseS = RegistersToFloat(registers[9], registers[8]);

            // T 상 무효전력(VAR)
            ElectricPower.ReactivePower.PhaseT = RegistersToFloat(registers[11], registers[10]);

            // R 상 유효전력량(Wh)
            float kWh = RegistersToFloat(registers[19], registers[18]);
            float lowkWh = RegistersToFloat(registers[21], registers[20]);
            // Worked example: kWh 80 and lowkWh 1 give 80 + 1 / 10000 = 80.0001.
            ElectricPower.Energy.PhaseR = kWh + (lowkWh / 10000f);

            // S 상 유효전력량(Wh)
            kWh = RegistersToFloat(registers[23], registers[22]);
            lowkWh = RegistersToFloat(registers[25], registers[24]);
            ElectricPower.Energy.PhaseS = kWh + (lowkWh / 10000f);

            // T 상 유효전력량(Wh)
            kWh = RegistersToFloat(registers[27], registers[26]);
            lowkWh = RegistersToFloat(registers[29], registers[28]);
            ElectricPower.Energy.PhaseT = kWh + (lowkWh / 10000f);

            // R 상 무효전력량(VArh)
            kWh = RegistersToFloat(registers[31], registers[30]);
            lowkWh = RegistersToFloat(registers[33], registers[32]);
            // The per-phase reactive energies go into LostEnergy, matching TotalLostEnergy in the
            // first parser.
            ElectricPower.LostEnergy.PhaseR = kWh + (lowkWh / 10000f);

            // S 상 무효전력량(VArh)
            kWh = RegistersToFloat(registers[35], registers[34]);
            lowkWh = RegistersToFloat(registers[37], registers[36]);
            ElectricPower.LostEnergy.PhaseS = kWh + (lowkWh / 10000f);

            // T 상 무효전력량(VArh)
            kWh = RegistersToFloat(registers[39], registers[38]);
            lowkWh = RegistersToFloat(registers[41], registers[40]);
            ElectricPower.LostEnergy.PhaseT = kWh + (lowkWh / 10000f);

            // R 상 역 유효전력량(Wh)
            kWh = RegistersToFloat(registers[67], registers[66]);
            lowkWh = RegistersToFloat(registers[69], registers[68]);
            // The reverse-energy block starts at offset 66, after the unread gap from 42 to 65.
            ElectricPower.ReverseEnergy.PhaseR = kWh + (lowkWh / 10000f);

            // S 상 역 유효전력량(Wh)
            kWh = RegistersToFloat(registers[71], registers[70]);
            lowkWh = RegistersToFloat(registers[73], registers[72]);
            ElectricPower.ReverseEnergy.PhaseS = kWh + (lowkWh / 10000f);

            // T 상 역 유효전력량(Wh)
            kWh = RegistersToFloat(registers[75], registers[74]);
            lowkWh = RegistersToFloat(registers[77], registers[76]);
            // This last read uses registers 76 and 77, so the second frame's quantity of 78 must
            // not shrink.
            ElectricPower.ReverseEnergy.PhaseT = kWh + (lowkWh / 10000f);
        }
    }
}
