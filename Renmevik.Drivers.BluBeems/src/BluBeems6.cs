/*
 * Turns holding-register blocks read from a six-channel three-phase meter into per-channel
 * readings, and serves the per-phase and total energy values as 24 indexed points.
 * InitializeSequence fixes eight read frames and BeforeStartPolling attaches the read handler.
 * Each completed read is routed by its frame's position in Sequence to one Set method, which
 * decodes register pairs into floats on the matching Channel objects. GetPointName and
 * GetPointValue share one index layout: 0–17 are per-phase energy, three per channel, and 18–23
 * are channel totals. The Channel objects are the shared state, written by the handler and read by
 * the point accessors.
 */
using System;

namespace Renmevik.Drivers.BluBeems
{
    /// <summary>
    /// 블루빔 6채널 전력측정장치 드라이버
    /// </summary>
    [Serializable]
    public class BluBeems6 : ModbusTcpDriver
    {
        /// <summary>
        /// 블루빔 채널 1
        /// </summary>
        public Channel Channel1 { get; }
        /// <summary>
        /// 블루빔 채널 2
        /// </summary>
        public Channel Channel2 { get; }
        /// <summary>
        /// 블루빔 채널 3
        /// </summary>
        public Channel Channel3 { get; }
        /// <summary>
        /// 블루빔 채널 4
        /// </summary>
        public Channel Channel4 { get; }
        /// <summary>
        /// 블루빔 채널 5
        /// </summary>
        public Channel Channel5 { get; }
        /// <summary>
        /// 블루빔 채널 6
        /// </summary>
        public Channel Channel6 { get; }

        /// <summary>
        /// Registers the driver name and a point count of 24 with the base. GetPointName and
        /// GetPointValue check indices against PointCount, so this count must match the cases in
        /// both switches.
        /// </summary>
        public BluBeems6()
            : base("BLU BEEMS 6", 24)
        {
            // The six channels are created once and exposed as get-only properties, so the Set
            // methods update them in place rather than replacing them.
            Channel1 = new Channel();
            Channel2 = new Channel();
            Channel3 = new Channel();
            Channel4 = new Channel();
            Channel5 = new Channel();
            Channel6 = new Channel();
        }

        /// <summary>
        /// Removing a handler that was never attached does nothing for a C# event, so this runs
        /// whether or not polling was ever started.
        /// </summary>
        ~BluBeems6()
        {
            ModbusDataRead -= BluBeems6_ModbusDataRead;
            Dispose();
        }

        /// <summary>
        /// 새로운 인스턴스를 생성합니다.
        /// </summary>
        public override object Clone()
        {
            // Copies only identity and connection settings. The copy gets its own fresh channels
            // with no readings and no read handler; the handler is attached later by
            // BeforeStartPolling.
            return new BluBeems6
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
        }

        /// <summary>
        /// 전달된 인덱스에 해당되는 항목명을 반환합니다.
        /// </summary>
        public override string GetPointName(int index)
        {
            // Valid indices run from 0 to PointCount - 1, and anything outside that range throws
            // instead of returning a label.
            if (index < 0 || index >= PointCount) throw new ArgumentOutOfRangeException("index");
            // Labels follow the same layout as GetPointValue. For an index i below 18, the channel
            // is i / 3 + 1 and the phase is R, S or T for i % 3 = 0, 1 or 2, so index 10 is
            // channel 4, phase S. Indices 18 to 23 are the totals for channels 1 to 6. Keep both
            // switches in step when adding points.
            switch (index)
            {
                case 0: return "1채널 R상 유효전력량(Wh)";
                case 1: return "1채널 S상 유효전력량(Wh)";
                case 2: return "1채널 T상 유효전력량(Wh)";
                case 3: return "2채널 R상 유효전력량(Wh)";
                case 4: return "2채널 S상 유효전력량(Wh)";
                case 5: return "2채널 T상 유효전력량(Wh)";
                case 6: return "3채널 R상 유효전력량(Wh)";
                case 7: return "3채널 S상 유효전력량(Wh)";
                case 8: return "3채널 T상 유효전력량(Wh)";
                case 9: return "4채널 R상 유효전력량(Wh)";
                case 10: return "4채널 S상 유효전력량(Wh)";
                case 11: return "4채널 T상 유효전력량(Wh)";
                case 12: return "5채널 R상 유효전력량(Wh)";
                case 13: return "5채널 S상 유효전력량(Wh)";
                case 14: return "5채널 T상 유효전력량(Wh)";
                case 15: return "6채널 R상 유효전력량(Wh)";
                case 16: return "6채널 S상 유효전력량(Wh)";
                case 17: return "6채널 T상 유효전력량(Wh)";
                // Totals come from the SetTotalEnergy frame, not from adding up the three phase
                // values above.
                case 18: return "1채널 총 유효전력량(Wh)";
                case 19: return "2채널 총 유효전력량(Wh)";
                case 20: return "3채널 총 유효전력량(Wh)";
                case 21: return "4채널 총 유효전력량(Wh)";
                case 22: return "5채널 총 유효전력량(Wh)";
                case 23: return "6채널 총 유효전력량(Wh)";
                default: return "없음";
            }
        }

