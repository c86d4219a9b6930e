/*
 * Holds the latest readings of one three-phase meter and announces each change through
 * PropertyChanged. Per-phase voltage and current live in two ThreePhase objects created once in
 * the constructor. The other readings sit in private fields behind properties with internal
 * setters, so only code in the same assembly, such as the polling driver, writes them. Every write
 * raises a notification, whether or not the value changed.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.Neopis
{
    [Serializable]
    public class ElectricPower : INotifyPropertyChanged
    {        
        #region Fields

        /// <summary>
        /// Backing fields start at 0.0, so every reading reports zero until the first poll has been
        /// decoded.
        /// </summary>
        double _Frequency;
        double _AveragePowerFactor;
        double _TotalActivePower;
        double _TotalReactivePower;
        double _TotalEnergy;
        double _TotalReverseEnergy;
        double _TotalLostEnergy;

        #endregion


        #region Events

        /// <summary>
        /// The field behind the event is excluded from serialization, so handlers are not stored
        /// and a deserialized copy has no subscribers until new ones attach.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion


        #region Properties

        /// <summary>
        /// 전압
        /// </summary>
        public ThreePhase Voltage { get; }

        /// <summary>
        /// 전류
        /// </summary>
        public ThreePhase Current { get; }

        /// <summary>
        /// 주파수
        /// </summary>
        public double Frequency
        {
            get => _Frequency;
            // Setters do not compare against the old value, so a poll that rereads the same
            // frequency still raises PropertyChanged.
            internal set
            {
                _Frequency = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 평균역률
        /// </summary>
        public double AveragePowerFactor
        {
            get => _AveragePowerFactor;
            internal set
            {
                _AveragePowerFactor = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 총 유효전력
        /// </summary>
        public double TotalActivePower
        {
            get => _TotalActivePower;
            internal set
            {
                _TotalActivePower = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 총 무효전력
        /// </summary>
        public double TotalReactivePower
        {
            get => _TotalReactivePower;
            internal set
            {
                _TotalReactivePower = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 총 유효전력량
        /// </summary>
        public double TotalEnergy
        {
            get => _TotalEnergy;
            internal set
            {
                _TotalEnergy = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 총 역 유효전력량
        /// </summary>
        public double TotalReverseEnergy
        {
            get => _TotalReverseEnergy;
            internal set
            {
                _TotalReverseEnergy = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 총 손실전력량
        /// </summary>
        public double TotalLostEnergy
        {
            get => _TotalLostEnergy;
            internal set
            {
                _TotalLostEnergy = value;
                NotifyPropertyChanged();
            }
        }

        #endregion


        #region Constructors

        /// <summary>
        /// Voltage and Current are read-only and created here once, so listeners can subscribe to
        /// their notifications for the whole lifetime of this object.
        /// </summary>
        public ElectricPower() : base()
        {
            Voltage = new ThreePhase();
            Current = new ThreePhase();
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// CallerMemberName fills in the name of the calling property, so each setter reports its
        /// own name without passing a string.
        /// </summary>
        void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        #endregion
    }
}
