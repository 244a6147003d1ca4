namespace ExpoMRF4Utility
{
   /// <summary>
   /// Circular progress bar driven by a timer. Its only user holds the class itself.
   /// </summary>
   public interface ITimedCircularProgressBar
   {
   }
}
