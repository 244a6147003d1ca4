using System;
using System.Linq;
using EvteLin;
using Xunit;

public class DataInterpreterTests
{
    [Theory]
    [InlineData(1000, 361)] // six minutes divide evenly: both ends count
    [InlineData(7000, 53)]  // floor(51.4) + 2
    public void TheSixMinuteAverageSpansSixMinutesOfSamples(int interval_ms, int windowSize)
    {
        var start = new DateTime(2024, 3, 7, 12, 0, 0);
        var count = windowSize + 10;
        var dataSet = new MeasurementDataSet(1, "meter", start, start.AddMilliseconds(interval_ms * (count - 1)), interval_ms);
        for (var i = 0; i < count; i++)
        {
            var datumPoint = new MeasurementDatumPoint { MeasurementType = MeasurementTypes.Logger, DateTime = start.AddMilliseconds(i * interval_ms) };
            datumPoint.RawDataRms[0] = (uint)i;
            dataSet.AddSample(datumPoint);
        }
        // Scan samples in the session take no part in the logger averages.
        for (var i = 0; i < 5; i++)
            dataSet.AddSample(new MeasurementDatumPoint { MeasurementType = MeasurementTypes.Scanner, DateTime = start });

        var averages = DataInterpreter.ComputeSixMinuteAverageForBand(dataSet, 0);

        Assert.Equal(Math.Sqrt(Enumerable.Range(0, windowSize).Sum(i => (double)i * i) / windowSize), averages[0], 9);
        // One average per logger sample from six minutes on; the last one spans the last window.
        Assert.Equal(count - windowSize + 1, averages.Length);
        Assert.Equal(Math.Sqrt(Enumerable.Range(count - windowSize, windowSize).Sum(i => (double)i * i) / windowSize), averages.Last(), 9);
    }
}
