using System;
using System.Windows.Forms;

namespace CourierSetup
{
    static class Program
    {
        /// <summary>
        /// Arguments: FTP address, user name, password. Prints the picked folder when the window
        /// closes.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            FTPBrowse ftpBrowse = new FTPBrowse();
            ftpBrowse.FtpAddress = args[0];
            ftpBrowse.Username = args[1];
            ftpBrowse.Password = args[2];
            Application.Run(ftpBrowse);
            Console.WriteLine(ftpBrowse.WebFolder);
        }
    }
}
