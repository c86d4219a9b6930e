/*
 * Polls one block of sixteen holding registers and exposes it as eight numbered points.
 * InitializeSequence defines the read frame and BeforeStartPolling hooks the data-read event. Each
 * completed read of that frame goes to Gas.SetData. GetPointValue and GetPointName then map
 * indexes 0 to 7 onto the same readings in the same order.
 */
namespace Renmevik.Drivers.IMTechnology
{
    [System.Serializable]
    public class IT1000 : ModbusTcpDriver
    {
        public Gas Gas { get; private set; }

        /// <summary>
        /// Each instance owns its own Gas object, whose readings start at zero.
        /// </summary>
        public IT1000() : base("IT1000", 8)
        {
            this.Gas = new Gas();
        }

        /// <summary>
        /// Detaches the read handler before disposing.
        /// </summary>
        ~IT1000()
        {
            this.ModbusDataRead -= IT1000_ModbusDataRead;
            this.Dispose();
        }

        /// <summary>
        /// Copies only the connection and polling settings. The clone gets a fresh Gas with zero
        /// readings and has no read handler until its own polling starts.
        /// </summary>
        public override object Clone()
        {
            return new IT1000
            {
                _DriverId = this._DriverId,
                Name = this.Name,
                Enabled = this.Enabled,
                SlaveId = this.SlaveId,
                IpAddress = this.IpAddress,
                PortNumber = this.PortNumber,
                SendTimeout = this.SendTimeout,
                ReceiveTimeout = this.ReceiveTimeout,
                RequestInterval = this.RequestInterval,
            };
        }

        public override double GetPointValue(int index)
        {
            // Indexes outside the point range throw instead of reaching the default case.
            if (index < 0 || index >= PointCount)
            {
                throw new System.ArgumentOutOfRangeException(nameof(index));
            }

            switch (index)
            {
                case 0:
                    return Gas.CorrectedTotal;
                case 1:
                    return Gas.CorrectedFlowRate;
                case 2:
                    return Gas.UncorrectedTotal;
                case 3:
                    return Gas.UncorrectedFlowRate;
                case 4:
                    return Gas.Pressure;
                case 5:
                    return Gas.Temperature;
                case 6:
                    return Gas.CorrectionFactor;
                case 7:
                    return Gas.CompressionFactor;
                default:
                    return 0.00;
            }
        }

        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
            {
                throw new System.ArgumentOutOfRangeException(nameof(index));
            }

            switch (index)
            {
                // The names follow the same index order as GetPointValue, so a name and a value
                // with the same index describe one reading.
                case 0:
                    return "보정 적산량(㎥)";
                case 1:
                    return "보정 유량(㎥/h)";
                case 2:
                    return "비보정 적산량(㎥)";
                case 3:
                    return "비보정 유량(㎥/h)";
                case 4:
                    return "압력(kPa)";
                case 5:
                    return "온도(℃)";
                case 6:
                    return "보정 계수";
                case 7:
                    return "압축 계수";
                default:
                    return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // The sixteen registers from address 0 are laid out exactly as SetData indexes them,
            // two per reading.
            this.Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 0,
                Quantity = 16
            });
        }

        protected override void BeforeStartPolling()
        {
            this.ModbusDataRead -= IT1000_ModbusDataRead;
            this.ModbusDataRead += IT1000_ModbusDataRead;
        }

        private void IT1000_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Only results of this first frame are decoded; any other frame raised through the
            // same event is ignored.
            if (e.ReadFrame == this.Sequence[0])
            {
                this.Gas.SetData(e.Registers);
            }
        }

    }
}
