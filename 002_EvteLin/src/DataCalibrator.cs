/*
 * Converts one raw reading into a field strength in V/m. It picks a calibration table by
 * bandwidth, data type and LNA state, and interpolates linearly across power levels in the row of
 * the nearest calibration frequency at or above the requested one. It then interpolates again
 * toward the row below, and finally scales the result by the attenuation's calibration factor.
 */
using System;

namespace EvteLin
{
    public static class DataCalibrator
    {
        public static double Calibrate(CalibrationDataSet calibrationData, DataType dataType, uint rawData, int frequency_kHz, int bandwidthId, LnaEnabledState lnaEnabledState, Attenuation attenuation)
        {
            CalibrationTable calibTable;

            try
            {
                // The three-part key (bandwidth id, data type index, LNA state as 0 or 1) selects
                // a table id, which then indexes CalibrationTables.
                calibTable = calibrationData.CalibrationTables[calibrationData.calibTableIdArray[bandwidthId, dataType.Index, Convert.ToInt32(lnaEnabledState.Value)]];
            }
            catch (ArgumentOutOfRangeException)
            {
                throw;
            }

            int nmbrOfPwrLevels = calibTable.NumberOfPowerLevels;

            int frequencyEntryIndex = 0;

            double remainingFrequency_kHz = 0;

            // Finds the first calibration frequency at or above the request. With frequencies
            // 100000 and 200000 kHz, a request of 150000 gives index 1 and a remainder of 50000. A
            // request at or below the first frequency uses row 0 without frequency interpolation.
            // A request above the highest frequency leaves the last row selected with a remainder
            // of 0.
            for (int entryIndex = 0; entryIndex < calibTable.NumberOfBands; entryIndex++)
            {
                frequencyEntryIndex = entryIndex;

                if (calibTable.CalibrationFrequencies_kHz[entryIndex] >= frequency_kHz)
                {
                    // Frequency lies between 2 defined values.
                    if (frequencyEntryIndex == 0)
                    {
                        remainingFrequency_kHz = 0;
                        break;
                    }

                    remainingFrequency_kHz = calibTable.CalibrationFrequencies_kHz[frequencyEntryIndex] - frequency_kHz;
                    break;
                }
            }

            int entryLevelIndex = 0;
            // Stops at the first level whose entry reaches rawData; if none does, the index ends
            // at the last level.
            for (int entryLevel = 0; entryLevel < nmbrOfPwrLevels; entryLevel++)
            {
                entryLevelIndex = entryLevel;

                if (calibTable.Entries[frequencyEntryIndex, entryLevel] >= rawData)
                {
                    break;
                }
            }

            double fieldStrength_Vm;
            // There are three cases: at or above the top entry clamps to the highest level,
            // between the entries interpolates, and at or below the first entry clamps to the
            // lowest level.
            if (rawData >= calibTable.Entries[frequencyEntryIndex, nmbrOfPwrLevels - 1])
            {
                // Raw value at or above the highest entry: use the highest power level.
                fieldStrength_Vm = calibTable.PowerLevels_Vm[nmbrOfPwrLevels - 1];
            }
            else if (rawData > calibTable.Entries[frequencyEntryIndex, 0])
            {
                // In-variable (value of byte) is in a normal range.
                double distanceToUpperEntry = Convert.ToDouble((calibTable.Entries[frequencyEntryIndex, entryLevelIndex] - rawData));
                // In this branch rawData exceeds entry 0, so the search stopped at level 1 or
                // higher and entryLevelIndex - 1 is a valid index.
                if (distanceToUpperEntry == 0)
                {
                    fieldStrength_Vm = calibTable.PowerLevels_Vm[entryLevelIndex];
                }
                else
                {
                    // Interpolate between the neighbouring power levels.
                    double entrySpacing = Convert.ToDouble(calibTable.Entries[frequencyEntryIndex, entryLevelIndex] - calibTable.Entries[frequencyEntryIndex, entryLevelIndex - 1]);
                    double lowerLevel_Vm = calibTable.PowerLevels_Vm[entryLevelIndex - 1];
                    double upperLevel_Vm = calibTable.PowerLevels_Vm[entryLevelIndex];
                    // With entries 100 and 200, levels 1.0 and 3.0 V/m and rawData 150, the
                    // distance is 50 and the spacing 100, giving 3.0 - 0.5 * 2.0 = 2.0 V/m.
                    fieldStrength_Vm = upperLevel_Vm - (distanceToUpperEntry / entrySpacing) * (upperLevel_Vm - lowerLevel_Vm);
                }
            }
            else
            {
                fieldStrength_Vm = calibTable.PowerLevels_Vm[0];
            }

            // A non-zero remainder only arises with frequencyEntryIndex at 1 or higher, so the row
            // below exists.
            if (remainingFrequency_kHz != 0)
            {
                // Interpolation with near frequency if value is not exactly at a defined point.
                int lowerBandLevelIndex = 0;

                // Repeats the same level search and the same three cases on the calibration row
                // just below the requested frequency.
                for (int entryLevel = 0; entryLevel < nmbrOfPwrLevels; entryLevel++)
                {
                    lowerBandLevelIndex = entryLevel;
                    if (calibTable.Entries[frequencyEntryIndex - 1, entryLevel] >= rawData)
                    {
                        break;
                    }
                }

                double lowerBandFieldStrength_Vm;
                if (rawData >= calibTable.Entries[frequencyEntryIndex - 1, nmbrOfPwrLevels - 1])
                {
                    lowerBandFieldStrength_Vm = calibTable.PowerLevels_Vm[nmbrOfPwrLevels - 1];
                }
                else if (rawData > calibTable.Entries[frequencyEntryIndex - 1, 0])
                {
                    double distanceToUpperEntry = Convert.ToDouble((calibTable.Entries[frequencyEntryIndex - 1, lowerBandLevelIndex] - rawData));
                    if (distanceToUpperEntry == 0)
                    {
                        lowerBandFieldStrength_Vm = calibTable.PowerLevels_Vm[lowerBandLevelIndex];
                    }
                    else
                    {
                        double entrySpacing = Convert.ToDouble(calibTable.Entries[frequencyEntryIndex - 1, lowerBandLevelIndex] - calibTable.Entries[frequencyEntryIndex - 1, lowerBandLevelIndex - 1]);
                        double lowerLevel_Vm = calibTable.PowerLevels_Vm[lowerBandLevelIndex - 1];
                        double upperLevel_Vm = calibTable.PowerLevels_Vm[lowerBandLevelIndex];
                        lowerBandFieldStrength_Vm = upperLevel_Vm - (distanceToUpperEntry / entrySpacing) * (upperLevel_Vm - lowerLevel_Vm);
                    }
                }
                else
                {
                    lowerBandFieldStrength_Vm = calibTable.PowerLevels_Vm[0];
                }

                double frequencySpacing_kHz = calibTable.CalibrationFrequencies_kHz[frequencyEntryIndex] - calibTable.CalibrationFrequencies_kHz[frequencyEntryIndex - 1];
                // The remainder is measured down from the upper frequency, so the weight moves
                // toward the lower row as it grows. With an upper value of 2.0, a lower value of
                // 1.0, a remainder of 50000 and a spacing of 100000, the result is 2.0 - 1.0 * 0.5
                // = 1.5 V/m.
                fieldStrength_Vm -= (fieldStrength_Vm - lowerBandFieldStrength_Vm) * (remainingFrequency_kHz / frequencySpacing_kHz);
            }

            // Attenuation is applied last, after both interpolations.
            fieldStrength_Vm *= attenuation.CalibrationFactor;

            return fieldStrength_Vm;
        }
    }
}
