/*
 * Declares an Exception subclass with only a parameterless constructor, so callers can catch it by
 * type alone.
 */
using System;

namespace EvteLin
{
    public class MeasurementDataLogFileHandlerCancel_Exception : Exception
    {
        public MeasurementDataLogFileHandlerCancel_Exception(): base()
        {
        }
    }
}
