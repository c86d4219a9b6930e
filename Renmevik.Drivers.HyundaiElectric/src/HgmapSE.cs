/*
 * Driver for one meter model, built on ModbusTcpDriver. It registers a single holding-register
 * read of 92 words, and once polling starts, each completed read of that frame is decoded into
 * ElectricValue. GetPointValue and GetPointName expose the decoded readings as sixteen indexed
 * points with display labels, both in the same index order. BeforeStartPolling subscribes the
 * decoder to ModbusDataRead, and the finalizer removes it.
 */
using System;

namespace Renmevik.Drivers.HyundaiElectric
{
    [Serializable]
    public class HgmapSE : ModbusTcpDriver
    {
        /// <summary>
        /// Assigned only in the constructor, so bindings to this instance and its ThreePhase groups
        /// stay valid for the driver's lifetime.
        /// </summary>
        public ElectricValue ElectricValue { get; private set; }

        public HgmapSE()
                : base("HGMAP-SE", 16)
        {
            ElectricValue = new ElectricValue();
        }

        ~HgmapSE()
        {
            ModbusDataRead -= HgmapSE_ModbusDataRead;
            Dispose();
        }

        /// <summary>
        /// Copies connection and polling settings only. The clone gets a fresh ElectricValue with
        /// zero readings and has no ModbusDataRead subscription until its own BeforeStartPolling
        /// runs.
        /// </summary>
        public override object Clone()
        {
            return new HgmapSE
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

        /// <summary>
        /// The guard rejects indices outside PointCount, and the switch maps 0 to 15 onto the
        /// readings, so the trailing 0.0 is reached only if PointCount exceeds 16.
        /// </summary>
        public override double GetPointValue(int index)
        {
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            switch (index)
            {
                case 0:
                    return ElectricValue.Voltage.PhaseR;
                case 1:
                    return ElectricValue.Voltage.PhaseS;
                case 2:
                    return ElectricValue.Voltage.PhaseT;
                case 3:
                    return ElectricValue.LineVoltage.PhaseR;
                case 4:
                    return ElectricValue.LineVoltage.PhaseS;
                case 5:
                    return ElectricValue.LineVoltage.PhaseT;
                case 6:
                    return ElectricValue.Current.PhaseR;
                case 7:
                    return ElectricValue.Current.PhaseS;
                case 8:
                    return ElectricValue.Current.PhaseT;
                case 9:
                    return ElectricValue.AveragePowerFactor;
                case 10:
                    return ElectricValue.Frequency;
                case 11:
                    return ElectricValue.TotalActivePower;
                case 12:
                    return ElectricValue.TotalReactivePower;
                case 13:
                    return ElectricValue.TotalActiveEnergy;
                case 14:
                    return ElectricValue.TotalReactiveEnergy;
                case 15:
                    return ElectricValue.TotalReverseEnergy;
            }
            return 0.0;
        }

        /// <summary>
        /// Labels follow the same index order as GetPointValue, so a change to one switch must be
        /// matched in the other.
        /// </summary>
        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            switch (index)
            {
                case 0:
                    return "전압 R상(V)";
                case 1:
                    return "전압 S상(V)";
                case 2:
                    return "전압 T상(V)";
                case 3:
                    return "선간전압 R상(V)";
                case 4:
                    return "선간전압 S상(V)";
                case 5:
                    return "선간전압 T상(V)";
                case 6:
                    return "전류 R상(A)";
                case 7:
                    return "전류 S상(A)";
                case 8:
                    return "전류 T상(A)";
                case 9:
                    return "역률";
                case 10:
                    return "주파수(Hz)";
                case 11:
                    return "유효전력(W)";
                case 12:
                    return "무효전력(Var)";
                case 13:
                    return "유효전력량(Wh)";
                case 14:
                    return "무효전력량(Wh)";
                case 15:
                    return "역방향 유효전력량(Wh)";
            }
            return "없음";
        }

        /// <summary>
        /// One frame from address 0 for 92 registers covers every offset SetData reads, the highest
        /// being 85.
        /// </summary>
        protected override void InitializeSequence()
        {
            Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 0,
                Quantity = 92
            });
        }

        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= HgmapSE_ModbusDataRead;
            ModbusDataRead += HgmapSE_ModbusDataRead;
        }

        /// <summary>
        /// Only reads of the frame stored at Sequence[0] are decoded. SetData indexes e.Registers
        /// by offset from address 0, so it relies on the block arriving whole and in address order.
        /// </summary>
        private void HgmapSE_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            if (e.ReadFrame == Sequence[0])
            {
                ElectricValue.SetData(e.Registers);
            }
        }
    }
}
