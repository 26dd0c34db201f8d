using System;
using System.Threading.Tasks;
using LicenseClient;

namespace TORLATIX.Net.ValvariaLicensing
{
    /// <summary>
    /// Shared cached state of CityWorks import validity.
    /// </summary>
    public static class CityWorksLicenseStatusCache
    {
        /// <summary>
        /// Returns the last known Cityworks import validity.
        /// </summary>
        /// <returns>True when the cached license is valid.</returns>
        public static async Task<bool> IsCityWorksLicenseValidAsync()
        {
            bool isValid = await _refresher.GetValueAsync();
            return isValid;
        }

        /// <summary>
        /// Initializes the refresher cache.
        /// </summary>
        /// <param name="license">The current license.</param>
        public static void Initialize(Net license)
        {
            _refresher?.Reset();

            // Until the first refresh completes, callers read false, so the import counts as not
            // permitted rather than permitted. After that the value is re-checked once it is older
            // than _staleAfter (five minutes).
            _refresher = new ExpiringAsyncValue<bool>(
                () => CityworksLicenseChecker.CheckLicenseAsync(license),
                false, // initial value
                _staleAfter
            );

            // Not awaited, so Initialize returns at once and the first check runs in the
            // background. Because InitializeAsync is async void, its exceptions never reach this
            // caller.
            InitializeAsync();
        }

        #region Private Async Helpers

        /// <summary>
        /// Triggers the first refresh of the cached value.
        /// </summary>
        private static async void InitializeAsync()
        {
            await _refresher.RefreshAsync();
        }

        #endregion

        #region Private Static Helpers

        /// <summary>
        /// Cached license validity value.
        /// </summary>
        private static ExpiringAsyncValue<bool> _refresher;

        /// <summary>
        /// Refresh rate of the cache version of the license.
        /// </summary>
        private static TimeSpan _staleAfter = TimeSpan.FromMinutes(5);

        #endregion
    }
}
