/*
 * Polls a four-channel three-phase meter with eight holding-register reads, one per kind of
 * measurement, and decodes each read into Channel1 to Channel4. InitializeSequence builds the
 * reads in a fixed order and BeforeStartPolling attaches the handler. The handler works out which
 * read produced a block by comparing it with the Sequence entries in turn, then passes the whole
 * block to one setter. Per-phase setters use six registers per channel and total setters use two.
 * GetPointName and GetPointValue expose sixteen energy points in Wh: twelve per-phase values
 * followed by four channel totals.
 */
using System;

namespace Renmevik.Drivers.BluBeems
{
    /// <summary>
    /// BluBeems 4채널 Modbus PLC Driver
    /// </summary>
    [Serializable]
    public class BluBeems4 : ModbusTcpDriver
    {
        /// <summary>
        /// 1 Channel 정보
        /// </summary>
        public Channel Channel1 { get; }

        /// <summary>
        /// 2 Channel 정보
        /// </summary>
        public Channel Channel2 { get; }

        /// <summary>
        /// 3 Channel 정보
        /// </summary>
        public Channel Channel3 { get; }

        /// <summary>
        /// 4 Channel 정보
        /// </summary>
        public Channel Channel4 { get; }

        /// <summary>
        /// 4채널을 생성한다.
        /// </summary>
        public BluBeems4()
            : base("BLU BEEMS 4", 16)
        {
            // Each channel is a single object that is never replaced. The setters only overwrite
            // its values, so a reference obtained through these properties sees later reads.
            Channel1 = new Channel();
            Channel2 = new Channel();
            Channel3 = new Channel();
            Channel4 = new Channel();
        }

        /// <summary>
        /// Removes the subscription made in BeforeStartPolling before disposing.
        /// </summary>
        ~BluBeems4()
        {
            ModbusDataRead -= BluBeems4_ModbusDataRead;
            Dispose();
        }

        /// <inheritdoc />
        public override object Clone()
        {
            // Copies only identity and connection settings. The copy's constructor creates four
            // new channels, so no measured values are carried over, and the copy decodes nothing
            // until its own BeforeStartPolling runs.
            return new BluBeems4
            {
                _DriverId = _DriverId,
                Name = Name,
                Enabled = Enabled,
                SlaveId = SlaveId,
                IpAddress = IpAddress,
                PortNumber = PortNumber,
                SendTimeout = SendTimeout,
                ReceiveTimeout = ReceiveTimeout,
                RequestInterval = RequestInterval
            };
        }

        /// <inheritdoc />
        public override string GetPointName(int index)
        {
            // Any index outside 0 to PointCount - 1 throws before the switch is reached.
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            // Indices 0 to 11 are per-phase energies in groups of three per channel, and 12 to 15
            // are the channel totals. For index 7, 7 / 3 = 2 gives channel 3 and 7 % 3 = 1 gives
            // phase S, which matches case 7; index 13 is the total of channel 2.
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
                    return "1채널 총 유효전력량(Wh)";

                case 13:
                    return "2채널 총 유효전력량(Wh)";

                case 14:
                    return "3채널 총 유효전력량(Wh)";

                case 15:
                    return "4채널 총 유효전력량(Wh)";
                default:
                    return "없음";
            }
        }

