/*
 * Entity for a gas repeater linked to many gas meters. The constructor starts the collection
 * empty, so a new object never has it null.
 */
using System.Collections.Generic;

namespace MelroLix
{
    public class GasRepeater
    {
        public GasRepeater()
        {
            this.GasMeter = new HashSet<GasMeter>();
        }
    
        public int GasRepeaterId { get; set; }
        public string GasRepeaterName { get; set; }
    
        public virtual ICollection<GasMeter> GasMeter { get; set; }
    }
}
