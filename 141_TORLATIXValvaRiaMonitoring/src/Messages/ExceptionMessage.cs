/*
 * Extends ErrorMessage with an exception. ErrorMessage holds the message of the exception and of
 * each inner exception, one per line from the outermost inward, and StackTrace holds the full
 * ToString text.
 */
using TORLATIX.Core.Logs;
using System;
using System.Text;

namespace TORLATIX.ValvaRia.Monitoring.Messages
{
    public class ExceptionMessage : ErrorMessage
    {
        public ExceptionMessage() : base("", "")
        {
        }

        public ExceptionMessage(string licenseKey, string versionNumber, LogEntry logEntry, Exception exception, string appName) : base(licenseKey, versionNumber, logEntry, appName)
        {
            Properties.Add("ErrorMessage", ExtractInnerExceptionMessages(exception));
            Properties.Add("StackTrace", exception.ToString());
        }

        /// <summary>
        /// Example: an exception "A" wrapping "B" gives "A" then "B", each on its own line ending
        /// in a newline.
        /// </summary>
        private string ExtractInnerExceptionMessages(Exception ex)
        {
            var sb = new StringBuilder();
            while(ex != null)
            {
                sb.AppendLine(ex.Message);
                ex = ex.InnerException;
            }
            return sb.ToString();
        }
    }
}
