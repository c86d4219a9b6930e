/*
 * Maps the link table between an efficiency analysis and a power meter, one row per pair, with the
 * time the link was registered.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MelroLix
{
    /// <summary>
    /// The key joins EfficiencyAnalyzerId then PowerMeterId in Column Order, so the same power
    /// meter can be linked to one analysis only once; the virtual navigation properties let Entity
    /// Framework load both ends lazily.
    /// </summary>
    [Table("EfficiencyByPower")]
    public class EfficiencyByPower
    {
        /// <summary>
        /// 효율분석기ID
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public Guid EfficiencyAnalyzerId { get; set; }
        /// <summary>
        /// 전력량계ID
        /// </summary>
        [Key]
        [Column(Order = 1)]
        public Guid PowerMeterId { get; set; }

        /// <summary>
        /// 등록일
        /// </summary>
        public DateTime CreateTime { get; set; }


        /// <summary>
        /// 효율 분석
        /// </summary>
        public virtual EfficiencyAnalyzer EfficiencyAnalyzer { get; set; }

        /// <summary>
        /// 전력량계
        /// </summary>
        public virtual PowerMeter PowerMeter { get; set; }

    }
}
