/*
 * Holds the latest inverter readings decoded from eight consecutive 16-bit registers and raises
 * PropertyChanged for each one. SetData is the only writer, because every setter is private.
 * Current and daily power come from single registers. The monthly, yearly and total values each
 * combine two registers, high word first.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Renmevik.Drivers.LorlaVan
{
	[Serializable]
    public class SolarPower : INotifyPropertyChanged
    {
        private UInt16 _CurrentPower;
        private UInt16 _DailyPower;
        private UInt32 _MonthlyPower;
        private UInt32 _YearlyPower;
        private UInt32 _TotalPower;

        /// <summary>
        /// Keeping the event out of serialization means subscribers are not serialized along with
        /// the readings.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public UInt16 CurrentPower
        {
            get
            {
                return _CurrentPower;
            }
            private set
            {
                _CurrentPower = value;
                NotifyPropertyChanged();
            }
        }

        public UInt16 DailyPower
        {
            get
            {
                return _DailyPower;
            }
            private set
            {
                _DailyPower = value;
                NotifyPropertyChanged();
            }
        }

        public UInt32 MonthlyPower
        {
            get
            {
                return _MonthlyPower;
            }
            private set
            {
                _MonthlyPower = value;
                NotifyPropertyChanged();
            }
        }

        public UInt32 YearlyPower
        {
            get
            {
                return _YearlyPower;
            }
            private set
            {
                _YearlyPower = value;
                NotifyPropertyChanged();
            }
        }

        public UInt32 TotalPower
        {
            get
            {
                return _TotalPower;
            }
            private set
            {
                _TotalPower = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Requires at least eight registers, or the indexing throws. Every setter runs on each
        /// call, so all five notifications fire even when a value is unchanged.
        /// </summary>
        internal void SetData(UInt16[] registers)
        {
            CurrentPower = registers[0];

            DailyPower = registers[1];

            MonthlyPower = GetUInt32(registers[2], registers[3]);

            YearlyPower = GetUInt32(registers[4], registers[5]);

            TotalPower = GetUInt32(registers[6], registers[7]);
        }

        /// <summary>
        /// On a little-endian machine the byte concatenation yields high × 65536 + low. For
        /// example, high 1 and low 2 give 65538.
        /// </summary>
        private UInt32 GetUInt32(UInt16 highOrderValue, UInt16 lowOrderValue)
        {
            return BitConverter.ToUInt32(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
        }

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so each setter reports itself
        /// without passing a string.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] String propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
