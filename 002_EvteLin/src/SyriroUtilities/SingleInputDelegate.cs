/*
 * A callback that takes one value of its type and returns nothing.
 */
namespace SyriroUtilities
{
    public delegate void SingleInputDelegate<T>(T input);
}
