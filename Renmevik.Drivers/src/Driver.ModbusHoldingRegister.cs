/*
 * Holds one holding register point and decodes the words that were read into a double, following
 * Format and Swap. Bytes gives the width of the format, and CustomModbus divides it by two to set
 * how many registers its frame requests. SetValue accepts only an array of the matching length.
 * Two points count as equal when Name and Address match, whatever their Format.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers
{
    [Serializable]
    public class ModbusHoldingRegister : IModbusData, IEquatable<IModbusData>, INotifyPropertyChanged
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

        [field:NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        
        /// <summary>
        /// Int16 and Uint16 give 2 bytes, one register; any other Format gives 4 bytes, two
        /// registers.
        /// </summary>
        public int Bytes
        {
            get
            {
                if (Format == ModbusRegisterFormat.Uint16 ||
                    Format == ModbusRegisterFormat.Int16)
                {
                    return 2;
                }

                return 4;
            }
        }
        public ModbusRegisterFormat Format { set; get; }
        public bool Swap { set; get; }

        public ModbusHoldingRegister() : base() { /* No Code */ }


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
        /// A value that is not a ushort array is dropped. A single word is decoded only for the
        /// 16-bit formats, and a pair of words only for the Uint32, Int32 and Float formats. Any
        /// other combination leaves Value and listeners untouched.
        /// </summary>
        public void SetValue(object value)
        {
            var tmp = value as ushort[];
            if (tmp == null) return;

            if (tmp.Length == 1)
            {
                if (Format == ModbusRegisterFormat.Uint16)
                {
                    _Value = Convert.ToUInt16(tmp[0]);
                    NotifyPropertyChanged("Value");
                }
                else if (Format == ModbusRegisterFormat.Int16)
                {
                    _Value = unchecked((short)tmp[0]);
                    NotifyPropertyChanged("Value");
                }
            }
            else if (tmp.Length == 2)
            {
                // When Swap is false, the bytes of tmp[1] are placed first, so on a little-endian
                // machine tmp[0] supplies the upper 16 bits. For example, {0x1234, 0x5678} gives
                // 0x12345678 without Swap and 0x56781234 with it.
                if (Format == ModbusRegisterFormat.Uint32)
                {
                    var bMsw = BitConverter.GetBytes(tmp[0]);
                    var bLsw = BitConverter.GetBytes(tmp[1]);
                    byte[] bytes;

                    if (!Swap)
                    {
                        bytes = bLsw.Concat(bMsw).ToArray();
                    }
                    else
                    {
                        bytes = bMsw.Concat(bLsw).ToArray();
                    }

                    _Value = BitConverter.ToUInt32(bytes, 0);
                    NotifyPropertyChanged("Value");
                }
                else if (Format == ModbusRegisterFormat.Int32)
                {
                    var bMsw = BitConverter.GetBytes(tmp[0]);
                    var bLsw = BitConverter.GetBytes(tmp[1]);
                    byte[] bytes;

                    if (!Swap)
                    {
                        bytes = bLsw.Concat(bMsw).ToArray();
                    }
                    else
                    {
                        bytes = bMsw.Concat(bLsw).ToArray();
                    }

                    _Value = BitConverter.ToInt32(bytes, 0);
                    NotifyPropertyChanged("Value");
                }
                else if (Format == ModbusRegisterFormat.Float)
                {
                    var bMsw = BitConverter.GetBytes(tmp[0]);
                    var bLsw = BitConverter.GetBytes(tmp[1]);
                    byte[] bytes;

                    if (!Swap)
                    {
                        bytes = bLsw.Concat(bMsw).ToArray();
                    }
                    else
                    {
                        bytes = bMsw.Concat(bLsw).ToArray();
                    }

                    _Value = BitConverter.ToSingle(bytes, 0);
                    NotifyPropertyChanged("Value");
                }
            }
        }
    }
}
