/*
 * Pairs a discovered link name with the interface type that opens it.
 */
using System;

namespace NorviVex.CommunicationInterfaces
{
    public class ComLink : IComLink
    {
        public string Name { get; set; }
        public Type ComLinkType { get; set; }
    }
}
