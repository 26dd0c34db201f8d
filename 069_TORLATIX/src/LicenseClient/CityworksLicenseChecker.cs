using System;
using System.Threading.Tasks;

namespace LicenseClient
{
    /// <summary>
    /// Checks whether a license is valid and permits the Cityworks import.
    /// </summary>
    internal static class CityworksLicenseChecker
    {
        /// <summary>
        /// Checks the license on a background thread.
        /// </summary>
        /// <param name="license">The license to check.</param>
        /// <returns>True when the license is valid and allows the Cityworks import.</returns>
        public static async Task<bool> CheckLicenseAsync(TORLATIX.Net.Net license)
        {
            // A null license yields false. The && short-circuits, so CheckImport is only called
            // when KeyMode is Valid. Task.Run keeps the check off the calling thread.
            bool r = await Task.Run(() => license?.KeyMode == TORLATIX.Net.Enums.LicMode.Valid &&
                license.CheckImport(TORLATIX.Net.Enums.Imports.Cityworks).Value == TORLATIX.Net.Enums.LicResult.Valid);
            return r;
        }
    }
}
