/*
 * Polls an XGIPAM-DG meter by reading two blocks of input registers each cycle and decoding them
 * into one shared ElectricPower object. InitializeSequence defines the two read frames,
 * BeforeStartPolling hooks the data-read event, and the handler routes each block to
 * SetElectricPower1 or SetElectricPower2 by checking which frame produced it. Every measurement
 * spans two consecutive registers, which RegistersToFloat turns into a float. GetPointValue and
 * GetPointName expose three of the decoded totals as points 0 to 2, with values and labels in the
 * same order.
 */
using System;

namespace Renmevik.Drivers.LSElectric
{
    [Serializable()]
    public class XgipamDG : ModbusTcpDriver
    {
        #region Properties

        /// <summary>
        /// Gets the <see cref="Renmevik.Drivers.LSElectric.ElectricPower"/>.
        /// </summary>
        public ElectricPower ElectricPower { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Renmevik.Drivers.LSElectric.XgipamDG"/> class.
        /// </summary>
        public XgipamDG()
            : base("XGIPAM-DG", 3)
        {
            // Assigned only here; the parsers update this object in place, so callers holding the
            // reference see each new reading.
            ElectricPower = new ElectricPower();
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="Renmevik.Drivers.LSElectric.XgipamDG"/> class.
        /// </summary>
        ~XgipamDG()
        {
            // A new delegate for the same instance and method compares equal, so this detaches the
            // handler added in BeforeStartPolling.
            ModbusDataRead -= new ModbusDataReadHandler(XgipamDG_ModbusDataRead);
            Dispose();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public override object Clone()
        {
            // Only identity, connection and timing settings are copied; the clone's ElectricPower
            // comes fresh from its constructor, so it starts without readings and shares none with
            // this instance.
            XgipamDG clone = new XgipamDG()
            {
                _DriverId = _DriverId,
                Name = this.Name,
                Enabled = this.Enabled,
                SlaveId = this.SlaveId,
                IpAddress = this.IpAddress,
                PortNumber = this.PortNumber,
                SendTimeout = this.SendTimeout,
                ReceiveTimeout = this.ReceiveTimeout,
                RequestInterval = this.RequestInterval
            };

            return clone;
        }

        public override double GetPointValue(int index)
        {
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException("index");

            // Index order must match GetPointName: 0 is total active power, 1 total active energy,
            // 2 total reverse energy.
            switch (index)
            {
                case 0:
                    return ElectricPower.TotalActivePower;

                case 1:
                    return ElectricPower.TotalActiveEnergy;

                case 2:
                    return ElectricPower.TotalReverseEnergy;

                default:
                    return 0.0f;
            }
        }

        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException("index");

            // Labels follow the same index order as GetPointValue; an index that passes the range
            // check but has no case gets the fallback label.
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
        /// The handler identifies blocks as Sequence[0] and Sequence[1], so swapping these two Add
        /// calls would feed each parser the wrong register layout.
        /// </summary>
        protected override void InitializeSequence()
        {
            // Reads 0x22 (34) registers from address 0x0022, so registers[k] holds address 0x0022
            // + k; SetElectricPower1 uses all indices 0 to 33.
            Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0x0022,
                Quantity = 0x0022
            });

            // Reads 0x4E (78) registers from address 0x00B6; SetElectricPower2 reaches index 77,
            // the last one, so a smaller Quantity would index past the array.
            Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0x00B6,
                Quantity = 0x004E
            });
        }

        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= new ModbusDataReadHandler(XgipamDG_ModbusDataRead);
            ModbusDataRead += new ModbusDataReadHandler(XgipamDG_ModbusDataRead);
        }

        private void XgipamDG_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Frames are matched against the stored Sequence entries; a frame that is neither one
            // is ignored.
            if (e.ReadFrame == Sequence[0])
            {
                SetElectricPower1(e.Registers);
            }
            else if (e.ReadFrame == Sequence[1])
            {
                SetElectricPower2(e.Registers);
            }
        }

        private void SetElectricPower1(ushort[] registers)
        {
            ElectricPower.Voltage.PhaseR = RegistersToFloat(registers[0], registers[1]);
            ElectricPower.Voltage.PhaseS = RegistersToFloat(registers[2], registers[3]);
            ElectricPower.Voltage.PhaseT = RegistersToFloat(registers[4], registers[5]);
            ElectricPower.Current.PhaseR = RegistersToFloat(registers[6], registers[7]);
            ElectricPower.Current.PhaseS = RegistersToFloat(registers[8], registers[9]);
            ElectricPower.Current.PhaseT = RegistersToFloat(registers[10], registers[11]);
            ElectricPower.LineVoltage.PhaseR = RegistersToFloat(registers[12], registers[13]);
            ElectricPower.LineVoltage.PhaseS = RegistersToFloat(registers[14], registers[15]);
            ElectricPower.LineVoltage.PhaseT = RegistersToFloat(registers[16], registers[17]);
            ElectricPower.Frequency = RegistersToFloat(registers[18], registers[19]);
            ElectricPower.AveragePowerFactor = RegistersToFloat(registers[20], registers[21]);
            ElectricPower.TotalActivePower = RegistersToFloat(registers[22], registers[23]);
            ElectricPower.TotalReactivePower = RegistersToFloat(registers[24], registers[25]);

            // Each energy total is split across two floats: the pair at 30 and 31 counts multiples
            // of 1e9 and is added to the pair at 26 and 27. For example, 1.5 and 1024 give 1.5 ×
            // 1e9 + 1024 = 1500001024.
            double totalActiveEnergy = RegistersToFloat(registers[30], registers[31]) * 1000000000.0;
            double totalReactiveEnergy = RegistersToFloat(registers[32], registers[33]) * 1000000000.0;

            ElectricPower.TotalActiveEnergy = (double)RegistersToFloat(registers[26], registers[27]) + totalActiveEnergy;
            ElectricPower.TotalReactiveEnergy = (double)RegistersToFloat(registers[28], registers[29]) + totalReactiveEnergy;
        }

        /// <summary>
        /// The fields are not contiguous: indices 20 to 35, 42 to 51, 58 to 67, 70 and 71, and 74
        /// and 75 are read but not stored. The per-phase power factors sit four registers apart, at
        /// 68, 72 and 76.
        /// </summary>
        private void SetElectricPower2(ushort[] registers)
        {
            ElectricPower.ActiveEnergy.PhaseR = RegistersToFloat(registers[0], registers[1]);
            ElectricPower.ActiveEnergy.PhaseS = RegistersToFloat(registers[2], registers[3]);
            ElectricPower.ActiveEnergy.PhaseT = RegistersToFloat(registers[4], registers[5]);
            // The total reverse energy sits between the per-phase active and reverse energy
            // groups; GetPointValue returns it for index 2.
            ElectricPower.TotalReverseEnergy = RegistersToFloat(registers[6], registers[7]);
            ElectricPower.ReverseEnergy.PhaseR = RegistersToFloat(registers[8], registers[9]);
            ElectricPower.ReverseEnergy.PhaseS = RegistersToFloat(registers[10], registers[11]);
            ElectricPower.ReverseEnergy.PhaseT = RegistersToFloat(registers[12], registers[13]);
            ElectricPower.ReactiveEnergy.PhaseR = RegistersToFloat(registers[14], registers[15]);
            ElectricPower.ReactiveEnergy.PhaseS = RegistersToFloat(registers[16], registers[17]);
            ElectricPower.ReactiveEnergy.PhaseT = RegistersToFloat(registers[18], registers[19]);
            ElectricPower.ActivePower.PhaseR = RegistersToFloat(registers[36], registers[37]);
            ElectricPower.ActivePower.PhaseS = RegistersToFloat(registers[38], registers[39]);
            ElectricPower.ActivePower.PhaseT = RegistersToFloat(registers[40], registers[41]);
            ElectricPower.ReactivePower.PhaseR = RegistersToFloat(registers[52], registers[53]);
            ElectricPower.ReactivePower.PhaseS = RegistersToFloat(registers[54], registers[55]);
            ElectricPower.ReactivePower.PhaseT = RegistersToFloat(registers[56], registers[57]);
            ElectricPower.PowerFactor.PhaseR = RegistersToFloat(registers[68], registers[69]);
            ElectricPower.PowerFactor.PhaseS = RegistersToFloat(registers[72], registers[73]);
            ElectricPower.PowerFactor.PhaseT = RegistersToFloat(registers[76], registers[77]);
        }
        #endregion
    }
}
