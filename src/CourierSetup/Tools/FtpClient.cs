using System.Linq;

namespace CourierSetup.Tools
{
    /// <summary>
    /// One FTP session: set the server and credentials, Login, GetFileList, Close. The protocol is
    /// FluentFTP's.
    /// </summary>
    public class FtpClient
    {
        private FluentFTP.FtpClient client;

        public string Server { get; set; }
        public int Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// The folder GetFileList lists; empty means the root.
        /// </summary>
        public string RemotePath { get; set; }

        /// <summary>
        /// Throws when the server can't be reached or refuses the credentials.
        /// </summary>
        public void Login()
        {
            client = new FluentFTP.FtpClient(Server, Username, Password, Port);
            client.Connect();
        }

        /// <summary>
        /// The names, without their folder, of the files and folders in RemotePath.
        /// </summary>
        public string[] GetFileList()
        {
            string path = string.IsNullOrEmpty(RemotePath) ? "/" : RemotePath;
            return client.GetListing(path).Select(item => item.Name).ToArray();
        }

        public void Close()
        {
            client.Disconnect();
            client.Dispose();
        }
    }
}
