/*
 * Polls a meter with one input-register read of 36 registers and decodes the reply into an
 * ElectricPower instance, exposing three totals as numbered points. The handler attached in
 * BeforeStartPolling passes the single frame's reply to SetElectricPower1. Unlike ViderM20, this
 * driver passes each pair to RegistersToFloat with the odd-indexed register first, so the argument
 * order within every value is reversed.
 */
using System;

namespace Renmevik.Drivers.Vitzro
{
    [Serializable]
    public class ViderM4 : ModbusTcpDriver
    {
        public ElectricPower ElectricPower { get; private set; }

        public ViderM4() : base("VIDER-M4", 3)
        {
            this.ElectricPower = new ElectricPower();
        }

        ~ViderM4()
        {
            base.ModbusDataRead -= new ModbusDataReadHandler(ViderM4_ModbusDataRead);
            base.Dispose();
        }

        /// <summary>
        /// Copies configuration only. The copy's readings start at 0 from its own constructor, and
        /// it has no handler until its BeforeStartPolling runs.
        /// </summary>
        public override object Clone()
        {
            var driver = new ViderM4()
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
        /// Indices within PointCount map as follows: 0 to 2 return the totals below, and any other
        /// index returns 0. The order is shared with GetPointName, so change both switches
        /// together.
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
        /// One frame covers addresses 0 to 35. The handler tests only Sequence[0], so any frame
        /// added later needs its own branch there.
        /// </summary>
        protected override void InitializeSequence()
        {
            base.Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0,
                Quantity = 36
            });
        }

        protected override void BeforeStartPolling()
        {
            base.ModbusDataRead -= new ModbusDataReadHandler(ViderM4_ModbusDataRead);
            base.ModbusDataRead += new ModbusDataReadHandler(ViderM4_ModbusDataRead);
        }

        private void ViderM4_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            if (e.ReadFrame == base.Sequence[0])
            {
                this.SetElectricPower1(e.Registers);
            }
        }

        /// <summary>
        /// Each value reads registers[n + 1] before registers[n]; for example, Voltage.PhaseR takes
        /// 7 and then 6. Power and energy are decoded only as totals. Indices 22-23 and 28-31 are
        /// skipped, and 34-35, the last of the 36 read, hold the reverse energy.
        /// </summary>
        private void SetElectricPower1(ushort[] registers)
        {
            this.ElectricPower.Current.PhaseR = this.RegistersToFloat(registers[1], registers[0]);
            this.ElectricPower.Current.PhaseS = this.RegistersToFloat(registers[3], registers[2]);
            this.ElectricPower.Current.PhaseT = this.RegistersToFloat(registers[5], registers[4]);

            this.ElectricPower.Voltage.PhaseR = this.RegistersToFloat(registers[7], registers[6]);
            this.ElectricPower.Voltage.PhaseS = this.RegistersToFloat(registers[9], registers[8]);
            this.ElectricPower.Voltage.PhaseT = this.RegistersToFloat(registers[11], registers[10]);

            this.ElectricPower.LineVoltage.PhaseR = this.RegistersToFloat(registers[13], registers[12]);
            this.ElectricPower.LineVoltage.PhaseS = this.RegistersToFloat(registers[15], registers[14]);
            this.ElectricPower.LineVoltage.PhaseT = this.RegistersToFloat(registers[17], registers[16]);

            this.ElectricPower.TotalActivePower = this.RegistersToFloat(registers[19], registers[18]);
            this.ElectricPower.TotalReactivePower = this.RegistersToFloat(registers[21], registers[20]);
            this.ElectricPower.TotalEnergy = this.RegistersToFloat(registers[25], registers[24]);
            this.ElectricPower.TotalLostEnergy = this.RegistersToFloat(registers[27], registers[26]);
            this.ElectricPower.AveragePowerFactor = this.RegistersToFloat(registers[33], registers[32]);
            this.ElectricPower.TotalReverseEnergy = this.RegistersToFloat(registers[35], registers[34]);
        }
    }
}
