/*
 * Stores the latest decoded value of each of 22 meter points as a double, converting each
 * two-register pair according to its point type. SetValue decodes one pair into a single slot,
 * while SetData splits a contiguous 44-register block into pairs in plain order, without the
 * remapping the driver applies.
 */
using System;
using System.Linq;

namespace Renmevik.Drivers.PSTec
{
    /// <summary>
    /// PSTec HCUM-MB4 계량기 데이터
    /// </summary>
    [Serializable]
    public sealed class HcumMb4Data
    {
        /// <summary>
        /// Slots start at zero and keep their last value whenever a write is rejected.
        /// </summary>
        private readonly double[] _values = new double[22];

        public double GetValue(int index)
        {
            if (index < 0 || index >= _values.Length)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            return _values[index];
        }

        internal void SetData(ushort[] registers)
        {
            // A block shorter than 44 registers is ignored entirely rather than partly applied.
            if (registers == null || registers.Length < 44)
            {
                return;
            }

            for (int index = 0; index < _values.Length; index++)
            {
                SetValue(index, new[] { registers[index * 2], registers[index * 2 + 1] });
            }
        }

        internal void SetValue(int index, ushort[] registers)
        {
            if (index < 0 || index >= _values.Length || registers == null || registers.Length < 2)
            {
                return;
            }

            // Points 4 to 9 are decoded as 32-bit floats and all others as unsigned 32-bit
            // integers, both with the first register as the high word.
            double value = index >= 0x04 && index <= 0x09
                ? (double)GetFloat(registers[0], registers[1])
                : GetUInt32(registers[0], registers[1]);

            // Volume points arrive in litres and are stored in cubic metres, e.g. a raw 12345
            // becomes 12.345.
            _values[index] = IsVolumePoint(index) ? value / 1000.0 : value;
        }

        private static bool IsVolumePoint(int index)
        {
            // Must list the same indices as HcumMb4.IsVolumePoint.
            return (index >= 12 && index <= 17) || index >= 20 && index <= 21;
        }

        private static uint GetUInt32(ushort highOrderValue, ushort lowOrderValue)
        {
            return BitConverter.ToUInt32(
                BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
        }

        private static float GetFloat(ushort highOrderValue, ushort lowOrderValue)
        {
            return BitConverter.ToSingle(
                BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
        }
    }
}
