/*
 * Connects the shared API's logging and translation to the application's own. Initialize
 * subscribes one static adapter, built for a fixed component, to the API log provider. It then
 * hands the core translation's Txt, Msg and Tip to the API's translation bridge. The adapter
 * forwards each log call to a per-class logger, which is created on first use and cached in a
 * static dictionary shared by every adapter instance.
 */
using TORLATIX.Core.Logs;
using System;
using System.Collections.Generic;
using ValvaRia.API.Shared;
using ValvaRia.API.Shared.Logging;
using CoreTranslation = TORLATIX.Core.Translation;

namespace TORLATIX.App.ValvaRia.VX
{
    internal class APIInitializer
    {
        public static void Initialize()
        {
            // setting native loggers to the api logger
            APILogProvider.Instance.Subscribe(_valvariaAPISharedLogger);

            // setting native translation bridge to the api
            ValvaRiaAPIShared.SetVXV1TranslationBridge(CoreTranslation.Txt,
                                                     CoreTranslation.Msg,
                                                     CoreTranslation.Tip);
        }

        /// <summary>
        /// This is the only adapter Initialize subscribes. It is a static field initializer, so it
        /// already exists when Initialize reads it.
        /// </summary>
        private static readonly APILoggerAdapter _valvariaAPISharedLogger = new APILoggerAdapter(VXComponent.ValvaRiaAPISharedCommon);
    }

    internal class APILoggerAdapter : IAPILogger
    {
        /// <summary>
        /// The cache is keyed by class name alone and shared across all adapters. For example, if
        /// adapters for components A and B both log for "Foo", the logger created with the first
        /// caller's component is reused by both.
        /// </summary>
        private static readonly Dictionary<string, ILogger> _classLoggers = new Dictionary<string, ILogger>();

        private static ILogger GetClassLogger(string className, VXComponent component)
        {
            // The lock makes the lookup and the Add one step. Without it, two callers adding the
            // same new name could both miss the lookup, and the second Add would throw on the
            // duplicate key.
            lock (_classLoggers)
            {
                if (!_classLoggers.TryGetValue(className, out ILogger logger))
                {
                    logger = Logger.Get(className, component);
                    _classLoggers.Add(className, logger);
                }
                return logger;
            }
        }

        public APILoggerAdapter(VXComponent component)
        {
            Component = component;
        }

        public VXComponent Component { get; }

        /// <summary>
        /// Every member below resolves the cached logger for the class name, then passes the
        /// arguments through unchanged, so formatting is left to ILogger.
        /// </summary>
        public void Debug(string className, string format, params object[] args)
        {
            GetClassLogger(className, Component).Debug(format, args);
        }

        public void Debug(string className, string content)
        {
            GetClassLogger(className, Component).Debug(content);
        }

        public void Error(string className, string format, params object[] args)
        {
            GetClassLogger(className, Component).Error(format, args);
        }

        public void Error(string className, string content)
        {
            GetClassLogger(className, Component).Error(content);
        }

        /// <summary>
        /// The comment defaults to an empty string, so callers may pass only the exception.
        /// </summary>
        public void Exception(string className, Exception ex, string comment = "")
        {
            GetClassLogger(className, Component).Exception(ex, comment);
        }

        public void Info(string className, string format, params object[] args)
        {
            GetClassLogger(className, Component).Info(format, args);
        }

        public void Info(string className, string content)
        {
            GetClassLogger(className, Component).Info(content);
        }

        public void Trace(string className, string format, params object[] args)
        {
            GetClassLogger(className, Component).Trace(format, args);
        }

        public void Trace(string className, string content)
        {
            GetClassLogger(className, Component).Trace(content);
        }

        public void Warning(string className, string format, params object[] args)
        {
            GetClassLogger(className, Component).Warning(format, args);
        }

        public void Warning(string className, string content)
        {
            GetClassLogger(className, Component).Warning(content);
        }
    }
}
