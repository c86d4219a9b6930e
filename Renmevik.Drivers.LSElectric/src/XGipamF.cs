/*
 * Polls an XGIPAM-F meter with the same two-block scheme and register layout as the DG driver, but
 * its blocks start at addresses 0x0018 and 0x00A2. BeforeStartPolling subscribes a handler that
 * compares each completed frame with the two Sequence entries and passes its registers to the
 * matching parser. Both parsers write into one ElectricPower instance. Three totals are then
 * exposed as indexed points whose values and names share the same order.
 */
using System;

namespace Renmevik.Drivers.LSElectric
{
    [Serializable()]
    public class XgipamF : ModbusTcpDriver
    {
        #region Properties

        /// <summary>
        /// Gets the <see cref="Renmevik.Drivers.LSElectric.ElectricPower"/>.
        /// </summary>
        public ElectricPower ElectricPower { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Renmevik.Drivers.LSElectric.XgipamF"/> class.
        /// </summary>
        public XgipamF()
            : base("XGIPAM-F", 3)
        {
            // Assigned only here; both parsers overwrite its fields in place on every poll.
            ElectricPower = new ElectricPower();
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="Renmevik.Drivers.LSElectric.XgipamF"/> class.
        /// </summary>
        ~XgipamF()
        {
            // Removes the subscription made in BeforeStartPolling; delegate equality on instance
            // and method lets a new delegate detach the old one.
            ModbusDataRead -= new ModbusDataReadHandler(XgipamF_ModbusDataRead);
            Dispose();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public override object Clone()
        {
            // The clone keeps the connection and timing settings but builds its own ElectricPower,
            // so no measurements carry over.
            XgipamF clone = new XgipamF()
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

            // Indices 0, 1 and 2 map to total active power, total active energy and total reverse
            // energy, the same order GetPointName uses.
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

            // Each label sits at the same index as its value in GetPointValue; the default label
            // covers any index allowed by the range check without a case.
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
        /// Sequence[0] and Sequence[1] are what the handler checks, so the order of these Add calls
        /// decides which parser receives which block.
        /// </summary>
        protected override void InitializeSequence()
        {
            // 0x22 (34) registers from address 0x0018, so registers[k] is address 0x0018 + k;
            // SetElectricPower1 reads indices 0 to 33, the whole block.
            Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0x0018,
                Quantity = 0x0022
            });

            // 0x4E (78) registers from address 0x00A2; SetElectricPower2 reads up to index 77, so
            // this Quantity is the minimum it can handle.
            Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0x00A2,
                Quantity = 0x004E
            });
        }

        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= new ModbusDataReadHandler(XgipamF_ModbusDataRead);
            ModbusDataRead += new ModbusDataReadHandler(XgipamF_ModbusDataRead);
        }

        private void XgipamF_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Reference comparison with the stored frames picks the parser; any other frame is
            // ignored.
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

            // The high part at 30 and 31 is scaled by 1e9 and added to the low part at 26 and 27.
            // For example, a high float of 1.5 and a low float of 1024 give 1500001024.
            double totalActiveEnergy = RegistersToFloat(registers[30], registers[31]) * 1000000000.0;
            double totalReactiveEnergy = RegistersToFloat(registers[32], registers[33]) * 1000000000.0;

            ElectricPower.TotalActiveEnergy = RegistersToFloat(registers[26], registers[27]) + totalActiveEnergy;
            ElectricPower.TotalReactiveEnergy = RegistersToFloat(registers[28], registers[29]) + totalReactiveEnergy;
        }

        /// <summary>
        /// Registers 20 to 35, 42 to 51, 58 to 67, 70 and 71, and 74 and 75 are skipped, and the
        /// per-phase power factors are four registers apart, at 68, 72 and 76.
        /// </summary>
        private void SetElectricPower2(ushort[] registers)
        {
            ElectricPower.ActiveEnergy.PhaseR = RegistersToFloat(registers[0], registers[1]);
            ElectricPower.ActiveEnergy.PhaseS = RegistersToFloat(registers[2], registers[3]);
            ElectricPower.ActiveEnergy.PhaseT = RegistersToFloat(registers[4], registers[5]);
            // This total, which GetPointValue returns for index 2, lies between the per-phase
            // active and reverse energy groups.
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
