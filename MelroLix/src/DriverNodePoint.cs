/*
 * Data of each DriverNode output: the driver id plus the point index, serializable so it is saved
 * with the node's options.
 */
namespace MelroLix
{
    using System;

    [Serializable]
    public class DriverNodePoint : IConnectionPoint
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

        public int PointIndex { get; set; }
    }
}
