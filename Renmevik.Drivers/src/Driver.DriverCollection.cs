/*
 * Holds drivers in a list where both DriverId and Name must be unique. Add and Insert refuse a
 * driver whose id or name is already present, and IsDuplicated checks a name against every entry
 * except one position so that renames can be validated. The public generic enumerator is what
 * lets the Guid and name lookups call LINQ Any and foreach read IDriver on this collection. Update copies only Name and
 * Enabled into the entry already stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Renmevik.Drivers
{
    [Serializable]
    public class DriverCollection : CollectionBase, IEnumerable<IDriver>
    {
        #region IEnumerable<IDriver> interface implements

        /// <summary>
        /// Casts each stored item to IDriver, which gives CollectionBase a typed sequence for LINQ
        /// and foreach.
        /// </summary>
        public new IEnumerator<IDriver> GetEnumerator()
        {
            foreach (IDriver driver in List)
            {
                yield return driver;
            }
        }

        #endregion

        public IDriver this[int index]
        {
            get => List[index] as IDriver;
            set => List[index] = value;
        }

        public DriverCollection()
            : base()
        {
            
        }

        public int IndexOf(IDriver driver)
        {
            return driver != null ? List.IndexOf(driver) : -1;
        }

        /// <summary>
        /// Linear search for the first entry with a matching DriverId; returns -1 when none matches
        /// or the collection is empty.
        /// </summary>
        public int IndexOf(Guid driverId)
        {
            for(var i = 0; i < Count ; i++)
            {
                var driver = List[i] as IDriver;
                if(driverId.Equals(driver.DriverId))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Calls Equals on name itself, so name must not be null.
        /// </summary>
        public int IndexOf(string name)
        {
            for (var i = 0; i < Count; i++)
            {
                var driver = List[i] as IDriver;
                if(name.Equals(driver.Name))
                {
                    return i;
                }
            }

            return -1;
        }

        public bool Contains(IDriver driver)
        {
            return List.Contains(driver);
        }

        public bool Contains(Guid driverId)
        {
            return this.Any((driver) => driver.DriverId == driverId);
        }

        public bool Contains(string name)
        {
            return this.Any((driver) => driver.Name == name);
        }

        /// <summary>
        /// Skips the entry at index so that an entry is not counted as a duplicate of itself.
        /// Passing -1, or any index outside the list, checks every entry.
        /// </summary>
        public bool IsDuplicated(int index, string name)
        {
            for(var i = 0; i < Count; i++)
            {
                if (i == index)
                {
                    continue;
                }

                var driver = List[i] as IDriver;
                if(driver.Name == name)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// When driver is not in the collection, IndexOf gives -1, and then every entry is compared
        /// against the name.
        /// </summary>
        public bool IsDuplicated(IDriver driver, string name)
        {
            int index = IndexOf(driver);
            
            return IsDuplicated(index, name);
        }

        /// <summary>
        /// Returns the new position, or -1 when driver is null or when its id or name is already
        /// present. For example, adding a second driver named like an existing one returns -1 and
        /// leaves the list as it was.
        /// </summary>
        public int Add(IDriver driver)
        {
            if (driver != null)
            {
                if (Contains(driver.DriverId))
                {
                    return -1;
                }

                if (Contains(driver.Name))
                {
                    return -1;
                }

                return List.Add(driver);
            }
            return -1;
        }

        /// <summary>
        /// Removes the first matching entry and does nothing if none matches.
        /// </summary>
        public void Remove(IDriver driver)
        {
            InnerList.Remove(driver);
        }

        /// <summary>
        /// Quietly ignores an index outside 0 to Count, a null driver, and a duplicate id or name.
        /// An index equal to Count appends.
        /// </summary>
        public void Insert(int index, IDriver driver)
        {
            if (index < 0 || index > List.Count || driver == null)
            {
                return;
            }

            if (Contains(driver.DriverId))
            {
                return;
            }

            if (Contains(driver.Name)) 
            {
                return;
            }

            List.Insert(index, driver);
        }

        /// <summary>
        /// Accepts the change only when the incoming driver has the same DriverId as the stored
        /// entry and its name is not used at any other position. It then copies Name and Enabled
        /// into the stored object rather than replacing it. Returns false for an index out of range
        /// or on either mismatch.
        /// </summary>
        public bool Update(int index, IDriver driver)
        {
            if (index < 0 || index >= List.Count)
            {
                return false;
            }

            var target = List[index] as IDriver;

            if (driver.DriverId != target.DriverId)
            {
                return false;
            }

            if (IsDuplicated(index, driver.Name))
            {
                return false;
            }

            target.Name = driver.Name;
            target.Enabled = driver.Enabled;

            return true;
        }
    }
}
