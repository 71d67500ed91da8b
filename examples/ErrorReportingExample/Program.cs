/*
 * Runs the error-reporting library once, end to end, from the console. It logs one caught
 * exception in both log formats, then prints a simple and an extended report for the same message.
 * It then checks the email settings once with the SMTP server blank and once with all settings
 * filled, writes a simple report to a file, and prints where the report and the error log are.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ErrorReporting;
using ErrorReporting.Processors;

namespace ErrorReportingExample
{
    /// <summary>
    /// Logs a caught exception, prints reports of a message, checks email settings and writes a
    /// report to the file named by the first argument.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // Reading a file that does not exist throws, which gives a real exception to log;
                // if the file does exist, nothing is logged.
                File.ReadAllText("missing-settings.xml");
            }
            catch (Exception ex)
            {
                ErrorReportHandler.errorReporter.submitLog(ex, Constants.LOGSIMPLE);
                ErrorReportHandler.errorReporter.submitLog(ex, Constants.LOGEXTENDED);
            }

            Console.WriteLine("Simple report:\n" + ReportBuilder.buildSimpleReport("Upload failed"));
            Console.WriteLine("Extended report:\n" + ReportBuilder.buildExtendedReport("Upload failed"));

            ReportingHandler handler = new ReportingHandler();
            handler.EmailUserName = "setup";
            handler.EmailTo = "support@shop.example";
            // The test suite expects a blank setting to make sendEmailReport return false and log
            // which setting was blank.
            Console.WriteLine("Email settings with a blank smtp server: " + handler.sendEmailReport("Upload failed"));
            handler.SmtpServer = "smtp.shop.example";
            Console.WriteLine("Email settings all set: " + handler.sendEmailReport("Upload failed"));

            // The first argument is required: run with no arguments, args[0] throws
            // IndexOutOfRangeException before anything is written.
            handler.writeLocalReport(ReportBuilder.buildSimpleReport("Upload failed"), args[0]);
            Console.WriteLine("Report written to " + Path.GetFullPath(args[0]));
            Console.WriteLine("Error log: " + Path.Combine(Application.StartupPath, "ErrorLog", "ErrorLog.txt"));
        }
    }
}
