using System;
using Microsoft.Extensions.Logging;

namespace CalveFen.Api.Common
{
    /// <summary>
    /// The alias lets logging configuration refer to this provider as "WCv2Api" instead of by its
    /// type name.
    /// </summary>
    [ProviderAlias("WCv2Api")]
    public class WCv2ApiLoggerProvider : ILoggerProvider
    {
        private bool _disposed = false;

        /// <summary>
        /// Creates a new ILogger instance.
        /// </summary>
        /// <param name="categoryName">The category name for messages produced by the logger.</param>
        public ILogger CreateLogger(string categoryName)
        {
            // After Dispose, creating a logger throws; loggers already handed out keep working
            // because they hold no reference to the provider.
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(WCv2ApiLoggerProvider));
            }
            // A new logger is built on every call; nothing is cached per category.
            return new WCv2ApiLogger(categoryName);
        }

        /// <summary>
        /// Implements a method that will dispose all the managed resources this instance has.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Holds no resources, so disposing only sets the flag, and repeated calls have no
            // further effect.
            if (!_disposed)
            {
                _disposed = true;
            }
        }

        /// <summary>
        /// Dispose all unmanaged and managed resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
