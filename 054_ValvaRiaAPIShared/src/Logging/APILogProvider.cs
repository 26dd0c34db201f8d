using System;
using System.Collections.Generic;

namespace ValvaRia.API.Shared.Logging
{
    /// <summary>
    /// Singleton instance for logging API usage.
    /// </summary>
    public class APILogProvider : IAPILogger
    {
        /// <summary>
        /// The singleton instance.
        /// </summary>
        public static APILogProvider Instance { get; } = new APILogProvider();

        /// <summary>
        /// Get all subscribed loggers.
        /// </summary>
        public List<IAPILogger> SubscribedLoggers { get; private set; } = new List<IAPILogger>();

        /// <summary>
        /// Subscript a logger.
        /// </summary>
        /// <param name="logger">The logger class which implements the interface <see cref="IAPILogger"/>.</param>
        public void Subscribe(IAPILogger logger)
        {
            // A duplicate subscription is ignored so each logger gets every message only once.
            if(SubscribedLoggers.Contains(logger) == false)
                SubscribedLoggers.Add(logger);
        }

        /// <summary>
        /// Unsubscribe a logger.
        /// </summary>
        /// <param name="logger">The logger class which implements the interface <see cref="IAPILogger"/>.</param>
        public void Unsubscribe(IAPILogger logger)
        {
            // Removing a logger that was never subscribed does nothing.
            SubscribedLoggers.Remove(logger);
        }

        /// <summary>
        /// Logs a message at Debug level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="format">A string format</param>
        /// <param name="args">The parameters</param>
        public void Debug(string className, string format, params object[] args)
        {
            // Loggers are called in subscription order; an exception in one stops the ones after
            // it.
            SubscribedLoggers.ForEach(logger => logger.Debug(className, format, args));
        }

        /// <summary>
        /// Logs a message at Debug level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="content">A message to logs</param>
        public void Debug(string className, string content)
        {
            SubscribedLoggers.ForEach(logger => logger.Debug(className, content));
        }

        /// <summary>
        /// Logs a message at Error level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="format">A string format</param>
        /// <param name="args">The parameters</param>
        public void Error(string className, string format, params object[] args)
        {
            SubscribedLoggers.ForEach(logger => logger.Error(className, format, args));
        }

        /// <summary>
        /// Logs a message at Error level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="content">A message to logs</param>
        public void Error(string className, string content)
        {
            SubscribedLoggers.ForEach(logger => logger.Error(className, content));
        }

        /// <summary>
        /// Logs a message at Exception level.
        /// </summary>
        /// <param name="className"></param>
        /// <param name="ex"></param>
        /// <param name="comment"></param>
        public void Exception(string className, Exception ex, string comment = "")
        {
            // The comment defaults to an empty string, so receivers get an empty text rather than
            // null.
            SubscribedLoggers.ForEach(logger => logger.Exception(className, ex, comment));
        }

        /// <summary>
        /// Logs a message at Informal level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="format">A string format</param>
        /// <param name="args">The parameters</param>
        public void Info(string className, string format, params object[] args)
        {
            SubscribedLoggers.ForEach(logger => logger.Info(className, format, args));
        }

        /// <summary>
        /// Logs a message at Informal level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="content">A message to logs</param>
        public void Info(string className, string content)
        {
            SubscribedLoggers.ForEach(logger => logger.Info(className, content));
        }

        /// <summary>
        /// Logs a message at Trace level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="format">A string format</param>
        /// <param name="args">The parameters</param>
        public void Trace(string className, string format, params object[] args)
        {
            SubscribedLoggers.ForEach(logger => logger.Trace(className, format, args));
        }

        /// <summary>
        /// Logs a message at Trace level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="content">A message to logs</param>
        public void Trace(string className, string content)
        {
            SubscribedLoggers.ForEach(logger => logger.Trace(className, content));
        }

        /// <summary>
        /// Logs a message at Warning level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="format">A string format</param>
        /// <param name="args">The parameters</param>
        public void Warning(string className, string format, params object[] args)
        {
            SubscribedLoggers.ForEach(logger => logger.Warning(className, format, args));
        }

        /// <summary>
        /// Logs a message at Warning level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="content">A message to logs</param>
        public void Warning(string className, string content)
        {
            SubscribedLoggers.ForEach(logger => logger.Warning(className, content));
        }
    }
}
