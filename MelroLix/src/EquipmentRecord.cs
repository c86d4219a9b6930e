/*
 * Holds one running-state sample for a piece of equipment at RecordTime, linked through
 * EquipmentId.
 */
namespace MelroLix
{
	using Renmevik.Drivers;
	using System;

	public class EquipmentRecord
	{
		public Guid EquipmentId { get; set; }
		public bool Runnig { get; set; }
		public DateTime RecordTime { get; set; }

		public DateTime CreateTime { get; set; }

		public virtual Equipment Equipment { get; set; }
	}
}
