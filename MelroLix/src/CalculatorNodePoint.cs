/*
 * Serializable connection-point data holding just its owner node's id, with no further point data.
 */
namespace MelroLix
{
    using System;

    [Serializable]
    public class CalculatorNodePoint : IConnectionPoint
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
