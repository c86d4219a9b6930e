/*
 * Named reading holding the stored value, the value as received, and whether and why it was
 * corrected.
 */
namespace MelroLix
{
    public class DataValue
    {
        public string Name { get; set; }
        public double? Value { get; set; }
        public double? ReceivedValue { get; set; }
        public bool Corrected { get; set; }
        public string CorrectionReason { get; set; }
    }
}
