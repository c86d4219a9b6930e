/*
 * Holds one value per phase, R, S and T, for a three-phase quantity and raises PropertyChanged
 * whenever any of them is assigned. The drivers in this assembly set the values through internal
 * setters, and outside code can only read them and subscribe to changes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.LSElectric
{
    [Serializable]
    public class ThreePhase : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing stores; each is changed only through its property setter, so every change raises
        /// the event.
        /// </summary>
        private double _PhaseR;
        private double _PhaseS;
        private double _PhaseT;

        // 속성 변경 이벤트
        [field: System.NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public double PhaseR
        {
            get
            {
                return this._PhaseR;
            }

            // Internal, so only code in this assembly can write it. The event fires on every
            // assignment, even when the value is unchanged.
            internal set
            {
                this._PhaseR = value;
                this.NotifyPropertyChanged();
            }
        }

        public double PhaseS
        {
            get
            {
                return this._PhaseS;
            }

            internal set
            {
                this._PhaseS = value;
                this.NotifyPropertyChanged();
            }
        }

        public double PhaseT
        {
            get
            {
                return this._PhaseT;
            }

            internal set
            {
                this._PhaseT = value;
                this.NotifyPropertyChanged();
            }
        }

        public ThreePhase()
        {

        }

        /// <summary>
        /// CallerMemberName supplies the calling property's name. For example, the PhaseS setter
        /// raises the event with "PhaseS".
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
