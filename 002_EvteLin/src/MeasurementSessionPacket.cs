/*
 * Describes one stored session: dataset ID, measurement count, start and end times and sample
 * interval, with equality over all five. DataSetsOverviewModel compares its session lists element
 * by element with this Equals.
 */
using System;

namespace EvteLin
{
    public class MeasurementSessionPacket
    {
        public int Dataset_ID;
        public int NumberOfMeasurements;
        public DateTime StartTime;
        public DateTime EndTime;
        public double SampleInterval_ms;

        public MeasurementSessionPacket()
        {
            // default(DateTime) is DateTime.MinValue, the same as ListOfBandNamesPacket's unset
            // start time.
            StartTime = default;
            EndTime = default;
            NumberOfMeasurements = 0;
            Dataset_ID = 0;
            SampleInterval_ms = 0;
        }

        #region Debug

        public override bool Equals(object obj)
        {
            var packet = obj as MeasurementSessionPacket;
            // The interval is a double compared with ==, so only exactly equal values match.
            return packet != null &&
                   Dataset_ID == packet.Dataset_ID &&
                   NumberOfMeasurements == packet.NumberOfMeasurements &&
                   StartTime == packet.StartTime &&
                   EndTime == packet.EndTime &&
                   SampleInterval_ms == packet.SampleInterval_ms;
        }

        /// <summary>
        /// This hashes the same five fields Equals compares, in the same order.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = -82106880;
            hashCode = hashCode * -1521134295 + Dataset_ID.GetHashCode();
            hashCode = hashCode * -1521134295 + NumberOfMeasurements.GetHashCode();
            hashCode = hashCode * -1521134295 + StartTime.GetHashCode();
            hashCode = hashCode * -1521134295 + EndTime.GetHashCode();
            hashCode = hashCode * -1521134295 + SampleInterval_ms.GetHashCode();
            return hashCode;
        }
        #endregion
    }
}
