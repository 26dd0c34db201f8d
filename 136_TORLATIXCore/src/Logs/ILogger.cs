/*
 * Declares a six-value LogLevel and a logging interface. Debug, Info, Error, Warning and Trace
 * each take either a format with args or a plain string, and Exception takes an exception with an
 * optional comment. LogFilePath exposes where the output goes.
 */
using NLog;
using System;

namespace TORLATIX.Core.Logs
{
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error,
        Exception,
        Trace
    }

    public interface ILogger
    {
        string LogFilePath { get; }
        void Exception(Exception ex, string comment = "");
        void Debug(string format, params object[] args);
        void Debug(string content);

        void Info(string format, params object[] args);
        void Info(string content);

        void Error(string format, params object[] args);
        void Error(string content);

        void Warning(string format, params object[] args);
        void Warning(string content);

        void Trace(string format, params object[] args);
        void Trace(string content);
    }
}
