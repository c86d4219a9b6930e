/*
 * Serializable connection-point data that carries only the id of the node that owns it.
 */
namespace MelroLix
{
    using System;

    [Serializable]
    public class DecimalValueNodePoint : IConnectionPoint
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
    }
}
