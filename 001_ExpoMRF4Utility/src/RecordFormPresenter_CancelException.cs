/*
 * Signals that the user declined to go on with earlier device data.
 */
using System;

namespace ExpoMRF4Utility
{
    public class RecordFormPresenter_CancelException : Exception
    {
        public RecordFormPresenter_CancelException() : base()
        {

        }
    }
}
