namespace ExpoMRF4Utility
{
   /// <summary>
   /// Line chart of logger data over time. Its only user holds the class itself.
   /// </summary>
   public interface ITimePlot
   {
   }
}
