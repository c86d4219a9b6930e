/*
 * Holds the latest four readings decoded from the ten-register block and raises PropertyChanged
 * whenever SetData assigns one. Each multi-register value arrives most significant word first. The
 * helpers rebuild host-order bytes by placing the low word's bytes before the high word's, then
 * reinterpret them with BitConverter.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.Cyvaza
{
    [Serializable]
    public class Gas : INotifyPropertyChanged
    {
        double _CorrectedVolume;
        double _UncorrectedVolume;
        double _Pressure;
        double _Temperature;

        public double CorrectedVolume
        {
            get
            {
                return _CorrectedVolume;
            }
            private set
            {
                _CorrectedVolume = value;
                NotifyPropertyChanged();
            }
        }

        public double UncorrectedVolume
        {
            get
            {
                return _UncorrectedVolume;
            }
            private set
            {
                _UncorrectedVolume = value;
                NotifyPropertyChanged();
            }
        }

        public double Pressure
        {
            get
            {
                return _Pressure;
            }
            private set
            {
                _Pressure = value;
                NotifyPropertyChanged();
            }
        }

        public double Temperature
        {
            get
            {
                return _Temperature;
            }
            private set
            {
                _Temperature = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// NonSerialized keeps subscribers out of the serialized object graph, since the class
        /// itself is Serializable.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public Gas()
        {
        }

        /// <summary>
        /// Needs at least ten registers, or an IndexOutOfRangeException is thrown. Every setter
        /// notifies, so each poll raises four events even when values are unchanged.
        /// </summary>
        internal void SetData(UInt16[] registers)
        {
            CorrectedVolume = GetDouble(registers[0], registers[1], registers[2], registers[3]);
            UncorrectedVolume = GetUInt32(registers[4], registers[5]);
            Pressure = GetFloat(registers[6], registers[7]);
            Temperature = GetFloat(registers[8], registers[9]);
        }

        uint GetUInt32(UInt16 highOrderValue, UInt16 lowOrderValue)
        {
            // On a little-endian host, high 0x0001 and low 0x0002 give bytes 02 00 01 00, which
            // read back as 0x00010002, that is 65538.
            return BitConverter.ToUInt32(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
        }

        Single GetFloat(UInt16 highOrderValue, UInt16 lowOrderValue)
        {
            // Same word order as GetUInt32, but the 32 bits are reinterpreted as an IEEE
            // single-precision float.
            return BitConverter.ToSingle(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
        }

        double GetDouble(UInt16 register1, UInt16 register2, UInt16 register3, UInt16 register4)
        {
            var firstByteArray = BitConverter.GetBytes(register1);
            var secondByteArray = BitConverter.GetBytes(register2);
            var thirdByteArray = BitConverter.GetBytes(register3);
            var fourthByteArray = BitConverter.GetBytes(register4);

            // Reversing the words makes register1 the most significant, so on a little-endian host
            // the bits run register1, register2, register3, register4 from top to bottom.
            return BitConverter.ToDouble(fourthByteArray.Concat(thirdByteArray).Concat(secondByteArray).Concat(firstByteArray).ToArray(), 0);
        }

        void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
