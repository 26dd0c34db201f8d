/*
 * Caches one asynchronously produced value for a fixed lifetime and shares a single in-flight load
 * among concurrent callers. Under one lock, GetValueAsync moves through the Unloaded, Loading and
 * Loaded states. LoadValueAsync runs the factory and stores its result with a timestamp. A failed
 * factory task yields the default value instead of an exception.
 */
using System.Threading.Tasks;
using System;

namespace LicenseClient
{
    internal class ExpiringAsyncValue<T>
    {
        private enum CacheState { Unloaded, Loading, Loaded }

        private readonly object syncRoot;
        private readonly Func<Task<T>> valueFactory;
        private readonly T defaultValue;
        private readonly TimeSpan lifetime;
        private CacheState state;
        private Task<T> pendingTask;
        private T cachedValue;
        private DateTime loadedAt;

        public ExpiringAsyncValue(Func<Task<T>> valueFactory, T defaultValue, TimeSpan lifetime)
        {
            syncRoot = new object();
            state = CacheState.Unloaded;
            this.valueFactory = valueFactory;
            this.defaultValue = defaultValue;
            this.lifetime = lifetime;
        }

        public Task<T> GetValueAsync()
        {
            lock (syncRoot)
            {
                switch (state)
                {
                    case CacheState.Unloaded:
                        return LoadValueAsync();
                    case CacheState.Loading:
                        // Callers that arrive mid-load await the same pending task rather than
                        // starting another factory call.
                        return WaitForTaskAsync(pendingTask);
                    case CacheState.Loaded:
                        // The comparison is strictly greater. With a five-minute lifetime, a value
                        // loaded exactly five minutes ago is still returned, while one loaded six
                        // minutes ago triggers a reload.
                        if (DateTime.Now - loadedAt > lifetime)
                            return LoadValueAsync();
                        return Task.FromResult(cachedValue);
                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        private async Task<T> LoadValueAsync()
        {
            Task<T> task;
            lock (syncRoot)
            {
                pendingTask = valueFactory();
                task = pendingTask;
                state = CacheState.Loading;
            }

            // A faulted factory task yields defaultValue, which is then stored as Loaded and
            // served until the lifetime passes.
            T value = await WaitForTaskAsync(task);

            lock (syncRoot)
            {
                pendingTask = null;
                state = CacheState.Loaded;
                cachedValue = value;
                loadedAt = DateTime.Now;
            }

            return cachedValue;
        }

        private async Task<T> WaitForTaskAsync(Task<T> task)
        {
            try
            {
                return await task;
            }
            catch
            {
            }

            return defaultValue;
        }

        public void Reset()
        {
            lock (syncRoot)
            {
                state = CacheState.Unloaded;
                cachedValue = defaultValue;
                pendingTask = null;
            }
        }

        /// <summary>
        /// Starts a load whatever the current state, replacing pendingTask even while another load
        /// is running.
        /// </summary>
        public Task RefreshAsync()
        {
            return LoadValueAsync();
        }
    }
}
