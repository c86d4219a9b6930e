/*
 * Holds either the points the driver polls or the points listed for one device, keyed by device
 * id, object type and instance. Add and Insert refuse null and any repeat of that key. Contains
 * compares the key, while IndexOf and Remove compare references, because BacnetObject keeps the
 * default equality.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Renmevik.Drivers.Bacnet
{
    [Serializable]
    public class BacnetObjectCollection : CollectionBase, IEnumerable<BacnetObject>
    {
        public BacnetObject this[int index]
        {
            get { return List[index] as BacnetObject; }
            set { List[index] = value; }
        }

        public BacnetObjectCollection()
            : base()
        {
        }

        IEnumerator<BacnetObject> IEnumerable<BacnetObject>.GetEnumerator()
        {
            foreach (BacnetObject obj in this.List)
            {
                yield return obj;
            }
        }

        /// <summary>
        /// Returns the index of an object in the collection. If not found, returns -1 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int IndexOf(BacnetObject obj)
        {
            if (obj == null)
                return (-1);

            return List.IndexOf(obj);
        }

        /// <summary>
        /// Determine if an object is in the collection
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Contains(BacnetObject obj)
        {
            // Reads fields of its argument, so a null argument throws NullReferenceException
            // instead of returning false.
            return Contains(obj.DeviceId, obj.ObjectType, obj.Instance);
        }

        public bool Contains(uint deviceId, BacnetObjectType objectType, uint instance)
        {
            // A linear scan, so each Add costs one pass over the list, and filling a list of n
            // objects is quadratic.
            return this.Any(a =>
                    a.DeviceId == deviceId
                    && a.ObjectType == objectType
                    && a.Instance == instance);
        }

        /// <summary>
        /// Add new object to collection
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public new int Add(BacnetObject obj)
        {
            // Returns the new index, or -1 for null or a repeated key. For example, a second
            // analog input 3 on device 1001 is refused even if its name differs.
            if ((obj != null) && (!Contains(obj.DeviceId, obj.ObjectType, obj.Instance)))
                return List.Add(obj);

            return -1;
        }

        /// <summary>
        /// Remove an object from the collection
        /// </summary>
        /// <param name="obj"></param>
        public new void Remove(BacnetObject obj)
        {
            // Removes the first entry that is the same instance. A copy with an equal key, such as
            // a clone, is left in place, and no error is raised.
            InnerList.Remove(obj);
        }

        /// <summary>
        /// Insert new object to the specified index in the collection
        /// </summary>
        /// <param name="index"></param>
        /// <param name="obj"></param>
        public void Insert(int index, BacnetObject obj)
        {
            // Out-of-range indexes, null and repeated keys are ignored silently, with no result to
            // tell the caller.
            if ((index >= 0) && (index <= this.List.Count))
                if ((obj != null) && (!Contains(obj.DeviceId, obj.ObjectType, obj.Instance)))
                    List.Insert(index, obj);
        }
    }
}
