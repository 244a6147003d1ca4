/*
 * Chooses between the 64-bit and 32-bit CP210x bindings from a flag fixed at construction; each
 * GetCP210x call returns a new instance.
 */
namespace EvteLin
{
    public class CP210xFactory : ICP210xFactory
    {
        private readonly bool _is64BitProcessor;


        public CP210xFactory(bool is64BitProcessor)
        {
            _is64BitProcessor = is64BitProcessor;
        }

        public ICP210x GetCP210x()
        {
            if(_is64BitProcessor)
            {
                return new CP210x64bit();
            }
            else
            {
                return new CP210x32bit();
            }
        }
    }
}
