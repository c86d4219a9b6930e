/*
 * Holds a read value together with its BACnet tag; BacnetObject keeps its present value in this
 * form. As<T> hands the value out as a .NET type only when the tag fits that type, and ToString
 * gives display text.
 */
using System;
using System.IO.BACnet;
using System.Linq;

namespace Renmevik.Drivers.Bacnet
{
    [Serializable]
    public struct BacnetObjectValue
    {
        public BacnetValueType ValueType;
        public object Value;

        public BacnetObjectValue(BacnetApplicationTags tag, object value)
        {
            ValueType = tag;
            Value = value;
        }

        /// <summary>
        /// Maps a .NET type to the tag that normally carries it. Any type not listed, other than
        /// enums, maps to context-specific encoded.
        /// </summary>
        public BacnetValueType TagFromType(Type t)
        {
            if (t == typeof(string))
                return BacnetValueType.CHARACTER_STRING;
            else if (t == typeof(int) || t == typeof(short) || t == typeof(sbyte))
                return BacnetValueType.SIGNED_INT;
            else if (t == typeof(uint) || t == typeof(ushort) || t == typeof(byte))
                return BacnetValueType.UNSIGNED_INT;
            else if (t == typeof(bool))
                return BacnetValueType.BOOLEAN;
            else if (t == typeof(float))
                return BacnetValueType.REAL;
            else if (t == typeof(double))
                return BacnetValueType.DOUBLE;
            else if (t == typeof(BacnetBitString))
                return BacnetValueType.BIT_STRING;
            else if (t == typeof(BacnetObjectId))
                return BacnetValueType.OBJECT_ID;
            else if (t == typeof(BacnetError))
                return BacnetValueType.ERROR;
            else if (t == typeof(BacnetDeviceObjectPropertyReference))
                return BacnetValueType.OBJECT_PROPERTY_REFERENCE;
            else if (t.IsEnum)
                return BacnetValueType.ENUMERATED;
            else
                return BacnetValueType.CONTEXT_SPECIFIC_ENCODED;
        }

        public T As<T>()
        {
            // Date and time tags skip the tag check when DateTime is requested, and a TIME value
            // can also be requested as its time of day.
            if (typeof(T) == typeof(DateTime))
                if (ValueType == BacnetValueType.DATE ||
                    ValueType == BacnetValueType.TIME ||
                    ValueType == BacnetValueType.DATETIME ||
                    ValueType == BacnetValueType.TIMESTAMP) { return (T)Value; }

            if (typeof(T) == typeof(TimeSpan) && ValueType == BacnetValueType.TIME)
                return (T)(dynamic)((DateTime)Value).TimeOfDay;

            // Otherwise the tag must equal the one TagFromType gives for T, unless T is object.
            // For example, a REAL holding 21.5f converts with As<float>(), but As<double>() throws
            // ArgumentException.
            if (typeof(T) != typeof(object) && TagFromType(typeof(T)) != ValueType)
                throw new ArgumentException(string.Format("Value with tag {0} can't be converted to {1}", ValueType, typeof(T).Name));

            return (T)(dynamic)Value;
        }

        public override string ToString()
        {
            if (Value == null) return string.Empty;
            // Byte arrays print as two uppercase hex digits per byte; for example, bytes 10 and
            // 255 give 0AFF. A null value prints as an empty string.
            if (Value.GetType() == typeof(byte[])) return ((byte[])Value).Aggregate(string.Empty, (string current, byte b) => current + b.ToString("X2"));

            return Value.ToString();
        }
    }
}
