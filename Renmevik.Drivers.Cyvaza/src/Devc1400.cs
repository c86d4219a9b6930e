/*
 * Serves a Modbus TCP driver's single ten-register reply as four indexed points. The constructor
 * creates the Gas holder. InitializeSequence queues the one read frame. BeforeStartPolling hooks
 * the read event, so each reply for that frame goes to Gas.SetData. GetPointValue and GetPointName
 * share the index order 0 to 3.
 */
using System;

namespace Renmevik.Drivers.Cyvaza
{
    [Serializable]
    public class Devc1400 : ModbusTcpDriver
    {
        public Gas Gas { get; private set; }

        /// <summary>
        /// The 4 passed to the base matches the indexes 0 to 3 handled by GetPointValue and
        /// GetPointName.
        /// </summary>
        public Devc1400() : base("DEVC-1400", 4)
        {
            Gas = new Gas();
        }

        ~Devc1400()
        {
            ModbusDataRead -= Devc1400_ModbusDataRead;
            Dispose();
        }

        /// <summary>
        /// Only configuration is copied; the clone gets a fresh Gas from its constructor, so
        /// current readings are not carried over.
        /// </summary>
        public override object Clone()
        {
            return new Devc1400()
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
        /// Index order here must stay aligned with GetPointName so each value keeps its label.
        /// </summary>
        public override double GetPointValue(int index)
        {
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            switch (index)
            {
                case 0: return Gas.CorrectedVolume;
                case 1: return Gas.UncorrectedVolume;
                case 2: return Gas.Pressure;
                case 3: return Gas.Temperature;
            }

            return 0;
        }

        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            switch (index)
            {
                case 0: return @"보정 부피(㎥)";
                case 1: return @"비보정 부피(㎥)";
                case 2: return @"압력(kPa)";
                case 3: return @"온도(℃)";
            }

            return @"없음";
        }

        protected override void InitializeSequence()
        {
            // Ten registers from address 3 are exactly what Gas.SetData consumes: 4 for the
            // corrected volume plus 2 each for the other three values.
            Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 3,
                Quantity = 10
            });
        }

        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= Devc1400_ModbusDataRead;
            ModbusDataRead += Devc1400_ModbusDataRead;
        }

        void Devc1400_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Reference comparison, so only the frame added in InitializeSequence updates Gas.
            if (e.ReadFrame == Sequence[0])
            {
                Gas.SetData(e.Registers);
            }
        }
    }
}