        /// <summary>
        /// 전달된 인덱스에 해당되는 값을 반환합니다.
        /// </summary>
        public override double GetPointValue(int index)
        {
            if (index < 0 || index >= PointCount) throw new ArgumentOutOfRangeException("index");
            // Returns whatever the last decoded frame stored. Until the matching frame has been
            // read, the value is whatever the Channel has held since construction.
            switch (index)
            {
                case 0: return Channel1.Energy.PhaseR;
                case 1: return Channel1.Energy.PhaseS;
                case 2: return Channel1.Energy.PhaseT;
                case 3: return Channel2.Energy.PhaseR;
                case 4: return Channel2.Energy.PhaseS;
                case 5: return Channel2.Energy.PhaseT;
                case 6: return Channel3.Energy.PhaseR;
                case 7: return Channel3.Energy.PhaseS;
                case 8: return Channel3.Energy.PhaseT;
                case 9: return Channel4.Energy.PhaseR;
                case 10: return Channel4.Energy.PhaseS;
                case 11: return Channel4.Energy.PhaseT;
                case 12: return Channel5.Energy.PhaseR;
                case 13: return Channel5.Energy.PhaseS;
                case 14: return Channel5.Energy.PhaseT;
                case 15: return Channel6.Energy.PhaseR;
                case 16: return Channel6.Energy.PhaseS;
                case 17: return Channel6.Energy.PhaseT;
                // Total energy comes from Sequence[5], a separate frame from the per-phase values
                // in Sequence[0], so the two groups may come from different reads.
                case 18: return Channel1.TotalEnergy;
                case 19: return Channel2.TotalEnergy;
                case 20: return Channel3.TotalEnergy;
                case 21: return Channel4.TotalEnergy;
                case 22: return Channel5.TotalEnergy;
                case 23: return Channel6.TotalEnergy;
                default: return 0;
            }
        }

