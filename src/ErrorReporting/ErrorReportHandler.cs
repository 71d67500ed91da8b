/*
 * Exposes one shared ErrorReporter, created on first use of the class.
 */
using System.Windows.Forms;
using ErrorReporting.Processors;

namespace ErrorReporting
{
    public static class ErrorReportHandler
    {
        public static ErrorReporter errorReporter = new ErrorReporter();
    }
}
