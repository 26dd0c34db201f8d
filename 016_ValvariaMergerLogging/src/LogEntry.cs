/*
 * Holds one immutable log message that Logger creates and passes to OnLog subscribers, together
 * with its time, level, tag, assembly and context.
 */
using System;
using System.Reflection;

namespace Valvaria.Merger.Logging
{
    public class LogEntry
    {
        public LogEntry(DateTime time, LogLevel level, string tag, string content, Assembly assembly, LogContext context)
        {
            Time = time;
            Level = level;
            Tag = tag;
            Content = content;
            Assembly = assembly;
            Context = context;
        }

        public DateTime Time { get; }
        public LogLevel Level { get; }
        public string Tag { get; }
        public string Content { get; }
        public Assembly Assembly { get; }
        public LogContext Context { get; }

        public override string ToString()
        {
            // For example "14:03:07.250: [I] [Loader]: Started"; a level that ToShortString cannot
            // map, such as Exception or Off, makes this throw.
            return $"{Time:HH:mm:ss.fff}: {Level.ToShortString()} [{Tag}]: {Content}";
        }
    }
}