        /// <summary>
        /// The position of each frame matters, because the read handler identifies frames by their
        /// index in Sequence. Inserting or reordering frames here needs the same change in
        /// BluBeems6_ModbusDataRead. Each value spans two registers: 36 registers hold 18 values
        /// (six channels times three phases), 12 hold six per-channel values, and 6 hold three
        /// values.
        /// </summary>
        protected override void InitializeSequence()
        {
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 0, Quantity = 36 });
            // Only six registers, or three values, which SetVoltage copies to all six channels.
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 48, Quantity = 6 });
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 60, Quantity = 36 });
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 108, Quantity = 36 });
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 156, Quantity = 36 });
            // Each of the last three frames carries one value per channel, for channels 1 to 6.
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 300, Quantity = 12 });
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 316, Quantity = 12 });
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 332, Quantity = 12 });
        }

        /// <summary>
        /// Removing first keeps a single subscription when polling starts again.
        /// </summary>
        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= BluBeems6_ModbusDataRead;
            ModbusDataRead += BluBeems6_ModbusDataRead;
        }

        /// <summary>
        /// Frames are tested in Sequence order and the first match wins. A frame that matches none
        /// of the eight entries is ignored.
        /// </summary>
        private void BluBeems6_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            if (e.ReadFrame == Sequence[0]) SetEnergy(e.Registers);
            else if (e.ReadFrame == Sequence[1]) SetVoltage(e.Registers);
            else if (e.ReadFrame == Sequence[2]) SetCurrent(e.Registers);
            else if (e.ReadFrame == Sequence[3]) SetPowerFactor(e.Registers);
            else if (e.ReadFrame == Sequence[4]) SetActivePower(e.Registers);
            else if (e.ReadFrame == Sequence[5]) SetTotalEnergy(e.Registers);
            else if (e.ReadFrame == Sequence[6]) SetAveragePowerFactor(e.Registers);
            else if (e.ReadFrame == Sequence[7]) SetTotalActivePower(e.Registers);
        }

        /// <summary>
        /// The value for channel n and phase p (R=0, S=1, T=2) sits at data[6(n-1)+2p] and the
        /// register after it. For example, channel 4 phase T reads data[22] and data[23]. The array
        /// needs at least 36 entries. Otherwise an IndexOutOfRangeException stops the update
        /// partway, leaving the earlier channels updated and the later ones not.
        /// </summary>
        private void SetEnergy(ushort[] data)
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
        }

        /// <summary>
        /// The frame holds a single set of three phase voltages in data[0] to data[5]. Every
        /// channel receives that same set, so all six channels show identical voltages after each
        /// read.
        /// </summary>
        private void SetVoltage(ushort[] data)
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
        }

        /// <summary>
        /// Uses the same layout as SetEnergy, with channel n phase p at data[6(n-1)+2p]. For
        /// example, channel 2 phase R reads data[6] and data[7].
        /// </summary>
        private void SetCurrent(ushort[] data)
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
        }

        /// <summary>
        /// Uses the same 36-register layout as SetEnergy. These per-phase factors are kept apart
        /// from AveragePowerFactor, which comes from its own frame.
        /// </summary>
        private void SetPowerFactor(ushort[] data)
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
        }

        /// <summary>
        /// Uses the same 36-register layout; for example, channel 6 phase S reads data[32] and
        /// data[33]. TotalActivePower is kept separately and is not derived from these values.
        /// </summary>
        private void SetActivePower(ushort[] data)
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
        }

        /// <summary>
        /// Stores one value per channel, with channel n reading data[2(n-1)] and data[2(n-1)+1], so
        /// channel 3 uses data[4] and data[5]. The array needs at least 12 entries.
        /// </summary>
        private void SetTotalEnergy(ushort[] data)
        {
            Channel1.TotalEnergy = RegistersToFloat(data[0], data[1]);
            Channel2.TotalEnergy = RegistersToFloat(data[2], data[3]);
            Channel3.TotalEnergy = RegistersToFloat(data[4], data[5]);
            Channel4.TotalEnergy = RegistersToFloat(data[6], data[7]);
            Channel5.TotalEnergy = RegistersToFloat(data[8], data[9]);
            Channel6.TotalEnergy = RegistersToFloat(data[10], data[11]);
        }

        /// <summary>
        /// Uses the same two-registers-per-channel layout as SetTotalEnergy. The value is stored as
        /// read, not averaged from the per-phase power factors.
        /// </summary>
        private void SetAveragePowerFactor(ushort[] data)
        {
            Channel1.AveragePowerFactor = RegistersToFloat(data[0], data[1]);
            Channel2.AveragePowerFactor = RegistersToFloat(data[2], data[3]);
            Channel3.AveragePowerFactor = RegistersToFloat(data[4], data[5]);
            Channel4.AveragePowerFactor = RegistersToFloat(data[6], data[7]);
            Channel5.AveragePowerFactor = RegistersToFloat(data[8], data[9]);
            Channel6.AveragePowerFactor = RegistersToFloat(data[10], data[11]);
        }

        /// <summary>
        /// Uses the same layout, so channel 6 reads data[10] and data[11]. The value is stored as
        /// read, not summed from the per-phase active powers.
        /// </summary>
        private void SetTotalActivePower(ushort[] data)
        {
            Channel1.TotalActivePower = RegistersToFloat(data[0], data[1]);
            Channel2.TotalActivePower = RegistersToFloat(data[2], data[3]);
            Channel3.TotalActivePower = RegistersToFloat(data[4], data[5]);
            Channel4.TotalActivePower = RegistersToFloat(data[6], data[7]);
            Channel5.TotalActivePower = RegistersToFloat(data[8], data[9]);
            Channel6.TotalActivePower = RegistersToFloat(data[10], data[11]);
        }
    }
}
