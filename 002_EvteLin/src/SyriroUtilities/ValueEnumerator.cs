using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SyriroUtilities
{
    /// <summary>
    /// Base of the value enumerations (PacketIds, Bandwidths, ...): each public static property of
    /// TEnumerator that returns a TValue is one member of the enumeration.
    /// </summary>
    public abstract class ValueEnumerator<TValue, TEnumerator>
    {
        /// <summary>
        /// Reads every member in declaration order. The getters run on each call, so every call
        /// returns fresh values.
        /// </summary>
        protected static List<TValue> AllProperties()
        {
            return typeof(TEnumerator)
                .GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(property => property.PropertyType == typeof(TValue))
                .Select(property => (TValue)property.GetValue(null))
                .ToList();
        }
    }
}
