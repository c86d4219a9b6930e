/*
 * Holds the points of a driver, rejects null and duplicate points, and raises ItemChanged after
 * each Add, Remove or Insert. Duplicates are detected through Contains, which compares with the
 * points' Equals, so for the point types here two entries with the same Name and Address are
 * treated as the same point. CustomModbus keeps its point count up to date from ItemChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Renmevik.Drivers
{
    [Serializable]
    public class ModbusDataCollection : CollectionBase, IEnumerable<IModbusData>
    {
        #region 

        public event EventHandler ItemChanged;

        #endregion

        #region IEnumerable<IModbusData> interface implements

        IEnumerator<IModbusData> IEnumerable<IModbusData>.GetEnumerator()
        {
            foreach (IModbusData data in List)
            {
                yield return data;
            }
        }

        #endregion

        /// <summary>
        /// Assigning through the indexer does not check for duplicates and does not raise
        /// ItemChanged.
        /// </summary>
        public IModbusData this[int index]
        {
            get => List[index] as IModbusData;
            set => List[index] = value;
        }

        public ModbusDataCollection()
            : base()
        {
            
        }

        public int IndexOf(IModbusData data)
        {
            return data != null ? List.IndexOf(data) : -1;
        }

        public bool Contains(IModbusData data)
        {
            return List.Contains(data);
        }

        /// <summary>
        /// Returns the new position, or -1 for null or a point already present. ItemChanged is
        /// raised only when the point was actually added.
        /// </summary>
        public int Add(IModbusData data)
        {
            if(data != null)
            {
                if(!Contains(data))
                {
                    var index = List.Add(data);
                    ItemChanged?.Invoke(this, new EventArgs());

                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Raises ItemChanged even when the point was not present and nothing was removed.
        /// </summary>
        public void Remove(IModbusData data)
        {
            InnerList.Remove(data);
            ItemChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Quietly ignores an index outside 0 to Count, a null point or a duplicate. An index equal
        /// to Count appends.
        /// </summary>
        public void Insert(int index, IModbusData data)
        {
            if(index >= 0 && index <= List.Count && data != null)
            {
                if(!Contains(data))
                {
                    List.Insert(index, data);
                    ItemChanged?.Invoke(this, new EventArgs());
                }
            }
        }
    }
}
