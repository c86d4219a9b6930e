/*
 * Polls one meter with two input-register reads per cycle and decodes both replies into a shared
 * ElectricPower instance. InitializeSequence defines the reads and BeforeStartPolling attaches the
 * handler. Each ModbusDataRead event is then routed, by the Sequence frame it answers, to
 * SetElectricPower1 or SetElectricPower2. Every reading is a pair of consecutive registers passed
 * to RegistersToFloat with the even-indexed register first. Three of the decoded totals are
 * exposed as numbered points through GetPointValue and GetPointName.
 */
using System;

namespace Renmevik.Drivers.Vitzro
{
    [Serializable]
    public class ViderM20 : ModbusTcpDriver
    {
        /// <summary>
        /// Only the constructor assigns this object, so it persists across polling cycles. Each
        /// reply overwrites the values its frame covers and leaves the others as last read.
        /// </summary>
        public ElectricPower ElectricPower { get; private set; }

        public ViderM20() : base("VIDER-M20", 3)
        {
            this.ElectricPower = new ElectricPower();
        }

        /// <summary>
        /// Detaches the handler that BeforeStartPolling added, then disposes the base.
        /// </summary>
        ~ViderM20()
        {
            base.ModbusDataRead -= new ModbusDataReadHandler(ViderM20_ModbusDataRead);
            base.Dispose();
        }

        /// <summary>
        /// Copies only configuration members. The copy's ElectricPower is the new one made by its
        /// constructor, so its readings start at 0, and its handler is attached only when its own
        /// BeforeStartPolling runs.
        /// </summary>
        public override object Clone()
        {
            var driver = new ViderM20()
            {
                _DriverId = this._DriverId,
                Name = base.Name,
                Enabled = base.Enabled,
                SlaveId = base.SlaveId,
                IpAddress = base.IpAddress,
                PortNumber = base.PortNumber,
                SendTimeout = base.SendTimeout,
                ReceiveTimeout = base.ReceiveTimeout,
                RequestInterval = base.RequestInterval
            };

            return driver;
        }

