/*
 * Holds a data set id and a count. The constructor sets both, and they stay public and writable
 * afterwards.
 */
using System.Diagnostics.CodeAnalysis;

namespace EvteLin
{
   [ExcludeFromCodeCoverage]
   public class RequestSpecificDataSet
   {
      public int data_set_id;
      public int n_data_sets;

      public RequestSpecificDataSet( int data_set_id, int n_data_sets )
      {
         this.data_set_id = data_set_id;
         this.n_data_sets = n_data_sets;
      }
   }
}
