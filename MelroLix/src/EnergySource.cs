/*
 * Entity for an energy source, parent of its daily, monthly and yearly plans and its energy
 * thresholds. The constructor starts each collection as an empty HashSet, so a new instance begins
 * with empty rather than null navigation properties.
 */
namespace MelroLix
{
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Data.Entity.Spatial;

	public partial class EnergySource
	{
		public EnergySource()
		{
			this.DailyPlan = new HashSet<DailyPlan>();
			this.MonthlyPlan = new HashSet<MonthlyPlan>();
			this.YearlyPlan = new HashSet<YearlyPlan>();
			this.EnergyThreshold = new HashSet<EnergyThreshold>();
		}
	
		public int EnergySourceId { get; set; }
		public string EnergySourceName { get; set; }
	
		public virtual ICollection<DailyPlan> DailyPlan { get; set; }
		public virtual ICollection<MonthlyPlan> MonthlyPlan { get; set; }
		public virtual ICollection<YearlyPlan> YearlyPlan { get; set; }
		public virtual ICollection<EnergyThreshold> EnergyThreshold { get; set; }
	}
}
