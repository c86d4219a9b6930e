/*
 * Named value with nullable Previous and Past figures shown beside it for comparison.
 */
namespace MelroLix
{
    /// <summary>
    /// 비교 항목
    /// </summary>
    public class CompareValue
    {
        public string Name { get; set; }
        public double? Value { get; set; }
        public double? Previous { get; set; }
        public double? Past { get; set; }
    }
}
