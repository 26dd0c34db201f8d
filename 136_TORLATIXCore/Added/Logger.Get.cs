namespace TORLATIX.Core.Logs
{
    public partial class Logger
    {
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
