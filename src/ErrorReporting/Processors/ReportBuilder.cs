/*
 * Builds error report text as lines joined by "\n<br>", so it reads as separate lines both as
 * plain text and in HTML, each report starting with the local time from DateTime.Now.ToString().
 * The extended overloads put OS and other details from InformationGatherer before the error, and
 * the Exception overloads add the message, stack trace and inner exception.
 */
using System;
using System.Collections.Generic;

namespace ErrorReporting.Processors
{
    static public class ReportBuilder
    {
        static public string buildSimpleReport(string errorMessage)
        {
            string reportLog = string.Empty;

            reportLog = DateTime.Now.ToString() + "\n<br>" + "Error: " + errorMessage + "\n<br>";

            return reportLog;
        }

        static public string buildExtendedReport(string errorMessage)
        {
            string reportLog = string.Empty;

            reportLog = DateTime.Now.ToString()+"\n<br>";
            reportLog += InformationGatherer.getOSInfo()+"\n<br>";
            reportLog += InformationGatherer.getOther()+"\n<br>";

            reportLog += "Error: " + errorMessage;

            return reportLog;
        }

        static public string buildSimpleReport(Exception errorMessage)
        {
            string reportLog = string.Empty;

            reportLog = DateTime.Now.ToString()+"\n<br>" + "Error: ";
            reportLog += errorMessage.Message + "\n<br>" + "Stack Trace: ";
            reportLog += errorMessage.StackTrace + "\n <br>" + "Inner Exception: ";
            // Concatenation calls the inner exception's ToString, so its type, message and stack
            // appear in full; with no inner exception the label is followed by an empty string.
            reportLog += errorMessage.InnerException + "\n<br>";

            return reportLog;
        }

        static public string buildExtendedReport(Exception errorMessage)
        {
            string reportLog = string.Empty;

            reportLog = DateTime.Now.ToString() + "\n<br>";
            reportLog += InformationGatherer.getOSInfo() + "\n<br>";
            reportLog += InformationGatherer.getOther() + "\n<br>";
            
            reportLog += errorMessage.Message + "\n<br>" + "Stack Trace: ";
            reportLog += errorMessage.StackTrace + "\n<br>" + " Inner Exception: ";
            reportLog += errorMessage.InnerException + "\n<br>";

            return reportLog;
        }

    }
}
