using System;
using System.Threading.Tasks;

namespace TORLATIX.Net.ValvariaLicensing
{
    /// <summary>
    /// Cached CITI license check. Uses an auto-refresh task so UI can check validity without making network calls.
    /// </summary>
    public static class CitiLicenseStatusCache
    {
        /// <summary>
        /// Used for both caches; a change here applies only to later Initialize calls.
        /// </summary>
        private static TimeSpan _interval = TimeSpan.FromMinutes(5);

        // Auto-refreshing values holding the latest license check result.
        private static App.Async.ValueTaskLatest<bool> _citiComboLicense;
        private static App.Async.ValueTaskLatest<bool> _citiWorksLicense;

        /// <summary>
        /// Asynchronous indication if the license status is valid for City-Combo
        /// </summary>
        public static async Task<bool> IsCitiLicenseValid()
        {
            // Throws NullReferenceException if Initialize has not run yet, since the field is
            // still null.
            return await _citiComboLicense.GetValueAsync();
        }

        /// <summary>
        /// Asynchronous indication if the license status is valid for City-Works
        /// </summary>
        public static async Task<bool> IsCitiWorksLicenseValid()
        {
            return await _citiWorksLicense.GetValueAsync();
        }

        /// <summary>
        /// Initialize does:
        /// - one explicit refresh + an auto timer
        /// </summary>
        public static void Initialize(Net license)
        {
            // Dispose previous cache to avoid timer leaks if re-initialized.
            _citiWorksLicense?.Dispose();
            // Both caches are replaced together so the two licenses always share one Net instance
            // and one refresh interval.
            _citiComboLicense?.Dispose();

            // Create the auto-refresh value.
            // Returning false fallback: bool default is false if we never got a result.
            _citiComboLicense = new App.Async.ValueTaskLatest<bool>(() => CitiLicenseChecks.CheckCitiComboLicense(license), false, _interval);
            _citiWorksLicense = new App.Async.ValueTaskLatest<bool>(() => CitiLicenseChecks.CheckCitiWorksLicense(license), false, _interval);

            // Fire-and-forget async initializer (intentional).
            InitCacheAsync();
        }

        /// <summary>
        /// async void: an exception thrown by either first refresh is not observed by Initialize's
        /// caller, and Initialize returns before any check has finished.
        /// </summary>
        private static async void InitCacheAsync()
        {
            // The two first refreshes run one after the other; the works check starts only after
            // the combo check completes.
            await _citiComboLicense.GetAsync();
            await _citiWorksLicense.GetAsync();
        }
    }
}
