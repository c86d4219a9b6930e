/*
 * Polls one three-phase meter channel by reading holding registers 0 to 59 in a single request and
 * decoding them into Channel1. InitializeSequence defines that read and BeforeStartPolling
 * attaches the handler. When the block arrives, the handler cuts it at fixed offsets and passes
 * each slice to a setter that turns register pairs into floats. GetPointName and GetPointValue
 * then expose four energy points in Wh: R, S and T phase energy and the channel total.
 */
using System;
using System.Linq;

namespace Renmevik.Drivers.BluBeems
{
    /// <summary>
    /// BluBeems 1채널 Modbus PLC Driver
    /// </summary>
    [Serializable]
    public class BluBeems1 : ModbusTcpDriver
    {
        /// <summary>
        /// 1 Channel 정보
        /// </summary>
        public Channel Channel1 { get; }

        /// <summary>
        /// 1채널을 생성한다.
        /// </summary>
        public BluBeems1()
            : base("BLU BEEMS 1", 4)
        {
            Channel1 = new Channel();
        }

        ~BluBeems1()
        {
            ModbusDataRead -= BluBeems1_ModbusDataRead;
            Dispose();
        }

        /// <inheritdoc />
        public override object Clone()
        {
            // Copies only identity and connection settings. The copy's constructor gives it its
            // own new Channel1, so measured values are not carried over. Its handler is attached
            // only when its own BeforeStartPolling runs.
            return new BluBeems1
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
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            // Indices 0 to 2 are the R, S and T phase energies and 3 is the channel total. The
            // default branch is reached only if PointCount is larger than 4.
            switch (index)
            {
                case 0:
                    return "1채널 R상 유효전력량(Wh)";

                case 1:
                    return "1채널 S상 유효전력량(Wh)";

                case 2:
                    return "1채널 T상 유효전력량(Wh)";

                case 3:
                    return "1채널 총 유효전력량(Wh)";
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

            // Must stay in step with GetPointName, which names the value returned here for the
            // same index.
            switch (index)
            {
                case 0:
                    return Channel1.Energy.PhaseR;

                case 1:
                    return Channel1.Energy.PhaseS;

                case 2:
                    return Channel1.Energy.PhaseT;

                case 3:
                    return Channel1.TotalEnergy;

                default:
                    return 0;
            }
        }

        /// <inheritdoc />
        protected override void InitializeSequence()
        {
            // The handler expects this read to be the first entry in Sequence and decodes offsets
            // up to register 59, which is why 60 registers are requested.
            Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 0,
                Quantity = 60
            });

        }

        /// <inheritdoc />
        protected override void BeforeStartPolling()
        {
            // The handler is attached only here, so register blocks are decoded only after polling
            // has been started. The finalizer removes this subscription.
            ModbusDataRead -= BluBeems1_ModbusDataRead;
            ModbusDataRead += BluBeems1_ModbusDataRead;
        }

        private void BluBeems1_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Only the block produced by the first Sequence entry is decoded; any other frame is
            // ignored.
            if (e.ReadFrame == Sequence[0])
            {
                // Each float takes two registers, so six-register slices give three phase values
                // and two-register slices give one total. For example, Skip(52).Take(6) yields
                // registers 52 to 57, which SetEnergy reads as R from 52 and 53, S from 54 and 55
                // and T from 56 and 57. Registers 6 to 11, 18 to 19 and 36 to 51 are read but not
                // used.
                SetVoltage(e.Registers.Take(6).ToArray());
                SetCurrent(e.Registers.Skip(12).Take(6).ToArray());
                SetPowerFactor(e.Registers.Skip(20).Take(6).ToArray());
                SetAveragePowerFactor(e.Registers.Skip(26).Take(2).ToArray());
                SetActivePower(e.Registers.Skip(28).Take(6).ToArray());
                SetTotalActivePower(e.Registers.Skip(34).Take(2).ToArray());
                SetEnergy(e.Registers.Skip(52).Take(6).ToArray());
                SetTotalEnergy(e.Registers.Skip(58).Take(2).ToArray());
            }
        }

        /// <summary>
        /// Needs at least six registers. If the block was short, Take returns fewer and a missing
        /// index throws IndexOutOfRangeException, leaving the earlier phases already updated.
        /// </summary>
        private void SetEnergy(ushort[] data)
        {
            Channel1.Energy.PhaseR = RegistersToFloat(data[0], data[1]);
            Channel1.Energy.PhaseS = RegistersToFloat(data[2], data[3]);
            Channel1.Energy.PhaseT = RegistersToFloat(data[4], data[5]);
        }

        private void SetVoltage(ushort[] data)
        {
            Channel1.Voltage.PhaseR = RegistersToFloat(data[0], data[1]);
            Channel1.Voltage.PhaseS = RegistersToFloat(data[2], data[3]);
            Channel1.Voltage.PhaseT = RegistersToFloat(data[4], data[5]);
        }

        private void SetCurrent(ushort[] data)
        {
            Channel1.Current.PhaseR = RegistersToFloat(data[0], data[1]);
            Channel1.Current.PhaseS = RegistersToFloat(data[2], data[3]);
            Channel1.Current.PhaseT = RegistersToFloat(data[4], data[5]);
        }

        private void SetPowerFactor(ushort[] data)
        {
            Channel1.PowerFactor.PhaseR = RegistersToFloat(data[0], data[1]);
            Channel1.PowerFactor.PhaseS = RegistersToFloat(data[2], data[3]);
            Channel1.PowerFactor.PhaseT = RegistersToFloat(data[4], data[5]);
        }

        private void SetActivePower(ushort[] data)
        {
            Channel1.ActivePower.PhaseR = RegistersToFloat(data[0], data[1]);
            Channel1.ActivePower.PhaseS = RegistersToFloat(data[2], data[3]);
            Channel1.ActivePower.PhaseT = RegistersToFloat(data[4], data[5]);
        }

        private void SetTotalEnergy(ushort[] data)
        {
            Channel1.TotalEnergy = RegistersToFloat(data[0], data[1]);
        }

        private void SetAveragePowerFactor(ushort[] data)
        {
            Channel1.AveragePowerFactor = RegistersToFloat(data[0], data[1]);
        }

        private void SetTotalActivePower(ushort[] data)
        {
            Channel1.TotalActivePower = RegistersToFloat(data[0], data[1]);
        }
    }
}
