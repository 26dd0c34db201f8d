/*
 * Implements ILogger by discarding every call. Logger returns it whenever no logger delegate is
 * set or the delegate yields null.
 */
using System;
using System.IO;

namespace TORLATIX.ValvaRia.SDK.GIS.Logging
{
    public class NullLogger : ILogger
    {
        /// <summary>
        /// The first read creates an empty temporary file; every read returns that same path.
        /// </summary>
        public string LogFilePath => _logFilePath.Value;

        /// <summary>
        /// Because this is static, every NullLogger instance shares one path. Lazy's default mode
        /// runs Path.GetTempFileName at most once, even when several threads read it first at the
        /// same time.
        /// </summary>
        private static readonly Lazy<string> _logFilePath = new Lazy<string>(Path.GetTempFileName);

        /// <summary>
        /// The bodies are empty, so format strings are never expanded and mismatched arguments
        /// raise nothing.
        /// </summary>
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
