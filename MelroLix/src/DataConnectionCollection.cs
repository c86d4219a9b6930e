/*
 * The data links of the settings. A meter's links are those whose input belongs to it (and, for a
 * calorimeter, those whose output does); a driver's links are those whose output it feeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix
{
    [Serializable]
    public class DataConnectionCollection : CollectionBase, IEnumerable<DataConnection>
    {
        /// <summary>
        /// The getter uses as, so an item that is not a DataConnection reads as null. The setter
        /// goes through List, where CollectionBase's validation rejects a null value.
        /// </summary>
        public DataConnection this[int index]
        {
            get { return List[index] as DataConnection; }
            set { List[index] = value; }
        }

        /// <summary>
        /// Implemented explicitly, so LINQ and code typed as IEnumerable&lt;DataConnection&gt; use
        /// this enumerator. A foreach on the collection itself uses CollectionBase's untyped one,
        /// and the cast in this loop throws for an item of another type.
        /// </summary>
        IEnumerator<DataConnection> IEnumerable<DataConnection>.GetEnumerator()
        {
            foreach (DataConnection member in List)
            {
                yield return member;
            }
        }

        public int Add(DataConnection connection)
        {
            return List.Add(connection);
        }

        /// <summary>
        /// Only the input side counts, and only for links whose Validate passes; the first match
        /// returns true, and an empty collection gives false. A link whose output alone belongs to
        /// the meter is not found here, though RemoveMeter removes it.
        /// </summary>
        public bool ContainsMeter(Guid meterId)
        {
            foreach (DataConnection connection in List)
            {
                if (connection != null && connection.Validate() && connection.Input.Owner == meterId)
                {
                    return true;
                }
            }

            return false;
        }

        public void RemoveMeter(Guid meterId)
        {
            // Walking backwards keeps the indexes still to visit valid. With three links, removing
            // index 1 moves the old index 2 into a slot already checked.
            for (int i = Count - 1; i >= 0; i--)
            {
                DataConnection connection = this[i];
                if (connection != null && ((connection.Input != null && connection.Input.Owner == meterId) ||
                                           (connection.Output is MeterNodePoint && connection.Output.Owner == meterId)))
                {
                    // InnerList.RemoveAt skips CollectionBase's OnRemove and OnRemoveComplete
                    // hooks.
                    InnerList.RemoveAt(i);
                }
            }
        }

        public void RemoveDriver(Guid driverId)
        {
            for (int i = Count - 1; i >= 0; i--)
            {
                DataConnection connection = this[i];
                if (connection != null && connection.Output is DriverNodePoint && connection.Output.Owner == driverId)
                {
                    InnerList.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Order matters, and each pair is compared with the element's Equals, so [a, b] and [b, a]
        /// are unequal. A null obj or any other type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is DataConnectionCollection other && InnerList.ToArray().SequenceEqual(other.InnerList.ToArray());
        }
    }
}
