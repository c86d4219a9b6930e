/*
 * Polls one meter with a single 110-register input read and exposes three points: total active
 * power, total energy and total reverse energy. BeforeStartPolling attaches the reply handler. The
 * handler checks that the reply belongs to the only frame in Sequence, then passes it to
 * SetElectricPower. That method fills voltages, currents, power factors, powers and energies on
 * one ElectricPower object, which GetPointValue reads.
 */
using System;

namespace Renmevik.Drivers.Vitzro
{
    /// <summary>
    /// The class is serializable together with the ElectricPower reading object it holds.
    /// </summary>
    [Serializable]
    public class Vipam3300c : ModbusTcpDriver
    {
        public ElectricPower ElectricPower { get; private set; }

        /// <summary>
        /// The count 3 matches the three cases in GetPointValue and GetPointName.
        /// </summary>
        public Vipam3300c()
            : base("VIPAM3300C", 3)
        {
            ElectricPower = new ElectricPower();
        }

        /// <summary>
        /// Removes the handler added in BeforeStartPolling before calling Dispose.
        /// </summary>
        ~Vipam3300c()
        {
            ModbusDataRead -= Vipam3300c_ModbusDataRead;
            Dispose();
        }

        /// <summary>
        /// Copies only configuration and the driver id. The clone's ElectricPower is new and starts
        /// at zero.
        /// </summary>
        public override object Clone()
        {
            Vipam3300c driver = new Vipam3300c();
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
        /// Only three of the readings parsed by SetElectricPower are exposed as points. The rest
        /// stay reachable through the ElectricPower property.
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
        /// A single frame of 110 registers covers offsets 0–109. The last read in SetElectricPower
        /// uses registers 108 and 109.
        /// </summary>
        protected override void InitializeSequence()
        {
            Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0000,
                Quantity = 110
            });
        }

        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= Vipam3300c_ModbusDataRead;
            ModbusDataRead += Vipam3300c_ModbusDataRead;
        }

        /// <summary>
        /// A reply is parsed only when its frame is Sequence[0], the one frame added in
        /// InitializeSequence.
        /// </summary>
        private void Vipam3300c_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            if (e.ReadFrame == Sequence[0])
            {
                SetElectricPower(e.Registers);
            }
        }

        /// <summary>
        /// Each value is read as a float from two registers, with the later register passed first.
        /// The values are not contiguous: phase voltages sit 4 registers apart (0, 4, 8), and the
        /// gaps between groups are never read. No scaling factor is applied here; each property
        /// gets RegistersToFloat's result as is.
        /// </summary>
        private void SetElectricPower(ushort[] registers)
        {
            //  전기량 Modbus 레지스터 목록
            //  Index               내용                            단위
            //  0   ~    1          R상 전압                        0.1 V
            //  4   ~    5          S상 전압                        0.1 V
            //  8   ~    9          T상 전압                        0.1 V
            //  20  ~    21         R-S 선간전압                    0.1 V
            //  24  ~    25         S-T 선간전압                    0.1 V
            //  28  ~    29         T-R 선간전압                    0.1 V
            //  32  ~    33         R상 전류(A)                     0.001 A
            //  36  ~    37         S상 전류(A)                     0.001 A
            //  40  ~    41         T상 전류(A)                     0.001 A
            //  56  ~    57         주파수(Hz)                      0.1 Hz
            //  58  ~    59         복합 Power Factor               0.1 %
            //  60  ~    61         R상의 Power Factor              0.1 %
            //  62  ~    63         S상의 Power Factor              0.1 %
            //  64  ~    65         T상의 Power Factor              0.1 %
            //  66  ~    67         유효전력(Kw)                    0.1 Kw (% 출력 시 0.1 %)
            //  68  ~    69         무효전력(kVar)                  0.1 kVar (% 출력 시 0.1 %)
            //  72  ~    73         유효전력(R상)                   0.1 Kw (% 출력 시 0.1 %)
            //  74  ~    75         유효전력(S상)                   0.1 Kw (% 출력 시 0.1 %)
            //  76  ~    77         유효전력(T상)                   0.1 Kw (% 출력 시 0.1 %)
            //  78  ~    79         무효전력(R상)                   0.1 kVar (% 출력 시 0.1 %)
            //  80  ~    81         무효전력(S상)                   0.1 kVar (% 출력 시 0.1 %)
            //  82  ~    83         무효전력(T상)                   0.1 kVar (% 출력 시 0.1 %)
            //  90  ~    91         유효전력량(Kwh)                 단일 제어시 0.1 Kwh, 비례 제어시 0.1 %
            //  92  ~    93         유효전력량(소숫점 아래 4자리)    0.0001 Kwh
            //  94  ~    95         무효전력량(Kvarh)               0.1 Kvarh
            //  96  ~    97         무효전력량(소숫점 아래 4자리)    0.0001 Kvarh
            //  106 ~    107        역 유효전력량(Kwh)
            //  108 ~    109        역 유효전력량(소숫점 아래 4자리) 0.0001 Kwh

            // 전압 R(V)
            ElectricPower.Voltage.PhaseR = RegistersToFloat(registers[1], registers[0]);

            // 전압 S(V)
            ElectricPower.Voltage.PhaseS = RegistersToFloat(registers[5], registers[4]);

            // 전압 T(V)
            ElectricPower.Voltage.PhaseT = RegistersToFloat(registers[9], registers[8]);

            // R-S 선간전압
            ElectricPower.LineVoltage.PhaseR = RegistersToFloat(registers[21], registers[20]);

            // S-T 선간전압
            ElectricPower.LineVoltage.PhaseS = RegistersToFloat(registers[25], registers[24]);

            // T-R 선간전압
            ElectricPower.LineVoltage.PhaseT = RegistersToFloat(registers[29], registers[28]);

            // 전류 R(A)
            ElectricPower.Current.PhaseR = RegistersToFloat(registers[33], registers[32]);

            // 전류 S(A)
            ElectricPower.Current.PhaseS = RegistersToFloat(registers[37], registers[36]);

            // 전류 T(A)
            ElectricPower.Current.PhaseT = RegistersToFloat(registers[41], registers[40]);

            // 주파수(Hz)
            ElectricPower.Frequency = RegistersToFloat(registers[57], registers[56]);

            // 복합 PowerFactor
            ElectricPower.AveragePowerFactor = RegistersToFloat(registers[59], registers[58]);

            // R 상 PowerFactor
            ElectricPower.PowerFactor.PhaseR = RegistersToFloat(registers[61], registers[60]);

            // S 상 PowerFactor
            ElectricPower.PowerFactor.PhaseS = RegistersToFloat(registers[63], registers[62]);

            // T 상 PowerFactor
            ElectricPower.PowerFactor.PhaseT = RegistersToFloat(registers[65], registers[64]);

            // 유효전력(W)
            ElectricPower.TotalActivePower = RegistersToFloat(registers[67], registers[66]);

            // 무효전력(VAR)
            ElectricPower.TotalReactivePower = RegistersToFloat(registers[69], registers[68]);

            // R상 유효전력(W)
            ElectricPower.ActivePower.PhaseR = RegistersToFloat(registers[73], registers[72]);

            // S상 유효전력(W)
            ElectricPower.ActivePower.PhaseS = RegistersToFloat(registers[75], registers[74]);

            // T상 유효전력(W)
            ElectricPower.ActivePower.PhaseT = RegistersToFloat(registers[77], registers[76]);

            // R상 무효전력(VAR)
            ElectricPower.ReactivePower.PhaseR = RegistersToFloat(registers[79], registers[78]);

            // S상 무효전력(VAR)
            ElectricPower.ReactivePower.PhaseS = RegistersToFloat(registers[81], registers[80]);

            // T상 무효전력(VAR)
            ElectricPower.ReactivePower.PhaseT = RegistersToFloat(registers[83], registers[82]);

            // 유효전력량(Wh)
            float kWh = RegistersToFloat(registers[91], registers[90]);
            // The second float of each energy pair counts ten-thousandths of the first.
            float lowkWh = RegistersToFloat(registers[93], registers[92]);
            // Worked example: kWh 500 and lowkWh 2500 give 500 + 2500 / 10000 = 500.25.
            ElectricPower.TotalEnergy = kWh + (lowkWh / 10000f);

            // 무효전력량(VArh)
            kWh = RegistersToFloat(registers[95], registers[94]);
            lowkWh = RegistersToFloat(registers[97], registers[96]);
            // The reactive-energy pair at 94–97 is stored in TotalLostEnergy.
            ElectricPower.TotalLostEnergy = kWh + (lowkWh / 10000f);

            // 역 유효전력량(Wh)
            kWh = RegistersToFloat(registers[107], registers[106]);
            lowkWh = RegistersToFloat(registers[109], registers[108]);
            // The reverse-energy pair sits at the end of the frame, at 106–109, which is why the
            // frame must be 110 registers long.
            ElectricPower.TotalReverseEnergy = kWh + (lowkWh / 10000f);
        }
    }
}
