/*
 * Groups the three per-phase values R, S and T of one quantity. It raises PropertyChanged with the
 * property name on every write, even when the new value equals the old one.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.HyundaiElectric
{
    [Serializable]
    public class ThreePhase : INotifyPropertyChanged
    {
        private double _PhaseR;
        private double _PhaseS;
        private double _PhaseT;

        public double PhaseR
        {
            get => _PhaseR;
            // The internal setter lets only code in this assembly, such as ElectricValue.SetData,
            // write a phase value, while outside readers can only get the value and observe
            // changes.
            internal set
            {
                _PhaseR = value;
                NotifyPropertyChanged();
            }
        }
        public double PhaseS
        {
            get => _PhaseS;
            internal set
            {
                _PhaseS = value;
                NotifyPropertyChanged();
            }
        }
        public double PhaseT
        {
            get => _PhaseT;
            internal set
            {
                _PhaseT = value;
                NotifyPropertyChanged();
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
