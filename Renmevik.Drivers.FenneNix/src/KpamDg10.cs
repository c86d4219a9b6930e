/*
 * Polls a three-phase meter as a Modbus TCP driver and decodes the replies into one shared
 * ElectricPower object. InitializeSequence defines four holding-register reads. BeforeStartPolling
 * subscribes the handler that matches each reply to its frame and hands the registers to one of
 * four decoders. Each decoder turns two-register pairs into floats through RegistersToFloat and
 * writes them into ElectricPower. GetPointValue and GetPointName expose three of those values
 * (total active power, active energy and reverse energy) as indexed points.
 */
using System;

namespace Renmevik.Drivers.FenneNix
{
    [Serializable]
    public class KpamDg10 : ModbusTcpDriver
    {

        public ElectricPower ElectricPower { get; private set; }

        /// <summary>
        /// The second base argument is 3, which matches the three cases (indices 0 to 2) handled in
        /// the point switches below.
        /// </summary>
        public KpamDg10() : base("K-PAM DG10", 3)
        {
            ElectricPower = new ElectricPower();
        }
        /// <summary>
        /// Removes the handler that BeforeStartPolling added before the base Dispose runs.
        /// </summary>
        ~KpamDg10()
        {
            ModbusDataRead -= KpamDg10_ModbusDataRead;
            Dispose();
        }
        /// <summary>
        /// Copies connection and identity settings only; the clone gets a fresh ElectricPower from
        /// its constructor, so every reading on it starts at zero and it has no ModbusDataRead
        /// subscription until its own polling starts.
        /// </summary>
        public override object Clone()
        {
            KpamDg10 driver = new KpamDg10
            {
                _DriverId = _DriverId,
                Name = Name,
                Enabled = Enabled,
                SlaveId = SlaveId,
                IpAddress = IpAddress,
                PortNumber = PortNumber,
                SendTimeout = SendTimeout,
                ReceiveTimeout = ReceiveTimeout,
                RequestInterval = RequestInterval,
            };

            return driver;
        }
        /// <summary>
        /// Checks the index against PointCount and then maps it to a property. Index 1 returns the
        /// last TotalActiveEnergy written by SetElectricPower4, or 0 if that frame has not arrived
        /// yet.
        /// </summary>
        public override double GetPointValue(int index)
        {
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException(nameof(index));

            switch (index)
            {
                case 0:
                    return ElectricPower.TotalActivePower;
                case 1:
                    return ElectricPower.TotalActiveEnergy;
                case 2:
                    return ElectricPower.TotalReverseEnergy;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Returns a fixed label for each index, in the same order as GetPointValue, so the two
        /// methods must change together.
        /// </summary>
        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException(nameof(index));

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
        /// The handler identifies replies by list position, so the order of these four Add calls
        /// decides which decoder gets which block. For example, the second frame covers addresses
        /// 1100 to 1115, and its replies go to SetElectricPower2.
        /// </summary>
        protected override void InitializeSequence()
        {
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 1000, Quantity = 42 });
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 1100, Quantity = 16 });
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 1200, Quantity = 36 });
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 1300, Quantity = 32 });
        }
        /// <summary>
        /// The handler is attached here rather than in the constructor, so replies are decoded only
        /// once polling starts.
        /// </summary>
        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= KpamDg10_ModbusDataRead;
            ModbusDataRead += KpamDg10_ModbusDataRead;
        }

        /// <summary>
        /// Frames are compared by reference against the objects stored in Sequence. A reply for any
        /// other frame matches no branch and is ignored.
        /// </summary>
        private void KpamDg10_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            if (e.ReadFrame == Sequence[0])
            {
                SetElectricPower1(e.Registers);
            }
            else if (e.ReadFrame == Sequence[1])
            {
                SetElectricPower2(e.Registers);
            }
            else if (e.ReadFrame == Sequence[2])
            {
                SetElectricPower3(e.Registers);
            }
            else if (e.ReadFrame == Sequence[3])
            {
                SetElectricPower4(e.Registers);
            }
        }

        /// <summary>
        /// Register index n is address 1000+n. Each phase voltage takes two registers at a stride
        /// of four, so PhaseS reads indices 4 and 5, which are addresses 1004 and 1005. Frequency
        /// at indices 40 and 41 is the last pair inside the 42 registers requested.
        /// </summary>
        void SetElectricPower1(ushort[] registers)
        {
            ElectricPower.Voltage.PhaseR = RegistersToFloat(registers[0], registers[1]);
            ElectricPower.Voltage.PhaseS = RegistersToFloat(registers[4], registers[5]);
            ElectricPower.Voltage.PhaseT = RegistersToFloat(registers[8], registers[9]);

            ElectricPower.LineVoltage.PhaseR = RegistersToFloat(registers[16], registers[17]);
            ElectricPower.LineVoltage.PhaseS = RegistersToFloat(registers[20], registers[21]);
            ElectricPower.LineVoltage.PhaseT = RegistersToFloat(registers[24], registers[25]);

            ElectricPower.Frequency = RegistersToFloat(registers[40], registers[41]);
        }

        void SetElectricPower2(ushort[] registers)
        {
            ElectricPower.Current.PhaseR = RegistersToFloat(registers[0], registers[1]);
            ElectricPower.Current.PhaseS = RegistersToFloat(registers[4], registers[5]);
            ElectricPower.Current.PhaseT = RegistersToFloat(registers[8], registers[9]);
        }

        /// <summary>
        /// Here the phase values are packed side by side, two registers each, with the total after
        /// them. Power factor at indices 34 and 35 is the last pair of the 36 registers read from
        /// 1200.
        /// </summary>
        void SetElectricPower3(ushort[] registers)
        {
            ElectricPower.ActivePower.PhaseR = RegistersToFloat(registers[0], registers[1]);
            ElectricPower.ActivePower.PhaseS = RegistersToFloat(registers[2], registers[3]);
            ElectricPower.ActivePower.PhaseT = RegistersToFloat(registers[4], registers[5]);
            ElectricPower.TotalActivePower = RegistersToFloat(registers[6], registers[7]);

            ElectricPower.ReversePower.PhaseR = RegistersToFloat(registers[8], registers[9]);
            ElectricPower.ReversePower.PhaseS = RegistersToFloat(registers[10], registers[11]);
            ElectricPower.ReversePower.PhaseT = RegistersToFloat(registers[12], registers[13]);
            ElectricPower.TotalReversePower = RegistersToFloat(registers[14], registers[15]);

            ElectricPower.ReactivePower.PhaseR = RegistersToFloat(registers[16], registers[17]);
            ElectricPower.ReactivePower.PhaseS = RegistersToFloat(registers[18], registers[19]);
            ElectricPower.ReactivePower.PhaseT = RegistersToFloat(registers[20], registers[21]);
            ElectricPower.TotalReactivePower = RegistersToFloat(registers[22], registers[23]);

            ElectricPower.AveragePowerFactor = RegistersToFloat(registers[34], registers[35]);
        }

        /// <summary>
        /// Same layout as the power block: R, S, T, then the total for each energy kind. Only
        /// indices 0 to 23 of the 32 registers requested at 1300 are used.
        /// </summary>
        void SetElectricPower4(ushort[] registers)
        {
            ElectricPower.ActiveEnergy.PhaseR = RegistersToFloat(registers[0], registers[1]);
            ElectricPower.ActiveEnergy.PhaseS = RegistersToFloat(registers[2], registers[3]);
            ElectricPower.ActiveEnergy.PhaseT = RegistersToFloat(registers[4], registers[5]);
            ElectricPower.TotalActiveEnergy = RegistersToFloat(registers[6], registers[7]);

            ElectricPower.ReverseEnergy.PhaseR = RegistersToFloat(registers[8], registers[9]);
            ElectricPower.ReverseEnergy.PhaseS = RegistersToFloat(registers[10], registers[11]);
            ElectricPower.ReverseEnergy.PhaseT = RegistersToFloat(registers[12], registers[13]);
            ElectricPower.TotalReverseEnergy = RegistersToFloat(registers[14], registers[15]);

            ElectricPower.ReactiveEnergy.PhaseR = RegistersToFloat(registers[16], registers[17]);
            ElectricPower.ReactiveEnergy.PhaseS = RegistersToFloat(registers[18], registers[19]);
            ElectricPower.ReactiveEnergy.PhaseT = RegistersToFloat(registers[20], registers[21]);
            ElectricPower.TotalReactiveEnergy = RegistersToFloat(registers[22], registers[23]);
        }

    }
}
