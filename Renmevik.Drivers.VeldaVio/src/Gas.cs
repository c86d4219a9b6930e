/*
 * Turns one block of raw 16-bit Modbus registers into ten scaled readings, eight gas values plus
 * two supply voltages, and publishes each one through a property with change notification. The
 * owning driver passes each polled block to SetData, which assigns the properties in register
 * order. Every private setter stores its value and raises PropertyChanged, so a subscriber sees
 * ten notifications per poll, including for values that did not change.
 */
using System;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.VeldaVio
{
    [Serializable]
    public class Gas : System.ComponentModel.INotifyPropertyChanged
    {
        private double _CorrectedTotal;
        private double _CorrectedFlowRate;
        private double _UncorrectedTotal;
        private double _UncorrectedFlowRate;
        private double _Pressure;
        private double _Temperature;
        private double _CorrectionFactor;
        private double _CompressionFactor;
        private double _Voltage;
        private double _ConvertVoltage;

        /// <summary>
        /// NonSerialized, so handlers are not serialized along with the readings.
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

        public double Voltage
        {
            get { return _Voltage; }
            private set
            {
                _Voltage = value;
                NotifyPropertyChanged();
            }
        }

        public double ConvertVoltage
        {
            get { return _ConvertVoltage; }
            private set
            {
                _ConvertVoltage = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Needs at least 18 registers; with fewer, an IndexOutOfRangeException stops the method
        /// partway and leaves the earlier properties already updated.
        /// </summary>
        internal void SetData(ushort[] registers)
        {
            // The high word is multiplied by 10000 and the low word added, so 7 and 89 give 70089;
            // in int this stays below Int32.MaxValue for any two ushort values.
            CorrectedTotal = registers[0] * 10000 + registers[1];
            // The high word counts hundreds and the low word hundredths, so 3 and 1250 give 300 +
            // 12.5 = 312.5.
            CorrectedFlowRate = registers[2] * 100 + registers[3] / 100.0;

            UncorrectedTotal = registers[4] * 10000 + registers[5];
            UncorrectedFlowRate = registers[6] * 100 + registers[7] / 100.0;

            Pressure = registers[8] * 100 + registers[9] / 100.0;

            // Register 10 only selects the sign and register 11 holds the magnitude in hundredths,
            // so 1 and 300 give -3.0, while 0 and 300 give 3.0.
            if (registers[10] == 0)
            {
                Temperature = registers[11] / 100.0;
            }
            else
            {
                Temperature = registers[11] / 100.0 * -1;
            }

            // Each factor is an integer part plus ten-thousandths, so 0 and 9876 give 0.9876.
            CorrectionFactor = registers[12] + registers[13] / 10000.0;
            CompressionFactor = registers[14] + registers[15] / 10000.0;
            // Each voltage sits in one register as hundredths of a volt, so 1234 gives 12.34 and
            // the largest possible value is 655.35.
            Voltage = registers[16] / 100.0;
            ConvertVoltage = registers[17] / 100.0;
        }

        /// <summary>
        /// CallerMemberName gives each setter its own name, and nothing is raised while the event
        /// has no subscribers.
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
