/*
 * Polls one Modbus TCP block of four input registers and feeds it to an owned PulseCounter. It
 * exposes the two counts as points 0 and 1. InitializeSequence defines the read frame,
 * BeforeStartPolling attaches the handler, and the handler passes matching responses to
 * PulseCounter.SetData.
 */
using System;

namespace Renmevik.Drivers.Calmevik
{
    [Serializable]
    public class Km6080 : ModbusTcpDriver
    {
        public PulseCounter PulseCounter { get; private set; }

        public Km6080() : base("KM6080", 2)
        {
            PulseCounter = new PulseCounter();
        }

        /// <summary>
        /// The finalizer detaches the read handler before disposing, so no further reads reach this
        /// instance's counter.
        /// </summary>
        ~Km6080()
        {
            ModbusDataRead -= Km6080_ModbusDataRead;
            Dispose();
        }

        public override object Clone()
        {
            // Only connection and identity settings are copied. The clone gets a fresh
            // PulseCounter at zero and has no read handler until its own BeforeStartPolling runs.
            var newDriver = new Km6080()
            {
                _DriverId = this._DriverId,
                Name = Name,
                Enabled = Enabled,
                SlaveId = SlaveId,
                IpAddress = IpAddress,
                PortNumber = PortNumber,
                SendTimeout = SendTimeout,
                ReceiveTimeout = ReceiveTimeout,
                RequestInterval = RequestInterval,
            };
            return newDriver;
        }

        public override double GetPointValue(int index)
        {
            // Indexes outside PointCount throw, so the default branch is reached only if
            // PointCount exceeds 2.
            if (index < 0 || index >= base.PointCount) throw new ArgumentOutOfRangeException(nameof(index));

            switch(index)
            {
                case 0: return PulseCounter.CountZero;
                case 1: return PulseCounter.CountOne;
                default: return 0;
            }
        }

        public override string GetPointName(int index)
        {
            if (index < 0 || index >= base.PointCount) throw new ArgumentOutOfRangeException(nameof(index));

            switch (index)
            {
                case 0: return "0번 카운트";
                case 1: return "1번 카운트";
                default: return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // This is the only frame: four input registers starting at 138. SetData depends on
            // this count and order.
            Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 138,
                Quantity = 4,
            });
        }

        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= Km6080_ModbusDataRead;
            ModbusDataRead += Km6080_ModbusDataRead;
        }

        private void Km6080_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // This is a reference comparison with the frame added in InitializeSequence, so
            // responses to any other frame leave the counts untouched.
            if(e.ReadFrame == Sequence[0])
            {
                PulseCounter.SetData(e.Registers);
            }
        }
    }
}
