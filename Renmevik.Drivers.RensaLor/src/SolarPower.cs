/*
 * Stores the twelve energy counters decoded from one 24-register Modbus response. SetData splits
 * the register array into twelve pairs and joins each pair into an unsigned 32-bit count, with the
 * first register as the high word. It then scales each count into kWh. SofarG3 calls SetData on
 * each matching poll and reads the properties back by index.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace Renmevik.Drivers.RensaLor
{
    [Serializable]
    public class SolarPower
    {
        /// <summary>
        /// Keeps subscribers out of serialization. After deserializing, the event is null until
        /// something subscribes, and the null-conditional call in NotifyPropertyChanged handles
        /// that.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        private double _DailyPower;
        private double _TotalPower;
        private double _DailyLoadPower;
        private double _TotalLoadPower;
        private double _DailyPurchase;
        private double _TotalPurchase;
        private double _DailySelling;
        private double _TotalSelling;
        private double _DailyBatteryCharge;
        private double _TotalBatteryCharge;
        private double _DailyBatteryDischarge;
        private double _TotalBatteryDischarge;

        /// <summary>
        /// Only DailyPower and TotalPower raise PropertyChanged when set. The other ten properties
        /// are plain stored values.
        /// </summary>
        public double DailyPower { get => _DailyPower; private set { _DailyPower = value; NotifyPropertyChanged(); } }
        public double TotalPower { get => _TotalPower; private set { _TotalPower = value; NotifyPropertyChanged(); } }
        public double DailyLoadPower { get => _DailyLoadPower; set => _DailyLoadPower = value; }
        public double TotalLoadPower { get => _TotalLoadPower; set => _TotalLoadPower = value; }
        public double DailyPurchase { get => _DailyPurchase; set => _DailyPurchase = value; }
        public double TotalPurchase { get => _TotalPurchase; set => _TotalPurchase = value; }
        public double DailySelling { get => _DailySelling; set => _DailySelling = value; }
        public double TotalSelling { get => _TotalSelling; set => _TotalSelling = value; }
        public double DailyBatteryCharge { get => _DailyBatteryCharge; set => _DailyBatteryCharge = value; }
        public double TotalBatteryCharge { get => _TotalBatteryCharge; set => _TotalBatteryCharge = value; }
        public double DailyBatteryDischarge { get => _DailyBatteryDischarge; set => _DailyBatteryDischarge = value; }
        public double TotalBatteryDischarge { get => _TotalBatteryDischarge; set => _TotalBatteryDischarge = value; }

        public SolarPower()
        {

        }

        /// <summary>
        /// Expects at least 24 registers, otherwise the array index throws. Daily counters are
        /// scaled by 0.01 and totals by 0.1. For example, registers 0x0001 and 0x86A0 give 100000,
        /// so DailyPower becomes 1000.0 kWh, while the same pair in slots 2 and 3 would make
        /// TotalPower 10000.0 kWh.
        /// </summary>
        internal void SetData(ushort[] registers)
        {
            DailyPower = GetUInt32(registers[0], registers[1]) * 0.01;
            TotalPower = GetUInt32(registers[2], registers[3]) * 0.1;
            DailyLoadPower = GetUInt32(registers[4], registers[5]) * 0.01;
            TotalLoadPower = GetUInt32(registers[6], registers[7]) * 0.1;
            DailyPurchase = GetUInt32(registers[8], registers[9]) * 0.01;
            TotalPurchase = GetUInt32(registers[10], registers[11]) * 0.1;
            DailySelling = GetUInt32(registers[12], registers[13]) * 0.01;
            TotalSelling = GetUInt32(registers[14], registers[15]) * 0.1;
            DailyBatteryCharge = GetUInt32(registers[16], registers[17]) * 0.01;
            TotalBatteryCharge = GetUInt32(registers[18], registers[19]) * 0.1;
            DailyBatteryDischarge = GetUInt32(registers[20], registers[21]) * 0.01;
            TotalBatteryDischarge = GetUInt32(registers[22], registers[23]) * 0.1;
        }

        /// <summary>
        /// Puts the low word's bytes first and then the high word's, so on a little-endian host
        /// ToUInt32 yields high × 65536 + low. For example, high 2 and low 5 give 131077.
        /// </summary>
        private uint GetUInt32(ushort highOrderValue, ushort lowOrderValue)
        {
            var dataBits = BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray();

            return BitConverter.ToUInt32(dataBits, 0);
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so DailyPower's setter raises the
        /// event for "DailyPower" without passing a string.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
