/*
 * Declares seven exception types, grouped in regions by the code that is meant to raise them. Each
 * one derives straight from System.Exception, adds no fields or logic, and offers only the three
 * usual constructors: empty, message, and message with inner exception. They exist so callers can
 * tell failures apart by type in catch clauses.
 */
using System;

namespace EvteLin
{
    #region Exceptions for PaketHandler

    /// <summary>
    /// There is no shared base class, so catching this type does not catch its siblings; code that
    /// must handle all of them needs one catch per type or a catch of Exception.
    /// </summary>
    public class PacketHandler_ValidificationException : Exception
    {
        /// <summary>
        /// With no message given, Message falls back to the default text that System.Exception
        /// supplies.
        /// </summary>
        public PacketHandler_ValidificationException()
        {
        }

        public PacketHandler_ValidificationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Passing the caught exception as inner keeps it in InnerException, so its own stack trace
        /// survives the rethrow.
        /// </summary>
        public PacketHandler_ValidificationException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    public class PacketHandler_ListOfBandNamesIsInvalidException : Exception
    {
        public PacketHandler_ListOfBandNamesIsInvalidException()
        {
        }

        public PacketHandler_ListOfBandNamesIsInvalidException(string message)
            : base(message)
        {
        }

        public PacketHandler_ListOfBandNamesIsInvalidException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Differs from the two types above only by name; its plural suffix does not change its
    /// behavior.
    /// </summary>
    public class ReceivedInvalidData_Exceptions : Exception
    {
        public ReceivedInvalidData_Exceptions()
        {
        }

        public ReceivedInvalidData_Exceptions(string message)
            : base(message)
        {
        }

        public ReceivedInvalidData_Exceptions(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
    #endregion

    #region Exceptions for ExpomRf4_Library

    /// <summary>
    /// The three types in this region are also plain Exception subclasses.
    /// </summary>
    public class ExpomRf4_SystemStatusException : Exception
    {
        public ExpomRf4_SystemStatusException()
        {
        }

        public ExpomRf4_SystemStatusException(string message)
            : base(message)
        {
        }

        public ExpomRf4_SystemStatusException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    public class ExpomRf4_ApplicationStatusException : Exception
    {
        public ExpomRf4_ApplicationStatusException()
        {
        }

        public ExpomRf4_ApplicationStatusException(string message)
            : base(message)
        {
        }

        public ExpomRf4_ApplicationStatusException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    public class ExpomRf4_NoDataSetsException : Exception
    {
        public ExpomRf4_NoDataSetsException()
        {
        }

        public ExpomRf4_NoDataSetsException(string message)
            : base(message)
        {
        }

        public ExpomRf4_NoDataSetsException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    #endregion

    #region Exceptions for ExpomRf4_Function

    /// <summary>
    /// Follows the same three-constructor pattern as every other type here.
    /// </summary>
    public class MeasurementSettings_Exception : Exception
    {
        public MeasurementSettings_Exception()
        {
        }

        public MeasurementSettings_Exception(string message)
            : base(message)
        {
        }

        public MeasurementSettings_Exception(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    #endregion
}
