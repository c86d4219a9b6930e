/*
 * Polls one block of three input registers over Modbus TCP and turns it into two data points:
 * present power and cumulative energy. InitializeSequence defines the read frame, and
 * BeforeStartPolling subscribes the read handler. Each completed read of that frame goes to
 * SolarPower.SetData, which raises PropertyChanged for both values. GetPointValue and GetPointName
 * expose the two values by index 0 and 1.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Linq;

namespace Renmevik.Drivers.Lasee
{
    [Serializable]
    public class LaseeSolar : ModbusTcpDriver
    {
        public SolarPower SolarPower { get; private set; }

        public LaseeSolar()
            : base("라씨(LASEE) 태양광", 2)
        {
            SolarPower = new SolarPower(); 
        }

        ~LaseeSolar()
        {
            ModbusDataRead -= new ModbusDataReadHandler(LaseeSolar_ModbusDataRead);
            base.Dispose(); 
        }

        public override object Clone()
        {
            // Only identity and connection settings are copied. The clone gets a fresh SolarPower
            // with zeroed values and has no read subscription until its own polling starts.
            return new LaseeSolar()
            {
                _DriverId = _DriverId,
                Name = base.Name,
                Enabled = base.Enabled,
                SlaveId = base.SlaveId,
                IpAddress = base.IpAddress,
                PortNumber = base.PortNumber,
                SendTimeout = base.SendTimeout,
                ReceiveTimeout = base.ReceiveTimeout,
                RequestInterval = base.RequestInterval,
            };
        }

        public override double GetPointValue(int index)
        {
            // Valid indexes run from 0 to PointCount minus one, and anything else throws before
            // the switch.
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException("index"); 

            switch (index)
            {
                case 0: return SolarPower.CurrentPower;
                case 1: return SolarPower.TotalPower;
                default: return 0; 
            }
        }

        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException("index");

            switch (index)
            {
                case 0: return "현재 발전 전력(kW)";
                case 1: return "누적 발전량(kWh)";
                default: return "없음"; 
            }
        }

        protected override void InitializeSequence()
        {
            // Three registers are read: register 0 holds power, and registers 1 and 2 hold the
            // energy total, matching the indexes SetData reads.
            Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0x0,
                Quantity = 0x3
            });
        }

        protected override void BeforeStartPolling()
        {
            // Subscribing here means values update only once polling has started.
            ModbusDataRead -= new ModbusDataReadHandler(LaseeSolar_ModbusDataRead);
            ModbusDataRead += new ModbusDataReadHandler(LaseeSolar_ModbusDataRead);
        }

        private void LaseeSolar_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Only the frame added in InitializeSequence is handled, so reads of any other frame
            // leave the values unchanged.
            if (e.ReadFrame == Sequence[0])
            {
                SolarPower.SetData(e.Registers); 
            }
        }
    }

    [Serializable]
    public class SolarPower : INotifyPropertyChanged
    {
        private double _CurrentPower;
        private uint _TotalPower;

        public double CurrentPower
        {
            get { return _CurrentPower; }
            private set { _CurrentPower = value; NotifyPropertyChanged(); }
        }

        public uint TotalPower
        {
            get { return _TotalPower; }
            private set { _TotalPower = value; NotifyPropertyChanged(); }
        }

        internal void SetData(ushort[] registers)
        {
            // The register value is in tenths, so 123 becomes 12.3.
            CurrentPower = registers[0] * 0.1;
            TotalPower = GetUInt32(registers[1], registers[2]);
        }

        /// <summary>
        /// ushort 배열을 이용하여 uint 값을 만들기 위한 메소드
        /// </summary>
        /// <param name="highOrderValue">상위 비트</param>
        /// <param name="lowOrderValue">하위 비트</param>
        /// <returns>상위 값과 하위 값을 결합한 uint를 반환</returns>
        private uint GetUInt32(ushort highOrderValue, ushort lowOrderValue)
        {
            // The low word's bytes come first, and GetBytes and ToUInt32 use the same byte order,
            // so the result is high times 65536 plus low. For example, high 1 and low 2 give
            // 65538.
            return BitConverter.ToUInt32((BitConverter.GetBytes(lowOrderValue)
                .Concat(BitConverter.GetBytes(highOrderValue))).ToArray(), 0);
        }

        /// <summary>
        /// Keeps subscribers out of the serialized state.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
