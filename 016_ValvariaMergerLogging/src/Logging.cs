/*
 * Declares the logger contract that Logger implements and the ordered severity levels. Logger
 * compares levels numerically, so this order sets the threshold.
 */
using System;
using System.Runtime.CompilerServices;

namespace Valvaria.Merger.Logging
{
    public interface ILogger
    {
        void Trace(string format, params object[] args);
        void Debug(string format, params object[] args);
        void Info(string format, params object[] args);

        void Error(string format, params object[] args);

        void Warn(string format, params object[] args);

        void Exception(string whereExceptionOcurred, Exception exception, [CallerMemberName] string callerMemberName = "");
        string ClassName { get; }
    }

    public enum LogLevel
    {
        Trace = 0,
        Debug = 1,
        Info = 2,
        Warn = 3,
        Error = 4,
        Important = 5,
        Exception = 6,
        /// <summary>
        /// Off is the highest value, so setting it as the threshold suppresses all five level
        /// methods but not Logger.Exception.
        /// </summary>
        Off = 7
    }
}
