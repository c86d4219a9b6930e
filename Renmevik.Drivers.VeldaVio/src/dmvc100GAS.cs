/*
 * Turns one block of raw 16-bit Modbus registers into eight scaled gas readings and publishes each
 * one through a property with change notification. The owning driver passes each polled block to
 * SetData, which assigns the properties in a fixed order. Each private setter stores its value and
 * raises PropertyChanged, even when the value has not changed.
 */
using System;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.VeldaVio
{
    [Serializable]
    public class dmvc100GAS : System.ComponentModel.INotifyPropertyChanged
    {
        private double _CorrectedTotal;
        private double _CorrectedFlowRate;
        private double _UncorrectedTotal;
        private double _UncorrectedFlowRate;
        private double _Pressure;
        private double _Temperature;
        private double _CorrectionFactor;
        private double _CompressionFactor;

        /// <summary>
        /// NonSerialized keeps subscribers out of serialized copies, so a deserialized instance
        /// starts with no handlers.
        /// </summary>
        [field:NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public double CorrectedTotal
        {
            get { return _CorrectedTotal; }
            private set
            {
                _CorrectedTotal = value;
                NotifyPropertyChanged();
            }
        }

        public double CorrectedFlowRate
        {
            get { return _CorrectedFlowRate; }
            private set
            {
                _CorrectedFlowRate = value;
                NotifyPropertyChanged();
            }
        }

        public double UncorrectedTotal
        {
            get { return _UncorrectedTotal; }
            private set
            {
                _UncorrectedTotal = value;
                NotifyPropertyChanged();
            }
        }

        public double UncorrectedFlowRate
        {
            get { return _UncorrectedFlowRate; }
            private set
            {
                _UncorrectedFlowRate = value;
                NotifyPropertyChanged();
            }
        }

        public double Pressure
        {
            get { return _Pressure; }
            private set
            {
                _Pressure = value;
                NotifyPropertyChanged();
            }
        }

        public double Temperature
        {
            get { return _Temperature; }
            private set
            {
                _Temperature = value;
                NotifyPropertyChanged();
            }
        }

        public double CorrectionFactor
        {
            get { return _CorrectionFactor; }
            private set
            {
                _CorrectionFactor = value;
                NotifyPropertyChanged();
            }
        }

        public double CompressionFactor
        {
            get { return _CompressionFactor; }
            private set
            {
                _CompressionFactor = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Needs at least 16 registers; a shorter array throws IndexOutOfRangeException after the
        /// earlier properties have already been updated and notified.
        /// </summary>
        internal void SetData(ushort[] registers)
        {
            // The high word counts tens of thousands, so 12 and 3456 give 123456; the int
            // arithmetic cannot overflow because 65535 × 10000 + 65535 is below Int32.MaxValue.
            CorrectedTotal = registers[0] * 10000 + registers[1];
            // The high word counts hundreds and the low word hundredths, so 12 and 3456 give 1200
            // + 34.56 = 1234.56; the 100.0 divisor keeps the fraction that integer division would
            // drop.
            CorrectedFlowRate = registers[2] * 100 + registers[3] / 100.0;

            UncorrectedTotal = registers[4] * 10000 + registers[5];
            UncorrectedFlowRate = registers[6] * 100 + registers[7] / 100.0;

            Pressure = registers[8] * 100 + registers[9] / 100.0;

            // Register 10 is only a sign flag and register 11 holds the magnitude in hundredths,
            // so 0 and 2150 give 21.5, while any nonzero flag with 525 gives -5.25.
            if (registers[10] == 0)
            {
                Temperature = registers[11] / 100.0;
            }
            else
            {
                Temperature = registers[11] / 100.0 * -1;
            }

            // Each factor is an integer part plus ten-thousandths, so 1 and 234 give 1.0234.
            CorrectionFactor = registers[12] + registers[13] / 10000.0;
            CompressionFactor = registers[14] + registers[15] / 10000.0;
        }

        /// <summary>
        /// CallerMemberName supplies the calling property's name, and the null check skips raising
        /// the event when nobody has subscribed.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
