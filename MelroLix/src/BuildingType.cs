/*
 * Lookup row for the kind of a building; the buildings of that kind start as an empty set.
 */
namespace MelroLix
{
    using System.Collections.Generic;

    public class BuildingType
    {
        public int BuildingTypeId { get; set; }
        public string BuildingTypeName { get; set; }

        public virtual ICollection<Building> Building { get; set; }

        public BuildingType()
        {
            this.Building = new HashSet<Building>();
        }
    }
}
