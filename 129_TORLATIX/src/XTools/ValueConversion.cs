using System;

namespace TORLATIX.XTools;

/// <summary>
/// Extension methods for converting values between different types, such as numeric types and hexadecimal strings.
/// </summary>
public static class ValueConversion
{
    /// <summary>
    /// Converts an integer value to its hexadecimal string representation with an optional fixed length.
    /// If the hexadecimal string is shorter than the specified <paramref name="fixLength"/>, it pads the string with leading zeros to achieve the desired length.
    /// </summary>
    /// <param name="value">The integer value to convert.</param>
    /// <param name="fixLength">The desired fixed length of the resulting hexadecimal string. If the string is shorter, it will be padded with leading zeros. Must be at least 1 to take effect.</param>
    /// <returns>A string representing the hexadecimal value of the integer, potentially padded with leading zeros to meet the fixed length requirement.</returns>
    public static string ToHexString(this int value, int fixLength = 0)
    {
        // The "X" format writes negative values in two's complement, so -1 gives "FFFFFFFF", never
        // a leading minus sign.
        string hexValue = value.ToString("X");

        // Padding only lengthens; a value whose hex form is already longer than fixLength is
        // returned whole, so 255 with fixLength 1 stays "FF".
        if (fixLength > 0 && hexValue.Length < fixLength)
            hexValue = new string('0', fixLength - hexValue.Length) + hexValue;

        return hexValue;
    }

    /// <summary>
    /// Converts a byte value to its hexadecimal string representation with an optional fixed length.
    /// If the hexadecimal string is shorter than the specified <paramref name="fixLength"/>, it pads the string with leading zeros to achieve the desired length.
    /// </summary>
    /// <param name="value">The byte value to convert.</param>
    /// <param name="fixLength">The desired fixed length of the resulting hexadecimal string. If the string is shorter, it will be padded with leading zeros. Must be at least 1 to take effect.</param>
    /// <returns>A string representing the hexadecimal value of the byte, potentially padded with leading zeros to meet the fixed length requirement.</returns>
    public static string ToHexString(this byte value, int fixLength = 0)
    {
        // A byte never needs more than two hex digits, so 10 gives "A" and fixLength 2 makes it
        // "0A".
        string hexValue = value.ToString("X");

        if (fixLength > 0 && hexValue.Length < fixLength)
            hexValue = new string('0', fixLength - hexValue.Length) + hexValue;

        return hexValue;
    }

    /// <summary>
    /// Converts a decimal value to its double-precision floating-point representation.
    /// </summary>
    /// <param name="value">The decimal value to convert.</param>
    /// <returns>A double-precision floating-point value that is equivalent to the original decimal.</returns>
    /// <exception cref="OverflowException">Thrown if the decimal value is outside the range of a double.</exception>
    public static double ToDouble(this decimal value)
        => Convert.ToDouble(value);

    /// <summary>
    /// Converts a nullable decimal value to its double-precision floating-point representation. If the value is null, it returns 0.0.
    /// </summary>
    /// <param name="value">The nullable decimal value to convert.</param>
    /// <returns>A double-precision floating-point value that is equivalent to the original decimal, or 0.0 if the input is null.</returns>
    /// <exception cref="OverflowException">Thrown if the decimal value is outside the range of a double.</exception>
    public static double ToDouble(this decimal? value)
    {
        // A null input and a real zero both come back as 0.0, so the caller can't tell them apart
        // afterwards.
        if (value.HasValue)
            return value.Value.ToDouble();
        return 0.0;
    }

    /// <summary>
    /// Converts a nullable decimal value to a nullable double-precision floating-point value.
    /// If the input is null, the output will also be null.
    /// </summary>
    /// <param name="value">The nullable decimal value to convert.</param>
    /// <returns>A nullable double-precision floating-point value that is equivalent to the original decimal, or null if the input is null.</returns>
    /// <exception cref="OverflowException">Thrown if the decimal value is outside the range of a double.</exception>
    public static double? ToNullableDouble(this decimal? value)
    {
        if (!value.HasValue)
            return null;
        return value.GetValueOrDefault().ToDouble();
    }

    /// <summary>
    /// Converts a double-precision floating-point value to its decimal representation.
    /// </summary>
    /// <param name="value">The double value to convert.</param>
    /// <returns>A decimal value that is equivalent to the original double.</returns>
    /// <exception cref="OverflowException">Thrown if the double value is outside the range of a decimal.</exception>
    public static decimal ToDecimal(this double value)
        => Convert.ToDecimal(value);

    /// <summary>
    /// Converts a nullable double-precision floating-point value to its decimal representation. If the value is null, it returns 0.0m.
    /// </summary>
    /// <param name="value">The nullable double value to convert.</param>
    /// <returns>A decimal value that is equivalent to the original double, or 0.0m if the input is null.</returns>
    /// <exception cref="OverflowException">Thrown if the double value is outside the range of a decimal.</exception>
    public static decimal ToDecimal(this double? value)
    {
        // Null is folded to zero here; use ToNullableDecimal when an absent value must stay
        // absent.
        if (value.HasValue)
            return value.Value.ToDecimal();
        return decimal.Zero;
    }

    /// <summary>
    /// Converts a nullable double-precision floating-point value to a nullable decimal value.
    /// </summary>
    /// <param name="value">The nullable double value to convert.</param>
    /// <returns>A nullable decimal value that is equivalent to the original double, or null if the input is null.</returns>
    /// <exception cref="OverflowException">Thrown if the double value is outside the range of a decimal.</exception>
    public static decimal? ToNullableDecimal(this double? value)
    {
        // Convert.ToDecimal throws OverflowException for NaN, infinities and magnitudes beyond the
        // decimal range, so double.MinValue and double.MaxValue can't pass through here.
        if (!value.HasValue)
            return null;
        return value.GetValueOrDefault().ToDecimal();
    }
}
