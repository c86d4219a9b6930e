/*
 * Polls a meter over Modbus TCP in a fixed cycle of eight holding-register reads, joins each pair
 * of 16-bit registers into a float, and stores the results in per-channel objects that raise
 * change notifications. InitializeSequence builds the frame list, BeforeStartPolling subscribes
 * the handler, and the handler identifies each completed frame by comparing it with the list
 * entries and passes its registers to the matching setter. The setters write into eight Channel
 * objects, each holding five ThreePhase groups and three channel-wide values. GetPointName and
 * GetPointValue give a flat 32-point view over the energy values only, in the same index order.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Renmevik.Drivers.BluBeems
{
    /// <summary>
    /// The eight Channel properties are get-only and created once in the constructor, so listeners
    /// attached to them stay attached for the driver's life; decoded values are written into those
    /// instances rather than replacing them.
    /// </summary>
    [Serializable]
    public class BluBeems8 : ModbusTcpDriver
    {
        /// <summary>
        /// Channel n uses the nth six-register slice of each per-phase frame and the nth
        /// two-register slice of each per-channel frame, so the property order here follows the
        /// register order.
        /// </summary>
        public Channel Channel1 { get; }
        public Channel Channel2 { get; }
        public Channel Channel3 { get; }
        public Channel Channel4 { get; }
        public Channel Channel5 { get; }
        public Channel Channel6 { get; }
        public Channel Channel7 { get; }
        public Channel Channel8 { get; }

        /// <summary>
        /// The second base argument, 32, matches the 32 cases in GetPointName and GetPointValue (24
        /// phase energies plus 8 totals); changing one without the others leaves indexes that land
        /// on the fallback returns.
        /// </summary>
        public BluBeems8() : base("BLU BEEMS 8", 32)
        {
            Channel1 = new Channel();
            Channel2 = new Channel();
            Channel3 = new Channel();
            Channel4 = new Channel();
            Channel5 = new Channel();
            Channel6 = new Channel();
            Channel7 = new Channel();
            Channel8 = new Channel();
        }

        /// <summary>
        /// Removes the data handler and then calls Dispose; this runs on the finalizer thread at a
        /// time the garbage collector chooses, so nothing should rely on it to stop decoding at a
        /// known moment.
        /// </summary>
        ~BluBeems8()
        {
            ModbusDataRead -= BluBeems8_ModbusDataRead;
            Dispose();
        }

        /// <summary>
        /// Copies only identity and connection settings; the copy comes from the parameterless
        /// constructor, so it gets its own zeroed channels, no measured values, no listeners, and
        /// no handler subscription until BeforeStartPolling runs for it.
        /// </summary>
        public override object Clone()
        {
            var result = new BluBeems8
            {
                _DriverId = this._DriverId,
                Name = this.Name,
                Enabled = this.Enabled,
                SlaveId = this.SlaveId,
                IpAddress = this.IpAddress,
                PortNumber = this.PortNumber,
                SendTimeout = this.SendTimeout,
                ReceiveTimeout = this.ReceiveTimeout,
                RequestInterval = this.RequestInterval
            };

            return result;
        }

        /// <summary>
        /// Names follow the same index layout as GetPointValue: 0–23 are per-phase energy, three
        /// per channel in R, S, T order, so channel = index / 3 + 1 and phase = index % 3; 24–31
        /// are channel totals for channels 1–8. Example: index 10 gives 10 / 3 = 3, so channel 4,
        /// and 10 % 3 = 1, so phase S.
        /// </summary>
        public override string GetPointName(int index)
        {
            // Negative or too-large indexes throw instead of returning the fallback name below.
            if ((index < 0) || (index >= PointCount))
            {
                throw new ArgumentOutOfRangeException("index");
            }

            switch (index)
            {
                case 0:
                    return "1채널 R상 유효전력량(Wh)";
                case 1:
                    return "1채널 S상 유효전력량(Wh)";
                case 2:
                    return "1채널 T상 유효전력량(Wh)";
                case 3:
                    return "2채널 R상 유효전력량(Wh)";
                case 4:
                    return "2채널 S상 유효전력량(Wh)";
                case 5:
                    return "2채널 T상 유효전력량(Wh)";
                case 6:
                    return "3채널 R상 유효전력량(Wh)";
                case 7:
                    return "3채널 S상 유효전력량(Wh)";
                case 8:
                    return "3채널 T상 유효전력량(Wh)";
                case 9:
                    return "4채널 R상 유효전력량(Wh)";
                case 10:
                    return "4채널 S상 유효전력량(Wh)";
                case 11:
                    return "4채널 T상 유효전력량(Wh)";
                case 12:
                    return "5채널 R상 유효전력량(Wh)";
                case 13:
                    return "5채널 S상 유효전력량(Wh)";
                case 14:
                    return "5채널 T상 유효전력량(Wh)";
                case 15:
                    return "6채널 R상 유효전력량(Wh)";
                case 16:
                    return "6채널 S상 유효전력량(Wh)";
                case 17:
                    return "6채널 T상 유효전력량(Wh)";
                case 18:
                    return "7채널 R상 유효전력량(Wh)";
                case 19:
                    return "7채널 S상 유효전력량(Wh)";
                case 20:
                    return "7채널 T상 유효전력량(Wh)";
                case 21:
                    return "8채널 R상 유효전력량(Wh)";
                case 22:
                    return "8채널 S상 유효전력량(Wh)";
                case 23:
                    return "8채널 T상 유효전력량(Wh)";
                case 24:
                    return "1채널 총 유효전력량(Wh)";
                case 25:
                    return "2채널 총 유효전력량(Wh)";
                case 26:
                    return "3채널 총 유효전력량(Wh)";
                case 27:
                    return "4채널 총 유효전력량(Wh)";
                case 28:
                    return "5채널 총 유효전력량(Wh)";
                case 29:
                    return "6채널 총 유효전력량(Wh)";
                case 30:
                    return "7채널 총 유효전력량(Wh)";
                case 31:
                    return "8채널 총 유효전력량(Wh)";
            }

            // Reached only for an index that passes the range check but has no case, which needs
            // PointCount to be larger than 32.
            return "없음";
        }

        /// <summary>
        /// Returns the last decoded value, which the setters widen from float to double; before the
        /// first energy frame arrives every point reads 0. Example: index 28 maps to
        /// Channel5.TotalEnergy, which comes from registers 308 and 309 of the frame starting at
        /// 300.
        /// </summary>
        public override double GetPointValue(int index)
        {
            if ((index < 0) || (index >= PointCount))
            {
                throw new ArgumentOutOfRangeException("index");
            }

            switch (index)
            {
                case 0:
                    return Channel1.Energy.PhaseR;
                case 1:
                    return Channel1.Energy.PhaseS;
                case 2:
                    return Channel1.Energy.PhaseT;
                case 3:
                    return Channel2.Energy.PhaseR;
                case 4:
                    return Channel2.Energy.PhaseS;
                case 5:
                    return Channel2.Energy.PhaseT;
                case 6:
                    return Channel3.Energy.PhaseR;
                case 7:
                    return Channel3.Energy.PhaseS;
                case 8:
                    return Channel3.Energy.PhaseT;
                case 9:
                    return Channel4.Energy.PhaseR;
                case 10:
                    return Channel4.Energy.PhaseS;
                case 11:
                    return Channel4.Energy.PhaseT;
                case 12:
                    return Channel5.Energy.PhaseR;
                case 13:
                    return Channel5.Energy.PhaseS;
                case 14:
                    return Channel5.Energy.PhaseT;
                case 15:
                    return Channel6.Energy.PhaseR;
                case 16:
                    return Channel6.Energy.PhaseS;
                case 17:
                    return Channel6.Energy.PhaseT;
                case 18:
                    return Channel7.Energy.PhaseR;
                case 19:
                    return Channel7.Energy.PhaseS;
                case 20:
                    return Channel7.Energy.PhaseT;
                case 21:
                    return Channel8.Energy.PhaseR;
                case 22:
                    return Channel8.Energy.PhaseS;
                case 23:
                    return Channel8.Energy.PhaseT;
                case 24:
                    return Channel1.TotalEnergy;
                case 25:
                    return Channel2.TotalEnergy;
                case 26:
                    return Channel3.TotalEnergy;
                case 27:
                    return Channel4.TotalEnergy;
                case 28:
                    return Channel5.TotalEnergy;
                case 29:
                    return Channel6.TotalEnergy;
                case 30:
                    return Channel7.TotalEnergy;
                case 31:
                    return Channel8.TotalEnergy;
            }

            // Same fallback rule as the name lookup: reached only for an in-range index above 31.
            return 0d;
        }

        /// <summary>
        /// A frame's position in Sequence is its identity, because the handler compares against
        /// Sequence[0] to Sequence[7]; inserting or reordering frames here changes which setter
        /// decodes which block. The first five frames cover registers 0–47, 48–53, 60–107, 108–155
        /// and 156–203, leaving 54–59 unread, and the last three read 16 registers each from 300 to
        /// 347.
        /// </summary>
        protected override void InitializeSequence()
        {
            // 48 registers are 24 floats, 8 channels × 3 phases at two registers per value;
            // current, power factor and active power use the same size.
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 0, Quantity = 48 });
            // Only 6 registers, three floats, one per phase; SetVoltage copies these three values
            // into every channel.
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 48, Quantity = 6 });
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 60, Quantity = 48 });
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 108, Quantity = 48 });
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 156, Quantity = 48 });
            // 16 registers are 8 floats, one per channel; the frames at 316 and 332 use the same
            // layout.
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 300, Quantity = 16 });
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 316, Quantity = 16 });
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 332, Quantity = 16 });
        }

        /// <summary>
        /// Subscribing here rather than in the constructor means a driver that never starts
        /// polling, including a fresh clone, has no handler attached; removing
        /// first keeps a single subscription when polling starts again.
        /// </summary>
        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= BluBeems8_ModbusDataRead;
            ModbusDataRead += BluBeems8_ModbusDataRead;
        }

        /// <summary>
        /// Compares e.ReadFrame with the eight Sequence entries in order and sends its registers to
        /// the matching setter; a frame equal to none of them is ignored, and each branch returns,
        /// so at most one setter runs per event. The setters index e.Registers directly and expect
        /// it to hold at least the frame's Quantity entries, for example 48 for the first frame.
        /// </summary>
        void BluBeems8_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            if (e.ReadFrame == Sequence[0])
            {
                SetEnergy(e.Registers);
                return;
            }
            if (e.ReadFrame == Sequence[1])
            {
                SetVoltage(e.Registers);
                return;
            }
            if (e.ReadFrame == Sequence[2])
            {
                SetCurrent(e.Registers);
                return;
            }
            if (e.ReadFrame == Sequence[3])
            {
                SetPowerFactor(e.Registers);
                return;
            }
            if (e.ReadFrame == Sequence[4])
            {
                SetActivePower(e.Registers);
                return;
            }
            if (e.ReadFrame == Sequence[5])
            {
                SetTotalEnergy(e.Registers);
                return;
            }
            if (e.ReadFrame == Sequence[6])
            {
                SetAveragePowerFactor(e.Registers);
                return;
            }
            if (e.ReadFrame == Sequence[7])
            {
                SetTotalActivePower(e.Registers);
                return;
            }
        }

        /// <summary>
        /// Joins two 16-bit registers into an IEEE 754 single with the first register as the high
        /// word. BitConverter uses host byte order; on a little-endian host each GetBytes array is
        /// low byte then high byte, so the assembled array is register2 low, register2 high,
        /// register1 low, register1 high, which ToSingle reads as (register1 &lt;&lt; 16) |
        /// register2. Example: register1 = 0x3F80 and register2 = 0x0000 give bytes 00 00 80 3F,
        /// which decode to 1.0.
        /// </summary>
        float RegistersToFloat(ushort register1, ushort register2)
        {
            byte[] register1Data = BitConverter.GetBytes(register1);
            byte[] register2Data = BitConverter.GetBytes(register2);

            return BitConverter.ToSingle(new byte[] { register2Data[0], register2Data[1], register1Data[0], register1Data[1] }, 0);
        }

        /// <summary>
        /// In every per-phase setter, channel n and phase p (R = 0, S = 1, T = 2) sit at data[6 ×
        /// (n − 1) + 2p] and the entry after it. Example: Channel4 phase S uses 6 × 3 + 2 = 20, so
        /// data[20] and data[21]. Each assignment raises PropertyChanged on that channel's Energy
        /// group, so one frame produces 24 notifications.
        /// </summary>
        void SetEnergy(ushort[] data)
        {
            Channel1.Energy.PhaseR = RegistersToFloat(data[0], data[1]);
            Channel1.Energy.PhaseS = RegistersToFloat(data[2], data[3]);
            Channel1.Energy.PhaseT = RegistersToFloat(data[4], data[5]);

            Channel2.Energy.PhaseR = RegistersToFloat(data[6], data[7]);
            Channel2.Energy.PhaseS = RegistersToFloat(data[8], data[9]);
            Channel2.Energy.PhaseT = RegistersToFloat(data[10], data[11]);

            Channel3.Energy.PhaseR = RegistersToFloat(data[12], data[13]);
            Channel3.Energy.PhaseS = RegistersToFloat(data[14], data[15]);
            Channel3.Energy.PhaseT = RegistersToFloat(data[16], data[17]);

            Channel4.Energy.PhaseR = RegistersToFloat(data[18], data[19]);
            Channel4.Energy.PhaseS = RegistersToFloat(data[20], data[21]);
            Channel4.Energy.PhaseT = RegistersToFloat(data[22], data[23]);

            Channel5.Energy.PhaseR = RegistersToFloat(data[24], data[25]);
            Channel5.Energy.PhaseS = RegistersToFloat(data[26], data[27]);
            Channel5.Energy.PhaseT = RegistersToFloat(data[28], data[29]);

            Channel6.Energy.PhaseR = RegistersToFloat(data[30], data[31]);
            Channel6.Energy.PhaseS = RegistersToFloat(data[32], data[33]);
            Channel6.Energy.PhaseT = RegistersToFloat(data[34], data[35]);

            Channel7.Energy.PhaseR = RegistersToFloat(data[36], data[37]);
            Channel7.Energy.PhaseS = RegistersToFloat(data[38], data[39]);
            Channel7.Energy.PhaseT = RegistersToFloat(data[40], data[41]);

            Channel8.Energy.PhaseR = RegistersToFloat(data[42], data[43]);
            Channel8.Energy.PhaseS = RegistersToFloat(data[44], data[45]);
            Channel8.Energy.PhaseT = RegistersToFloat(data[46], data[47]);
        }

        /// <summary>
        /// Reads only data[0] to data[5], the three phase values of the six-register frame, and
        /// writes the same three values into all eight channels, so after each voltage frame
        /// Channel1 through Channel8 report identical voltages.
        /// </summary>
        void SetVoltage(ushort[] data)
        {
            Channel1.Voltage.PhaseR = RegistersToFloat(data[0], data[1]);
            Channel1.Voltage.PhaseS = RegistersToFloat(data[2], data[3]);
            Channel1.Voltage.PhaseT = RegistersToFloat(data[4], data[5]);

            Channel2.Voltage.PhaseR = RegistersToFloat(data[0], data[1]);
            Channel2.Voltage.PhaseS = RegistersToFloat(data[2], data[3]);
            Channel2.Voltage.PhaseT = RegistersToFloat(data[4], data[5]);

            Channel3.Voltage.PhaseR = RegistersToFloat(data[0], data[1]);
            Channel3.Voltage.PhaseS = RegistersToFloat(data[2], data[3]);
            Channel3.Voltage.PhaseT = RegistersToFloat(data[4], data[5]);

            Channel4.Voltage.PhaseR = RegistersToFloat(data[0], data[1]);
            Channel4.Voltage.PhaseS = RegistersToFloat(data[2], data[3]);
            Channel4.Voltage.PhaseT = RegistersToFloat(data[4], data[5]);

            Channel5.Voltage.PhaseR = RegistersToFloat(data[0], data[1]);
            Channel5.Voltage.PhaseS = RegistersToFloat(data[2], data[3]);
            Channel5.Voltage.PhaseT = RegistersToFloat(data[4], data[5]);

            Channel6.Voltage.PhaseR = RegistersToFloat(data[0], data[1]);
            Channel6.Voltage.PhaseS = RegistersToFloat(data[2], data[3]);
            Channel6.Voltage.PhaseT = RegistersToFloat(data[4], data[5]);

            Channel7.Voltage.PhaseR = RegistersToFloat(data[0], data[1]);
            Channel7.Voltage.PhaseS = RegistersToFloat(data[2], data[3]);
            Channel7.Voltage.PhaseT = RegistersToFloat(data[4], data[5]);

            Channel8.Voltage.PhaseR = RegistersToFloat(data[0], data[1]);
            Channel8.Voltage.PhaseS = RegistersToFloat(data[2], data[3]);
            Channel8.Voltage.PhaseT = RegistersToFloat(data[4], data[5]);
        }

        /// <summary>
        /// Uses the same 48-register layout and indexing as SetEnergy and writes into each
        /// channel's Current group; it is fed by the frame at 60.
        /// </summary>
        void SetCurrent(ushort[] data)
        {
            Channel1.Current.PhaseR = RegistersToFloat(data[0], data[1]);
            Channel1.Current.PhaseS = RegistersToFloat(data[2], data[3]);
            Channel1.Current.PhaseT = RegistersToFloat(data[4], data[5]);

            Channel2.Current.PhaseR = RegistersToFloat(data[6], data[7]);
            Channel2.Current.PhaseS = RegistersToFloat(data[8], data[9]);
            Channel2.Current.PhaseT = RegistersToFloat(data[10], data[11]);

            Channel3.Current.PhaseR = RegistersToFloat(data[12], data[13]);
            Channel3.Current.PhaseS = RegistersToFloat(data[14], data[15]);
            Channel3.Current.PhaseT = RegistersToFloat(data[16], data[17]);

            Channel4.Current.PhaseR = RegistersToFloat(data[18], data[19]);
            Channel4.Current.PhaseS = RegistersToFloat(data[20], data[21]);
            Channel4.Current.PhaseT = RegistersToFloat(data[22], data[23]);

            Channel5.Current.PhaseR = RegistersToFloat(data[24], data[25]);
            Channel5.Current.PhaseS = RegistersToFloat(data[26], data[27]);
            Channel5.Current.PhaseT = RegistersToFloat(data[28], data[29]);

            Channel6.Current.PhaseR = RegistersToFloat(data[30], data[31]);
            Channel6.Current.PhaseS = RegistersToFloat(data[32], data[33]);
            Channel6.Current.PhaseT = RegistersToFloat(data[34], data[35]);

            Channel7.Current.PhaseR = RegistersToFloat(data[36], data[37]);
            Channel7.Current.PhaseS = RegistersToFloat(data[38], data[39]);
            Channel7.Current.PhaseT = RegistersToFloat(data[40], data[41]);

            Channel8.Current.PhaseR = RegistersToFloat(data[42], data[43]);
            Channel8.Current.PhaseS = RegistersToFloat(data[44], data[45]);
            Channel8.Current.PhaseT = RegistersToFloat(data[46], data[47]);
        }

        /// <summary>
        /// Same layout again, fed by the frame at 108 and written into each channel's PowerFactor
        /// group; the per-channel average comes separately from the frame at 316.
        /// </summary>
        void SetPowerFactor(ushort[] data)
        {
            Channel1.PowerFactor.PhaseR = RegistersToFloat(data[0], data[1]);
            Channel1.PowerFactor.PhaseS = RegistersToFloat(data[2], data[3]);
            Channel1.PowerFactor.PhaseT = RegistersToFloat(data[4], data[5]);

            Channel2.PowerFactor.PhaseR = RegistersToFloat(data[6], data[7]);
            Channel2.PowerFactor.PhaseS = RegistersToFloat(data[8], data[9]);
            Channel2.PowerFactor.PhaseT = RegistersToFloat(data[10], data[11]);

            Channel3.PowerFactor.PhaseR = RegistersToFloat(data[12], data[13]);
            Channel3.PowerFactor.PhaseS = RegistersToFloat(data[14], data[15]);
            Channel3.PowerFactor.PhaseT = RegistersToFloat(data[16], data[17]);

            Channel4.PowerFactor.PhaseR = RegistersToFloat(data[18], data[19]);
            Channel4.PowerFactor.PhaseS = RegistersToFloat(data[20], data[21]);
            Channel4.PowerFactor.PhaseT = RegistersToFloat(data[22], data[23]);

            Channel5.PowerFactor.PhaseR = RegistersToFloat(data[24], data[25]);
            Channel5.PowerFactor.PhaseS = RegistersToFloat(data[26], data[27]);
            Channel5.PowerFactor.PhaseT = RegistersToFloat(data[28], data[29]);

            Channel6.PowerFactor.PhaseR = RegistersToFloat(data[30], data[31]);
            Channel6.PowerFactor.PhaseS = RegistersToFloat(data[32], data[33]);
            Channel6.PowerFactor.PhaseT = RegistersToFloat(data[34], data[35]);

            Channel7.PowerFactor.PhaseR = RegistersToFloat(data[36], data[37]);
            Channel7.PowerFactor.PhaseS = RegistersToFloat(data[38], data[39]);
            Channel7.PowerFactor.PhaseT = RegistersToFloat(data[40], data[41]);

            Channel8.PowerFactor.PhaseR = RegistersToFloat(data[42], data[43]);
            Channel8.PowerFactor.PhaseS = RegistersToFloat(data[44], data[45]);
            Channel8.PowerFactor.PhaseT = RegistersToFloat(data[46], data[47]);
        }

        /// <summary>
        /// Same layout, fed by the frame at 156 and written into each channel's ActivePower group;
        /// the per-channel total comes separately from the frame at 332.
        /// </summary>
        void SetActivePower(ushort[] data)
        {
            Channel1.ActivePower.PhaseR = RegistersToFloat(data[0], data[1]);
            Channel1.ActivePower.PhaseS = RegistersToFloat(data[2], data[3]);
            Channel1.ActivePower.PhaseT = RegistersToFloat(data[4], data[5]);

            Channel2.ActivePower.PhaseR = RegistersToFloat(data[6], data[7]);
            Channel2.ActivePower.PhaseS = RegistersToFloat(data[8], data[9]);
            Channel2.ActivePower.PhaseT = RegistersToFloat(data[10], data[11]);

            Channel3.ActivePower.PhaseR = RegistersToFloat(data[12], data[13]);
            Channel3.ActivePower.PhaseS = RegistersToFloat(data[14], data[15]);
            Channel3.ActivePower.PhaseT = RegistersToFloat(data[16], data[17]);

            Channel4.ActivePower.PhaseR = RegistersToFloat(data[18], data[19]);
            Channel4.ActivePower.PhaseS = RegistersToFloat(data[20], data[21]);
            Channel4.ActivePower.PhaseT = RegistersToFloat(data[22], data[23]);

            Channel5.ActivePower.PhaseR = RegistersToFloat(data[24], data[25]);
            Channel5.ActivePower.PhaseS = RegistersToFloat(data[26], data[27]);
            Channel5.ActivePower.PhaseT = RegistersToFloat(data[28], data[29]);

            Channel6.ActivePower.PhaseR = RegistersToFloat(data[30], data[31]);
            Channel6.ActivePower.PhaseS = RegistersToFloat(data[32], data[33]);
            Channel6.ActivePower.PhaseT = RegistersToFloat(data[34], data[35]);

            Channel7.ActivePower.PhaseR = RegistersToFloat(data[36], data[37]);
            Channel7.ActivePower.PhaseS = RegistersToFloat(data[38], data[39]);
            Channel7.ActivePower.PhaseT = RegistersToFloat(data[40], data[41]);

            Channel8.ActivePower.PhaseR = RegistersToFloat(data[42], data[43]);
            Channel8.ActivePower.PhaseS = RegistersToFloat(data[44], data[45]);
            Channel8.ActivePower.PhaseT = RegistersToFloat(data[46], data[47]);
        }

        /// <summary>
        /// Channel n reads data[2 × (n − 1)] and the entry after it, so 16 registers fill eight
        /// channels, with Channel8 using data[14] and data[15]. These totals back points 24–31.
        /// </summary>
        void SetTotalEnergy(ushort[] data)
        {
            Channel1.TotalEnergy = RegistersToFloat(data[0], data[1]);
            Channel2.TotalEnergy = RegistersToFloat(data[2], data[3]);
            Channel3.TotalEnergy = RegistersToFloat(data[4], data[5]);
            Channel4.TotalEnergy = RegistersToFloat(data[6], data[7]);
            Channel5.TotalEnergy = RegistersToFloat(data[8], data[9]);
            Channel6.TotalEnergy = RegistersToFloat(data[10], data[11]);
            Channel7.TotalEnergy = RegistersToFloat(data[12], data[13]);
            Channel8.TotalEnergy = RegistersToFloat(data[14], data[15]);
        }

        /// <summary>
        /// Same two-registers-per-channel layout as SetTotalEnergy, fed by the frame at 316.
        /// </summary>
        void SetAveragePowerFactor(ushort[] data)
        {
            Channel1.AveragePowerFactor = RegistersToFloat(data[0], data[1]);
            Channel2.AveragePowerFactor = RegistersToFloat(data[2], data[3]);
            Channel3.AveragePowerFactor = RegistersToFloat(data[4], data[5]);
            Channel4.AveragePowerFactor = RegistersToFloat(data[6], data[7]);
            Channel5.AveragePowerFactor = RegistersToFloat(data[8], data[9]);
            Channel6.AveragePowerFactor = RegistersToFloat(data[10], data[11]);
            Channel7.AveragePowerFactor = RegistersToFloat(data[12], data[13]);
            Channel8.AveragePowerFactor = RegistersToFloat(data[14], data[15]);
        }

        /// <summary>
        /// Same layout, fed by the frame at 332; TotalActivePower has no numbered point and is
        /// reachable only through the Channel properties.
        /// </summary>
        void SetTotalActivePower(ushort[] data)
        {
            Channel1.TotalActivePower = RegistersToFloat(data[0], data[1]);
            Channel2.TotalActivePower = RegistersToFloat(data[2], data[3]);
            Channel3.TotalActivePower = RegistersToFloat(data[4], data[5]);
            Channel4.TotalActivePower = RegistersToFloat(data[6], data[7]);
            Channel5.TotalActivePower = RegistersToFloat(data[8], data[9]);
            Channel6.TotalActivePower = RegistersToFloat(data[10], data[11]);
            Channel7.TotalActivePower = RegistersToFloat(data[12], data[13]);
            Channel8.TotalActivePower = RegistersToFloat(data[14], data[15]);
        }
    }

    /// <summary>
    /// Holds one channel's readings: five ThreePhase groups created once and kept for the object's
    /// life, plus three channel-wide values. Setters are internal, so only code in the same
    /// assembly, such as the driver's decode methods, can write them. Channel does not pass on its
    /// groups' events, so a listener that wants per-phase changes must subscribe to each ThreePhase
    /// itself.
    /// </summary>
    [Serializable]
    public class Channel : INotifyPropertyChanged
    {
        double _AveragePowerFactor;
        double _TotalActivePower;
        double _TotalEnergy;
        /// <summary>
        /// The NonSerialized backing field keeps listeners out of serialized data; after
        /// deserialization the event is null until something subscribes, which the null-conditional
        /// invoke handles.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public ThreePhase Current { get; }
        public ThreePhase Voltage { get; }
        public ThreePhase PowerFactor { get; }
        public ThreePhase ActivePower { get; }
        public ThreePhase Energy { get; }

        public double AveragePowerFactor
        {
            get { return _AveragePowerFactor; }
            // Notifies on every assignment, even when the value is unchanged, so each polled frame
            // notifies listeners whether or not the reading moved.
            internal set { _AveragePowerFactor = value; NotifyPropertyChanged(); }
        }
        public double TotalActivePower
        {
            get { return _TotalActivePower; }
            internal set { _TotalActivePower = value; NotifyPropertyChanged(); }
        }
        public double TotalEnergy
        {
            get { return _TotalEnergy; }
            internal set { _TotalEnergy = value; NotifyPropertyChanged(); }
        }

        public Channel()
        {
            Current = new ThreePhase();
            Voltage = new ThreePhase();
            PowerFactor = new ThreePhase();
            ActivePower = new ThreePhase();
            Energy = new ThreePhase();
            // These assignments go through the setters and raise PropertyChanged, but no listener
            // can be attached yet, so nothing observes them, and the fields would already be 0.
            AveragePowerFactor = 0;
            TotalActivePower = 0;
            TotalEnergy = 0;
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setting TotalEnergy raises the
        /// event with "TotalEnergy". Handlers run synchronously on the thread that assigned the
        /// value, which for the decode methods is the thread that raises ModbusDataRead.
        /// </summary>
        void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Three values for phases R, S and T that follow the same notify-on-every-set rule as Channel;
    /// there is one instance per quantity per channel, so a driver holds 8 × 5 = 40 of them.
    /// </summary>
    [Serializable]
    public class ThreePhase : INotifyPropertyChanged
    {
        double _PhaseR;
        double _PhaseS;
        double _PhaseT;
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public double PhaseR
        {
            get { return _PhaseR; }
            internal set { _PhaseR = value; NotifyPropertyChanged(); }
        }
        public double PhaseS
        {
            get { return _PhaseS; }
            internal set { _PhaseS = value; NotifyPropertyChanged(); }
        }
        public double PhaseT
        {
            get { return _PhaseT; }
            internal set { _PhaseT = value; NotifyPropertyChanged(); }
        }

        /// <summary>
        /// Raised with "PhaseR", "PhaseS" or "PhaseT" through CallerMemberName; listeners see the
        /// property name only and must read the new value back from the sender.
        /// </summary>
        void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
