namespace TORLATIX.Core.Logs
{
    public partial class Logger
    {
        private static IRemoteLogger s_remoteLogger;

        /// <summary>Errors and exceptions logged from now on are also handed to this logger (the monitoring's); null stops it.</summary>
        public static void SetRemoteLogger(IRemoteLogger remoteLogger)
        {
            s_remoteLogger = remoteLogger;
        }

        /// <summary>A logger of class <typeparamref name="T"/> whose caller names no component (logged as Unknown).</summary>
        public static Logger Get<T>()
        {
            return Get<T>(VXComponent.Unknown);
        }

        /// <summary>A logger of the named class whose caller names no component (logged as Unknown).</summary>
        public static Logger Get(string className)
        {
            return Get(className, VXComponent.Unknown);
        }
    }
}
