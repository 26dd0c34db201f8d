/*
 * Logging contract exposing its log file path and logging exceptions with an optional comment. Its
 * Debug, Info, Error, Warning and Trace calls take either plain text or a format string with
 * arguments.
 */
namespace TORLATIX.ValvaRia.SDK.GIS.Logging;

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
