/*
 * A callback that takes a whole list of items of one type.
 */
using System.Collections.Generic;

namespace SyriroUtilities
{
    public delegate void ListInputDelegate<T>(List<T> list);
}
