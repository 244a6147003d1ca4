/*
 * Identifies a measurement by device ID and start time, with value equality and matching == and !=
 * operators. MeasurementDataSet.Id returns one.
 */
using System;

namespace EvteLin
{
    public struct MeasurementId
    {
        public int DeviceId;
        public DateTime StartTime;

        public override bool Equals(object obj)
        {
            if(obj is MeasurementId other)
            {
                if (DeviceId == other.DeviceId)
                {
                    return StartTime == other.StartTime;
                }
            }

            return false;
        }

        public override int GetHashCode()
        {
            // This hashes the same two fields Equals compares, so equal IDs hash alike. HashCode
            // is seeded per process, so hash values differ between runs and should not be stored.
            return HashCode.Combine(DeviceId, StartTime);
        }


        #region Operator Overloads

        public static bool operator ==(MeasurementId lhs, MeasurementId rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(MeasurementId lhs, MeasurementId rhs)
        {
            return !lhs.Equals(rhs);
        }
        #endregion
    }
}
