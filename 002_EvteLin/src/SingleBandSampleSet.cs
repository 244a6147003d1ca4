/*
 * Holds one band's name, its settings and two zero-filled arrays of nSamples entries each, one for
 * RMS samples and one for peak samples.
 */
namespace EvteLin
{
    public class SingleBandSampleSet : ISingleBandSampleSet
    {
        #region Properties

        public IBandSettings Settings { get; set; }
        public string BandName { get; set; }
        public uint[] RmsSamples { get; set; }
        public uint[] PeakSamples { get; set; }

        #endregion

        #region C'tor

        /// <summary>
        /// A negative nSamples makes the array creation throw OverflowException.
        /// </summary>
        public SingleBandSampleSet(string bandName, IBandSettings bandSettings, int nSamples)
        {
            BandName = bandName;
            Settings = bandSettings;
            RmsSamples = new uint[nSamples];
            PeakSamples = new uint[nSamples];
        }
        #endregion
    }
}
