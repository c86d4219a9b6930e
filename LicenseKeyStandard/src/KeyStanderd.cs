/*
 * Declares compile-time constant strings for display text and delimiters, plus an enum of key
 * versions.
 */
namespace LicenseKeyStandard
{
    public class KeyStandard
    {
        public const string Title = "Renmevik License System";
        public const string Manufacturer = "RENMEVIK";
        public const string HeaderSeparator = ",";
        public const string Separator = "|";
    }
    public enum LicenseKeyVersion
    {
        /// <summary>
        /// V1 has underlying value zero, so it is the enum's default.
        /// </summary>
        V1,
    }
}
