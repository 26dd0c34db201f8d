/*
 * Wraps an exception as a log message, storing its message, inner exception message and stack
 * trace as properties alongside the license key and version passed to the base.
 */
using System;
using System.Net.Http.Headers;
using System.Management;

namespace TORLATIX.ValvaRia.Monitoring.Messages
{
    public class UnhandledExceptionMessage : LogstashMessage
    {
        public UnhandledExceptionMessage() : base("", "") { }

        public UnhandledExceptionMessage(string licenseKey, string versionNumber, Exception error) : base(licenseKey, versionNumber)
        {
            Properties.Add("ErrorMessage", error.Message);
            // Holds null when the exception has no inner exception.
            Properties.Add("InnerExceptionMessage", error.InnerException?.Message);
            Properties.Add("StackTrace", error.StackTrace);
        }
    }
}
