/*
 * Stores Scale objects in a CollectionBase list and turns every change into one CollectionChanged
 * event: Add or Remove for membership, and Refresh when a held Scale raises PropertyChanged. Add
 * and Insert subscribe the collection to each item's PropertyChanged and Remove unsubscribes it,
 * so only items that came in through those methods forward their changes. Membership tests use
 * Scale.Equals, so a second Scale with the same Start, End and ForeColor counts as already
 * present.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Renmevik.Controls
{
    /// <summary>
    /// 범위 개체의 strongly typed 컬렉션을 구현합니다.
    /// </summary>
    [Serializable]
    public class ScaleCollection : CollectionBase, IEnumerable<Scale>
    {
        /// <summary>
        /// 인덱스에 해당하는 항목을 얻거나 설정합니다.
        /// </summary>
        /// <param name="index">가져올 항목의 위치에 대한 인덱스입니다.</param>
        /// <returns>인덱스에 있는 Scale입니다.</returns>
        public Scale this[int index]
        {
            // The getter returns null for an entry that is not a Scale. The setter replaces the
            // entry, moves the PropertyChanged handler from the old entry to the new one and
            // raises Remove and Add.
            get { return List[index] as Scale; }
            set
            {
                Scale old = List[index] as Scale;
                List[index] = value;
                if (old != null)
                {
                    old.PropertyChanged -= new EventHandler(Scale_PropertyChanged);
                    CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, old));
                }
                if (value != null)
                {
                    value.PropertyChanged += new EventHandler(Scale_PropertyChanged);
                    CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, value));
                }
            }
        }


        /// <summary>
        /// 컬렉션의 요소가 바뀌었을 때 발생합니다.
        /// </summary>
        public event CollectionChangeEventHandler CollectionChanged;


        /// <summary>
        /// ScaleCollection의 새 인스턴스를 초기화합니다.
        /// </summary>
        public ScaleCollection() { }


        /// <summary>
        /// 컬렉션을 반복하는 열거자를 반환합니다.
        /// </summary>
        /// <returns>컬렉션을 반복하는 데 사용할 수 있는 System.Collections.IEnumerator</returns>
        IEnumerator<Scale> IEnumerable<Scale>.GetEnumerator()
        {
            // Casts each stored item to Scale as it yields it.
            foreach (Scale scale in this.List)
                yield return scale;
        }


        /// <summary>
        /// 지정한 항목을 검색하고 Index로 반환합니다.
        /// </summary>
        /// <param name="scale">지정한 항목입니다.</param>
        /// <returns>지정한 항목에 대한 인덱스 또는 항목이 없을 경우 -1을 반환합니다.</returns>
        public int IndexOf(Scale scale)
        {
            // Null is answered with -1 before reaching List.IndexOf. Otherwise the match is by
            // value, not by reference.
            if (scale == null)
                return -1;

            return List.IndexOf(scale);
        }


        /// <summary>
        /// 컬렉션에서 찾고 있는 항목을 찾습니다.
        /// </summary>
        /// <param name="scale">찾을 항목입니다.</param>
        /// <returns>찾고 있는 항목이 컬렉션에 있으면 true, 그렇지 않으면 false입니다.</returns>
        public bool Contains(Scale scale)
        {
            return List.Contains(scale);
        }


        /// <summary>
        /// 지정한 항목을 컬렉션에 추가합니다.
        /// </summary>
        /// <param name="scale">추가할 항목입니다.</param>
        /// <returns>해당 항목의 인덱스(값이 null이거나 컬렉션에 이미 있는경우 -1을 반환합니다.</returns>
        public int Add(Scale scale)
        {
            // Null, or a Scale equal by value to one already held, returns -1 and adds nothing.
            // Otherwise the handler is attached and the new last index is returned.
            if (scale != null && !List.Contains(scale))
            {
                // scale에 대한 Scale_PropertyChanged 메서드로 이벤트 핸들링을 활성화합니다.
                // 이제 컬렉션 개체의 값이 scale이 바뀔 때마다 Scale_PropertyChanged 메서드를 호출합니다.
                scale.PropertyChanged += new EventHandler(Scale_PropertyChanged);

                int index = List.Add(scale);
                CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, scale));
                return index;
            }

            return -1;
        }


        /// <summary>
        /// 지정한 항목을 컬렉션에서 제거합니다.
        /// </summary>
        /// <param name="scale">제거할 항목입니다.</param>
        public void Remove(Scale scale)
        {
            // scale에 대한 Scale_PropertyChanged 메서드로 이벤트 핸들링을 비활성화합니다.
            scale.PropertyChanged -= new EventHandler(Scale_PropertyChanged);
            // Removing from InnerList skips CollectionBase's OnRemove hooks and removes the first
            // value-equal item, or nothing if none matches; the event is raised either way. A null
            // argument throws on the unsubscribe line before this point.
            int storedIndex = this.InnerList.IndexOf(scale);
            Scale stored = storedIndex >= 0 ? this.InnerList[storedIndex] as Scale : null;
            if (stored != null)
                stored.PropertyChanged -= new EventHandler(Scale_PropertyChanged);
            this.InnerList.Remove(scale);
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, scale));
        }


        /// <summary>
        /// 항목을 컬렉션의 특정 인덱스에 삽입합니다.
        /// </summary>
        /// <param name="index">항목이 삽입될 인덱스입니다.</param>
        /// <param name="scale">삽입할 항목입니다.</param>
        public void Insert(int index, Scale scale)
        {
            // Accepts indexes from 0 to Count inclusive, where Count appends. Other indexes, null
            // and value-equal duplicates are ignored without notice or return value.
            if (0 <= index && index <= List.Count)
            {
                if (scale != null && !List.Contains(scale))
                {
                    // scale에 대한 Scale_PropertyChanged 메서드로 이벤트 핸들링을 활성화합니다.
                    // 이제 컬렉션 개체의 값이 scale이 바뀔 때마다 Scale_PropertyChanged 메서드를 호출합니다.
                    scale.PropertyChanged += new EventHandler(Scale_PropertyChanged);
                    List.Insert(index, scale);
                    CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, scale));
                }
            }
        }


        /// <summary>
        /// 컬렉션의 항목에 변화가 생겼을 때 발생합니다.
        /// </summary>
        /// <param name="sender">이벤트가 발생한 컬렉션 항목입니다.</param>
        /// <param name="e">이벤트 수신기에게 보낸 Empty 값입니다.</param>
        private void Scale_PropertyChanged(object sender, EventArgs e)
        {
            // sender is the Scale that changed. Refresh tells listeners to redraw, not that
            // membership changed.
            Scale scale = sender as Scale;

            // Scale 항목에 바뀜이 생겼음을 이벤트 핸들링을 통해 알립니다.
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, scale));
        }
    }
}
