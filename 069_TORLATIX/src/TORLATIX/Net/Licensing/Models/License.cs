/*
 * Data model for one license whose properties mostly have private setters and are filled only
 * through its constructors. The short constructor requires a key for a valid license and derives
 * the status from validity. The full constructor chains to it, then assigns the other fields and
 * overwrites that derived status with the one passed in.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.Net.Licensing.Models
{
    using Newtonsoft.Json;

    public class License
    {
        /// <summary>
        /// Leaves every property at its default, including Valid false and a null Key, and skips
        /// the key check.
        /// </summary>
        public License()
        {
        }

        public License(string key, bool valid)
        {
            // For example License(null, true) throws, while License(null, false) is accepted with
            // status Invalid.
            if (string.IsNullOrEmpty(key) && valid)
            {
                throw new ArgumentException("key cannot be valid without key specified.", "valid");
            }

            Key = key;
            Valid = valid;
            LicenseStatus = valid ? LicenseStatus.Valid : LicenseStatus.Invalid;
        }

        public License(string id, string key, string host, string hostName, string type, string keyType, bool valid, bool expired, DateTimeOffset? expirationDate, int numberOfSeats, int version, LicenseStatus licenseStatus, int numberOfDaysToReactivationNeeded, int licenseDaysLength, bool allowVirtualMachines, int? numberOfDaysOfflineLeft = default(int?), bool allowDeactivationFromVX = true)
            : this(key, valid)
        {
            this.Id = id;
            this.Host = host;
            this.HostName = hostName;
            this.Type = type;
            this.KeyType = keyType;
            this.Expired = expired;
            this.ExpirationDate = expirationDate;
            this.Version = version;
            this.NumberOfSeats = numberOfSeats;
            // The explicit status takes the place of the one derived from valid in the chained
            // constructor.
            this.LicenseStatus = licenseStatus;
            this.NumberOfDaysToReactivationNeeded = numberOfDaysToReactivationNeeded;
            this.LicenseDaysLength = licenseDaysLength;
            this.AllowVirtualMachines = allowVirtualMachines;
            this.AllowDeactivationFromVX = allowDeactivationFromVX;
            // The last two parameters are optional: offline days default to null and the
            // deactivation permission to true.
            this.NumberOfDaysOfflineLeft = numberOfDaysOfflineLeft;
        }

        /// <summary>
        /// No constructor sets Products, NotificationLink or Modified; these and the other public
        /// setters (Expired, LicenseStatus, NumberOfDaysOfflineLeft) can change after construction.
        /// </summary>
        public bool Modified { get; set; }

        public IEnumerable<Product> Products { get; set; }
        public string NotificationLink { get; set; }
        public bool AllowDeactivationFromVX { get; private set; }
        public bool AllowVirtualMachines { get; private set; }
        public DateTimeOffset? ExpirationDate { get; private set; }
        public bool Expired { get; set; }
        public string Host { get; private set; }
        public string HostName { get; private set; }
        public string Id { get; private set; }
        public string Key { get; private set; }
        public string KeyType { get; private set; }
        public int LicenseDaysLength { get; private set; }

        public LicenseStatus LicenseStatus { get; set; }
        public int? NumberOfDaysOfflineLeft { get; set; }
        public int NumberOfDaysToReactivationNeeded { get; private set; }
        public int NumberOfSeats { get; private set; }
        public string Type { get; private set; }
        public bool Valid { get; private set; }
        public int Version { get; private set; }
    }
}
