/*
 * Uppercase titles for error, warning and info log messages; only the warning title is plural.
 */
namespace TORLATIX.ValvaRia.DataExchange.Base.Infrastructure
{
    public static class DataExchangeLoggerMessageTitles
    {
        public const string Error = "ERROR";
        public const string Warning = "WARNINGS";
        public const string Info = "INFO";
    }
}
