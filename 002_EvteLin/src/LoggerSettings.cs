/*
 * Edits and checks a logger configuration: the band list, sample interval and measurement type.
 * Index-based methods remove, reorder and change the antennas of bands. ValidateLoggerSettings
 * sets DataIsValid only when the band count and interval pass. Nothing here sets DataIsValid back
 * after later edits. ValidateIntervalTime parses an interval in seconds and stores it in
 * milliseconds. It throws a non-critical exception when the interval is under 500 ms, or under the
 * minimum from CalculateMinInterval_ms.
 */
using System;
using System.Collections.Generic;

namespace EvteLin
{
    public class LoggerSettings : ILoggerSettings
    {
        public List<IBandSettings> BandSettings { get; set; }
        public bool DataIsValid { get; set; }
        public int SampleInterval_ms { get; set; }
        public int NumberOfBands => BandSettings.Count;
        public MeasurementType MeasurementType { get; set; }
        public LoggerMode LoggerMode { get; set; }

        public LoggerSettings()
        {
            DataIsValid = false;
            SampleInterval_ms = 0;
            BandSettings = new List<IBandSettings>();
            MeasurementType = MeasurementTypes.Logger;
            LoggerMode = LoggerMode.Regular;
        }

        public void ValidateLoggerSettings()
        {
            // The checks run in order, so an empty band list is reported before the other two. The
            // upper bound matches the size of the per-band arrays in MeasurementDatumPoint.
            if (NumberOfBands == 0)
            {
                throw new InvalidLoggerSettings_Exceptions("LoggerSettings: no band settings available!");
            }

            if (NumberOfBands > MeasurementDatumPoint.CMaxNumberOfBands)
            {
                throw new InvalidLoggerSettings_Exceptions("Number of bands exceeds maximum allowed bands!");
            }

            if (SampleInterval_ms == 0)
            {
                throw new InvalidLoggerSettings_Exceptions("Invalid sample interval (\"0\")!");
            }

            DataIsValid = true;
        }

        public void ClearBandList()
        {
            BandSettings.Clear();
        }

        public void RemoveSelectedBands(int indexOfFirstSelectedItem, int numberOfSelectedItems)
        {
            // The same index is removed again and again because each removal shifts the later
            // items down. For example, start 2 with count 3 removes the original items 2, 3 and 4.
            // If the range runs past the end, the call throws after the earlier removals have
            // already happened.
            for (var i = 0; i < numberOfSelectedItems; i++)
            {
                BandSettings.RemoveAt(indexOfFirstSelectedItem);
            }
        }

        /// <summary>
        /// For example, 4 bands with 3 antennas and GPS on gives 4 × 150 + 600 + 250 = 1450 ms. The
        /// antenna count defaults to 3 when the caller leaves it out.
        /// </summary>
        public int CalculateMinInterval_ms(bool gpsEnabled, int numberOfActiveAntennas = 3)
        {
            const int CInitOverhead = 600;
            const int CBandOverhead = 50;      // per antenna!
            var perAnt = CBandOverhead * numberOfActiveAntennas;

            var requiredInterval_ms = BandSettings.Count * perAnt + CInitOverhead;
            if (gpsEnabled)
            {
                requiredInterval_ms = requiredInterval_ms + 250;
            }
            return requiredInterval_ms;
        }

        public void SaveIntervalAndMeasurementType(string measrurmentType, string sampleInterval)
        {
            MeasurementType = MeasurementTypes.Parse(measrurmentType);
            // The interval is given in seconds and rounded to whole milliseconds, so "1.5" becomes
            // 1500. double.Parse uses the current culture and throws on text it can't read.
            SampleInterval_ms = Convert.ToInt32(double.Parse(sampleInterval) * 1000);
        }

        public void UpdateAntennaStates(IEnumerable<int> selectedIndices, IAntennaSelector antennaSelector)
        {
            // All four antenna states are copied to each selected band. An index out of range
            // throws after the earlier indices have already been updated.
            foreach (var index in selectedIndices)
            {
                BandSettings[index].Antenna1 = antennaSelector.Antenna1;
                BandSettings[index].Antenna2 = antennaSelector.Antenna2;
                BandSettings[index].Antenna3 = antennaSelector.Antenna3;
                BandSettings[index].Antenna4 = antennaSelector.Antenna4;
            }
        }

        public int ChangeBandSettingsIndex(int currentIndex, int numberOfSteps)
        {
            // Because the band is removed first, the new index refers to the shortened list.
            // Clamping to 0..Count puts moves past either end in the first or last slot. For
            // example, with 5 bands, index 3 and +4 steps gives min(7, 4) = 4, the last slot.
            var bandSettings = BandSettings[currentIndex];
            BandSettings.Remove(bandSettings);
            var newIndex = Math.Max(Math.Min(currentIndex + numberOfSteps, BandSettings.Count), 0);
            BandSettings.Insert(newIndex, bandSettings);
            
            return newIndex;
        }

        public void ValidateIntervalTime(string interval, bool calibrationModeIsChecked, bool gpsIsEnabled)
        {
            // Scanner mode skips every check and leaves SampleInterval_ms unchanged.
            if (MeasurementType == MeasurementTypes.Scanner)
            {
                return;
            }

            if (!double.TryParse(interval, out var intervalNumeric))
            {
                throw new InvalidLoggerSettings_Exceptions(
                    "Error occurred parsing interval entry. The interval must only contain a rational number (e.g. 1.5, 3, 7, ...).");
            }

            // The new value is stored before the checks, so an interval that then throws still
            // replaces the old one.
            SampleInterval_ms = Convert.ToInt32(intervalNumeric * 1000);
            var minIntervalRequiredToAvoidIgnored =
                CalculateMinInterval_ms(gpsIsEnabled, NumberOfActiveAntennas());

            // The 500 ms floor applies whether or not calibration mode is on; only the band-based
            // minimum depends on it.
            if (SampleInterval_ms < 500)
            {
                throw new InvalidLoggerSettings_NonCriticalExceptions(
                    $"Measurement interval during calibration must be >= 0.5 seconds");
            }

            if (calibrationModeIsChecked == false && SampleInterval_ms < minIntervalRequiredToAvoidIgnored)
            {
                throw new InvalidLoggerSettings_NonCriticalExceptions(
                    $"Measurement interval might be too small for the number of defined bands." +
                    $"For {Convert.ToString(NumberOfBands)} bands an interval equal or above {Convert.ToString(minIntervalRequiredToAvoidIgnored)} miliseconds is recommended to avoid ignored sampling!");
            }
        }
        
        /// <summary>
        /// Only the first band's antennas are counted, so other bands' states don't change the
        /// result. With no bands it returns 0, and CalculateMinInterval_ms then gives just the
        /// fixed 600 ms (plus 250 with GPS).
        /// </summary>
        private int NumberOfActiveAntennas()
        {
            var numberOfActiveAntennas = 0;
            if (BandSettings == null || BandSettings.Count == 0)
            {
                return numberOfActiveAntennas;
            }

            if (BandSettings[0].Antenna1 == AntennaStates.Enabled)
            {
                numberOfActiveAntennas++;
            }

            if (BandSettings[0].Antenna2 == AntennaStates.Enabled)
            {
                numberOfActiveAntennas++;
            }

            if (BandSettings[0].Antenna3 == AntennaStates.Enabled)
            {
                numberOfActiveAntennas++;
            }

            if (BandSettings[0].Antenna4 == AntennaStates.Enabled)
            {
                numberOfActiveAntennas++;
            }
            
            return numberOfActiveAntennas;
        }
    }
}
