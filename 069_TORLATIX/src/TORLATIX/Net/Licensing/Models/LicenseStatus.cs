namespace TORLATIX.Net.Licensing.Models;

/// <summary>
/// Codes are grouped: 1xx usable, 2xx pending or undetermined, 3xx invalid. Range checks on the
/// hundreds digit depend on keeping new members in the right group.
/// </summary>
public enum LicenseStatus
{
    /// <summary>
    /// The license is valid and fully usable.
    /// </summary>
    Valid = 100,
    /// <summary>
    /// The license is valid, but was validated using cached/offline data.
    /// </summary>
    ValidOutdated = 101,
    /// <summary>
    /// The license requires revalidation with the license server before it can be used.
    /// </summary>
    RequiresRevalidation = 200,

    /**
     * The license is invalid for various reasons. The specific reason is indicated by the status code.
     */
    Invalid = 301,
    /// <summary>
    /// 302 to 312 each name one specific invalid reason; Invalid (301) is the general case.
    /// </summary>
    InvalidSignature = 302,
    InvalidRegistryModified = 303,
    InvalidDateModified = 304,
    InvalidExpired = 305,
    InvalidHardwareIdChanged = 306,
    InvalidNotAllowedOnVirtualMaschines = 307,
    InvalidNotActive = 308,
    InvalidNotExist = 309,
    InvalidUnSupportedVersion = 310,
    InvalidMultiSeatsDenied = 311,
    InvalidInsufficientMaintenance = 312,

    /// <summary>
    /// The license status could not be determined. This typically indicates a problem with the license data or validation process.
    /// </summary>
    Unknown = 201,
    /// <summary>
    /// ValidOffline is 102, so it falls in the usable 1xx range although it is listed last.
    /// </summary>
    ValidOffline = 102
}
