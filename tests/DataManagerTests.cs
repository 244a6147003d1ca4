/*
 * Checks DataManager's list handling through the steps the window takes when a file is loaded. A
 * set already in the list is skipped through Contains. Every added set is followed by a sort on
 * start time. Clear leaves nothing for FindLoggerDataFor to find.
 */
using System;
using EvteLin;
using ExpoMRF4Utility;
using Xunit;

public class DataManagerTests
{
    private static MeasurementDataSet LoggerSet(DateTime start)
    {
        // Each set carries one Logger-type sample at its start time, and FindLoggerDataFor is
        // expected to find logger data for the set before Clear.
        var dataSet = new MeasurementDataSet(4711, "Roof", start, start, 1000);
        dataSet.AddSample(new MeasurementDatumPoint { MeasurementType = MeasurementTypes.Logger, DateTime = start });
        return dataSet;
    }

    [Fact]
    public void ASetAlreadyListedIsNotAddedAgainSetsFollowStartTimeAndClearEmptiesTheList()
    {
        var dataManager = new DataManager();
        var later = LoggerSet(new DateTime(2024, 3, 8, 8, 0, 0));
        var earlier = LoggerSet(new DateTime(2024, 3, 7, 14, 5, 0));

        // Each loaded set is handled as "Load Data From File" does (MainWindow.LoadFromDriveButton_Click);
        // the last one is the later set loaded a second time.
        foreach (var loaded in new[] { later, earlier, LoggerSet(later.StartTime) })
        {
            // The third set is a new object built from the later set's start. The expected
            // two-entry list holds only if Contains counts it as already listed, so it is skipped.
            if (dataManager.MeasurementDataSets.Contains(loaded)) continue;
            dataManager.AddData(loaded);
            dataManager.SortByAscendingStartTime();
        }

        // The later set was added first, but the sort after each add puts the earlier start at the
        // front.
        Assert.Equal(new[] { earlier, later }, dataManager.MeasurementDataSets);
        Assert.NotNull(dataManager.FindLoggerDataFor(later));

        // "Clear List"
        dataManager.Clear();

        Assert.Empty(dataManager.MeasurementDataSets);
        Assert.Null(dataManager.FindLoggerDataFor(later));
    }
}
