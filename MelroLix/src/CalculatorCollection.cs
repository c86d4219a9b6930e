/*
 * CollectionBase list of Calculator objects that rejects null and duplicate entries on Add and
 * Insert, and supports lookup by ID and order-sensitive equality.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace MelroLix
{
    [Serializable]
    public class CalculatorCollection : CollectionBase, IEnumerable<Calculator>, IEquatable<CalculatorCollection>
    {
        public Calculator this[int index]
        {
            get { return List[index] as Calculator; }
            set { List[index] = value; }
        }

        public CalculatorCollection()
        {
        }

        IEnumerator<Calculator> IEnumerable<Calculator>.GetEnumerator()
        {
            foreach (Calculator member in List)
            {
                yield return member;
            }
        }

        public int IndexOf(Calculator calculator)
        {
            if (calculator == null)
            {
                return -1;
            }

            return List.IndexOf(calculator);
        }

        /// <summary>
        /// Linear scan that returns the first index with the given ID, or -1. Duplicate checks
        /// compare Calculator objects by reference, so a clone with the same ID can sit beside its
        /// source; in that case this returns the earlier one.
        /// </summary>
        public int IndexOf(Guid calculatorId)
        {
            for (int index = 0; index < Count; index++)
            {
                Calculator calculator = this[index];

                if (calculator.CalculatorId == calculatorId)
                {
                    return index;
                }
            }

            return -1;
        }

        public bool Contains(Calculator calculator)
        {
            return List.Contains(calculator);
        }

        /// <summary>
        /// Returns the new index, or -1 without adding when the item is null or already present.
        /// </summary>
        public int Add(Calculator calculator)
        {
            if (calculator != null && !Contains(calculator))
            {
                return List.Add(calculator);
            }

            return -1;
        }

        public void Remove(Calculator calculator)
        {
            InnerList.Remove(calculator);
        }

        /// <summary>
        /// Does nothing for an index outside 0..Count, for a null item or for one already listed;
        /// an index equal to Count appends.
        /// </summary>
        public void Insert(int index, Calculator calculator)
        {
            if (index >= 0 && index <= List.Count && calculator != null && !Contains(calculator))
            {
                List.Insert(index, calculator);
            }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CalculatorCollection);
        }

        /// <summary>
        /// Equal only when both collections hold the same number of items and each position's items
        /// are Equals. Two empty collections are equal, and null never is.
        /// </summary>
        public bool Equals(CalculatorCollection other)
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
