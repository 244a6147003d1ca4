/*
 * Custom exception with only the standard empty, message, and message-plus-inner-exception
 * constructors.
 */
using System;

namespace EvteLin
{
    public class Packet_Exceptions : System.Exception
    {
        public Packet_Exceptions() { }

        public Packet_Exceptions(String message) : base(message) { }

        public Packet_Exceptions(String message, Exception inner) : base(message, inner) { }
    }
}
