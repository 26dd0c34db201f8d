using System;

namespace TORLATIX.Core.Helpers
{
    /// <summary>
    /// Allows to get random numers in a multithreaded scenario,
    /// because System.Random is not threadsafe.
    /// </summary>
    public static class ThreadSafeStaticRandom
    {
        /// <summary>
        /// Based on source: https://codereview.stackexchange.com/a/61598/229305
        /// </summary>
        private static readonly Random _global = new Random();

        /// <summary>
        /// Based on source: https://codereview.stackexchange.com/a/61598/229305
        /// </summary>
        [ThreadStatic] private static Random _local;

        /// <summary>
        /// Based on source: https://codereview.stackexchange.com/a/61598/229305
        /// </summary>
        public static long NextInt64()
        {
            // Each thread gets its own Random, because System.Random instances must not be shared
            // between threads.
            var inst = _local;
            if (inst == null)
            {
                int seed;
                // Seeds come from the shared generator under a lock, so threads started together
                // don't get time-based seeds that are equal.
                lock (_global) seed = _global.Next();
                _local = inst = new Random(seed);
            }

            var buffer = inst.NextDouble();
            // NextDouble is in [0, 1), so the result is in [0, Int64.MaxValue] and never negative;
            // e.g. 0.5 gives about 4.6e18. Resolution is that of a double, so not every long can
            // occur.
            return (long) (buffer * Int64.MaxValue);
        }
    }
}
