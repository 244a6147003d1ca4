/*
 * Pairs a port name with a System.Type; both properties can be set after creation.
 */
using System;

namespace NorviVex.CommunicationInterfaces
{
    public interface IComLink
    {
        string Name { get; set; }
        Type ComLinkType { get; set; }
    }
}
