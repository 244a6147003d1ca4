/*
 * A callback with no parameters and no return value.
 */
namespace SyriroUtilities
{
    public delegate void VoidDelegate();
}
