/*
 * The data links of the settings. A meter's links are those whose input belongs to it (and, for a
 * calorimeter, those whose output does); a driver's links are those whose output it feeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace MelroLix
{
    [Serializable]
    public class DataConnectionCollection : CollectionBase, IEnumerable<DataConnection>, IEquatable<DataConnectionCollection>
    {
        public DataConnection this[int index]
        {
            get { return List[index] as DataConnection; }
            set { List[index] = value; }
        }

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
            for (int i = Count - 1; i >= 0; i--)
            {
                DataConnection connection = this[i];
                if (connection != null && ((connection.Input != null && connection.Input.Owner == meterId) ||
                                           (connection.Output is MeterNodePoint && connection.Output.Owner == meterId)))
                {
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

        public override bool Equals(object obj)
        {
            return Equals(obj as DataConnectionCollection);
        }

        public bool Equals(DataConnectionCollection other)
        {
            if (other != null && InnerList.Count == other.InnerList.Count)
            {
                for (int i = 0; i < InnerList.Count; i++)
                {
                    if (!InnerList[i].Equals(other.InnerList[i]))
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }
    }
}
