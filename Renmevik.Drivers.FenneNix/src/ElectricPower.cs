/*
 * Holds the latest meter readings in one object that listeners can watch through PropertyChanged.
 * Nine ThreePhase groups hold per-phase values, and eight scalar properties hold frequency,
 * average power factor and the three-phase totals. All setters are internal, so only code in the
 * same assembly can write values, and every write raises a change notification. Each ThreePhase
 * object raises its own PropertyChanged, so a listener that needs per-phase updates must also
 * subscribe to each group.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.FenneNix
{

    [Serializable]
    public class ElectricPower : INotifyPropertyChanged
    {
        /// <summary>
        /// The field: target keeps subscribed handlers out of serialization, so after
        /// deserialization the event is null until someone subscribes again;
        /// NotifyPropertyChanged's null-conditional call covers that case.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The nine groups are get-only and created once in the constructor, so the references
        /// never change and a listener attached to a group stays attached for the object's
        /// lifetime.
        /// </summary>
        public ThreePhase Voltage { get; }
        public ThreePhase LineVoltage { get; }
        public ThreePhase Current { get; }
        public ThreePhase ActivePower { get; }
        public ThreePhase ReversePower { get; }
        public ThreePhase ReactivePower { get; }
        public ThreePhase ActiveEnergy { get; }
        public ThreePhase ReverseEnergy { get; }
        public ThreePhase ReactiveEnergy { get; }

        /// <summary>
        /// Every scalar starts at zero, so a reader sees 0 until the driver has decoded the frame
        /// that carries that value.
        /// </summary>
        double _Frequency = 0;
        public double Frequency
        {
            get => _Frequency;
            internal set
            {
                _Frequency = value;
                NotifyPropertyChanged();
            }
        }

        double _AveragePowerFactor = 0;
        public double AveragePowerFactor
        {
            get => _AveragePowerFactor;
            internal set
            {
                _AveragePowerFactor = value;
                NotifyPropertyChanged();
            }
        }

        double _TotalActivePower = 0;
        public double TotalActivePower
        {
            get => _TotalActivePower;
            // The setter does not compare old and new values, so each assignment raises
            // PropertyChanged even when the reading is unchanged; listeners therefore hear from
            // every poll.
            internal set
            {
                _TotalActivePower = value;
                NotifyPropertyChanged();
            }
        }

        double _TotalReversePower = 0;
        public double TotalReversePower
        {
            get => _TotalReversePower;
            internal set
            {
                _TotalReversePower = value;
                NotifyPropertyChanged();
            }
        }

        double _TotalReactivePower = 0;
        public double TotalReactivePower
        {
            get => _TotalReactivePower;
            internal set
            {
                _TotalReactivePower = value;
                NotifyPropertyChanged();
            }
        }

        double _TotalActiveEnergy = 0;
        public double TotalActiveEnergy
        {
            get => _TotalActiveEnergy;
            internal set
            {
                _TotalActiveEnergy = value;
                NotifyPropertyChanged();
            }
        }

        double _TotalReverseEnergy = 0;
        public double TotalReverseEnergy
        {
            get => _TotalReverseEnergy;
            internal set
            {
                _TotalReverseEnergy = value;
                NotifyPropertyChanged();
            }
        }

        double _TotalReactiveEnergy = 0;
        public double TotalReactiveEnergy
        {
            get => _TotalReactiveEnergy;
            internal set
            {
                _TotalReactiveEnergy = value;
                NotifyPropertyChanged();
            }
        }

        public ElectricPower()
        {
            Voltage = new ThreePhase();
            LineVoltage = new ThreePhase();
            Current = new ThreePhase();
            ActivePower = new ThreePhase();
            ReversePower = new ThreePhase();
            ReactivePower = new ThreePhase();
            ActiveEnergy = new ThreePhase();
            ReverseEnergy = new ThreePhase();
            ReactiveEnergy = new ThreePhase();
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so a call from the
        /// TotalActivePower setter raises the event with "TotalActivePower" and needs no string
        /// literal.
        /// </summary>
        void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