        /// <summary>
        /// The PointCount check runs first, so an index outside it throws. Inside it, indices 0 to
        /// 2 map to the totals below and any other index returns 0. The order must match
        /// GetPointName.
        /// </summary>
        public override double GetPointValue(int index)
        {
            if (index < 0 || index >= base.PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            switch (index)
            {
                case 0: return this.ElectricPower.TotalActivePower;
                case 1: return this.ElectricPower.TotalEnergy;
                case 2: return this.ElectricPower.TotalReverseEnergy;
                default: return 0;
            }
        }

        /// <summary>
        /// Labels are keyed by the same indices as GetPointValue, so index 1 names the TotalEnergy
        /// value. Add or reorder cases in both switches together.
        /// </summary>
        public override string GetPointName(int index)
        {
            if (index < 0 || index >= base.PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            switch (index)
            {
                case 0: return "유효전력(W)";
                case 1: return "유효전력량(Wh)";
                case 2: return "역 유효전력량(Wh)";
                default: return "없음";
            }
        }

        /// <summary>
        /// The handler relies on the order in which frames are added. Sequence[0] covers addresses
        /// 0 to 53 and Sequence[1] covers 70 to 117 (70 + 48 - 1); addresses 54 to 69 are never
        /// requested.
        /// </summary>
        protected override void InitializeSequence()
        {
            base.Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0,
                Quantity = 54
            });

            base.Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 70,
                Quantity = 48
            });
        }

        protected override void BeforeStartPolling()
        {
            base.ModbusDataRead -= new ModbusDataReadHandler(ViderM20_ModbusDataRead);
            base.ModbusDataRead += new ModbusDataReadHandler(ViderM20_ModbusDataRead);
        }

        /// <summary>
        /// A reply is matched to its frame by comparing it with each Sequence entry, so the indices
        /// here must follow the Add order in InitializeSequence. A reply matching neither entry is
        /// ignored.
        /// </summary>
        private void ViderM20_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            if (e.ReadFrame == base.Sequence[0])
            {
                this.SetElectricPower1(e.Registers);
            }
            else if (e.ReadFrame == base.Sequence[1])
            {
                this.SetElectricPower2(e.Registers);
            }
        }

        /// <summary>
        /// Indices are offsets from address 0, and each value spans two registers; indices 52 and
        /// 53 give Frequency, the last of the 54 read. Indices 6-7, 14-21 and 28-43 are read but
        /// not decoded.
        /// </summary>
        private void SetElectricPower1(ushort[] registers)
        {
            this.ElectricPower.Voltage.PhaseR = this.RegistersToFloat(registers[0], registers[1]);
            this.ElectricPower.Voltage.PhaseS = this.RegistersToFloat(registers[2], registers[3]);
            this.ElectricPower.Voltage.PhaseT = this.RegistersToFloat(registers[4], registers[5]);

            this.ElectricPower.LineVoltage.PhaseR = this.RegistersToFloat(registers[8], registers[9]);
            this.ElectricPower.LineVoltage.PhaseS = this.RegistersToFloat(registers[10], registers[11]);
            this.ElectricPower.LineVoltage.PhaseT = this.RegistersToFloat(registers[12], registers[13]);

            this.ElectricPower.Current.PhaseR = this.RegistersToFloat(registers[22], registers[23]);
            this.ElectricPower.Current.PhaseS = this.RegistersToFloat(registers[24], registers[25]);
            this.ElectricPower.Current.PhaseT = this.RegistersToFloat(registers[26], registers[27]);

            this.ElectricPower.PowerFactor.PhaseR = this.RegistersToFloat(registers[44], registers[45]);
            this.ElectricPower.PowerFactor.PhaseS = this.RegistersToFloat(registers[46], registers[47]);
            this.ElectricPower.PowerFactor.PhaseT = this.RegistersToFloat(registers[48], registers[49]);

            this.ElectricPower.AveragePowerFactor = this.RegistersToFloat(registers[50], registers[51]);
            this.ElectricPower.Frequency = this.RegistersToFloat(registers[52], registers[53]);
        }

        /// <summary>
        /// Indices here are offsets from address 70, so registers[6] is address 76. Each group
        /// lists three phases and then a total, eight registers per group. Indices 16 to 23 are
        /// skipped, and 47 is the last of the 48 read.
        /// </summary>
        private void SetElectricPower2(ushort[] registers)
        {
            this.ElectricPower.ActivePower.PhaseR = this.RegistersToFloat(registers[0], registers[1]);
            this.ElectricPower.ActivePower.PhaseS = this.RegistersToFloat(registers[2], registers[3]);
            this.ElectricPower.ActivePower.PhaseT = this.RegistersToFloat(registers[4], registers[5]);
            this.ElectricPower.TotalActivePower = this.RegistersToFloat(registers[6], registers[7]);

            this.ElectricPower.ReactivePower.PhaseR = this.RegistersToFloat(registers[8], registers[9]);
            this.ElectricPower.ReactivePower.PhaseS = this.RegistersToFloat(registers[10], registers[11]);
            this.ElectricPower.ReactivePower.PhaseT = this.RegistersToFloat(registers[12], registers[13]);
            this.ElectricPower.TotalReactivePower = this.RegistersToFloat(registers[14], registers[15]);

            this.ElectricPower.Energy.PhaseR = this.RegistersToFloat(registers[24], registers[25]);
            this.ElectricPower.Energy.PhaseS = this.RegistersToFloat(registers[26], registers[27]);
            this.ElectricPower.Energy.PhaseT = this.RegistersToFloat(registers[28], registers[29]);
            this.ElectricPower.TotalEnergy = this.RegistersToFloat(registers[30], registers[31]);

            this.ElectricPower.ReverseEnergy.PhaseR = this.RegistersToFloat(registers[32], registers[33]);
            this.ElectricPower.ReverseEnergy.PhaseS = this.RegistersToFloat(registers[34], registers[35]);
            this.ElectricPower.ReverseEnergy.PhaseT = this.RegistersToFloat(registers[36], registers[37]);
            this.ElectricPower.TotalReverseEnergy = this.RegistersToFloat(registers[38], registers[39]);

            this.ElectricPower.LostEnergy.PhaseR = this.RegistersToFloat(registers[40], registers[41]);
            this.ElectricPower.LostEnergy.PhaseS = this.RegistersToFloat(registers[42], registers[43]);
            this.ElectricPower.LostEnergy.PhaseT = this.RegistersToFloat(registers[44], registers[45]);
            this.ElectricPower.TotalLostEnergy = this.RegistersToFloat(registers[46], registers[47]);
        }
    }
}
