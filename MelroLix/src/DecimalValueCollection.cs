/*
 * Keeps an ordered list of DecimalValue constants on top of CollectionBase, with typed indexing,
 * lookup by id and an order-sensitive equality check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix
{
    [Serializable]
    public class DecimalValueCollection : CollectionBase, IEnumerable<DecimalValue>
    {
        public DecimalValue this[int index]
        {
            get { return List[index] as DecimalValue; }
            set { List[index] = value; }
        }

        IEnumerator<DecimalValue> IEnumerable<DecimalValue>.GetEnumerator()
        {
            foreach (DecimalValue member in List)
            {
                yield return member;
            }
        }

        /// <summary>
        /// Scans linearly and returns the first index whose id matches, or -1 when none does.
        /// </summary>
        public int IndexOf(Guid decimalValueId)
        {
            for (int index = 0; index < Count; index++)
            {
                if (this[index].DecimalValueId == decimalValueId)
                {
                    return index;
                }
            }

            return -1;
        }

        /// <summary>
        /// Rejects null and any instance already in the list, returning -1. DecimalValue does not
        /// override Equals, so a clone with the same id still counts as new.
        /// </summary>
        public int Add(DecimalValue decimalValue)
        {
            if (decimalValue != null && !List.Contains(decimalValue))
            {
                return List.Add(decimalValue);
            }

            return -1;
        }

        public void Remove(DecimalValue decimalValue)
        {
            InnerList.Remove(decimalValue);
        }

        public override bool Equals(object obj)
        {
            return obj is DecimalValueCollection other && InnerList.ToArray().SequenceEqual(other.InnerList.ToArray());
        }
    }
}
