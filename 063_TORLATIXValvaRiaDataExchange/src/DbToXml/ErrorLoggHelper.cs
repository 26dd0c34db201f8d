/*
 * Writes one line to an ErrorLogger as local time with seven fractional-second digits, then the
 * word ERROR, then the message, and flushes at once. The logger must not be null, because the
 * helper has no null check.
 */
using TORLATIX.ValvaRia.Database;
using System;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml
{
    public static class ErrorLoggHelper
    {
        private const string Error = "ERROR";
        public static void WriteTextLineInErrorLogger(ErrorLogger errorLogger, string message)
        {
            errorLogger.WriteTextLine(string.Format("{0} {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff"), Error, message));
            errorLogger.Flush();
        }
    }
}
