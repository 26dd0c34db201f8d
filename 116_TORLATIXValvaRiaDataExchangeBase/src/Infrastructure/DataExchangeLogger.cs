/*
 * Forwards exchange log lines either to an ErrorLogger or to a callback, whichever the constructor
 * received.
 */
using System;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.DataExchange.Base.Infrastructure
{
    public class DataExchangeLogger : IExchangeLogger
    {
        private readonly ErrorLogger _errorLogger;
        /// <summary>
        /// Each constructor sets only one of the two sinks. The other stays null, and the ?. calls
        /// skip it.
        /// </summary>
        private Action<string, bool> _writeAction;

        public DataExchangeLogger(ErrorLogger errorLogger)
        {
            _errorLogger = errorLogger;
        }

        public DataExchangeLogger(Action<string, bool> writeAction)
        {
            _writeAction = writeAction;
        }

        public void WriteTextLine(string text)
        {
            ((BaseReaderWriter)_errorLogger)?.WriteTextLine(text);
            _writeAction?.Invoke(text, false);
        }

        public void WriteErrorLine(string text)
        {
            ((BaseReaderWriter)_errorLogger)?.WriteTextLine(text);
            // The true flag marks the line as an error for the callback. The ErrorLogger gets
            // errors as plain text lines.
            _writeAction?.Invoke(text, true);
        }

        /// <summary>
        /// Only the ErrorLogger is flushed; the callback is not involved.
        /// </summary>
        public void Flush()
        {
            ((BaseReaderWriter)_errorLogger)?.Flush();
        }
    }
}
