/*
 * Describes one Modbus read request (what kind of item, starting address and count) with equality
 * by value. Two frames with the same ReadType, StartAddress and Quantity are equal and hash alike,
 * whether or not they are the same object. That lets IndexOf and Contains in the collections match
 * a frame that was built separately from the one stored.
 */
using System;
using System.Collections.Generic;

namespace Renmevik.Drivers
{
    [Serializable]
    public class ModbusReadFrame : IEquatable<ModbusReadFrame>
    {
        #region 

        public ModbusReadType ReadType { set; get; }
        public ushort StartAddress { set; get; }
        public ushort Quantity { set; get; }
        
        #endregion

        #region Constructor

        /// <summary>
        /// A new frame defaults to a holding register read at address 0 with a quantity of 0.
        /// </summary>
        public ModbusReadFrame()
        {
            ReadType = ModbusReadType.HoldingRegister;
            StartAddress = 0;
            Quantity = 0;
        }

        #endregion

        #region Overried the base class

        /// <summary>
        /// EqualityComparer handles null on either side, so two null frames compare equal and a
        /// null and a non-null frame compare unequal.
        /// </summary>
        public static bool operator ==(ModbusReadFrame left, ModbusReadFrame right)
        {
            return EqualityComparer<ModbusReadFrame>.Default.Equals(left, right);
        }

        public static bool operator !=(ModbusReadFrame left, ModbusReadFrame right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as ModbusReadFrame);
        }

        /// <summary>
        /// The cast to object makes the null test skip the overloaded == operator, which would
        /// otherwise call back into this method.
        /// </summary>
        public bool Equals(ModbusReadFrame other)
        {
            return (object)other != null &&
                   ReadType == other.ReadType &&
                   StartAddress == other.StartAddress &&
                   Quantity == other.Quantity;
        }

        /// <summary>
        /// Mixes the same three fields that Equals compares, so equal frames always give the same
        /// hash code.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 820715933;
            hashCode = (hashCode * -1521134295) + ReadType.GetHashCode();
            hashCode = (hashCode * -1521134295) + StartAddress.GetHashCode();
            hashCode = (hashCode * -1521134295) + Quantity.GetHashCode();
            return hashCode;
        }

        #endregion
    }
}
