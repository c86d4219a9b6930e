/*
 * A Modbus TCP driver that exposes the plant monitor's readings as six indexed data points. The
 * constructor creates the SolarPower holder, and InitializeSequence adds one frame that reads
 * input registers 0–23. BeforeStartPolling subscribes the handler, so each response to that frame
 * is decoded by SolarPower.SetData. GetPointValue and GetPointName then read by the same index
 * order, so a new point must be added to both switches at the same position.
 */
using System;
using System.Runtime.CompilerServices;
using Renmevik.Drivers;

namespace Renmevik.Drivers.Rentetro
{
    [Serializable]
    public class Yten : ModbusTcpDriver
    {

        #region Propeties
        public SolarPower SolarPower { get; private set; }
        #endregion

        #region Constructor
        public Yten()
            : base("YTEN", 6)
        {
            this.SolarPower = new SolarPower();
        }

        /// <summary>
        /// Detaches the read handler before handing off to the base class disposal.
        /// </summary>
        ~Yten()
        {
            this.ModbusDataRead -= this.Yten_ModbusDataRead;
            base.Dispose();
        }
        #endregion


        /// <summary>
        /// Copies only identity and connection settings. The clone starts with a fresh, zeroed
        /// SolarPower and gets no read handler until its own polling starts.
        /// </summary>
        public override object Clone()
        {
            Yten clone = new Yten()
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

            return clone;
        }

        public override double GetPointValue(int index)
        {
            if (index < 0 || index >= this.PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            // Irradiance values are widened from uint to double on return.
            switch (index)
            {
                case 0:
                    return this.SolarPower.ModuleTemperature;
                case 1:
                    return this.SolarPower.OutdoorTemperature;
                case 2:
                    return this.SolarPower.HorizontalRadiation;
                case 3:
                    return this.SolarPower.InclinedRadiation;
                case 4:
                    return this.SolarPower.CurrentPower;
                case 5:
                    return this.SolarPower.TotalPower;
            }

            // Reached only when PointCount permits an index above 5.
            return 0;
        }
        public override string GetPointName(int index)
        {
            if (index < 0 || index >= this.PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            switch (index)
            {
                case 0:
                    return "모듈온도(℃)";
                case 1:
                    return "외기온도(℃)";
                case 2:
                    return "수평면 일사량(W/㎡)";
                case 3:
                    return "경사면 일사량(W/㎡)";
                case 4:
                    return "현재 발전 전력(kW)";
                case 5:
                    return "누적 발전량(kWh)";
            }

            // Fallback name for an index above 5 that still passes the PointCount check.
            return "없음";
        }

        protected override void InitializeSequence()
        {
            // A quantity of 24 covers indexes 0–23, which is exactly the range SetData reads, so
            // any smaller quantity would make SetData throw.
            base.Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0,
                Quantity = 24
            });
        }

        protected override void BeforeStartPolling()
        {            
            this.ModbusDataRead -= this.Yten_ModbusDataRead;
            this.ModbusDataRead += this.Yten_ModbusDataRead;
        }

        private void Yten_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Decodes only responses to the frame added in InitializeSequence.
            if (e.ReadFrame == this.Sequence[0])
            {
                this.SolarPower.SetData(e.Registers);
            }
        }
    }
}