        /// <inheritdoc />
        public override double GetPointValue(int index)
        {
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            // Must stay in step with GetPointName: each index here returns the value that method
            // names for the same index.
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
                    return Channel1.TotalEnergy;

                case 13:
                    return Channel2.TotalEnergy;

                case 14:
                    return Channel3.TotalEnergy;

                case 15:
                    return Channel4.TotalEnergy;

                default:
                    return 0;
            }
        }

        /// <inheritdoc />
        protected override void InitializeSequence()
        {
            // The handler identifies blocks by their position in Sequence, so reordering,
            // inserting or removing an entry here changes which setter decodes which block. This
            // first read, registers 0 to 23, holds the per-phase energies: 4 channels × 3 phases ×
            // 2 registers = 24.
            Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 0,
                Quantity = 24
            });
            // Registers 48 to 53, decoded by SetVoltage.
            Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 48,
                Quantity = 6
            });
            // Registers 60 to 83, the per-phase currents of all four channels, in the same layout
            // as the energy block.
            Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 60,
                Quantity = 24
            });
            // Registers 108 to 131, the per-phase power factors.
            Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 108,
                Quantity = 24
            });
            // Registers 156 to 179, the per-phase active power.
            Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 156,
                Quantity = 24
            });
            // This read and the next two return eight registers each, one two-register value per
            // channel. They hold total energy from 300, average power factor from 316 and total
            // active power from 332.
            Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 300,
                Quantity = 8
            });
            Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 316,
                Quantity = 8
            });
            Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 332,
                Quantity = 8
            });
        }

        /// <inheritdoc />
        protected override void BeforeStartPolling()
        {
            // The handler is attached only here, so no block is decoded before polling starts. The
            // finalizer removes this subscription.
            ModbusDataRead -= BluBeems4_ModbusDataRead;
            ModbusDataRead += BluBeems4_ModbusDataRead;
        }

        private void BluBeems4_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // The branches test the Sequence entries in order, so exactly one setter runs per
            // block and a frame that is not in the list is ignored. Indexes into e.Registers count
            // from the frame's StartAddress, not from device address 0.
            if (e.ReadFrame == Sequence[0])
            {
                SetEnergy(e.Registers);
            }
            else if (e.ReadFrame == Sequence[1])
            {
                SetVoltage(e.Registers);
            }
            else if (e.ReadFrame == Sequence[2])
            {
                SetCurrent(e.Registers);
            }
            else if (e.ReadFrame == Sequence[3])
            {
                SetPowerFactor(e.Registers);
            }
            else if (e.ReadFrame == Sequence[4])
            {
                SetActivePower(e.Registers);
            }
            else if (e.ReadFrame == Sequence[5])
            {
                SetTotalEnergy(e.Registers);
            }
            else if (e.ReadFrame == Sequence[6])
            {
                SetAveragePowerFactor(e.Registers);
            }
            else if (e.ReadFrame == Sequence[7])
            {
                SetTotalActivePower(e.Registers);
            }
        }

        /// <summary>
        /// data holds the 24 registers of the first read, six per channel in R, S, T order with two
        /// registers per value. Channel n starts at index 6 × (n − 1), so channel 3 begins at 12
        /// and its S phase comes from data[14] and data[15]. A block shorter than 24 registers
        /// throws IndexOutOfRangeException partway through, leaving earlier channels updated and
        /// later ones unchanged.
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
        }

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
        }

        /// <summary>
        /// Same layout as SetEnergy, offset by the frame start of 60. For example, channel 2 phase
        /// S at data[8] and data[9] is device registers 68 and 69.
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
        }

        /// <summary>
        /// Same six-per-channel layout, over registers 108 to 131.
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
        }

        /// <summary>
        /// Same six-per-channel layout, over registers 156 to 179.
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
        }

        /// <summary>
        /// Two registers per channel, with channel n at index 2 × (n − 1). Channel 3 takes data[4]
        /// and data[5], device registers 304 and 305. These totals are returned by GetPointValue
        /// for indices 12 to 15.
        /// </summary>
        private void SetTotalEnergy(ushort[] data)
        {
            Channel1.TotalEnergy = RegistersToFloat(data[0], data[1]);

            Channel2.TotalEnergy = RegistersToFloat(data[2], data[3]);

            Channel3.TotalEnergy = RegistersToFloat(data[4], data[5]);

            Channel4.TotalEnergy = RegistersToFloat(data[6], data[7]);
        }

        /// <summary>
        /// Same two-per-channel layout as SetTotalEnergy, applied to the block starting at 316, so
        /// channel 4 reads device registers 322 and 323.
        /// </summary>
        private void SetAveragePowerFactor(ushort[] data)
        {
            Channel1.AveragePowerFactor = RegistersToFloat(data[0], data[1]);

            Channel2.AveragePowerFactor = RegistersToFloat(data[2], data[3]);

            Channel3.AveragePowerFactor = RegistersToFloat(data[4], data[5]);

            Channel4.AveragePowerFactor = RegistersToFloat(data[6], data[7]);
        }

        /// <summary>
        /// Same layout for the block starting at 332; channel 2 reads data[2] and data[3], device
        /// registers 334 and 335.
        /// </summary>
        private void SetTotalActivePower(ushort[] data)
        {
            Channel1.TotalActivePower = RegistersToFloat(data[0], data[1]);

            Channel2.TotalActivePower = RegistersToFloat(data[2], data[3]);

            Channel3.TotalActivePower = RegistersToFloat(data[4], data[5]);

            Channel4.TotalActivePower = RegistersToFloat(data[6], data[7]);
        }
    }
}
