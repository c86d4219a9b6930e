/*
 * Holds one coil point: a name, an address and the last value read, stored as a double. Two points
 * are equal when their Name and Address match, and that equality is what ModbusDataCollection uses
 * to reject duplicates. SetValue is the only way to change Value, and it raises PropertyChanged
 * for Value.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers
{
    [Serializable]
    public class ModbusCoil : IModbusData, IEquatable<IModbusData>, INotifyPropertyChanged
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
        /// The event field is not serialized, so subscribers are never written out with the point.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        
        public ModbusCoil() : base() { /* No Code. */ }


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

        private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Accepts only a Boolean, which is stored as 1 for true and 0 for false; any other type is
        /// ignored. A null value throws, because GetType is called on it.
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
