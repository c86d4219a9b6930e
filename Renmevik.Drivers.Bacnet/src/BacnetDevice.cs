/*
 * Represents a device that answered discovery: its network address, its numeric device id and the
 * name read from it. Equality depends on the device id alone, so two instances with the same id
 * compare equal even when their address or name differ. The device collection relies on this to
 * keep one entry per id.
 */
using System;
using System.Collections.Generic;
using System.IO.BACnet;

namespace Renmevik.Drivers.Bacnet
{
    [Serializable]
    public class BacnetDevice : IEquatable<BacnetDevice>
    {
        private string _Name;

        public BacnetAddress Address { get; }

        public uint DeviceId { get; }

        public string Name
        {
            get { return _Name; }
        }

        public BacnetDevice(BacnetAddress adr, uint deviceId)
        {
            this.Address = adr;
            this.DeviceId = deviceId;
        }

        public BacnetDevice(BacnetAddress adr, uint deviceId, string name)
            : this(adr, deviceId)
        {
            _Name = name;
        }

        /// <summary>
        /// Delegates to the default comparer, which checks null operands itself before calling
        /// Equals, so the null test inside Equals does not recurse back into this operator.
        /// </summary>
        public static bool operator ==(BacnetDevice left, BacnetDevice right)
        {
            return EqualityComparer<BacnetDevice>.Default.Equals(left, right);
        }

        public static bool operator !=(BacnetDevice left, BacnetDevice right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as BacnetDevice);
        }

        public override int GetHashCode()
        {
            int hashCode = -1446955780;
            hashCode = hashCode * -1521134295 + DeviceId.GetHashCode();
            return hashCode;
        }

        public bool Equals(BacnetDevice other)
        {
            return other != null &&
                   DeviceId == other.DeviceId;
        }

        /// <summary>
        /// Lets a device be matched against a bare id, as the collection's id lookup does.
        /// </summary>
        public bool Equals(uint deviceId)
        {
            return DeviceId == deviceId;
        }
    }
}
