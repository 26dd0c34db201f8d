/*
 * Retries a delegate with a linearly growing pause between attempts. There are three variants:
 * synchronous with a result, asynchronous with a result, and synchronous without one. Each reads
 * its attempt limit from WebConnector.Instance.ConfigMaxRetries, falls back to DefaultMaxRetries
 * when that is null, and rethrows the last failure once the attempts run out. The remaining
 * helpers turn file paths into slash-separated keys and back, sum a directory's file sizes and
 * merge dictionaries.
 */
using TORLATIX.Core.Logs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.WebIntegration
{
    public static class CommonTools
    {
        /// <summary>
        /// Used only when ConfigMaxRetries is null. Because it is a mutable public static, changing
        /// it affects every caller in the process.
        /// </summary>
        public static int DefaultMaxRetries = 5;
        private static ILogger _log = Logger.Get(MethodBase.GetCurrentMethod().DeclaringType.ToString(), VXComponent.ValvaRiaServices);

        /// <summary>
        /// With a limit of 5, the action runs at most five times. It pauses 200, 400, 600 and 800
        /// ms after the first four failures and not after the last. The limit is read again on each
        /// pass, and a limit of zero or less means the action never runs and default is returned.
        /// </summary>
        public static TOut TryManyTimes<TOut>(Func<TOut> action, CancellationToken cancellationToken)
        {
            Exception retryError = null;
            TOut returnValue = default;

            int retryNumber = 0;
            while (retryNumber++ < (WebConnector.Instance.ConfigMaxRetries ?? DefaultMaxRetries))
            {
                // Cancellation is checked only before a retry, never before the first attempt or
                // during a pause. The stored error is cleared before that check.
                if (retryError != null)
                {
                    retryError = null;
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }
                }
                try
                {
                    returnValue = action();
                    retryError = null;
                    break;
                }
                catch (Exception exc)
                {
                    _log.Exception(exc, $"TryManyTimes {retryNumber} Error");
                    retryError = exc;
                    if (retryNumber < (WebConnector.Instance.ConfigMaxRetries ?? DefaultMaxRetries))
                    {
                        // Blocks the calling thread for the pause, since this overload is
                        // synchronous.
                        Task.Delay(TimeSpan.FromMilliseconds(retryNumber * 200)).Wait();
                    }
                }
            }
            if (retryError != null)
            {
                _log.Exception(retryError, "TryManyTimes Error");
                throw retryError;
            }

            return returnValue;
        }
        
        /// <summary>
        /// Follows the same retry rules as the synchronous overload but awaits the action and the
        /// pause. The pause sits after the catch, yet it is reached only after a failure because
        /// success breaks out first.
        /// </summary>
        public static async Task<TOut> TryManyTimes<TOut>(Func<Task<TOut>> action, CancellationToken cancellationToken)
        {
            Exception retryError = null;
            TOut returnValue = default;

            int uploadTriesCount = 0;
            while (uploadTriesCount++ < (WebConnector.Instance.ConfigMaxRetries ?? DefaultMaxRetries))
            {
                if (retryError != null)
                {
                    retryError = null;
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }
                }
                try
                {
                    returnValue = await action();
                    retryError = null;
                    break;
                }
                catch (Exception exc)
                {
                    _log.Exception(exc, $"AsyncTryManyTimes {uploadTriesCount} Error");
                    retryError = exc;
                }
                if (uploadTriesCount < (WebConnector.Instance.ConfigMaxRetries ?? DefaultMaxRetries))
                {
                    await Task.Delay(TimeSpan.FromMilliseconds(uploadTriesCount * 200));
                }
            }
            if (retryError != null)
            {
                _log.Exception(retryError, "AsyncTryManyTimes Error");
                throw retryError;
            }

            return returnValue;
        }

        /// <summary>
        /// Variant for actions without a result. It throws only when the final attempt made has
        /// failed.
        /// </summary>
        public static void TryManyTimes(Action action, CancellationToken cancellationToken)
        {
            Exception retryError = null;
            int retryNumber = 0;
            while (retryNumber++ < (WebConnector.Instance.ConfigMaxRetries ?? DefaultMaxRetries))
            {
                if (retryError != null)
                {
                    retryError = null;
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }
                }
                try
                {
                    action();
                    break;
                }
                catch (Exception exc)
                {
                    _log.Exception(exc, $"TryManyTimes {retryNumber} Error");
                    retryError = exc;
                    if (retryNumber < (WebConnector.Instance.ConfigMaxRetries ?? DefaultMaxRetries))
                    {
                        Task.Delay(TimeSpan.FromMilliseconds(retryNumber * 200)).Wait();
                    }
                }
            }
            if (retryError != null)
            {
                _log.Exception(retryError, "TryManyTimes Error");
                throw retryError;
            }
        }

        #region File/directory operations
        internal static string ChangeKeySeparator(string key) // S3 uses / instead of Path.DirectorySeparatorChar
        {
            return key.Trim(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '/');
        }

        internal static string GetFileKey(string sourcePath, string fullName)
        {
            // Cuts off as many characters as sourcePath has, without checking that fullName starts
            // with it. For example, C:\src and C:\src\sub\f.txt give \sub\f.txt and then
            // sub/f.txt, and a fullName shorter than sourcePath makes Remove throw.
            string key = fullName.Remove(0, sourcePath.Length);
            return ChangeKeySeparator(key);
        }

        /// <summary>
        /// Inverse of ChangeKeySeparator, so sub/f.txt becomes sub\f.txt on Windows.
        /// </summary>
        internal static string ChangeKeyToDirectorySeparator(string key)
        {
            return key.Trim('/').Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Total size in bytes of every file under the directory, subdirectories included. GetFiles
        /// throws if the directory does not exist.
        /// </summary>
        internal static long GetDirectorySize(string directoryPath)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(directoryPath);
            return directoryInfo.GetFiles("*", SearchOption.AllDirectories).Sum(x => x.Length);
        }
        #endregion

        #region Dictionary operations
        /// <summary>
        /// Builds a new dictionary from root followed by each extra one and leaves the inputs
        /// unchanged. A key found in more than one of them makes ToDictionary throw
        /// ArgumentException, and the result uses the default key comparer rather than root's.
        /// </summary>
        internal static Dictionary<TKey, TValue> Merge<TKey, TValue>(this Dictionary<TKey, TValue> root, params Dictionary<TKey, TValue>[] toMerge)
        {
            List<Dictionary<TKey, TValue>> dictionariesToMerge = new List<Dictionary<TKey, TValue>>
            {
                root
            };
            dictionariesToMerge.AddRange(toMerge);

            return dictionariesToMerge
                .SelectMany(dict => dict)
                .ToDictionary(pair => pair.Key, pair => pair.Value);
        }
        #endregion
    }
}
