namespace EvteLin
{
   /// <summary>
   /// Sets the device clock to the host time. Its only user holds the class itself.
   /// </summary>
   public interface ISyncTimeManager
   {
   }
}
