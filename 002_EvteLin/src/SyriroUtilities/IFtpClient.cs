/*
 * Reset sets the host, login and port that the connection and folder checks then use.
 */
using System.Net;

namespace SyriroUtilities
{
    public interface IFtpClient
    {
        void Reset(string host, NetworkCredential credentials, int? port);
        bool ConnectionSuccessful();
        bool DirectoryExists(string folder);
    }
}
