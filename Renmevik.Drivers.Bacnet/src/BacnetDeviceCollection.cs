/*
 * Holds the devices that answered a discovery request and keeps at most one entry per device id,
 * because Add and Insert refuse null devices and ids already present. The driver fills it from
 * I-Am replies. Before every property read, the driver looks up the device's network address here
 * by id, so an object whose device is absent from this list cannot be read. LINQ queries go
 * through the typed enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.BACnet;
using System.Linq;

namespace Renmevik.Drivers.Bacnet
{
    [Serializable]
    public class BacnetDeviceCollection : CollectionBase, IEnumerable<BacnetDevice>
    {
        public BacnetDevice this[int index]
        {
            get { return List[index] as BacnetDevice; }
            set { List[index] = value; }
        }

        public BacnetDeviceCollection()
            : base()
        {
        }

        IEnumerator<BacnetDevice> IEnumerable<BacnetDevice>.GetEnumerator()
        {
            foreach (BacnetDevice obj in this.List)
            {
                yield return obj;
            }
        }

        /// <summary>
        /// Returns the index of a device in the collection. If not found, returns -1 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int IndexOf(BacnetDevice obj)
        {
            // The comparison goes through the overloaded operator, so a null argument returns -1
            // without a list scan.
            if (obj == (BacnetDevice)null)
                return (-1);

            return this.List.IndexOf(obj);
        }

        /// <summary>
        /// Determine if a device is in the collection
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Contains(BacnetDevice obj)
        {
            // ArrayList matching calls BacnetDevice.Equals, so any device with the same id counts,
            // whatever its address.
            return List.Contains(obj);
        }

        public bool Contains(uint deviceId)
        {
            return this.Any(a => a.Equals(deviceId));
        }

        public BacnetAddress GetAddress(uint deviceId)
        {
            // Add and Insert keep ids unique, so SingleOrDefault sees at most one match. An
            // unknown id yields null, and the driver's read path then returns false without
            // sending a request.
            return this.Where(a => a.DeviceId == deviceId)
                .Select(s => s.Address)
                .SingleOrDefault();
        }

        /// <summary>
        /// Add new device to collection
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public new int Add(BacnetDevice obj)
        {
            if ((obj != (BacnetDevice)null) && (!Contains(obj.DeviceId)))
                return List.Add(obj);

            return -1;
        }

        /// <summary>
        /// Remove a device from the collection
        /// </summary>
        /// <param name="obj"></param>
        public new void Remove(BacnetDevice obj)
        {
            // Removes the first entry that is equal by device id; an absent device is ignored.
            InnerList.Remove(obj);
        }

        /// <summary>
        /// Insert new device to the specified index in the collection
        /// </summary>
        /// <param name="index"></param>
        /// <param name="obj"></param>
        public void Insert(int index, BacnetDevice obj)
        {
            if ((index >= 0) && (index <= this.List.Count))
                if ((obj != (BacnetDevice)null) && (!Contains(obj.DeviceId)))
                    List.Insert(index, obj);
        }
    }
}
