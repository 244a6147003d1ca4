using System;
using System.IO;
using System.Net;

namespace SyriroUtilities
{
    /// <summary>
    /// Plain FTP through FtpWebRequest. Host is given with its scheme ("ftp://server"); the port
    /// is 21 unless another is set. Folders are paths from the server's root, such as "/data/".
    /// </summary>
    public class FtpClient : IFtpClient
    {
        private const int _cDefaultPort = 21;
        private const string _cFolderPathSeparator = "/";

        private string _host;
        private NetworkCredential _credentials;
        private int _port;

        public FtpClient()
        {
        }

        public FtpClient(string host, NetworkCredential credentials, int? port)
        {
            Reset(host, credentials, port);
        }

        public void Reset(string host, NetworkCredential credentials, int? port)
        {
            _host = host.TrimEnd('/');
            _credentials = credentials;
            _port = port ?? _cDefaultPort;
        }

        /// <summary>
        /// Lists the root folder: true when the server accepts the login.
        /// </summary>
        public bool ConnectionSuccessful()
        {
            return DirectoryExists(_cFolderPathSeparator);
        }

        public bool DirectoryExists(string folder)
        {
            try
            {
                using (Request(FolderPath(folder), WebRequestMethods.Ftp.ListDirectory).GetResponse())
                {
                    return true;
                }
            }
            catch (WebException)
            {
                return false;
            }
        }

        /// <summary>
        /// Uploads localFolder + fileName as remoteFolder + fileName; a null remoteFolder is the
        /// server's root.
        /// </summary>
        public void UploadFile(string localFolder, string remoteFolder, string fileName)
        {
            var request = Request(FolderPath(remoteFolder) + fileName, WebRequestMethods.Ftp.UploadFile);
            using (var fileStream = File.OpenRead(Path.Combine(localFolder, fileName)))
            using (var requestStream = request.GetRequestStream())
            {
                fileStream.CopyTo(requestStream);
            }
            request.GetResponse().Close();
        }

        private FtpWebRequest Request(string path, string method)
        {
            var request = (FtpWebRequest)WebRequest.Create(new Uri(_host + ":" + _port + path));
            request.Method = method;
            request.Credentials = _credentials;
            return request;
        }

        private static string FolderPath(string folder)
        {
            folder = folder ?? _cFolderPathSeparator;
            if (!folder.StartsWith(_cFolderPathSeparator))
            {
                folder = _cFolderPathSeparator + folder;
            }
            if (!folder.EndsWith(_cFolderPathSeparator))
            {
                folder += _cFolderPathSeparator;
            }
            return folder;
        }
    }
}
