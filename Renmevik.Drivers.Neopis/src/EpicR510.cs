/*
 * Polls a meter over Modbus TCP with one read of 56 holding registers starting at address 0x0100,
 * and copies the decoded values into an ElectricPower object. InitializeSequence registers that
 * single read frame, and BeforeStartPolling attaches the handler that receives each reply and
 * decodes it. Three of the readings are exposed by index through GetPointValue and GetPointName,
 * which use the same index order.
 */
using System;
using Renmevik.Drivers;

namespace Renmevik.Drivers.Neopis
{
    [Serializable]
    public class EpicR510 : ModbusTcpDriver
    {
        #region Properties

        /// <summary>
        /// 측정값
        /// </summary>
        public ElectricPower ElectricPower { get; private set; }

        #endregion

        #region Constructors

        public EpicR510() : base("EPIC-R510", 3)
        {            
            ElectricPower = new ElectricPower();
        }

        ~EpicR510()
        {
            ModbusDataRead -= EpicR510_ModbusDataRead;
            Dispose();
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Copies only identity and connection settings. The copy gets a fresh ElectricPower with
        /// all readings at zero, and its handler is attached only when it starts polling.
        /// </summary>
        public override object Clone()
        {
            var driver = new EpicR510();

            driver._DriverId = _DriverId;
            driver.Name = Name;
            driver.Enabled = Enabled;
            driver.SlaveId = SlaveId;
            driver.IpAddress = IpAddress;
            driver.PortNumber = PortNumber;
            driver.SendTimeout = SendTimeout;
            driver.ReceiveTimeout = ReceiveTimeout;
            driver.RequestInterval = RequestInterval;

            return driver;
        }

        public override double GetPointValue(int index)
        {
            if(index < 0 || index >= PointCount) { throw new ArgumentOutOfRangeException(nameof(index)); }

            // Index 0 is total active power, 1 is forward energy and 2 is reverse energy, matching
            // GetPointName. Any other index that passes the range check returns 0.
            switch(index)
            {
                case 0: return ElectricPower.TotalActivePower;
                case 1: return ElectricPower.TotalEnergy;
                case 2: return ElectricPower.TotalReverseEnergy;
            }

            return 0;
        }

        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount) { throw new ArgumentOutOfRangeException(nameof(index)); }

            switch (index)
            {
                case 0: return "유효전력(W)";
                case 1: return "유효전력량(Wh)";
                case 2: return "역 유효전력량(Wh)";

            }

            return "없음";            
        }

        #endregion


        #region Protected Methods        

        protected override void InitializeSequence()
        {
            // 0x0038 is 56 registers, read as 28 pairs. SetElectricPower reads indexes up to 55,
            // so it relies on all 56 arriving.
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 0x0100, Quantity = 0x0038 });            
        }

        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= EpicR510_ModbusDataRead;
            ModbusDataRead += EpicR510_ModbusDataRead;
        }

        #endregion


        #region Private Methods        

        private void EpicR510_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Only the reply to the single frame added in InitializeSequence is decoded; replies
            // for any other frame are ignored.
            if (e.ReadFrame == Sequence[0])
            {
                SetElectricPower(e.Registers);
            }
        }

        /// <summary>
        /// Each reading spans two consecutive registers, passed to RegistersToFloat with the odd
        /// index first and the even one second; for example, registers 1 and 0 give the phase R
        /// current. Registers 6–7, 14–39 and 44–45 are read but not used. Energy values are
        /// multiplied by 1000, so 12.5 becomes 12500, the figure reported under the Wh point names.
        /// </summary>
        void SetElectricPower(ushort[] registers)
        {
            ElectricPower.Current.PhaseR = RegistersToFloat(registers[1], registers[0]);
            ElectricPower.Current.PhaseS = RegistersToFloat(registers[3], registers[2]);
            ElectricPower.Current.PhaseT = RegistersToFloat(registers[5], registers[4]);
            ElectricPower.Voltage.PhaseR = RegistersToFloat(registers[9], registers[8]);
            ElectricPower.Voltage.PhaseS = RegistersToFloat(registers[11], registers[10]);
            ElectricPower.Voltage.PhaseT = RegistersToFloat(registers[13], registers[12]);
            ElectricPower.TotalActivePower = RegistersToFloat(registers[41], registers[40]);
            ElectricPower.TotalReactivePower = RegistersToFloat(registers[43], registers[42]);
            ElectricPower.AveragePowerFactor = RegistersToFloat(registers[47], registers[46]);
            ElectricPower.Frequency = RegistersToFloat(registers[49], registers[48]);
            ElectricPower.TotalEnergy = RegistersToFloat(registers[51], registers[50]) * 1000;
            ElectricPower.TotalReverseEnergy = RegistersToFloat(registers[53], registers[52]) * 1000;
            ElectricPower.TotalLostEnergy = RegistersToFloat(registers[55], registers[54]) * 1000;            
        }

        #endregion        
    }
}
