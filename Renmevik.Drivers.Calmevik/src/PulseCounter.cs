/*
 * Turns four 16-bit Modbus registers into two 32-bit pulse counts and raises PropertyChanged each
 * time a count is assigned, including when the value is unchanged.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.Calmevik
{
    [Serializable]
    public class PulseCounter : INotifyPropertyChanged
    {
        private UInt32 _CountZero;
        public UInt32 CountZero { get { return _CountZero; }
            private set
            {
                _CountZero = value;
                NotifyPropertyChanged();
            }
        }

        private UInt32 _CountOne;
        public UInt32 CountOne { get { return _CountOne; }
            private set
            {
                _CountOne = value;
                NotifyPropertyChanged();
            }
        }

        public PulseCounter()
        {
            CountZero = 0;
            CountOne = 0;
        }

        /// <summary>
        /// The array must hold at least four registers. Registers 0 and 1 form CountZero, and
        /// registers 2 and 3 form CountOne, with the high word first in each pair.
        /// </summary>
        internal void SetData(ushort[] registers)
        {
            CountZero = GetUInt32(registers[0], registers[1]);
            CountOne = GetUInt32(registers[2], registers[3]);
        }

        private UInt32 GetUInt32(ushort highOrderValue, ushort lowOrderValue)
        {
            // The low word's bytes come before the high word's bytes. On a little-endian host this
            // yields high × 65536 + low. For example, high 0x0001 and low 0x0002 give 65538.
            return BitConverter.ToUInt32(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
        }

        /// <summary>
        /// Listeners are left out of serialization, so a deserialized counter starts with none.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
