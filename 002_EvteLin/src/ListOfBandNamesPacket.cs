/*
 * Pairs a start time with a list of band names and compares packets by value on all three fields.
 * StartTime stays at DateTime.MinValue until set, and DataSetsOverviewModel.ImportBandNames skips
 * packets with that value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteLin
{
    public class ListOfBandNamesPacket
    {
        /// <summary>
        /// This static field is shared by every packet and by the unset check in
        /// DataSetsOverviewModel.ImportBandNames.
        /// </summary>
        public static DateTime CDefaultStartTime = DateTime.MinValue;

        public DateTime StartTime;
        public int NumberOfBandNames;
        public List<string> BandNamesList;

        public ListOfBandNamesPacket()
        {
            BandNamesList = new List<string>();
            NumberOfBandNames = 0;
            StartTime = CDefaultStartTime;
        }

        public ListOfBandNamesPacket(List<string> bandNamesList)
        {
            BandNamesList = bandNamesList;
            // The count is taken once, so later changes to the passed-in list don't update it. The
            // list is stored by reference, and a null list throws here.
            NumberOfBandNames = bandNamesList.Count;
            StartTime = CDefaultStartTime;
        }

        public override bool Equals(object obj)
        {
            var packet = obj as ListOfBandNamesPacket;
            // SequenceEqual throws on a null list, so both BandNamesList values must be non-null.
            return packet != null &&
                   StartTime == packet.StartTime &&
                   NumberOfBandNames == packet.NumberOfBandNames &&
                   Enumerable.SequenceEqual(BandNamesList, packet.BandNamesList);
        }

        public override int GetHashCode()
        {
            var hashCode = 677421258;
            hashCode = hashCode * -1521134295 + StartTime.GetHashCode();
            hashCode = hashCode * -1521134295 + NumberOfBandNames.GetHashCode();
            // Hashes the names in order, as Equals compares them.
            hashCode = hashCode * -1521134295 + BandNamesList.Aggregate(0, (hash, name) => hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(name));
            return hashCode;
        }
    }
}
