/*
 * Holds the latest decoded meter readings and tells listeners when they change. SetData takes the
 * raw 16-bit register block from one poll, joins each pair of registers into a 32-bit float,
 * signed or unsigned integer, and assigns it through a private setter that raises PropertyChanged
 * with the property's name. Values change only through SetData, so the driver that owns the
 * instance is the single writer. The event is kept out of serialization, so a serialized copy
 * carries the values but no listeners.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
namespace Renmevik.Drivers.Renmero
{
    /// <summary>
    /// 측정값
    /// </summary>
    [Serializable]
    public class MeasureValue : INotifyPropertyChanged
    {
        /// <summary>
        /// 유량(㎥/h)
        /// </summary>
        private double _FlowRate;
        /// <summary>
        /// 열량(GJ/h)
        /// </summary>
        private double _Calories;
        /// <summary>
        /// 유속(m/s)
        /// </summary>
        private double _Speed;
        /// <summary>
        /// 정 적산 유량(㎥)
        /// </summary>
        private uint _TotalFlowRate;
        /// <summary>
        /// 역 적산 유량(㎥)
        /// </summary>
        private int _TotalReverseFlowRate;
        /// <summary>
        /// 정 적산 열량(GJ)
        /// </summary>
        private uint _TotalCalories;
        /// <summary>
        /// 역 적산 열량(GJ)
        /// </summary>
        private int _TotalReverseCalories;
        /// <summary>
        /// 순 적산 유량(㎥)
        /// </summary>
        private uint _TotalNetFlowRate;
        /// <summary>
        /// 순 적산 열량(GJ)
        /// </summary>
        private double _TotalNetCalories;
        /// <summary>
        /// 입구온도(℃)
        /// </summary>
        private double _InletTemperature;
        /// <summary>
        /// 출구온도(℃)
        /// </summary>
        private double _OutletTemperature;

        /// <summary>
        /// Kept out of serialization so listeners are not written along with the values; after
        /// deserialization the event is null until someone subscribes again, which
        /// NotifyPropertyChanged tolerates through its null check.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 유량(㎥/h)
        /// </summary>
        public double FlowRate
        {
            get => _FlowRate;
            // Only SetData writes here, and every assignment raises PropertyChanged even when the
            // value is unchanged, so each poll produces one notification per property.
            private set
            {
                _FlowRate = value;
                NotifyPropertyChanged(nameof(FlowRate));
            }
        }

        /// <summary>
        /// 열량(GJ/h)
        /// </summary>
        public double Calories
        {
            get => _Calories;
            private set
            {
                _Calories = value;
                NotifyPropertyChanged(nameof(Calories));
            }
        }

        /// <summary>
        /// 유속(m/s)
        /// </summary>
        public double Speed
        {
            get => _Speed;
            private set
            {
                _Speed = value;
                NotifyPropertyChanged(nameof(Speed));
            }
        }

        /// <summary>
        /// 정 적산 유량(㎥)
        /// </summary>
        public uint TotalFlowRate
        {
            get => _TotalFlowRate;
            private set
            {
                _TotalFlowRate = value;
                NotifyPropertyChanged(nameof(TotalFlowRate));
            }
        }

        /// <summary>
        /// 역 적산 유량(㎥)
        /// </summary>
        public int TotalReverseFlowRate
        {
            get => _TotalReverseFlowRate;
            // Signed, unlike the forward total: a pair with the top bit set, such as high word
            // 0xFFFF and low word 0xFFFE, decodes to -2.
            private set
            {
                _TotalReverseFlowRate = value;
                NotifyPropertyChanged(nameof(TotalReverseFlowRate));
            }
        }

        /// <summary>
        /// 정 적산 열량(GJ)
        /// </summary>
        public uint TotalCalories 
        {
            get => _TotalCalories;
            private set
            {
                _TotalCalories = value;
                NotifyPropertyChanged(nameof(TotalCalories));
            }
        }

        /// <summary>
        /// 역 적산 열량(GJ)
        /// </summary>
        public int TotalReverseCalories
        {
            get => _TotalReverseCalories;
            private set
            {
                _TotalReverseCalories = value;
                NotifyPropertyChanged(nameof(TotalReverseCalories));
            }
        }

        /// <summary>
        /// 순 적산 유량(㎥)
        /// </summary>
        public uint TotalNetFlowRate
        {
            get => _TotalNetFlowRate;
            private set
            {
                _TotalNetFlowRate = value;
                NotifyPropertyChanged(nameof(TotalNetFlowRate));
            }
        }

        /// <summary>
        /// 순 적산 열량(GJ)
        /// </summary>
        public double TotalNetCalories
        {
            get => _TotalNetCalories;
            private set
            {
                _TotalNetCalories = value;
                NotifyPropertyChanged(nameof(TotalNetCalories));
            }
        }

        /// <summary>
        /// 입구온도(℃)
        /// </summary>
        public double InletTemperature
        {
            get => _InletTemperature;
            private set
            {
                _InletTemperature = value;
                NotifyPropertyChanged(nameof(InletTemperature));
            }
        }

        /// <summary>
        /// 출구온도(℃)
        /// </summary>
        public double OutletTemperature
        {
            get => _OutletTemperature;
            private set
            {
                _OutletTemperature = value;
                NotifyPropertyChanged(nameof(OutletTemperature));
            }
        }

        /// <summary>
        /// 데이터
        /// </summary>
        /// <param name="registers">2바이트 레지스터 배열</param>
        internal void SetData(UInt16[] registers)
        {
            // Each value spans two registers, with the odd index as the high word and the even
            // index as the low word. The array needs at least 36 entries because index 35 is the
            // highest read; a shorter array throws IndexOutOfRangeException partway through,
            // leaving the earlier properties already updated.
            FlowRate = GetFloat(registers[1], registers[0]);
            Calories = GetFloat(registers[3], registers[2]);
            Speed = GetFloat(registers[5], registers[4]);
            // The totals sit at offsets 8, 12, 16, 20, 24 and 28; the register pairs between them
            // are not read.
            TotalFlowRate = GetUInt32(registers[9], registers[8]);
            TotalReverseFlowRate = GetInt32(registers[13], registers[12]);
            TotalCalories = GetUInt32(registers[17], registers[16]);
            TotalReverseCalories = GetInt32(registers[21], registers[20]);
            TotalNetFlowRate = GetUInt32(registers[25], registers[24]);
            // Decoded as an unsigned 32-bit integer and stored in a double, which holds any value
            // up to 4,294,967,295 exactly.
            TotalNetCalories = GetUInt32(registers[29], registers[28]);
            InletTemperature = GetFloat(registers[33], registers[32]);
            OutletTemperature = GetFloat(registers[35], registers[34]);
        }

        /// <summary>
        /// Puts the low word's bytes first and the high word's after, each in BitConverter's byte
        /// order, then reads the four bytes as one value; on a little-endian machine, high 0x0001
        /// and low 0x0002 give bytes 02 00 01 00, which is 0x00010002 = 65538.
        /// </summary>
        private UInt32 GetUInt32(UInt16 highOrderValue, UInt16 lowOrderValue)
        {
            return BitConverter.ToUInt32(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
        }

        private Int32 GetInt32(UInt16 highOrderValue, UInt16 lowOrderValue)
        {
            return BitConverter.ToInt32(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
        }
        /// <summary>
        /// Same byte layout as GetUInt32, read as an IEEE 754 single: high 0x4120 and low 0x0000
        /// give bytes 00 00 20 41, which is 10.0.
        /// </summary>
        private float GetFloat(UInt16 highOrderValue, UInt16 lowOrderValue)
        {
            return BitConverter.ToSingle(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
        }
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // With no subscribers, or after deserialization, nothing is raised; handlers run
            // synchronously on the thread that called SetData.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
