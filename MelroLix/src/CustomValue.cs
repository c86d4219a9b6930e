/*
 * Name and integer pair; the period selector binds combos to these properties.
 */
namespace MelroLix
{
    /// <summary>
    /// 일반 항목
    /// </summary>
    public class CustomValue
    {
        public string Name { get; set; }
        public int Value { get; set; }
    }
}
