/*
 * Hands out the delegate's logger, or a shared do-nothing logger when none is available.
 */
namespace TORLATIX.ValvaRia.SDK.GIS.Logging
{
    public class Logger
    {
        private static NullLogger nullLogger = new NullLogger();

        public static ILogger Get<T>()
        {
            return LoggerFactory.getLoggerMethod?.Invoke() ?? nullLogger;
        }
    }
}
