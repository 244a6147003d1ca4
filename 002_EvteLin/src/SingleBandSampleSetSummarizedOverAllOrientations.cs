/*
 * Extends a band sample set with per-power-level RMS and peak counters and a table of calibration
 * field strengths. The table steps down from a maximum by a fixed number of dB per level.
 */
using System;

namespace EvteLin
{
    public class SingleBandSampleSetSummarizedOverAllOrientations : SingleBandSampleSet, ISingleBandSampleSetSummarizedOverAllOrientations
    {
        #region Properties
        
        public int NumberOfPowerLevels { get; set; }
        public ulong[] RmsPwrLevelSamples { get; set; }
        public ulong[] PeakPwrLevelSamples { get; set; }
        public double[] CalibrationFieldStrengths { get; set; }
        public double MaxFieldStrenght { get; set; }
        /// <summary>
        /// The constructor doesn't set this, so it stays 0 until assigned.
        /// </summary>
        public double LnaGain_dB { get; set; }
        #endregion
        

        #region C'tors

        public SingleBandSampleSetSummarizedOverAllOrientations(string bandName, IBandSettings bandSettings, int numberOfSamples, int numberOfPowerLevels, double maxFieldStrenght, double stepSize_dB) : base(bandName, bandSettings, numberOfSamples)
        {
            NumberOfPowerLevels = numberOfPowerLevels;
            RmsPwrLevelSamples = new ulong[numberOfPowerLevels];
            PeakPwrLevelSamples = new ulong[numberOfPowerLevels];
            MaxFieldStrenght = maxFieldStrenght;
            CalibrationFieldStrengths = new double[numberOfPowerLevels];

            for (var i = 0; i < NumberOfPowerLevels; i++)
            {
                // Each level is stepSize_dB lower than the one before it, turned into a
                // field-strength ratio with 10^(-dB/20). For example, a maximum of 10 with 6 dB
                // steps gives 10, about 5.01 and about 2.51.
                CalibrationFieldStrengths[i] = maxFieldStrenght * Math.Pow(10, (-i * stepSize_dB) / 20);
            }
        }
        #endregion
    }
}
