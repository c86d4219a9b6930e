/*
 * Holds one value for each of the three phases R, S and T, and raises PropertyChanged with the
 * phase's property name whenever one is written. ElectricPower uses two instances, one for voltage
 * and one for current.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.Neopis
{
    [Serializable]
    public class ThreePhase : INotifyPropertyChanged
    {
        #region Fields        
        double _PhaseR;
        double _PhaseS;
        double _PhaseT;
        #endregion


        #region Events

        /// <summary>
        /// The event's backing field is not serialized, so subscribers are not stored with the
        /// values.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion


        #region Properties

        public double PhaseR
        {
            get => _PhaseR;
            // Only the same assembly can write, and each write notifies listeners even if the
            // value is unchanged.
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

        #endregion


        #region Constructors

        public ThreePhase() : base() { }

        #endregion


        #region Private Methods

        void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        #endregion
    }
}
