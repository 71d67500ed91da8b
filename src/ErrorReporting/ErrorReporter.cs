using System;
using ErrorReporting.Processors;

namespace ErrorReporting
{
    /// <summary>
    /// Writes error reports to the local error log.
    /// </summary>
    public class ErrorReporter
    {
        /// <summary>
        /// Appends the exception's report to ErrorLog\ErrorLog.txt: the extended report for
        /// Constants.LOGEXTENDED, else the simple one.
        /// </summary>
        /// <returns>True if the report was written</returns>
        public bool submitLog(Exception exception, int logType)
        {
            string report;
            if (logType == Constants.LOGEXTENDED)
                report = ReportBuilder.buildExtendedReport(exception);
            else
                report = ReportBuilder.buildSimpleReport(exception);

            return new ReportingHandler().writeLocalReport(report);
        }
    }
}
