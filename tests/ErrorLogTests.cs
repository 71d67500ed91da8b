using System;
using System.IO;
using System.Windows.Forms;
using ErrorReporting;
using ErrorReporting.Processors;
using Xunit;

namespace CourierSetup.Tests
{
    /// <summary>
    /// Job 2: submitLog appends the simple or the extended report to ErrorLog/ErrorLog.txt.
    /// </summary>
    public class ErrorLogTests
    {
        static string Submit(int logType, string message)
        {
            string log = Path.Combine(Application.StartupPath, "ErrorLog", "ErrorLog.txt");
            string before = File.Exists(log) ? File.ReadAllText(log) : string.Empty;
            try { throw new InvalidOperationException(message); }
            catch (Exception ex) { ErrorReportHandler.errorReporter.submitLog(ex, logType); }
            string after = File.ReadAllText(log);
            Assert.StartsWith(before, after);
            return after.Substring(before.Length);
        }

        [Fact]
        public void ExtendedAndSimpleReportsAreAppended()
        {
            string extended = Submit(Constants.LOGEXTENDED, "listing failed");
            Assert.Contains("listing failed", extended);
            Assert.Contains(InformationGatherer.getOSInfo(), extended);

            string simple = Submit(Constants.LOGSIMPLE, "simple failure");
            Assert.Contains("Error: simple failure", simple);
            Assert.DoesNotContain(InformationGatherer.getOSInfo(), simple);
        }
    }
}
