/*
 * Maps the link table between an efficiency analysis and a calorimeter, one row per pair, with the
 * time the link was registered.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MelroLix
{
    /// <summary>
    /// The key joins EfficiencyAnalyzerId then CalorimeterId in Column Order, so the same
    /// calorimeter can be linked to one analysis only once; the virtual navigation properties let
    /// Entity Framework load both ends lazily.
    /// </summary>
    [Table("EfficiencyByCalorie")]
    public class EfficiencyByCalorie
    {
        /// <summary>
        /// 효율분석기ID
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public Guid EfficiencyAnalyzerId { get; set; }

        /// <summary>
        /// 열량계ID
        /// </summary>
        [Key]
        [Column(Order = 1)]
        public Guid CalorimeterId { get; set; }

        /// <summary>
        /// 등록일
        /// </summary>
        public DateTime CreateTime { get; set; }


        /// <summary>
        /// 열량계
        /// </summary>
        public virtual Calorimeter Calorimeter { get; set; }

        /// <summary>
        /// 효율 분석
        /// </summary>
        public virtual EfficiencyAnalyzer EfficiencyAnalyzer { get; set; }

    }
}
