namespace EvteLin
{
   /// <summary>
   /// Selection of antennas that are used for a single band in the EXPOM-RF4 system
   /// </summary>
   public interface IAntennaSelector
   {
      /// <summary>
      /// Four antenna slots per band, each set independently.
      /// </summary>
      Antenna Antenna1 { get; set; }
      Antenna Antenna2 { get; set; }
      Antenna Antenna3 { get; set; }
      Antenna Antenna4 { get; set; }
   }
}
