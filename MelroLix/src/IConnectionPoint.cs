/*
 * Makes any implementer carry a settable Guid stored as Owner.
 */
using System;

namespace MelroLix
{
    public interface IConnectionPoint
    {
        Guid Owner { get; set; }
    }
}
