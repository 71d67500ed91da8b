/*
 * Tests the error log, the message reports and ReportingHandler's email check and local file
 * report. Each effect on the log is measured as the text one action adds to ErrorLog/ErrorLog.txt,
 * so tests can run against a log that earlier runs have already filled. Simple and extended log
 * entries differ by whether they include the OS information. The email check is expected to log
 * only the first blank setting it finds.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ErrorReporting;
using ErrorReporting.Processors;
using Xunit;

namespace CourierSetup.Tests
{
    /// <summary>
    /// The error log, the reports and ReportingHandler.
    /// </summary>
    public class ErrorReportingTests
    {
        /// <summary>
        /// What the action appends to ErrorLog/ErrorLog.txt in the program's folder.
        /// </summary>
        static string Appended(Action write)
        {
            // This is the same path the example program prints as the error log.
            string log = Path.Combine(Application.StartupPath, "ErrorLog", "ErrorLog.txt");
            string before = File.Exists(log) ? File.ReadAllText(log) : string.Empty;
            write();
            string after = File.Exists(log) ? File.ReadAllText(log) : string.Empty;
            // Fails unless the action only added to the end of the log; a missing log counts as
            // empty both before and after.
            Assert.StartsWith(before, after);
            return after.Substring(before.Length);
        }

        static string Submit(int logType, string message)
        {
            return Appended(() =>
            {
                // The exception is thrown and caught rather than just constructed, so it carries a
                // stack trace the way a real logged exception would.
                try { throw new InvalidOperationException(message); }
                catch (Exception ex) { ErrorReportHandler.errorReporter.submitLog(ex, logType); }
            });
        }

        [Fact]
        public void ExtendedAndSimpleReportsAreAppended()
        {
            string extended = Submit(Constants.LOGEXTENDED, "listing failed");
            Assert.Contains("listing failed", extended);
            Assert.Contains(InformationGatherer.getOSInfo(), extended);

            string simple = Submit(Constants.LOGSIMPLE, "simple failure");
            Assert.Contains("Error: simple failure", simple);
            // The OS information is what tells an extended entry from a simple one.
            Assert.DoesNotContain(InformationGatherer.getOSInfo(), simple);
        }

        [Fact]
        public void EmailCheckLogsFirstBlankSetting()
        {
            ReportingHandler handler = new ReportingHandler();
            bool result = true;
            // Settings are checked in a fixed order (user name, SMTP server, then address). Each
            // step fills in one more setting and expects the next blank one to be the one logged.
            Assert.Contains("username was blank", Appended(() => result = handler.sendEmailReport("report")));
            Assert.False(result);

            handler.EmailUserName = "setup";
            Assert.Contains("smtp server was blank", Appended(() => result = handler.sendEmailReport("report")));
            Assert.False(result);

            handler.SmtpServer = "smtp.shop.example";
            Assert.Contains("email address was blank", Appended(() => result = handler.sendEmailReport("report")));
            Assert.False(result);

            handler.EmailTo = "support@shop.example";
            // Once every setting is filled the check succeeds and adds nothing to the log.
            Assert.Equal(string.Empty, Appended(() => result = handler.sendEmailReport("report")));
            Assert.True(result);
        }

        [Fact]
        public void LocalReportToFileKeepsEarlierReports()
        {
            // GetTempFileName creates the file, so it is deleted first: the first write must
            // create the file and the second must append to it.
            string file = Path.GetTempFileName();
            File.Delete(file);
            ReportingHandler handler = new ReportingHandler();
            Assert.True(handler.writeLocalReport("first report", file));
            Assert.True(handler.writeLocalReport("second report", file));
            string text = File.ReadAllText(file);
            File.Delete(file);
            Assert.Contains("first report", text);
            Assert.True(text.IndexOf("first report") < text.IndexOf("second report"));
        }

        [Fact]
        public void MessageReports()
        {
            // A simple report ends with the error line followed by a "\n<br>" separator.
            Assert.EndsWith("\n<br>Error: upload failed\n<br>", ReportBuilder.buildSimpleReport("upload failed"));

            string extended = ReportBuilder.buildExtendedReport("upload failed");
            string gathered = InformationGatherer.getOSInfo() + "\n<br>" + InformationGatherer.getOther() + "\n<br>";
            // An extended report puts the OS information and other information before the error
            // line, each followed by "\n<br>", with no separator after the error line.
            Assert.EndsWith(gathered + "Error: upload failed", extended);
        }
    }
}
