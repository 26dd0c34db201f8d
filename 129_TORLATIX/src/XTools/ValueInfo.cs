using System;
using System.Globalization;

namespace TORLATIX.XTools;

/// <summary>
/// Extension methods for retrieving information about numeric values, such as their precision.
/// </summary>
public static class ValueInfo
{
    /// <summary>
    /// Determines the precision (number of decimal places) of a double-precision floating-point value based on its string representation.
    /// </summary>
    /// <param name="value">The double value for which to determine precision.</param>
    /// <returns>The number of decimal places in the string representation of the value. Returns 0 if there is no decimal point in the string representation.</returns>
    public static int GetPrecision(this double value)
    {
        // The invariant culture keeps the separator a '.', which the search below depends on; up
        // to 28 fractional digits are kept and trailing zeros are dropped, so 0.250 gives "0.25"
        // and precision 2.
        string str = value.ToString($"0.############################", CultureInfo.InvariantCulture);

        if (str.IndexOf(".") < 0)
            return 0;

        // For "12.345" the dot is at index 2, so 6 - 2 - 1 = 3 decimal places.
        return str.Length - str.IndexOf(".") - 1;
    }
}
