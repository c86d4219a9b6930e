/*
 * Serializable connection-point data holding the owner id and a PresentValueType;
 * DataConnection.IsMeterNodeOutput recognizes outputs by this exact type.
 */
namespace MelroLix
{
    using System;

    [Serializable]
    public class MeterNodePoint : IConnectionPoint
    {
        private Guid _Owner;
        public Guid Owner
        {
            get
            {
                return _Owner;
            }

            set
            {
                _Owner = value;
            }
        }
        public PresentValueType ValueType { get; set; }
    }
}
