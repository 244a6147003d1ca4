namespace ExpoMRF4Utility
{
   /// <summary>
   /// Dialog to select the antennas of the selected bands. Its only user holds the class itself.
   /// </summary>
   public interface IAntennaSelectionWin
   {
   }
}
