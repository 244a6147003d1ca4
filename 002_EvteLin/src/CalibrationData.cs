/*
 * Holds calibration tables as public fields: a table id, two entry counts, and seven integer grids
 * that the constructor allocates at fixed maximum sizes.
 */
using System.Diagnostics.CodeAnalysis;

namespace EvteLin
{
   [ExcludeFromCodeCoverage]
   public class CalibrationData
   {
      const int N_TABLES = 7;

      const int CALIB_TAB_SIZE__MAX_N_FREQ = 174;
      const int CALIB_TAB_SIZE__MAX_N_PWR_LEVEL = 21;
      const int CALIB_TAB__MAX_N_LNA_GAIN = 85;


      public int table_id;
      public int n_horizontal_entries;
      public int n_vertical_entries;
      public int[][,] calib_tables;

      public CalibrationData()
      {
         calib_tables = new int[ N_TABLES ][,];

         calib_tables[ 0 ] = new int[ CALIB_TAB_SIZE__MAX_N_FREQ, CALIB_TAB_SIZE__MAX_N_PWR_LEVEL ];
         calib_tables[ 1 ] = new int[ CALIB_TAB_SIZE__MAX_N_FREQ, CALIB_TAB_SIZE__MAX_N_PWR_LEVEL ];
         calib_tables[ 2 ] = new int[ CALIB_TAB_SIZE__MAX_N_FREQ, CALIB_TAB_SIZE__MAX_N_PWR_LEVEL ];
         calib_tables[ 3 ] = new int[ CALIB_TAB_SIZE__MAX_N_FREQ, CALIB_TAB_SIZE__MAX_N_PWR_LEVEL ];
         calib_tables[ 4 ] = new int[ CALIB_TAB_SIZE__MAX_N_FREQ, CALIB_TAB_SIZE__MAX_N_PWR_LEVEL ];
         calib_tables[ 5 ] = new int[ CALIB_TAB_SIZE__MAX_N_FREQ, CALIB_TAB_SIZE__MAX_N_PWR_LEVEL ];
         // The last table has a different shape, 85 rows by 2 columns instead of 174 by 21, so
         // code that indexes calib_tables[6] must not reuse the bounds of the other tables.
         calib_tables[ 6 ] = new int[ CALIB_TAB__MAX_N_LNA_GAIN, 2 ];
      }
   }
}
