/*
 * Holds one log message together with its level, component and calling method, and formats them as
 * a single line.
 */
namespace TORLATIX.Core.Logs
{
    public class LogEntry
    {
        public LogEntry(LogLevel level, VXComponent component,string caller, string content)
        {
            Content = content;
            Component = component;
            Caller = caller;
            Level = level;
        }

        public string Content { get; }
        public string Caller { get; }
        public VXComponent Component { get; }
        public LogLevel Level { get; }

        public override string ToString()
        {
            var expanded = "";

            if (Component != VXComponent.Unknown)
            {
                expanded += $"[{Component}]";
            }

            // Exceptions and blank callers leave out the caller tag. Component X, caller Load and
            // content ok give "[X][Load] ->  ok"; without the caller tag the result is "[X] ->
            // ok".
            if (Level == LogLevel.Exception || string.IsNullOrWhiteSpace(Caller))
            {
                expanded += $" ->  {Content}";
            }
            else
            {
                expanded += $"[{Caller}] ->  {Content}";
            }

            return expanded;
        }
    }
}
