/*
 * Holds the R, S and T values of one measured quantity and raises PropertyChanged on every write.
 * The setters are internal, so only code in this assembly can write the values.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.FenneNix
{
    [Serializable]
    public class ThreePhase : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        double _PhaseR = 0;
        public double PhaseR
        {
            get => _PhaseR;
            internal set
            {
                _PhaseR = value;
                NotifyPropertyChanged();
            }
        }

        double _PhaseS = 0;
        public double PhaseS
        {
            get => _PhaseS;
            internal set
            {
                _PhaseS = value;
                NotifyPropertyChanged();
            }
        }

        double _PhaseT = 0;
        public double PhaseT
        {
            get => _PhaseT;
            internal set
            {
                _PhaseT = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Raises the event with the calling property's name. It is a no-op when no handler is
        /// attached, including after deserialization, because the event is not serialized.
        /// </summary>
        void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
