/*
 * Holds the ten latest readings of a GreenFlow controller and announces each update through
 * PropertyChanged. The driver hands each two-register Modbus response to the matching internal Set
 * method. That method packs the pair into one 32-bit integer with ToInt and assigns it through a
 * private setter, which raises the notification. Values can only change through those Set methods,
 * so outside code can read them but never write them.
 */
using System.ComponentModel;
using System.Linq;
using System;
using System.Runtime.CompilerServices;
namespace Renmevik.Drivers.Omni
{
    [Serializable]
    public class GreenFlowMeasureValue : INotifyPropertyChanged
    {
        private int _ReceptionEnergy;     // 40100  전기(수전) 유효전력량(Wh)
        private int _TransmissionEnergy;  // 40102  전기(송전) 유효전력량(Wh) 

        private int _CurrentWater;       // 40146 수도 현재값(㎥/h)
        private int _TotalWater;         // 40148 수도 총누적값(㎥)

        private int _CurrentHotWater;    // 40150 온수 현재값(㎥/h)
        private int _TotalHotWater;      // 40152 온수 총누적값(㎥)

        private int _CurrentGas;         // 40154 가스 현재값(㎥/h)
        private int _TotalGas;           // 40156 가스 총누적값(㎥)

        private int _CurrentHeating;     // 40158 난방 현재값(kW/h)
        private int _TotalHeating;       // 40160 난방 총누적값(kWh)

        /// <summary>
        /// NonSerialized keeps subscribers out of a serialized copy, so a deserialized instance
        /// starts with no handlers attached.
        /// </summary>
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;

        public int ReceptionEnergy  // 전기(수전) 유효전력량(Wh)
        {
            get { return _ReceptionEnergy; }
            // Every assignment raises the event, even when the new value equals the old one, so
            // each poll produces one notification per reading.
            private set { _ReceptionEnergy = value; Notify("ReceptionEnergy"); }
        }
        public int TransmissionEnergy  // 전기(송전) 유효전력량(Wh) 
        {
            get { return _TransmissionEnergy; }
            private set { _TransmissionEnergy = value; Notify("TransmissionEnergy"); }
        }
        public int CurrentWater        // 수도 현재값(㎥/h)
        {
            get { return _CurrentWater; }
            private set { _CurrentWater = value; Notify("CurrentWater"); }
        }
        public int TotalWater       // 수도 총누적값(㎥)
        {
            get { return _TotalWater; }
            private set { _TotalWater = value; Notify("TotalWater"); }
        }
        public int CurrentHotWater     // 온수 현재값(㎥/h)
        {
            get { return _CurrentHotWater; }
            private set { _CurrentHotWater = value; Notify("CurrentHotWater"); }
        }
        public int TotalHotWater        // 온수 총누적값(㎥)
        {
            get { return _TotalHotWater; }
            private set { _TotalHotWater = value; Notify("TotalHotWater"); }
        }
        public int CurrentGas      // 가스 현재값(㎥/h)
        {
            get { return _CurrentGas; }
            private set { _CurrentGas = value; Notify("CurrentGas"); }
        }
        public int TotalGas        // 가스 총누적값(㎥)
        {
            get { return _TotalGas; }
            private set { _TotalGas = value; Notify("TotalGas"); }
        }
        public int CurrentHeating  // 난방 현재값(kW/h)
        {
            get { return _CurrentHeating; }
            private set { _CurrentHeating = value; Notify("CurrentHeating"); }
        }
        public int TotalHeating    // 난방 총누적값(kWh)
        {
            get { return _TotalHeating; }
            private set { _TotalHeating = value; Notify("TotalHeating"); }
        }

        /// <summary>
        /// Each Set method uses only r[0] and r[1], low word first; extra elements are ignored, and
        /// an array shorter than two throws IndexOutOfRangeException inside ToInt.
        /// </summary>
        internal void SetReceptionEnergy(ushort[] r) => ReceptionEnergy = ToInt(r);     // 40100  전기(수전) 유효전력량(Wh)
        internal void SetTransmissionEnergy(ushort[] r) => TransmissionEnergy = ToInt(r);  // 40102  전기(송전) 유효전력량(Wh) 

        internal void SetCurrentWater(ushort[] r) => CurrentWater = ToInt(r);        // 수도 현재값(㎥/h)
        internal void SetTotalWater(ushort[] r) => TotalWater = ToInt(r);            // 수도 총누적값(㎥)

        internal void SetCurrentHotWater(ushort[] r) => CurrentHotWater = ToInt(r);   // 온수 현재값(㎥/h)
        internal void SetTotalHotWater(ushort[] r) => TotalHotWater = ToInt(r);       // 온수 총누적값(㎥)

        internal void SetCurrentGas(ushort[] r) => CurrentGas = ToInt(r);     // 가스 현재값(㎥/h)
        internal void SetTotalGas(ushort[] r) => TotalGas = ToInt(r);         // 가스 총누적값(㎥)

        internal void SetCurrentHeating(ushort[] r) => CurrentHeating = ToInt(r);    // 난방 현재값(kW/h)
        internal void SetTotalHeating(ushort[] r) => TotalHeating = ToInt(r);        // 난방 총누적값(kWh)
        /// <summary>
        /// Packs two 16-bit registers into one int on a little-endian host: each register's two
        /// bytes are swapped, r[0] fills the low two bytes and r[1] the high two. For r = {0x1234,
        /// 0x5678} the byte array becomes 12 34 56 78, which ToInt32 reads as 0x78563412; a set top
        /// bit in the last byte yields a negative value.
        /// </summary>
        private int ToInt(ushort[] r)
        {
            var rHigh = BitConverter.GetBytes(r[1]).Reverse().ToArray();
            var rLow = BitConverter.GetBytes(r[0]).Reverse().ToArray();
            return BitConverter.ToInt32(rLow.Concat(rHigh).ToArray(), 0);
        }
        /// <summary>
        /// Every setter here passes its property name explicitly, so the CallerMemberName default
        /// is never used.
        /// </summary>
        private void Notify([CallerMemberName] string name = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

    }
}
