/*
 * Holds the sessions reported in an overview together with band-name lists keyed by session start
 * time. ImportBandNames fills that dictionary and GetBandNamesForStartTime reads it, so names must
 * be imported before they can be looked up. Use the constructor: a default struct leaves the
 * dictionary null, and both band-name methods then throw. Copying the struct copies the dictionary
 * reference, so copies share imported names. Equals and GetHashCode look only at the session list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteLin
{
    public struct DataSetsOverviewModel
    {
        private Dictionary<DateTime, List<string>> _bandNamesDictionary;

        #region Properties

        /// <summary>
        /// A null session list counts as zero sessions rather than throwing.
        /// </summary>
        public int NumberOfMeasurementSessions => MeasurementSessions?.Count ?? 0;

        public List<MeasurementSessionPacket> MeasurementSessions { get; private set; }

        #endregion

        #region C'tors

        public DataSetsOverviewModel(List<MeasurementSessionPacket> measurementSessions)
        {
            MeasurementSessions = measurementSessions;
            _bandNamesDictionary = new Dictionary<DateTime, List<string>>();
        }
        #endregion

        public void ImportBandNames(List<ListOfBandNamesPacket> bandNamesLists)
        {
            foreach (var bandNamesPacket in bandNamesLists)
            {
                // Packets still at the default start time are skipped. For a start time already
                // present the first list imported is kept and later ones are ignored, so
                // Dictionary.Add never sees a duplicate key.
                if (bandNamesPacket.StartTime != ListOfBandNamesPacket.CDefaultStartTime &&
                    !_bandNamesDictionary.ContainsKey(bandNamesPacket.StartTime))
                {
                    _bandNamesDictionary.Add(bandNamesPacket.StartTime, bandNamesPacket.BandNamesList);
                }
            }
        }

        public List<string> GetBandNamesForStartTime(DateTime startTime)
        {
            if (!_bandNamesDictionary.ContainsKey(startTime))
            {
                // An unknown start time gives a fresh empty list that is not stored, so callers
                // need no null check.
                return new List<string>();
            }

            // Returns the stored list itself, so a caller's edits show up in later lookups.
            return _bandNamesDictionary[startTime];
        }

        #region Debug

        /// <summary>
        /// Compares session sequences only; band names are ignored, in GetHashCode too.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is DataSetsOverviewModel other)
            {
                if (NumberOfMeasurementSessions == other.NumberOfMeasurementSessions)
                {
                    // A null session list counts as empty, as in NumberOfMeasurementSessions.
                    return NumberOfMeasurementSessions == 0 || Enumerable.SequenceEqual(MeasurementSessions, other.MeasurementSessions);
                }
            }

            return false;
        }

        public override int GetHashCode()
        {
            var hashCode = -1027961993;
            hashCode = hashCode * -1521134295 + NumberOfMeasurementSessions.GetHashCode();
            // Hashes the sessions in order, as Equals compares them, so equal models built from
            // different instances hash alike.
            hashCode = hashCode * -1521134295 + (MeasurementSessions?.Aggregate(0, (hash, session) => hash * -1521134295 + EqualityComparer<MeasurementSessionPacket>.Default.GetHashCode(session)) ?? 0);
            return hashCode;
        }
        #endregion
    }
}
