/*
 * Checks how DataSetsOverviewModel pairs imported band-name lists with data sets by start time. It
 * also checks equality of band-name packets and of models without sessions.
 */
using System;
using System.Collections.Generic;
using EvteLin;
using Xunit;

public class DataSetsOverviewModelTests
{
    [Fact]
    public void BandNamesAreMatchedToDataSetsByStartTime()
    {
        var start = new DateTime(2024, 3, 7, 14, 5, 9);
        var model = new DataSetsOverviewModel(new List<MeasurementSessionPacket>());

        // Of two lists with the same start time, the first imported is kept. The list given no
        // start time is not returned for the default start time either.
        model.ImportBandNames(new List<ListOfBandNamesPacket>
        {
            new ListOfBandNamesPacket(new List<string> { "no session" }),
            new ListOfBandNamesPacket(new List<string> { "GSM 900", "LTE 800" }) { StartTime = start },
            new ListOfBandNamesPacket(new List<string> { "later duplicate" }) { StartTime = start },
        });

        Assert.Equal(new[] { "GSM 900", "LTE 800" }, model.GetBandNamesForStartTime(start));
        Assert.Empty(model.GetBandNamesForStartTime(ListOfBandNamesPacket.CDefaultStartTime));
    }

    [Fact]
    public void EqualBandNameListsAreOneSetEntryAndModelsWithoutSessionsAreEqual()
    {
        // Two packets with equal name lists make one HashSet entry, so both Equals and GetHashCode
        // compare list contents.
        var lists = new HashSet<ListOfBandNamesPacket>
        {
            new ListOfBandNamesPacket(new List<string> { "GSM 900" }),
            new ListOfBandNamesPacket(new List<string> { "GSM 900" }),
        };

        Assert.Single(lists);
        Assert.True(new DataSetsOverviewModel(null).Equals(default(DataSetsOverviewModel)));
    }
}
