/*
 * Contract for reporting exceptions, errors and a player type string.
 */
using System;

namespace TORLATIX.Core.Logs
{
    public interface IRemoteLogger
    {
        /// <summary>
        /// The exception argument is optional and defaults to null.
        /// </summary>
        void Exception(LogEntry logEntry, Exception ex = null);

        void Error(LogEntry logEntry);

        void PlayerInfo(string playerTypeStr);
    }
}
