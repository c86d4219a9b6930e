/*
 * Entity for an energy purpose, referenced by power and gas meters. The constructor starts both
 * collections as empty HashSets, so a new instance never holds null navigation.
 */
namespace MelroLix
{
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Data.Entity.Spatial;

	public partial class EnergyPurpose
	{
		public EnergyPurpose()
		{
			this.PowerMeter = new HashSet<PowerMeter>();
			this.GasMeter = new HashSet<GasMeter>();
		}
	
		public int EnergyPurposeId { get; set; }
		public string EnergyPurposeName { get; set; }
	
		public virtual ICollection<PowerMeter> PowerMeter { get; set; }
		public virtual ICollection<GasMeter> GasMeter { get; set; }
	}
}
