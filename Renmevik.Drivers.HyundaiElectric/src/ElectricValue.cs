/*
 * Holds the latest decoded readings of one meter. SetData takes a block of holding registers and
 * rebuilds each 32-bit float from a pair of 16-bit words. It writes each value into a scalar
 * property or into one of the three ThreePhase groups. Every setter raises PropertyChanged, so a
 * listener on this object or on a group is told of each value a read writes, even when it equals
 * the previous one.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.HyundaiElectric
{
    [Serializable]
    public class ElectricValue : INotifyPropertyChanged
    {
        private double _AveragePowerFactor;
        private double _Frequency;
        private double _TotalActivePower;
        private double _TotalReactivePower;
        private double _TotalActiveEnergy;
        private double _TotalReactiveEnergy;
        private double _TotalReverseEnergy;

        /// <summary>
        /// Created once in the constructor and never replaced, so listeners can subscribe to these
        /// groups directly and stay attached across reads.
        /// </summary>
        public ThreePhase Voltage { get; }
        public ThreePhase LineVoltage { get; }
        public ThreePhase Current { get; }

        public double AveragePowerFactor
        {
            get => _AveragePowerFactor;
            internal set
            {
                _AveragePowerFactor = value;
                NotifyPropertyChanged();
            }
        }
        public double Frequency
        {
            get => _Frequency;
            internal set
            {
                _Frequency = value;
                NotifyPropertyChanged();
            }
        }
        public double TotalActivePower
        {
            get => _TotalActivePower;
            internal set
            {
                _TotalActivePower = value;
                NotifyPropertyChanged();
            }
        }
        public double TotalReactivePower
        {
            get => _TotalReactivePower;
            internal set
            {
                _TotalReactivePower = value;
                NotifyPropertyChanged();
            }
        }
        public double TotalActiveEnergy
        {
            get => _TotalActiveEnergy;
            internal set
            {
                _TotalActiveEnergy = value;
                NotifyPropertyChanged();
            }
        }
        public double TotalReactiveEnergy
        {
            get => _TotalReactiveEnergy;
            internal set
            {
                _TotalReactiveEnergy = value;
                NotifyPropertyChanged();
            }
        }
        public double TotalReverseEnergy
        {
            get => _TotalReverseEnergy;
            internal set
            {
                _TotalReverseEnergy = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// The attribute keeps subscribers out of serialization, so a deserialized instance starts
        /// with no listeners.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public ElectricValue()
        {
            LineVoltage = new ThreePhase();
            Voltage = new ThreePhase();
            Current = new ThreePhase();
        }
        
        /// <summary>
        /// Registers are word offsets within the read block, and the highest index used is 85, so
        /// the array needs at least 86 entries or indexing throws. Each value spans two consecutive
        /// registers, high word first; for example, Frequency comes from registers 82 and 83.
        /// Registers between the ones used are skipped.
        /// </summary>
        internal void SetData(ushort[] registers)
        {
            Voltage.PhaseR = GetFloat(registers[10], registers[11]);
            Voltage.PhaseS = GetFloat(registers[12], registers[13]);
            Voltage.PhaseT = GetFloat(registers[14], registers[15]);
            LineVoltage.PhaseR = GetFloat(registers[18], registers[19]);
            LineVoltage.PhaseS = GetFloat(registers[20], registers[21]);
            LineVoltage.PhaseT = GetFloat(registers[22], registers[23]);
            Current.PhaseR = GetFloat(registers[32], registers[33]);
            Current.PhaseS = GetFloat(registers[34], registers[35]);
            Current.PhaseT = GetFloat(registers[36], registers[37]);
            TotalActivePower = GetFloat(registers[66], registers[67]);
            TotalReactivePower = GetFloat(registers[70], registers[71]);
            TotalActiveEnergy = GetFloat(registers[74], registers[75]);
            TotalReverseEnergy = GetFloat(registers[76], registers[77]);
            TotalReactiveEnergy = GetFloat(registers[78], registers[79]);
            Frequency = GetFloat(registers[82], registers[83]);
            AveragePowerFactor = GetFloat(registers[84], registers[85]);
        }

        /// <summary>
        /// Builds the bytes low word first, each word in the host's byte order. On a little-endian
        /// host the result is the little-endian image of the float with the high word on top:
        /// 0x4248 and 0x0000 give bytes 00 00 48 42, which is 50.0. The float is widened to double
        /// when stored.
        /// </summary>
        private float GetFloat(ushort highOrderValue, ushort lowOrderValue)
        {
            var ret = BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray();
            return BitConverter.ToSingle(ret, 0);
        }

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
