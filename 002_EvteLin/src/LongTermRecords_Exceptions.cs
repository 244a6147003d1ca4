/*
 * Custom exception type with only the standard constructors, so a caller can wrap an underlying
 * failure as its inner exception.
 */
using System;

namespace EvteLin {
    public class LongTermRecords_Exceptions : Exception {
        public LongTermRecords_Exceptions() { }
        public LongTermRecords_Exceptions(string message) : base(message) { }
        public LongTermRecords_Exceptions(string message, Exception inner) : base(message, inner) { }
    }
}
