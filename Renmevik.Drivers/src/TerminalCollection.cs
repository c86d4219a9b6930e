/*
 * Keeps drivers and driver sets side by side in one CollectionBase list typed as ITerminal.
 * Lookups by id or by name test each item first as IDriver and otherwise as IDriverSet, comparing
 * DriverId or DriverSetId and Name; items of neither kind never match. Add and Insert refuse null
 * and items already present. GetDriver also searches one level into each set's Drivers, so a
 * driver can be found whether it stands alone or sits inside a set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Renmevik.Drivers
{
    /// <summary>
    /// Terminal들의 리스트를 저장할 집합 클래스 입니다.
    /// </summary>
    [Serializable]
    public class TerminalCollection : System.Collections.CollectionBase, IEnumerable<ITerminal>
    {
        #region IEnumerable<T> 구현
        /// <summary>
        /// Terminal 열거자를 반환합니다.
        /// </summary>
        IEnumerator<ITerminal> IEnumerable<ITerminal>.GetEnumerator()
        {
            // Yields the items lazily in list order. Each item is cast to ITerminal, so the typed
            // enumeration assumes every stored item is one.
            foreach (ITerminal terminal in this.List)
            {
                yield return terminal;
            }
        }
        #endregion

        #region 인덱서 및 생성자
        /// <summary>
        /// 주어진 위치의 Terminal 입니다.
        /// </summary>
        /// <param name="index">Terminal 위치</param>
        /// <returns>Terminal 객체</returns>
        public ITerminal this[int index]
        {
            // as returns null for a stored item that is not an ITerminal. The setter replaces the
            // item in place without the null and duplicate checks that Add makes.
            get { return List[index] as ITerminal; }
            set { List[index] = value; }
        }

        /// <summary>
        /// 생성자
        /// </summary>
        public TerminalCollection() { }
        #endregion

        #region 메소드

        /// <summary>
        /// 주어진 Terminal의 위치를 찾습니다.
        /// </summary>
        /// <param name="terminal">Terminal 객체</param>
        /// <returns>Terminal 위치(없으면 -1)</returns>
        public int IndexOf(ITerminal terminal)
        {
            // Matching uses the items' Equals, which is reference identity for types that do not
            // override it; null gives -1 without a search.
            return (terminal != null) ? List.IndexOf(terminal) : -1;
        }

        /// <summary>
        /// 주어진 아이디의 Terminal 위치를 찾습니다.
        /// </summary>
        /// <param name="objectId">Terminal 아이디</param>
        /// <returns>Terminal 위치(없으면 -1)</returns>
        public int IndexOf(Guid objectId)
        {
            // The first match wins. A driver is compared by DriverId and a set by DriverSetId; the
            // ids of drivers inside a set are not searched here.
            for (int i = 0; i < Count; i++)
            {
                var terminal = List[i] as ITerminal;
                var driver = terminal as IDriver;
                if (driver != null)
                {
                    if (objectId.Equals(driver.DriverId))
                    {
                        return i;
                    }
                }
                else
                {
                    var driverSet = terminal as IDriverSet;
                    if (driverSet != null)
                    {
                        if (objectId.Equals(driverSet.DriverSetId))
                        {
                            return i;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// 주어진 이름의 Terminal 위치를 찾습니다.
        /// </summary>
        /// <param name="name">Terminal 이름</param>
        /// <returns>Terminal 위치(없으면 -1)</returns>
        public int IndexOf(string name)
        {
            // The comparison is ordinal and case-sensitive, and name must not be null because
            // Equals is called on it.
            for (int i = 0; i < Count; i++)
            {
                var terminal = List[i] as ITerminal;
                var driver = terminal as IDriver;
                if (driver != null)
                {
                    if (name.Equals(driver.Name))
                    {
                        return i;
                    }
                }
                else
                {
                    var driverSet = terminal as IDriverSet;
                    if (driverSet != null)
                    {
                        if (name.Equals(driverSet.Name))
                        {
                            return i;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// 주어진 Terminal이 리스트에 있는지 확인합니다.
        /// </summary>
        /// <param name="terminal">Terminal 객체</param>
        /// <returns>있으면 true</returns>
        public bool Contains(ITerminal terminal)
        {
            return List.Contains(terminal);
        }

        /// <summary>
        /// 주어진 아이디의 Terminal이 리스트에 있는지 확인합니다.
        /// </summary>
        /// <param name="objectId">Terminal 아이디</param>
        /// <returns>있으면 true</returns>
        public bool Contains(Guid objectId)
        {
            int index = IndexOf(objectId);
            // Wraps IndexOf(Guid), so only top-level ids are seen.
            return (index == -1) ? false : true;
        }

        /// <summary>
        /// 주어진 이름의 Terminal이 리스트에 있는지 확인합니다.
        /// </summary>
        /// <param name="name">Terminal 이름</param>
        /// <returns>있으면 true</returns>
        public bool Contains(string name)
        {
            int index = IndexOf(name);
            return (index == -1) ? false : true;
        }

        /// <summary>
        /// 주어진 위치를 제외한 Terminal 중에 같은 이름이 있는지 확인합니다.
        /// </summary>
        /// <param name="index">제외할 Terminal 위치</param>
        /// <param name="name">Terminal 이름</param>
        /// <returns>중복이면 true</returns>
        public bool IsDuplicated(int index, string name)
        {
            // Checks every item except the one at index, and an index of -1 excludes nothing. For
            // names [A, B], IsDuplicated(0, "A") is false and IsDuplicated(1, "A") is true.
            for (int i = 0; i < Count; ++i)
            {
                if (i != index)
                {
                    var terminal = List[i] as ITerminal;
                    var driver = terminal as IDriver;
                    if (driver != null)
                    {
                        if (name.Equals(driver.Name))
                        {
                            return true;
                        }

                    }
                    else
                    {
                        var driverSet = terminal as IDriverSet;
                        if (driverSet != null)
                        {
                            if (name.Equals(driverSet.Name))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 주어진 Terminal을 제외한 Terminal 중에 같은 이름이 있는지 확인합니다.
        /// </summary>
        /// <param name="terminal">제외할 Terminal 객체</param>
        /// <param name="name">Terminal 이름</param>
        /// <returns>중복이면 true</returns>
        public bool IsDuplicated(ITerminal terminal, string name)
        {
            // A terminal that is not in the list yields index -1, so the name is checked against
            // every item.
            int index = IndexOf(terminal);
            return IsDuplicated(index, name);
        }

        /// <summary>
        /// ITerminal 객체를 리스트 맨 끝에 추가한다.
        /// </summary>
        /// <param name="terminal">Terminal 객체</param>
        /// <returns>추가된 위치, 추가하지 않으면 -1</returns>
        public int Add(ITerminal terminal)
        {
            // Returns the new index from List.Add, or -1 when terminal is null or already present
            // by Equals. Duplicate names are not rejected here; IsDuplicated tests for them.
            if (terminal != null)
            {
                if (!Contains(terminal))
                {
                    return List.Add(terminal);
                }
            }
            return -1;
        }

        /// <summary>
        /// ITerminal 객체의 리스트 에서 한 요소를 제거한다.
        /// </summary>
        /// <param name="terminal">Terminal 객체</param>
        public void Remove(ITerminal terminal)
        {
            // Goes to InnerList directly, so CollectionBase's OnRemove and OnRemoveComplete hooks
            // are bypassed; an item not in the list is ignored.
            InnerList.Remove(terminal);
        }

        /// <summary>
        /// 주어진 위치에 Terminal을 삽입한다.
        /// </summary>
        /// <param name="index">삽입할 위치</param>
        /// <param name="terminal">Terminal 객체</param>
        public void Insert(int index, ITerminal terminal)
        {
            // An index out of range, a null or an item already present is ignored without an
            // error; an index equal to Count appends.
            if ((index >= 0 && index <= List.Count) && (terminal != null))
            {
                if (!Contains(terminal))
                {
                    List.Insert(index, terminal);
                }
            }
        }

        /// <summary>
        /// Driver ID로 Driver 객체를 찾습니다.
        /// </summary>
        /// <param name="driverId">Guid</param>
        /// <returns>IDriver</returns>
        public IDriver GetDriver(Guid driverId)
        {
            // Walks the list in order, matching a top-level driver by DriverId or searching the
            // Drivers of a set at that position; returns the first match or null. Set ids are
            // never matched.
            for (int i = 0; i < this.Count; ++i)
            {
                var terminal = List[i] as ITerminal;
                var driver = terminal as IDriver;
                if (driver != null)
                {
                    if (driverId.Equals(driver.DriverId))
                    {
                        return driver;
                    }
                }
                else
                {
                    var driverSet = terminal as IDriverSet;
                    if (driverSet != null)
                    {
                        foreach (IDriver item in driverSet.Drivers)
                        {
                            if (driverId.Equals(item.DriverId))
                            {
                                return item;
                            }
                        }
                    }
                }
            }
            return null;
        }
        #endregion
    }
}
