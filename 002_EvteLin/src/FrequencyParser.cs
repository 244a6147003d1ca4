/*
 * Formats a kHz value as MHz text in the configured culture; for example, 2450 becomes 2.45
 * followed by " MHz".
 */
using SyriroGenericConfigurations;

namespace EvteLin
{
    public static class FrequencyParser
    {
        public static string ToString_MHz(int frequency_kHz)
        {
            var frequencyInMHz = (frequency_kHz / 1000.0).ToString(Configurations.CultureInfo);                        
            return frequencyInMHz + " MHz";
        }
    }
}
