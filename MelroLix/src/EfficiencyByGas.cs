/*
 * Maps the link table between an efficiency analysis and a gas meter, one row per pair, with the
 * time the link was registered.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MelroLix
{
    /// <summary>
    /// The key joins EfficiencyAnalyzerId then GasMeterId in Column Order, so the same gas meter
    /// can be linked to one analysis only once; the virtual navigation properties let Entity
    /// Framework load both ends lazily.
    /// </summary>
    [Table("EfficiencyByGas")]
    public class EfficiencyByGas
    {
        /// <summary>
        /// 효율분석기ID
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public Guid EfficiencyAnalyzerId { get; set; }

        /// <summary>
        /// 가스량계ID
        /// </summary>
        [Key]
        [Column(Order = 1)]
        public Guid GasMeterId { get; set; }

        /// <summary>
        /// 등록일
        /// </summary>
        public DateTime CreateTime { get; set; }


        /// <summary>
        /// 효율 분석
        /// </summary>
        public virtual EfficiencyAnalyzer EfficiencyAnalyzer { get; set; }

        /// <summary>
        /// 가스량계
        /// </summary>
        public virtual GasMeter GasMeter { get; set; }
    }
}
