/*
 * Supplies ICP210x instances so callers obtain the driver through an interface.
 */
namespace EvteLin
{
   public interface ICP210xFactory
   {
      ICP210x GetCP210x();

   }
}
