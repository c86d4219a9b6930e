/*
 * Holds the latest reading of a gas volume corrector, converting raw 16-bit Modbus registers into
 * typed values. The driver passes a block of registers to SetData. SetData splits the block into
 * eight consecutive pairs. The two volume pairs become 32-bit unsigned integers and the other six
 * become single-precision floats. Every value is stored through a private setter that raises
 * PropertyChanged, so bound views refresh field by field; code outside the assembly can only read
 * the values.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Renmevik.Drivers.Raltato
{
    [Serializable]
    public class Gas : INotifyPropertyChanged
    {
        /// <summary>
        /// Marks the event's backing delegate as not serialized, so binary serialization of a Gas
        /// does not try to serialize whatever objects are subscribed to it.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #region 공개 프로퍼티
        public UInt32 UncorrectedVolume
        {
            get
            {
                return _UncorrectedVolume;
            }
            private set
            {
                _UncorrectedVolume = value;
                // CallerMemberName supplies "UncorrectedVolume" here; the same pattern applies to
                // every setter below.
                NotifyPropertyChanged();
            }
        }

        public UInt32 CorrectedVolume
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

        public double FlowRate
        {
            get
            {
                return _FlowRate;
            }
            private set
            {
                _FlowRate = value;
                NotifyPropertyChanged();
            }
        }

        public double BatteryVoltage
        {
            get
            {
                return _BatteryVoltage;
            }
            private set
            {
                _BatteryVoltage = value;
                NotifyPropertyChanged();
            }
        }

        public double CorrectionFactor
        {
            get
            {
                return _CorrectionFactor;
            }
            private set
            {
                _CorrectionFactor = value;
                NotifyPropertyChanged();
            }
        }

        public double PressureFactor
        {
            get
            {
                return _PressureFactor;
            }
            private set
            {
                _PressureFactor = value;
                NotifyPropertyChanged();
            }
        }
        #endregion

        #region 비공개 멤버 변수
        private UInt32 _UncorrectedVolume;
        private UInt32 _CorrectedVolume;
        private double _Temperature;
        private double _Pressure;
        private double _FlowRate;
        private double _BatteryVoltage;
        private double _CorrectionFactor;
        private double _PressureFactor;
        #endregion

        public Gas()
        {

        }

        #region 내부 멤버 함수

        /// <summary>
        /// Needs at least 16 registers, or an IndexOutOfRangeException is thrown partway through,
        /// leaving the earlier properties already updated. Each assignment raises its own
        /// PropertyChanged in this order, so a listener may briefly see new volumes alongside old
        /// analog values.
        /// </summary>
        internal void SetData(UInt16[] registers)
        {
            UncorrectedVolume = GetUInt32(registers[0], registers[1]);
            CorrectedVolume = GetUInt32(registers[2], registers[3]);
            Temperature = GetFloat(registers[4], registers[5]);
            Pressure = GetFloat(registers[6], registers[7]);
            FlowRate = GetFloat(registers[8], registers[9]);
            BatteryVoltage = GetFloat(registers[10], registers[11]);
            CorrectionFactor = GetFloat(registers[12], registers[13]);
            PressureFactor = GetFloat(registers[14], registers[15]);
        }

        /// <summary>
        /// The first register is the high word. On a little-endian host, GetBytes yields low-word
        /// bytes then high-word bytes, which ToUInt32 reads back as high &lt;&lt; 16 | low. For
        /// example, high 0x0001 and low 0x0002 give 0x00010002 = 65538.
        /// </summary>
        private UInt32 GetUInt32(UInt16 highOrderValue, UInt16 lowOrderValue)
        {
            var bytes = BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue));

            return BitConverter.ToUInt32(bytes.ToArray(), 0);
        }

        /// <summary>
        /// Uses the same word order as GetUInt32, but reinterprets the 32 bits as an IEEE 754
        /// single instead of an integer.
        /// </summary>
        private float GetFloat(UInt16 highOrderValue, UInt16 lowOrderValue)
        {
            var bytes = BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue));

            return BitConverter.ToSingle(bytes.ToArray(), 0);
        }

        #endregion

        private void NotifyPropertyChanged([CallerMemberName]String propertyName = "")
        {
            // With no subscribers, the null-conditional call does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
