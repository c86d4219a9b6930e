/*
 * Holds one discrete input point: its name, address and a Value kept as a double. Equality
 * compares Name and Address only, so two inputs that share both count as the same point in
 * ModbusDataCollection. Value changes only through SetValue, which notifies listeners through
 * PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers
{
    [Serializable]
    public class ModbusDiscreteInput : IModbusData, IEquatable<IModbusData>, INotifyPropertyChanged
    {
        #region IModbusData interface implements

        public string Name { set; get; }
        public ushort Address { set; get; }

        private double _Value;
        public double Value
        {
            get => _Value;
        }

        #endregion

        #region INotifyPropertyChanged interface implements
        
        /// <summary>
        /// The event is marked NonSerialized, so attached handlers are left out of serialization.
        /// </summary>
        [field:NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        public ModbusDiscreteInput() : base() { /* No Code */ }


        #region Overrides of the base class

        public override bool Equals(object obj)
        {
            return this.Equals(obj as IModbusData);
        }

        #endregion

        #region IEquatable<IModbusData> interface implements

        public bool Equals(IModbusData other)
        {
            return other != null &&
                   Name == other.Name &&
                   Address == other.Address;
        }

        #endregion

        
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Only a Boolean argument is applied: true becomes 1.0 and false becomes 0.0. Other types
        /// leave Value as it was, and null throws at GetType.
        /// </summary>
        public void SetValue(object value)
        {
            if (value.GetType() == typeof(Boolean))
            {
                _Value = Convert.ToDouble(value);
                NotifyPropertyChanged("Value");
            }
        }
    }
}
