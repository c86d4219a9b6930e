/*
 * Holds one indoor unit's last known readings. Name and Address are set when the unit is scanned,
 * and the measured values raise PropertyChanged so subscribers see each update.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.Samsung
{
    //DMS 실내기 정보를 구현함.
    [Serializable]
    public class IndoorUnitStatus : INotifyPropertyChanged
    {
        /// <summary>
        /// The setters below notify on every assignment, even when the value is unchanged, so every
        /// monitoring cycle notifies for each field it writes.
        /// </summary>
        private double _Temperature;
        private double _DesiredTemperature;
        private WindControl _WindControl;
        private OperationMode _OperationMode;
        private bool _Running;

        /// <summary>
        /// Not serialized, so a serialized copy carries no subscribers.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; set; }
        /// <summary>
        /// Key compared exactly against Addr in monitoring replies; changing it raises no
        /// notification.
        /// </summary>
        public string Address { get; set; }
        public double Temperature
        {
            get { return _Temperature; }
            set
            {
                _Temperature = value;
                NotifyPropertyChanged(nameof(Temperature));
            }
        }
        public double DesiredTemperature
        {
            get { return _DesiredTemperature; }
            set
            {
                _DesiredTemperature = value;
                NotifyPropertyChanged(nameof(DesiredTemperature));
            }
        }
        /// <summary>
        /// None stands for fan-speed text the driver does not recognise, including a missing value.
        /// </summary>
        public WindControl WindControl
        {
            get { return _WindControl; }
            set
            {
                _WindControl = value;
                NotifyPropertyChanged(nameof(WindControl));
            }
        }
        /// <summary>
        /// None stands for mode text the driver does not recognise, including a missing value.
        /// </summary>
        public OperationMode OperationMode
        {
            get { return _OperationMode; }
            set
            {
                _OperationMode = value;
                NotifyPropertyChanged(nameof(OperationMode));
            }
        }
        public bool Running
        {
            get { return _Running; }
            set
            {
                _Running = value;
                NotifyPropertyChanged(nameof(Running));
            }
        }

        /// <summary>
        /// The setters pass nameof explicitly, which takes the place of the name CallerMemberName
        /// would supply.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
