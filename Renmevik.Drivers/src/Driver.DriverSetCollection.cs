/*
 * Holds driver sets in a list where DriverSetId and Name must both be unique. Add and Insert
 * refuse null items and duplicate ids or names, and IsDuplicated checks a name while skipping one
 * position for rename checks. The explicit generic enumerator lets the Guid and name lookups use
 * LINQ Any.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Renmevik.Drivers
{
    [Serializable]
    public class DriverSetCollection : CollectionBase, IEnumerable<IDriverSet>
    {
        #region IEnumerable<IDriverSet> interface implements

        /// <summary>
        /// Casts each stored item to IDriverSet so the collection can be used as a typed sequence.
        /// </summary>
        IEnumerator<IDriverSet> IEnumerable<IDriverSet>.GetEnumerator()
        {
            foreach(IDriverSet driverSet in List)
            {
                yield return driverSet;
            }
        }

        #endregion

        public IDriverSet this[int index]
        {
            get => List[index] as IDriverSet;
            set => List[index] = value;
        }

        public DriverSetCollection()
            : base()
        {
            
        }

        public int IndexOf(IDriverSet driverSet)
        {
            return driverSet != null ? List.IndexOf(driverSet) : -1;
        }

        /// <summary>
        /// Returns the first position whose DriverSetId matches, or -1 when none matches.
        /// </summary>
        public int IndexOf(Guid driverSetId)
        {
            for(var i = 0; i < Count; i++)
            {
                var driverSet = List[i] as IDriverSet;
                if (driverSetId.Equals(driverSet.DriverSetId))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Calls name.Equals, so a null name is not accepted here.
        /// </summary>
        public int IndexOf(string name)
        {
            for(var i = 0; i < Count; i++)
            {
                var driverSet = List[i] as IDriverSet;
                if(name.Equals(driverSet.Name))
                {
                    return i;
                }
            }

            return -1;
        }

        public bool Contains(IDriverSet driverSet)
        {
            return List.Contains(driverSet);
        }

        public bool Contains(Guid driverSetId)
        {
            return this.Any((driverSet) => driverSet.DriverSetId == driverSetId);
        }

        public bool Contains(string name)
        {
            return this.Any((driverSet) => driverSet.Name == name);
        }

        /// <summary>
        /// Every position except index is compared, so the entry being renamed does not clash with
        /// its own current name. An index of -1 compares against all entries.
        /// </summary>
        public bool IsDuplicated(int index, string name)
        {
            for (var i = 0; i < Count; i++)
            {
                if(i == index)
                {
                    continue;
                }

                var driverSet = List[i] as IDriverSet;
                if(driverSet.Name == name)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A driver set that is not in the collection yields index -1, so its name is checked
        /// against every entry.
        /// </summary>
        public bool IsDuplicated(IDriverSet driverSet, string name)
        {
            int index = IndexOf(driverSet);

            return IsDuplicated(index, name);
        }

        /// <summary>
        /// Returns the position of the new item, or -1 for null, a known DriverSetId or a name that
        /// is already used.
        /// </summary>
        public int Add(IDriverSet driverSet)
        {
            if (driverSet != null)
            {
                if (Contains(driverSet.DriverSetId))
                {
                    return -1;
                }

                if (Contains(driverSet.Name))
                {
                    return -1;
                }

                return List.Add(driverSet);
            }
            return -1;
        }

        /// <summary>
        /// Removes the first matching entry; an item that is not present is ignored.
        /// </summary>
        public void Remove(IDriverSet driverSet)
        {
            InnerList.Remove(driverSet);
        }

        /// <summary>
        /// Does nothing for an index below 0 or above Count, a null set, or a duplicate id or name.
        /// An index equal to Count adds the set at the end.
        /// </summary>
        public void Insert(int index, IDriverSet driverSet)
        {
            if (index < 0 || index > List.Count || driverSet == null)
            {
                return;
            }

            if (Contains(driverSet.DriverSetId))
            {
                return;
            }

            if (Contains(driverSet.Name))
            {
                return;
            }

            List.Insert(index, driverSet);
        }
    }
}
