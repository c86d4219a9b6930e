/*
 * Polls one frame of 22 input registers starting at address 0, decodes the response into a
 * MeasureValue, and exposes its eight readings as numbered, labelled points. InitializeSequence
 * defines the frame and BeforeStartPolling attaches the handler. The handler decodes only
 * responses that belong to that frame.
 */
using System;
using System.IO.Ports;

namespace Renmevik.Drivers.TalleTra
{
    [Serializable]
    public class Jufm : ModbusTcpDriver
    {
        public MeasureValue MeasureValue { get; private set; }

        public Jufm() : base("JUFM", 8)
        {
            this.MeasureValue = new MeasureValue();
        }

        ~Jufm()
        {
            base.ModbusDataRead -= Jufm_ModbusDataRead;
            base.Dispose();
        }

        /// <summary>
        /// Copies configuration only. The clone gets a fresh MeasureValue with every reading at
        /// zero, and it has no read handler until its own BeforeStartPolling runs.
        /// </summary>
        public override object Clone()
        {
            Jufm Clone = new Jufm()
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

            return Clone;
        }

        public override double GetPointValue(int index)
        {
            // Indices outside 0 to PointCount-1 throw. Indices 0–7 follow the same order as
            // GetPointName, and any in-range index the switch does not cover returns 0.
            if (index < 0 || index >= base.PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            switch(index)
            {
                case 0: return this.MeasureValue.FlowRate;
                case 1: return this.MeasureValue.EnergyRate;
                case 2: return this.MeasureValue.FlowVelocity;
                case 3: return this.MeasureValue.FluidVelocity;
                case 4: return this.MeasureValue.ForwardTotalFlow;
                case 5: return this.MeasureValue.ReverseTotalFlow;
                case 6: return this.MeasureValue.ForwardTotalEnergy;
                case 7: return this.MeasureValue.ReverseTotalEnergy;
                default: return 0;
            }
        }

        public override string GetPointName(int index)
        {
            // Index k here labels the same reading that GetPointValue returns for k, and uncovered
            // indices get a placeholder label.
            if (index < 0 || index >= base.PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            switch (index)
            {
                case 0: return "순시유량(㎥/h)";
                case 1: return "순시열량(GJ/h)";
                case 2: return "순시유속(m/s)";
                case 3: return "유체음속(m/s)";
                case 4: return "정방향 적산유량(㎥)";
                case 5: return "역방향 적산유량(㎥)";
                case 6: return "정방향 적산열량(GJ)";
                case 7: return "역방향 적산열량(GJ)";
                default: return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // The quantity of 22 matches the minimum SetData accepts; a smaller quantity would
            // make every decode return early.
            base.Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0,
                Quantity = 22
            });
        }

        protected override void BeforeStartPolling()
        {
            base.ModbusDataRead -= Jufm_ModbusDataRead;
            base.ModbusDataRead += Jufm_ModbusDataRead;
        }

        private void Jufm_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // This compares references against the first sequence frame, so responses for any
            // other frame are ignored.
            if (e.ReadFrame == base.Sequence[0])
            {
                this.MeasureValue.SetData(e.Registers);
            }
        }

    }
}
