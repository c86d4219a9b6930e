/*
 * Holds one polled snapshot of a three-phase meter and turns raw 16-bit registers into values.
 * SetData takes a block of at least 30 registers and rebuilds 32-bit floats and one unsigned
 * integer from pairs of words. It writes them into the three ThreePhase objects and the scalar
 * properties. Every internal setter raises PropertyChanged, so bound screens refresh as each value
 * is written. Each ThreePhase raises its own event, so a listener on ElectricValue does not hear
 * phase changes and must subscribe to each group.
 */
using System.ComponentModel;
using System.Linq;
using System;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.Ixretor
{
    /// <summary>
    /// 출력 전압, 출력 전류 등처럼 3상 전력을 표현하는 데이터를 표현하는 클래스이다.
    /// </summary>
    [Serializable]
    public class ThreePhase : INotifyPropertyChanged
    {
        /// <summary>
        /// Not serialized, so subscribers are not carried into a serialized copy, and a
        /// deserialized instance starts with no listeners.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = null;

        private double _PhaseR = 0.0;

        /// <summary>
        /// R상의 전압 또는 전류 등의 값이다.
        /// </summary>
        public double PhaseR
        {
            get
            {
                return _PhaseR;
            }
            // The setter is internal, so only driver code fills values, and the event fires on
            // every assignment, even when the value is unchanged.
            internal set
            {
                _PhaseR = value;
                NotifyPropertyChanged(nameof(PhaseR));
            }
        }

        private double _PhaseS = 0.0;

        /// <summary>
        /// S상의 전압 또는 전류 등의 값이다.
        /// </summary>
        public double PhaseS
        {
            get
            {
                return _PhaseS;
            }
            internal set
            {
                _PhaseS = value;
                NotifyPropertyChanged(nameof(PhaseS));
            }
        }

        private double _PhaseT = 0.0;

        /// <summary>
        /// T상의 전압 또는 전류 등의 값이다.
        /// </summary>
        public double PhaseT
        {
            get
            {
                return _PhaseT;
            }
            internal set
            {
                _PhaseT = value;
                NotifyPropertyChanged(nameof(PhaseT));
            }
        }

        #region NotifyPropertyChange

        /// <summary>
        /// Every caller passes the name through nameof, so the CallerMemberName default is never
        /// used.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }

    /// <summary>
    /// Ixretor 회사의 전력량 측정 기기의 전력 파라메터를 표현하는 데이터 클래스이다.
    /// </summary>
    [Serializable]
    public class ElectricValue : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = null;

        /// <summary>
        /// 선간 전압 표현하는 정보이다.
        /// </summary>
        public ThreePhase LineVoltage { get; }

        /// <summary>
        /// 전압을 표현하는 정보이다.
        /// </summary>
        public ThreePhase Voltage { get; }

        /// <summary>
        /// 전류를 표현하는 정보이다.
        /// </summary>
        public ThreePhase Current { get; }

        private double _AveragePowerFactor = 0.0;

        /// <summary>
        /// 평균 역률을 표현하는 정보이다.
        /// </summary>
        public double AveragePowerFactor
        {
            get
            {
                return _AveragePowerFactor;
            }
            internal set
            {
                _AveragePowerFactor = value;
                NotifyPropertyChanged(nameof(AveragePowerFactor));
            }
        }

        private double _Frequency = 0.0;

        /// <summary>
        /// 주파수를 표현하는 정보이다.
        /// </summary>
        public double Frequency
        {
            get
            {
                return _Frequency;
            }
            internal set
            {
                _Frequency = value;
                NotifyPropertyChanged(nameof(Frequency));
            }
        }

        private double _TotalActivePower = 0.0;

        /// <summary>
        /// 전체 유효 전력을 표현하는 정보이다.
        /// </summary>
        public double TotalActivePower
        {
            get
            {
                return _TotalActivePower;
            }
            internal set
            {
                _TotalActivePower = value;
                NotifyPropertyChanged(nameof(TotalActivePower));
            }
        }

        private double _TotalReactivePower = 0.0;

        /// <summary>
        /// 전체 무효 전력을 표현하는 정보이다.
        /// </summary>
        public double TotalReactivePower
        {
            get
            {
                return _TotalReactivePower;
            }
            internal set
            {
                _TotalReactivePower = value;
                NotifyPropertyChanged(nameof(TotalReactivePower));
            }
        }

        private double _TotalActiveEnergy = 0.0;

        /// <summary>
        /// 전체 유효 전력량을 표현하는 정보이다.
        /// </summary>
        public double TotalActiveEnergy
        {
            get
            {
                return _TotalActiveEnergy;
            }
            internal set
            {
                _TotalActiveEnergy = value;
                NotifyPropertyChanged(nameof(TotalActiveEnergy));
            }
        }

        /// <summary>
        /// The three phase groups are created once here and their properties are read-only, so
        /// bindings to them stay valid across every SetData call.
        /// </summary>
        public ElectricValue()
        {
            LineVoltage = new ThreePhase();
            Voltage = new ThreePhase();
            Current = new ThreePhase();
        }

        /// <summary>
        /// Expects registers 0 to 29 in meter order, where each float takes two registers with the
        /// high word first and registers 20 and 21 are not read. A null array or one shorter than
        /// 30 throws, and any values assigned before the failing index have already been updated
        /// and announced.
        /// </summary>
        internal void SetData(ushort[] registers)
        {
            LineVoltage.PhaseR = GetFloat(registers[0], registers[1]);
            LineVoltage.PhaseS = GetFloat(registers[2], registers[3]);
            LineVoltage.PhaseT = GetFloat(registers[4], registers[5]);
            
            Voltage.PhaseR = GetFloat(registers[6], registers[7]);
            Voltage.PhaseS = GetFloat(registers[8], registers[9]);
            Voltage.PhaseT = GetFloat(registers[10], registers[11]);

            Current.PhaseR = GetFloat(registers[12], registers[13]);
            Current.PhaseS = GetFloat(registers[14], registers[15]);
            Current.PhaseT = GetFloat(registers[16], registers[17]);

            AveragePowerFactor = GetFloat(registers[18], registers[19]);
            Frequency = GetFloat(registers[22], registers[23]);
            TotalActivePower = GetFloat(registers[24], registers[25]);
            TotalReactivePower = GetFloat(registers[26], registers[27]);
            // The word order is reversed here, so register 29 supplies the high word and register
            // 28 the low word: 28 = 0x0001 and 29 = 0x0002 give 0x00020001 = 131073. The uint
            // widens to double without loss.
            TotalActiveEnergy = GetUInt32(registers[29], registers[28]);
        }

        /// <summary>
        /// Joins two words into a uint with highOrderValue in the upper 16 bits, using the same
        /// byte layout as GetFloat.
        /// </summary>
        private uint GetUInt32(ushort highOrderValue, ushort lowOrderValue)
        {
            var highOrderBytes = BitConverter.GetBytes(highOrderValue);
            var lowOrderBytes = BitConverter.GetBytes(lowOrderValue);

            var result = lowOrderBytes.Concat(highOrderBytes).ToArray();

            return BitConverter.ToUInt32(result, 0);
        }

        /// <summary>
        /// Reinterprets the two words as the bits of an IEEE 754 single rather than converting a
        /// number, so the bit pattern alone decides the value.
        /// </summary>
        private float GetFloat(ushort highOrderValue, ushort lowOrderValue)
        {
            var highOrderBytes = BitConverter.GetBytes(highOrderValue);
            var lowOrderBytes = BitConverter.GetBytes(lowOrderValue);

            // BitConverter uses the machine's byte order, and on a little-endian host the low
            // word's bytes come first: high 0x4348 and low 0x0000 give bytes 00 00 48 43, which
            // read back as 200.0.
            var result = lowOrderBytes.Concat(highOrderBytes).ToArray();

            return BitConverter.ToSingle(result, 0);
        }

        #region NotifyPropertyChange

        /// <summary>
        /// Works like the ThreePhase version, and handlers run synchronously on the thread that
        /// calls SetData.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
