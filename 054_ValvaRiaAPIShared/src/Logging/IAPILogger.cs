using System;

namespace ValvaRia.API.Shared.Logging
{
    /// <summary>
    /// A logger that receives the API's messages, see <see cref="APILogProvider.Subscribe"/>.
    /// </summary>
    public interface IAPILogger
    {
        void Debug(string className, string format, params object[] args);
        void Debug(string className, string content);
        void Error(string className, string format, params object[] args);
        void Error(string className, string content);
        void Exception(string className, Exception ex, string comment = "");
        void Info(string className, string format, params object[] args);
        void Info(string className, string content);
        void Trace(string className, string format, params object[] args);
        void Trace(string className, string content);
        void Warning(string className, string format, params object[] args);
        void Warning(string className, string content);
    }
}
