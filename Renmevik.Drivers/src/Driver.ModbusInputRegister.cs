/*
 * Holds one input register point and converts raw 16-bit register words into a double according to
 * Format and Swap. Bytes reports how many bytes the format needs, and CustomModbus halves it to
 * get the register count for the read frame. SetValue then expects an array of exactly that
 * length. Equality compares Name and Address only, so Format and Swap do not affect duplicate
 * checks.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers
{
    [Serializable]
    public class ModbusInputRegister : IModbusData, IEquatable<IModbusData>, INotifyPropertyChanged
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

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// 16-bit formats need 2 bytes, which is one register. Every other format, including the
        /// 32-bit integer and Float formats, reports 4 bytes, which is two registers.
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

        public ModbusInputRegister() : base()
        {
            /* No Code */
        }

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
        /// Ignores anything that is not a ushort array. A one-word array is used only with a 16-bit
        /// Format, and a two-word array only with a 32-bit Format. When the length and Format do
        /// not match, Value stays unchanged and no notification is raised.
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
                // The two words are joined by placing the bytes of tmp[1] before those of tmp[0]
                // when Swap is false, so on a little-endian machine tmp[0] becomes the high word.
                // For example, {0x0001, 0x0002} gives 0x00010002 = 65538 without Swap, and
                // 0x00020001 = 131073 with Swap.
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
