/*
 * Holds a session count and a session list. Equality checks the list by reference, because List<T>
 * doesn't override Equals, so two packets with separate but identical lists are not equal.
 * DataSetsOverviewModel compares the list contents instead.
 */
using System.Collections.Generic;

namespace EvteLin
{
    public class MeasurementSummaryPacket
    {
        /// <summary>
        /// This count is set on its own and is not tied to MeasurementSessions.Count.
        /// </summary>
        public int NumberOfMeasurementSessions;
        public List<MeasurementSessionPacket> MeasurementSessions;

        public MeasurementSummaryPacket()
        {
            MeasurementSessions = new List<MeasurementSessionPacket>();
        }

        #region Debug
        public override bool Equals(object obj)
        {
            var packet = obj as MeasurementSummaryPacket;
            return packet != null &&
                   NumberOfMeasurementSessions == packet.NumberOfMeasurementSessions &&
                   EqualityComparer<List<MeasurementSessionPacket>>.Default.Equals(MeasurementSessions, packet.MeasurementSessions);
        }

        public override int GetHashCode()
        {
            var hashCode = -1130087264;
            hashCode = hashCode * -1521134295 + NumberOfMeasurementSessions.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<List<MeasurementSessionPacket>>.Default.GetHashCode(MeasurementSessions);
            return hashCode;
        }
        #endregion
    }
}
