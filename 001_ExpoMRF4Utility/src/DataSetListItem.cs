namespace ExpoMRF4Utility
{
    /// <summary>
    /// Identifies a data set on a device and the number of samples it holds.
    /// </summary>
    public class DataSetListItem
    {
        public int dataSetId;
        public int nSamples;

        /// <summary>
        /// Both values are stored as given, with no range check on either.
        /// </summary>
        public DataSetListItem(int dataSetId, int nSamples)
        {
            this.dataSetId = dataSetId;
            this.nSamples = nSamples;
        }
    }
}
