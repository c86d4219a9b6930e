/*
 * Holds the latest decoded readings of one meter and raises PropertyChanged whenever a driver
 * assigns a value. ElectricPower keeps the scalar totals itself and groups per-phase values into
 * nine ThreePhase objects, which its constructor creates once. Each ThreePhase raises its own
 * PropertyChanged, so a listener must subscribe to every group it watches as well as to
 * ElectricPower. Setters are internal, so only code in this assembly writes readings. They notify
 * on every assignment, even when the value is unchanged.
 */
using System;
using System.ComponentModel;

namespace Renmevik.Drivers.Vitzro
{
    [Serializable]
    public class ElectricPower : INotifyPropertyChanged
    {
        /// <summary>
        /// The event's backing field is excluded from serialization, so subscribers are not written
        /// out with the readings and a deserialized instance starts with none.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The groups are get-only and assigned once in the constructor, so a listener's
        /// subscription to any group stays attached for the object's lifetime. Phase changes inside
        /// a group are not relayed through ElectricPower's own event.
        /// </summary>
        public ThreePhase Voltage { get; }
        public ThreePhase LineVoltage { get; }
        public ThreePhase Current { get; }
        public ThreePhase PowerFactor { get; }
        public ThreePhase ActivePower { get; }
        public ThreePhase ReactivePower { get; }
        public ThreePhase Energy { get; }
        public ThreePhase ReverseEnergy { get; }
        public ThreePhase LostEnergy { get; }

        /// <summary>
        /// This backing field is read by the Frequency getter. Writing the field directly would
        /// skip the notification, so assign through the property.
        /// </summary>
        double _Frequency;
        public double Frequency
        {
            get { return _Frequency; }
            internal set
            {
                _Frequency = value;
                this.NotifyPropertyChanged();
            }
        }

        double _AveragePowerFactor;
        public double AveragePowerFactor
        {
            get { return _AveragePowerFactor; }
            internal set
            {
                _AveragePowerFactor = value;
                this.NotifyPropertyChanged();
            }
        }

        double _TotalActivePower;
        public double TotalActivePower
        {
            get { return _TotalActivePower; }
            internal set
            {
                _TotalActivePower = value;
                this.NotifyPropertyChanged();
            }
        }

        double _TotalReactivePower;
        public double TotalReactivePower
        {
            get { return _TotalReactivePower; }
            internal set
            {
                _TotalReactivePower = value;
                this.NotifyPropertyChanged();
            }
        }

        double _TotalEnergy;
        public double TotalEnergy
        {
            get { return _TotalEnergy; }
            internal set
            {
                _TotalEnergy = value;
                this.NotifyPropertyChanged();
            }
        }

        double _TotalReverseEnergy;
        public double TotalReverseEnergy
        {
            get { return _TotalReverseEnergy; }
            internal set
            {
                _TotalReverseEnergy = value;
                this.NotifyPropertyChanged();
            }
        }

        double _TotalLostEnergy;
        public double TotalLostEnergy
        {
            get { return _TotalLostEnergy; }
            internal set
            {
                _TotalLostEnergy = value;
                this.NotifyPropertyChanged();
            }
        }

        public ElectricPower()
        {
            this.Voltage = new ThreePhase();
            this.LineVoltage = new ThreePhase();
            this.Current = new ThreePhase();
            this.PowerFactor = new ThreePhase();
            this.ActivePower = new ThreePhase();
            this.ReactivePower = new ThreePhase();
            this.Energy = new ThreePhase();
            this.ReverseEnergy = new ThreePhase();
            this.LostEnergy = new ThreePhase();
        }

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so a write to Frequency raises
        /// the event with "Frequency". With no subscribers, the null-conditional call does nothing.
        /// </summary>
        void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Holds three per-phase values labelled R, S and T, under the same notify-on-every-write rule
    /// as ElectricPower. A new instance holds 0 in each phase until a driver writes it.
    /// </summary>
    [Serializable]
    public class ThreePhase : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        double _PhaseR;
        public double PhaseR
        {
            get { return _PhaseR; }
            internal set
            {
                _PhaseR = value;
                this.NotifyPropertyChanged();
            }
        }

        double _PhaseS;
        public double PhaseS
        {
            get { return _PhaseS; }
            internal set
            {
                _PhaseS = value;
                this.NotifyPropertyChanged();
            }
        }

        double _PhaseT;
        public double PhaseT
        {
            get { return _PhaseT; }
            internal set
            {
                _PhaseT = value;
                this.NotifyPropertyChanged();
            }
        }

        void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
