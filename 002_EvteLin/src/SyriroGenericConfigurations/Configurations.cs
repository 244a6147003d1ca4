using System.Globalization;
using System.Text;

namespace SyriroGenericConfigurations
{
    /// <summary>
    /// Settings shared by the utility and its device library.
    /// </summary>
    public static class Configurations
    {
        /// <summary>
        /// Files and displayed numbers use the invariant culture, so "2.45" reads the same on every
        /// computer.
        /// </summary>
        public static CultureInfo CultureInfo => CultureInfo.InvariantCulture;

        public const string UtilityName = "ExpoM-RF 4 Utility";

        public const string SyriroWebAdress = "https://www.vendor.example";

        public const string SyriroEmail = "info@vendor.example";

        /// <summary>
        /// ISO-8859-1: one byte per character, for the names and texts sent to the device.
        /// </summary>
        public static Encoding Latin1Encoding { get; } = Encoding.GetEncoding(28591);
    }
}
