/*
 * Marks a serial port kind; it adds no members to IComInterface.
 */
namespace NorviVex.CommunicationInterfaces
{
    public interface ISerial : IComInterface
    {
    }
}
