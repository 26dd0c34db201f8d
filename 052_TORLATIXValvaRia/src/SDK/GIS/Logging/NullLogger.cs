using System;
using System.IO;

namespace TORLATIX.ValvaRia.SDK.GIS.Logging
{
    /// <summary>
    /// A logger that discards every message.
    /// </summary>
    public class NullLogger : ILogger
    {
        /// <summary>
        /// Each read creates a new empty temporary file and returns a different path.
        /// </summary>
        public string LogFilePath => Path.GetTempFileName();

        public void Debug(string format, params object[] args)
        {
        }

        public void Debug(string content)
        {
        }

        public void Error(string format, params object[] args)
        {
        }

        public void Error(string content)
        {
        }

        public void Exception(Exception ex, string comment = "")
        {
        }

        public void Info(string format, params object[] args)
        {
        }

        public void Info(string content)
        {
        }

        public void Trace(string format, params object[] args)
        {
        }

        public void Trace(string content)
        {
        }

        public void Warning(string format, params object[] args)
        {
        }

        public void Warning(string content)
        {
        }
    }
}
