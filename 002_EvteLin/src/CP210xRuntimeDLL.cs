// Stands in for the result codes of the vendor's CP210x runtime library wrapper (CP210xRuntimeDLL),
// which the data/power switcher compares the native return values with.
namespace EvteLin
{
    public class CP210xRuntimeDLL
    {
        public enum Result
        {
            CP210x_SUCCESS = 0,
        }
    }
}
