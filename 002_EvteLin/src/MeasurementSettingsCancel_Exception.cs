/*
 * Exception type that carries no message or data beyond its type.
 */
using System;


namespace EvteLin
{
    public class MeasurementSettingsCancel_Exception : Exception
    {
        public MeasurementSettingsCancel_Exception()
        {
        }
    }
}
