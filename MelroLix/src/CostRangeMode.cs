/*
 * Selects a cost range by day, month, year or custom period.
 */
namespace MelroLix
{
    internal enum CostRangeMode
    {
        Daily,
        Monthly,
        Yearly,
        Period
    }
}
