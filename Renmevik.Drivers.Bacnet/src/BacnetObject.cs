/*
 * Describes one point: the device id, object type and instance that identify it, the name read
 * from the device, the id the driver assigns, and the latest present value. The driver's read loop
 * updates it through the internal setters, and each setter raises PropertyChanged for the property
 * a bound view shows. Status flags and the failed state are kept only in memory, so they return to
 * their defaults after deserialization.
 */
using System;
using System.ComponentModel;
using System.IO.BACnet;
using System.Linq;
using System.Text;

namespace Renmevik.Drivers.Bacnet
{
    [Serializable]
    public class BacnetObject : ICloneable, INotifyPropertyChanged
    {
        [NonSerialized]
        private BacnetStatusFlags _StatusFlags;
        [NonSerialized]
        private bool _Failed;

        /// <summary>
        /// Assigned by the driver's AddToRead from its rising counter; zero until then.
        /// </summary>
        public int BacnetValueId { get; internal set; }

        public string Name { get; internal set; }

        public uint DeviceId { get; set; }

        public BacnetObjectType ObjectType { get; set; }

        public uint Instance { get; set; }

        /// <summary>
        /// Holds a default struct until the first successful read, so its Value is null until then.
        /// </summary>
        public BacnetObjectValue PresentValue { get; internal set; }

        public string StatusText { get { return GetStatusText(); } }

        public bool Failed { get { return _Failed; } }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public BacnetObject()
        {
            _Failed = false;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Shallow copy: the clone shares the boxed object inside the present value. Because
        /// MemberwiseClone also copies the event's backing field, the clone shares the current
        /// PropertyChanged subscribers too.
        /// </summary>
        public BacnetObject Clone()
        {
            return (BacnetObject)MemberwiseClone();
        }

        public override string ToString()
        {
            return string.Format("{0} ({1} {2} {3})", Name, DeviceId, ObjectType, Instance);
        }

        /// <summary>
        /// DeviceId is not part of the result; the driver resolves the device's address separately.
        /// </summary>
        public BacnetObjectId GetBacnetObjectId()
        {
            return new BacnetObjectId(ObjectType, Instance);
        }

        #region INotifyPropertyChanged Support

        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        /// <summary>
        /// Flag names are appended in a fixed order: fault, alarm, out of service, overridden. With
        /// no flags set the text is empty.
        /// </summary>
        private string GetStatusText()
        {
            var sb = new StringBuilder();

            if ((_StatusFlags & BacnetStatusFlags.STATUS_FLAG_FAULT) == BacnetStatusFlags.STATUS_FLAG_FAULT)
                sb.Append("Fault|");
            if ((_StatusFlags & BacnetStatusFlags.STATUS_FLAG_IN_ALARM) == BacnetStatusFlags.STATUS_FLAG_IN_ALARM)
                sb.Append("Alarm|");
            if ((_StatusFlags & BacnetStatusFlags.STATUS_FLAG_OUT_OF_SERVICE) == BacnetStatusFlags.STATUS_FLAG_OUT_OF_SERVICE)
                sb.Append("OutOfService|");
            if ((_StatusFlags & BacnetStatusFlags.STATUS_FLAG_OVERRIDDEN) == BacnetStatusFlags.STATUS_FLAG_OVERRIDDEN)
                sb.Append("Overridden|");

            if (sb.Length > 0)
                sb.Length--;

            return sb.ToString();
        }

        internal void SetStatus(BacnetStatusFlags flag)
        {
            _StatusFlags = flag;
            NotifyPropertyChanged("StatusText");
        }

        /// <summary>
        /// Builds a new struct from the tag and value, replacing the previous reading rather than
        /// changing it in place.
        /// </summary>
        internal void SetPresentValue(BacnetValue value)
        {
            this.PresentValue = new BacnetObjectValue(value.Tag, value.Value);
            NotifyPropertyChanged("PresentValue");
        }

        internal void SetFail()
        {
            _Failed = true;
            NotifyPropertyChanged("Failed");
        }
    }
}
