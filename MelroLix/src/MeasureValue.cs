/*
 * One nullable measured value at a record time.
 */
using System;

namespace MelroLix
{
    /// <summary>
    /// 계측 항목
    /// </summary>
    public class MeasureValue
    {
        public DateTime RecordTime { get; set; }
        public double? Value { get; set; }
    }
}
