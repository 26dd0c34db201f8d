namespace TORLATIX.Net.ValvariaLicensing.API.Models;

/// <summary>
/// Represents the type of event recorded in the license system.
/// </summary>
public enum LicenseEventType
{
    Activation = 0,
    Deactivation = 1,
    Check = 5
}

/// <summary>
/// Represents the status of an external operation or response.
/// </summary>
public enum ResponseStatus
{
    OK = 1,
    ERROR = 2
}

/// <summary>
/// Specifies the set of error reasons that can occur during license validation or activation operations.
/// </summary>
/// <remarks>Use this enumeration to determine the specific cause of a failed license operation, such as
/// connection issues, invalid codes, or license expiration. 
/// Understanding these error reasons enables appropriate handling and user feedback when license-related problems occur.</remarks>
public enum ErrorReason
{
    /// <summary>
    /// The only negative value; every other reason is 0 or above, so a check for "less than zero"
    /// singles out connection problems.
    /// </summary>
    connection_problem = -1,  // There is a connection problem between validation module and Wibu-Systems server or license server.
    /// <summary>
    /// Zero is the default of an ErrorReason, so an unset value reads as invalid_code.
    /// </summary>
    invalid_code = 0,                                   // Not-valid activation code number (which have also Custom number).
    validation_error = 1,                               // error in validation progress.
    hardware_id_changed = 2,                            // Hardware ID has been changed - license not valid for new machine.
    already_activated = 3,                              // License in use - not valid to connect or activate.
    license_expired = 4,                                // The period of license has expired.
    not_activated = 5,  //License has to be activated before any action, ex. disconnect
    /// <summary>
    /// Member names are lower case with underscores, unlike the other enums; if they are matched as
    /// text, renaming changes the text.
    /// </summary>
    wrong_number = 6,
    license_deleted = 7, //License deleted
    unsupported_product = 8,
    unsupported_api_version = 9,
    multi_seats_denied = 10  // Multiple seats not allowed for this license/session
}

/// <summary>
/// Specifies the types of products supported by the system.
/// </summary>
public enum ProductType
{
    /// <summary>
    /// The only product type; it starts at 1, so 0 is no product.
    /// </summary>
    VX = 1
}
