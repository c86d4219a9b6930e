/*
 * Holds the latest eight readings of the gas corrector and fills them from one sixteen-register
 * block. SetData is the only writer. Each private setter stores its value and raises
 * PropertyChanged with the property's own name. A single call therefore produces eight
 * notifications in a fixed order, even when the values are unchanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.IMTechnology
{
    [System.Serializable]
    public class Gas : INotifyPropertyChanged
    {
        /// <summary>
        /// Handlers are not serialized with the object, so a deserialized instance starts with no
        /// subscribers.
        /// </summary>
        [field: System.NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        private double _CorrectedTotal;
        public double CorrectedTotal
        {
            get { return this._CorrectedTotal; }
            private set
            {
                this._CorrectedTotal = value;
                this.NotifyPropertyChanged();
            }
        }


        private double _CorrectedFlowRate;
        public double CorrectedFlowRate
        {
            get { return this._CorrectedFlowRate; }
            private set
            {
                this._CorrectedFlowRate = value;
                this.NotifyPropertyChanged();
            }
        }

        private double _UncorrectedTotal;
        public double UncorrectedTotal
        {
            get { return this._UncorrectedTotal; }
            private set
            {
                this._UncorrectedTotal = value;
                this.NotifyPropertyChanged();
            }
        }

        private double _UncorrectedFlowRate;
        public double UncorrectedFlowRate
        {
            get { return this._UncorrectedFlowRate; }
            private set
            {
                this._UncorrectedFlowRate = value;
                this.NotifyPropertyChanged();
            }
        }

        private double _Pressure;
        public double Pressure
        {
            get { return this._Pressure; }
            private set
            {
                this._Pressure = value;
                this.NotifyPropertyChanged();
            }
        }

        private double _Temperature;
        public double Temperature
        {
            get { return this._Temperature; }
            private set
            {
                this._Temperature = value;
                this.NotifyPropertyChanged();
            }
        }

        private double _CorrectionFactor;
        public double CorrectionFactor
        {
            get { return this._CorrectionFactor; }
            private set
            {
                this._CorrectionFactor = value;
                this.NotifyPropertyChanged();
            }
        }

        private double _CompressionFactor;
        public double CompressionFactor
        {
            get { return this._CompressionFactor; }
            private set
            {
                this._CompressionFactor = value;
                this.NotifyPropertyChanged();
            }
        }

        public Gas()
        {

        }

        /// <summary>
        /// Expects at least sixteen registers in device order. A shorter array throws
        /// IndexOutOfRangeException partway through, leaving the earlier readings updated and the
        /// later ones stale.
        /// </summary>
        internal void SetData(ushort[] registers)
        {
            // A register pair combines as the first times 10000 plus the second, so 12 and 3456
            // give 123456. The result stays within int, because 65535 times 10000 is below its
            // limit.
            this.CorrectedTotal = registers[0] * 10000 + registers[1];
            // The first register is multiplied by 100 and the second divided by 100, so 12 and 34
            // give 1200.34. The uncorrected flow rate and pressure use the same rule.
            this.CorrectedFlowRate = registers[2] * 100 + registers[3] / 100.00;
            this.UncorrectedTotal = registers[4] * 10000 + registers[5];
            this.UncorrectedFlowRate = registers[6] * 100 + registers[7] / 100.00;
            this.Pressure = registers[8] * 100 + registers[9] / 100.00;
            // Register 10 acts as a sign flag. Zero keeps register 11 positive and any other value
            // negates it, so 2550 gives 25.5 or -25.5.
            if (registers[10] == 0)
            {
                this.Temperature = registers[11] / 100.00;
            }
            else
            {
                this.Temperature = registers[11] / 100.00 * -1.00;
            }
            // The first register is the integer part and the second holds four decimals, so 1 and
            // 2345 give 1.2345.
            this.CorrectionFactor = registers[12] + registers[13] / 10000.00;
            this.CompressionFactor = registers[14] + registers[15] / 10000.00;
        }

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // Does nothing when no handler is attached. CallerMemberName supplies the name of the
            // calling setter.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
