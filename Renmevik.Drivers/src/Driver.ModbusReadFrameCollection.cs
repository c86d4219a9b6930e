/*
 * Holds read frames in order and rejects null frames and frames equal by value to one already
 * stored. Because ModbusReadFrame compares ReadType, StartAddress and Quantity, a second frame
 * with the same three values is refused even if it is a different object. Add returns -1 on
 * refusal, and Insert does nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Renmevik.Drivers
{
    [Serializable]
    public class ModbusReadFrameCollection : CollectionBase, IEnumerable<ModbusReadFrame>
    {
        #region IEnumerable<ModbusReadFrame> interface implements

        IEnumerator<ModbusReadFrame> IEnumerable<ModbusReadFrame>.GetEnumerator()
        {
            foreach(ModbusReadFrame frame in List)
            {
                yield return frame;
            }
        }

        #endregion

        public ModbusReadFrame this[int index]
        {
            get => List[index] as ModbusReadFrame;
            set
            {
                if (value == null)
                {
                    return;
                }

                int existing = List.IndexOf(value);
                if (existing >= 0 && existing != index)
                {
                    return;
                }

                List[index] = value;
            }
        }

        public ModbusReadFrameCollection()
            : base()
        {
            
        }

        public int IndexOf(ModbusReadFrame frame)
        {
            return frame != null ? List.IndexOf(frame) : -1;
        }

        /// <summary>
        /// Matches by the frame's value equality, not by reference.
        /// </summary>
        public bool Contains(ModbusReadFrame frame)
        {
            return List.Contains(frame);
        }

        /// <summary>
        /// Returns the position of the added frame, or -1 for null or a frame equal to one already
        /// present.
        /// </summary>
        public int Add(ModbusReadFrame frame)
        {
            if(frame != null)
            {
                if(!Contains(frame))
                {
                    return List.Add(frame);
                }
            }

            return -1;
        }

        public void Remove(ModbusReadFrame frame)
        {
            InnerList.Remove(frame);
        }

        /// <summary>
        /// Returns without a change for an index below 0 or above Count, a null frame or a
        /// duplicate. An index equal to Count appends.
        /// </summary>
        public void Insert(int index, ModbusReadFrame frame)
        {
            if (index < 0 || index > List.Count || frame == null)
            {
                return;
            }

            if (Contains(frame))
            {
                return;
            }

            List.Insert(index, frame);
        }
    }
}
