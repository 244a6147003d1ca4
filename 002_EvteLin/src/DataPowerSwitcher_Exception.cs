/*
 * Defines a custom exception type that derives directly from System.Exception and adds no members
 * of its own.
 */
using System;

namespace EvteLin
{
    public class DataPowerSwitcher_Exception : Exception {
        public DataPowerSwitcher_Exception() { }
        public DataPowerSwitcher_Exception(string message) : base(message) { }
        public DataPowerSwitcher_Exception(string message, Exception inner) : base(message, inner) { }
    }
}
