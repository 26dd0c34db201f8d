/*
 * Holds a settable static delegate that Logger calls to obtain loggers.
 */
namespace TORLATIX.ValvaRia.SDK.GIS.Logging
{
    public class LoggerFactory
    {
        public delegate ILogger GetLoggerMethod();

        public static GetLoggerMethod getLoggerMethod { get; set; }
    }
}
