/*
 * Solar generator type looked up by integer id; the constructor starts its Solar collection as an
 * empty set.
 */
using System.Collections.Generic;

namespace MelroLix
{
    public class SolarType
    {
        public SolarType()
        {
            this.Solar = new HashSet<Solar>();
        }
    
        public int SolarTypeId { get; set; }
        public string SolarTypeName { get; set; }
    
        public virtual ICollection<Solar> Solar { get; set; }
    }
}
