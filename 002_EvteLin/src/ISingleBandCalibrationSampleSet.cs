namespace EvteLin
{
   /// <summary>
   /// Samples of a single band. Nothing uses the set through this interface.
   /// </summary>
   public interface ISingleBandCalibrationSampleSet
   {
   }
}
