/*
 * Driver for the SF-2200C corrector, built on the Modbus TCP base driver. InitializeSequence
 * queues a single 16-register read. Once polling starts, BeforeStartPolling hooks the data-read
 * event, so every response to that frame is decoded into the Gas object. The monitoring side reads
 * the eight values by index through GetPointValue and their labels through GetPointName, which
 * share the same index order.
 */
using System;
using Renmevik.Drivers;

namespace Renmevik.Drivers.Raltato
{
    [Serializable]
    public class Sf2200c : ModbusTcpDriver
    {

        public Gas Gas
        {
            get;
            private set;
        }

        public Sf2200c() : base("SF-2200C", 8)
        {
            // Created once per driver; its values stay at zero until the first successful read.
            this.Gas = new Gas();
        }

        ~Sf2200c()
        {
            // Detaches the handler that BeforeStartPolling attached.
            this.ModbusDataRead -= Sf2200c_ModbusDataRead;

            this.Dispose();
        }

        /// <summary>
        /// Copies identity and connection settings onto a new driver. The copy gets its own fresh
        /// Gas, so it starts without readings.
        /// </summary>
        public override object Clone()
        {
            Sf2200c Clone = new Sf2200c();
            // 기본 드라이버
            Clone._DriverId = this._DriverId;
            Clone.Name = this.Name;
            Clone.Enabled = this.Enabled;
            Clone.SlaveId = this.SlaveId;

            // TCP 드라이버
            Clone.IpAddress = this.IpAddress;
            Clone.PortNumber = this.PortNumber;
            Clone.SendTimeout = this.SendTimeout;
            Clone.ReceiveTimeout = this.ReceiveTimeout;
            Clone.RequestInterval = this.RequestInterval;

            return Clone;
        }

        /// <summary>
        /// The index order must match GetPointName. The uint volumes convert exactly to double; the
        /// float readings are widened.
        /// </summary>
        public override double GetPointValue(Int32 index)
        {
            if (index < 0 || index >= this.PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            switch (index)
            {
                case 0: return this.Gas.UncorrectedVolume;
                case 1: return this.Gas.CorrectedVolume;
                case 2: return this.Gas.Temperature;
                case 3: return this.Gas.Pressure;
                case 4: return this.Gas.FlowRate;
                case 5: return this.Gas.BatteryVoltage;
                case 6: return this.Gas.CorrectionFactor;
                case 7: return this.Gas.PressureFactor;

                default: return 0;
            }
        }

        public override string GetPointName(Int32 index)
        {
            if (index < 0 || index >= this.PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            switch (index)
            {
                case 0: return "비보정 부피(㎥)";
                case 1: return "보정 부피(㎥)";
                case 2: return "온도(℃)";
                case 3: return "압력(bar)";
                case 4: return "순간 유량";
                case 5: return "배터리 전압(V)";
                case 6: return "보정 계수";
                case 7: return "압력 계축";

                default: return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // The 16 registers are exactly the eight pairs that Gas.SetData reads, indices 0 to
            // 15.
            base.Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 8000,
                Quantity = 16
            });
        }

        protected override void BeforeStartPolling()
        {
            base.ModbusDataRead -= Sf2200c_ModbusDataRead;
            base.ModbusDataRead += Sf2200c_ModbusDataRead;
        }

        /// <summary>
        /// Matches by reference against the frame added in InitializeSequence, so responses to any
        /// other frame are ignored.
        /// </summary>
        private void Sf2200c_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            if (e.ReadFrame == this.Sequence[0])
            {
                this.Gas.SetData(e.Registers);
            }
        }
    }
}
