/*
 * A user-defined constant that a data link can take as its source, kept in the settings.
 */
using System;

namespace MelroLix
{
    [Serializable]
    public class DecimalValue : ICloneable
    {
        public Guid DecimalValueId { get; }
        public double Value { get; set; }

        public DecimalValue()
        {
            DecimalValueId = Guid.NewGuid();
        }

        public DecimalValue(Guid decimalValueId)
        {
            DecimalValueId = decimalValueId;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public DecimalValue Clone()
        {
            return (DecimalValue)MemberwiseClone();
        }
    }
}
