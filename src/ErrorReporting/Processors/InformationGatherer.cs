using System;
using System.Windows.Forms;

namespace ErrorReporting.Processors
{
    /// <summary>
    /// Reads facts of the running machine and program for the extended reports, one line each.
    /// </summary>
    static public class InformationGatherer
    {
        static public string getOSInfo()
        {
            return "OS: " + Environment.OSVersion.VersionString + (Environment.Is64BitOperatingSystem ? " 64-bit" : " 32-bit");
        }

        static public string getOther()
        {
            return "Runtime: " + Environment.Version + ", Program folder: " + Application.StartupPath;
        }
    }
}
