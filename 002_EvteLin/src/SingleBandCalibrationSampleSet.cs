/*
 * Extends a single-band sample set with calibration data. At construction it allocates RMS and
 * peak sample arrays with one slot per power level. On request it computes a list of target field
 * strengths that step down from a maximum in equal dB steps.
 */
using System;

namespace EvteLin
{
    //Austauschbare SampleSets
    public class SingleBandCalibrationSampleSet : SingleBandSampleSet, ISingleBandCalibrationSampleSet
    {
		#region Properties

        public Orientation Orientation { get; set; }
        public int NumberOfPowerLevels { get; set; }    // [numberOfPowerSteps]
        public int MaxFieldStrength { get; set; }       // [maxFieldStrenghtInMicroVoltPerMeter]

        public ulong[] RmsPwrLevelSamples { get; set; }
        public ulong[] PeakPwrLevelSamples { get; set; }

        public double[] CalibrationFieldStrengths { get; set; }

		#endregion

		#region CTors

        public SingleBandCalibrationSampleSet(string bandName, IBandSettings bandSettings,
            int nSamples, Orientation orientation, int numberOfPowerLevels, int maxFieldStrength)
            : base(bandName, bandSettings, nSamples)
        {
            this.Orientation = orientation;

            this.NumberOfPowerLevels = numberOfPowerLevels;
            this.MaxFieldStrength = maxFieldStrength;

            // Both arrays are sized once here, so changing NumberOfPowerLevels later does not
            // resize them, although SetUpCalibrationFieldStrength does use the new value.
            this.RmsPwrLevelSamples = new ulong[this.NumberOfPowerLevels];
            this.PeakPwrLevelSamples = new ulong[this.NumberOfPowerLevels];
            
        }

		#endregion

		#region Calculating Field Strength

        public void SetUpCalibrationFieldStrength(double maxFieldStrenght, double stepSize_dB)
        {
            this.CalibrationFieldStrengths = new double[this.NumberOfPowerLevels];

            for(int k = 0; k < this.NumberOfPowerLevels; k++)
            {
                // Each level is lowered by k * stepSize_dB on the 20·log10 amplitude scale, with
                // level 0 equal to the maximum. Example: max 10 and step 6 dB give 10, about 5.01
                // and about 2.51. The maximum comes from the argument, not from the
                // MaxFieldStrength property.
                this.CalibrationFieldStrengths[k] = maxFieldStrenght * Math.Pow(10, -k * stepSize_dB / 20);
            }
        }

		#endregion
    }
}
