/*
 * Serializable connection-point data that records only which node owns it, by id.
 */
namespace MelroLix
{
    using System;

    [Serializable]
    public class EquipmentNodePoint : IConnectionPoint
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
