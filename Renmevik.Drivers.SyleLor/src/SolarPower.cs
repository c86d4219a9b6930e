/*
 * Holds the six decoded solar readings and raises PropertyChanged for each one as SetData
 * refreshes them from a twelve-register block. Each value is a 32-bit unsigned number built from a
 * high/low register pair, with current power scaled by 0.1. The setters are private, so SetData,
 * called from the driver's read handler, is the only path that changes them.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.SyleLor
{
    [Serializable]
    public class SolarPower : INotifyPropertyChanged
    {
        private double _CurrentPower;
        private uint _DailyPower;
        private uint _MonthlyPower;
        private uint _YearlyPower;
        private uint _TotalPower;
        private uint _CarbonReduction;

        /// <summary>
        /// NonSerialized on the backing field keeps subscribers out of the serialized object, so
        /// after deserializing the event has no handlers.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public double CurrentPower
        {
            get { return _CurrentPower; }
            private set
            {
                _CurrentPower = value;
                NotifyPropertyChanged();
            }
        }

        public uint DailyPower
        {
            get { return _DailyPower; }
            private set
            {
                _DailyPower = value;
                NotifyPropertyChanged();
            }
        }

        public uint MonthlyPower
        {
            get { return _MonthlyPower; }
            private set
            {
                _MonthlyPower = value;
                NotifyPropertyChanged();
            }
        }

        public uint YearlyPower
        {
            get { return _YearlyPower; }
            private set
            {
                _YearlyPower = value;
                NotifyPropertyChanged();
            }
        }

        public uint TotalPower
        {
            get { return _TotalPower; }
            private set
            {
                _TotalPower = value;
                NotifyPropertyChanged();
            }
        }

        public uint CarbonReduction
        {
            get { return _CarbonReduction; }
            private set
            {
                _CarbonReduction = value;
                NotifyPropertyChanged();
            }
        }

        public SolarPower()
        {

        }

        /// <summary>
        /// Expects at least twelve registers, high word first in each pair. A shorter array throws
        /// IndexOutOfRangeException partway through and leaves the earlier properties updated.
        /// Every setter fires even when its value is unchanged, so each call raises six
        /// notifications. For example, registers 0 and 1 holding 0 and 1234 give CurrentPower
        /// 123.4.
        /// </summary>
        internal void SetData(ushort[] registers)
        {
            CurrentPower = GetUInt32(registers[0], registers[1]) * 0.1;
            DailyPower = GetUInt32(registers[2], registers[3]);
            MonthlyPower = GetUInt32(registers[4], registers[5]);
            YearlyPower = GetUInt32(registers[6], registers[7]);
            TotalPower = GetUInt32(registers[8], registers[9]);
            CarbonReduction = GetUInt32(registers[10], registers[11]);
        }

        /// <summary>
        /// The low word's bytes are placed before the high word's, which on a little-endian machine
        /// yields high * 65536 + low. For example, high 0x0001 and low 0x0002 give 65538.
        /// </summary>
        private uint GetUInt32(ushort highOrderValue, ushort lowOrderValue)
        {
            return BitConverter.ToUInt32(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so each setter reports itself
        /// without a string literal.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] String propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
