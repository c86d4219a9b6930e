/*
 * Holds the latest fuel-cell readings decoded from one 28-register Modbus block and announces each
 * change through INotifyPropertyChanged. SetData is the only writer. It scales registers 0 to 9 by
 * 0.1 and joins the pairs in 10 to 27 into 32-bit totals through GetUInt32. Each value goes
 * through a private setter that stores it and calls NotifyPropertyChanged with that property's own
 * name. Subscribers see the values arrive one at a time. During a SetData call, properties set
 * earlier already hold the new block while later ones still hold the previous one.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace Renmevik.Drivers.PriviRix
{
    /// <summary>
    /// 연료전지 측정값.
    /// </summary>
    [Serializable]
    public class MeasureValue : INotifyPropertyChanged
    {
        // Fields.
        private double _DirectCurrentVoltage;                   // 인버터 직류 전압.
        private double _DirectCurrentCurrent;                   // 인버터 직류 전류.
        private double _AlternatingCurrentVoltage;              // 인버터 교류 전압.
        private double _AlternatingCurrentCurrent;              // 인버터 교류 전류.
        private double _Frequency;                              // 전력 주파수.
        private double _FeedwaterTemperature;                   // 급수 온도.
        private double _OutletTemperature;                      // 출탕 온도.
        private double _DirectCurrentPower;                     // 직류 출력.
        private double _AlternatingCurrentPower;                // 교류 출력.
        private double _CurrentHeat;                            // 현재 발생열.
        /// <summary>
        /// The nine totals from here down are whole counts built from register pairs without
        /// scaling. They are stored as double only so they share a type with the scaled readings
        /// above.
        /// </summary>
        private double _TotalEnergy;                            // 누적 생산 전력.
        private double _TotalHeat;                              // 누적 생산 열원.
        private double _TotalConsumption;                       // 누적 LNG 사용량.
        private double _TodayEnergy;                            // 금일 누적 생산 전력.
        private double _TodayHeat;                              // 금일 누적 생산 열원.
        private double _TodayConsumption;                       // 금일 누적 LNG 사용량.
        private double _ThisMonthEnergy;                        // 금월 누적 생산 전력.
        private double _ThisMonthHeat;                          // 금월 누적 생산 열원.
        private double _ThisMonthConsumption;                   // 금월 누적 LNG 사용량.

        // Event handler functions.
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        // Properties.
        /// <summary>
        /// 인버터 직류 전압.
        /// </summary>
        public double DirectCurrentVoltage
        {
            get => _DirectCurrentVoltage;
            // Every private setter in this class has this shape. It stores the value and always
            // raises PropertyChanged, with no check for an unchanged value, so one SetData call
            // raises nineteen notifications in declaration order.
            private set 
            { 
                _DirectCurrentVoltage = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 인버터 직류 전류.
        /// </summary>
        public double DirectCurrentCurrent
        {
            get => _DirectCurrentCurrent;
            private set 
            { 
                _DirectCurrentCurrent = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 인버터 교류 전압.
        /// </summary>
        public double AlternatingCurrentVoltage
        {
            get => _AlternatingCurrentVoltage;
            private set 
            { 
                _AlternatingCurrentVoltage = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 인버터 교류 전류.
        /// </summary>
        public double AlternatingCurrentCurrent
        {
            get => _AlternatingCurrentCurrent;
            private set 
            { 
                _AlternatingCurrentCurrent = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 전력 주파수.
        /// </summary>
        public double Frequency
        {
            get => _Frequency;
            private set 
            { 
                _Frequency = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 급수 온도.
        /// </summary>
        public double FeedwaterTemperature
        {
            get => _FeedwaterTemperature;
            private set 
            { 
                _FeedwaterTemperature = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 출탕 온도.
        /// </summary>
        public double OutletTemperature
        {
            get => _OutletTemperature;
            private set 
            { 
                _OutletTemperature = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 직류 출력.
        /// </summary>
        public double DirectCurrentPower
        {
            get => _DirectCurrentPower;
            private set 
            { 
                _DirectCurrentPower = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 교류 출력.
        /// </summary>
        public double AlternatingCurrentPower
        {
            get => _AlternatingCurrentPower;
            private set 
            { 
                _AlternatingCurrentPower = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 현재 발생열.
        /// </summary>
        public double CurrentHeat
        {
            get => _CurrentHeat;
            private set 
            { 
                _CurrentHeat = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 누적 생산 전력.
        /// </summary>
        public double TotalEnergy
        {
            get => _TotalEnergy;
            private set 
            { 
                _TotalEnergy = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 누적 생산 열원.
        /// </summary>
        public double TotalHeat
        {
            get => _TotalHeat;
            private set 
            { 
                _TotalHeat = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 누적 LNG 사용량.
        /// </summary>
        public double TotalConsumption
        {
            get => _TotalConsumption;
            private set 
            { 
                _TotalConsumption = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 금일 누적 생산 전력.
        /// </summary>
        public double TodayEnergy
        {
            get => _TodayEnergy;
            private set 
            { 
                _TodayEnergy = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 금일 누적 생산 열원.
        /// </summary>
        public double TodayHeat
        {
            get => _TodayHeat;
            private set 
            { 
                _TodayHeat = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 금일 누적 LNG 사용량.
        /// </summary>
        public double TodayConsumption
        {
            get => _TodayConsumption;
            private set 
            { 
                _TodayConsumption = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 금월 누적 생산 전력.
        /// </summary>
        public double ThisMonthEnergy
        {
            get => _ThisMonthEnergy;
            private set 
            { 
                _ThisMonthEnergy = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 금월 누적 생산 열원.
        /// </summary>
        public double ThisMonthHeat
        {
            get => _ThisMonthHeat;
            private set 
            { 
                _ThisMonthHeat = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 금월 누적 LNG 사용량.
        /// </summary>
        public double ThisMonthConsumption
        {
            get => _ThisMonthConsumption;
            private set 
            { 
                _ThisMonthConsumption = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 연료전지 측정값 클래스 생성자.
        /// </summary>
        public MeasureValue() { }

        // Methods.
        /// <summary>
        /// 측정값 설정.
        /// </summary>
        /// <param name="registers">측정값을 담고있는 배열.</param>
        internal void SetData(ushort[] registers)
        {
            // Requires registers to hold at least 28 entries, indices 0 to 27. A shorter array
            // throws IndexOutOfRangeException partway through, after the earlier properties have
            // already been updated and announced. Registers 0 to 9 are in tenths: a raw 2305 reads
            // as about 230.5, because the product is taken in double and tiny binary rounding can
            // appear.
            DirectCurrentVoltage = registers[0] * 0.1;
            DirectCurrentCurrent = registers[1] * 0.1;
            AlternatingCurrentVoltage = registers[2] * 0.1;
            AlternatingCurrentCurrent = registers[3] * 0.1;
            // Frequency and both temperatures use the same tenths scaling as the electrical
            // readings, so a frequency register of 600 reads as about 60.
            Frequency = registers[4] * 0.1;
            FeedwaterTemperature = registers[5] * 0.1;
            OutletTemperature = registers[6] * 0.1;
            DirectCurrentPower = registers[7] * 0.1;
            AlternatingCurrentPower = registers[8] * 0.1;
            CurrentHeat = registers[9] * 0.1;
            // Each total joins two consecutive registers through GetUInt32, with the lower index
            // passed first. The uint result widens to double exactly, so the totals never carry a
            // fractional part.
            TotalEnergy = GetUInt32(registers[10], registers[11]);
            TotalHeat = GetUInt32(registers[12], registers[13]);
            TotalConsumption = GetUInt32(registers[14], registers[15]);
            TodayEnergy = GetUInt32(registers[16], registers[17]);
            TodayHeat = GetUInt32(registers[18], registers[19]);
            TodayConsumption = GetUInt32(registers[20], registers[21]);
            // The daily and monthly totals are taken exactly as the device reports them. Nothing
            // here resets or compares them at day or month boundaries.
            ThisMonthEnergy = GetUInt32(registers[22], registers[23]);
            ThisMonthHeat = GetUInt32(registers[24], registers[25]);
            ThisMonthConsumption = GetUInt32(registers[26], registers[27]);
        }

        /// <summary>
        /// Uint32 값을 가져온다.
        /// </summary>
        /// <param name="highOrderValue">Big endian, Big endian으로 쓰고 no level shift 입력.</param>
        /// <param name="lowOrderValue">Big endian, Big endian으로 쓰고 no level shift 입력.</param>
        private uint GetUInt32(ushort highOrderValue, ushort lowOrderValue)
        {
            // BitConverter uses the host's byte order for both GetBytes and ToUInt32. On a
            // little-endian host, the first argument's bytes land in the low 16 bits of the result
            // and the second argument's in the high 16 bits. On a big-endian host the two halves
            // swap.
            byte[] highByteArray = BitConverter.GetBytes(highOrderValue);
            byte[] lowByteArray = BitConverter.GetBytes(lowOrderValue);

            // Example on a little-endian host: arguments 0x0001 and 0x0002 give the bytes 01 00 02
            // 00, which ToUInt32 reads as 0x00020001, or 131073.
            return BitConverter.ToUInt32(highByteArray.Concat(lowByteArray).ToArray(), 0);
        }

        /// <summary>
        /// 프로퍼티의 값이 변경되면 호출하는 함수.
        /// </summary>
        /// <param name="propertyName">프로퍼티 이름.</param>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // CallerMemberName fills in the calling setter's property name, so the setters pass no
            // argument. The null-conditional call skips raising when nobody has subscribed.
            // Because the event's backing field is NonSerialized, a serialized copy arrives with
            // no subscribers.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
