/*
 * Lenient conversions from loosely typed values, such as database fields where DBNull marks a
 * missing value, into double, decimal, int, long, bool, DateTime, string and Guid. Each nullable
 * variant treats null and DBNull as missing, passes a value of the matching type through, and
 * otherwise parses the value's string form. The non-nullable wrappers replace a failed result with
 * a caller-supplied default. Several of the methods are extension methods on object.
 */
#nullable enable
using System;
using System.Globalization;

namespace TORLATIX.ValvaRia.MQ.MQData;

internal static class Converter
{
    #region ToDoubleNullable

    /// <summary>
    /// Doubles are rounded to roundTo decimals with Math.Round's default midpoint-to-even rule, and
    /// ints are returned exactly. Other values are parsed from their text in the current culture
    /// and then rounded, so under a German culture "1,5" reads as 1.5. Unparsable input gives null.
    /// </summary>
    public static double? ToDoubleNullable(object? value, int roundTo = 4)
    {
        if (value == null || value == DBNull.Value)
        {
            return null;
        }

        if (value is double d)
        {
            return Math.Round(d, roundTo);
        }

        if (value is int i)
        {
            return i;
        }

        if (double.TryParse($"{value}", out double res))
            return Math.Round(res, roundTo);

        return null;
    }

    /// <summary>
    /// A failed conversion returns defaultValue, so a result of 0 cannot be told apart from a
    /// missing value unless a different default is passed.
    /// </summary>
    public static double ToDouble(object value, int roundTo = 4, double defaultValue = 0)
    {
        var dblValue = ToDoubleNullable(value, roundTo);

        if (dblValue.HasValue)
            return dblValue.Value;

        return defaultValue;
    }

    #endregion

    #region ToDecimalNullable

    public static decimal? ToDecimalNullable(object? value, int roundTo = 4)
    {
        if (value == null || value == DBNull.Value)
        {
            return null;
        }

        if (value is decimal d)
        {
            return Math.Round(d, roundTo);
        }

        if (decimal.TryParse($"{value}", out decimal res))
        {
            return Math.Round(res, roundTo);
        }

        return null;
    }

    public static decimal ToDecimal(object value, int roundTo = 4, decimal defaultValue = 0)
    {
        var decValue = ToDecimalNullable(value, roundTo);

        if (decValue.HasValue)
            return decValue.Value;

        return defaultValue;
    }

    #endregion

    #region ToIntNullable

    public static int? ToIntNullable(object? value)
    {
        if (value == null || value == DBNull.Value)
        {
            return null;
        }

        if (value is int i)
        {
            return i;
        }

        // Other values convert only if their text is a whole number within int range. "42" gives
        // 42, while "3.7" or a long above int.MaxValue gives null.
        if (Int32.TryParse($"{value}", out Int32 res))
        {
            return res;
        }

        return null;
    }

    /// <summary>
    /// As an extension on object, any value can call ToInt(); a failed conversion yields
    /// defaultValue.
    /// </summary>
    public static int ToInt(this object value, int defaultValue = 0)
    {
        var intValue = ToIntNullable(value);

        if (intValue.HasValue)
            return intValue.Value;

        return defaultValue;
    }

    #endregion

    #region ToLongNullable

    public static long? ToLongNullable(object? value)
    {
        if (value == null || value == DBNull.Value)
        {
            return null;
        }

        // Both int and long are accepted directly. Anything else goes through long.TryParse of its
        // text, so "12.0" gives null.
        if (value is int i) //Alte DB hat Long als Int
        {
            return i;
        }

        if (value is long l)
        {
            return l;
        }

        if (long.TryParse($"{value}", out long res))
        {
            return res;
        }

        return null;
    }

    public static long ToLong(object value, long defaultValue = 0)
    {
        var intValue = ToLongNullable(value);

        if (intValue.HasValue)
            return intValue.Value;

        return defaultValue;
    }

    #endregion

    #region ToBool

    /// <summary>
    /// Works on the value's text, so null becomes "" and yields false. True comes back only for
    /// "1", "-1", "true", "ok", "yes", "y", "ja" or "j", in any letter case. A bool true works
    /// because its text is "True"; "0", "no" and 2 give false.
    /// </summary>
    public static bool ToBool(this object value)
    {
        var str = "" + value;
        if (str.Equals($"1", StringComparison.OrdinalIgnoreCase)
            || str.Equals($"-1", StringComparison.OrdinalIgnoreCase)
            || str.Equals($"true", StringComparison.OrdinalIgnoreCase)
            || str.Equals($"ok", StringComparison.OrdinalIgnoreCase)
            || str.Equals($"yes", StringComparison.OrdinalIgnoreCase)
            || str.Equals($"Y", StringComparison.OrdinalIgnoreCase)
            || str.Equals($"ja", StringComparison.OrdinalIgnoreCase)
            || str.Equals($"j", StringComparison.OrdinalIgnoreCase)
           )
            return true;

        return false;
    }

    #endregion

    #region ToDateTimeNullable

    public static DateTime? ToDateTime(this object? value, DateTime? defaultValue = null)
    {
        if (value != null && value != DBNull.Value)
        {
            // CurrentInfo is read-only, so the date patterns can only be changed for the retries
            // below on a clone.
            DateTimeFormatInfo info = DateTimeFormatInfo.CurrentInfo.Clone() as DateTimeFormatInfo;

            // The attempts run in order: first the current culture, then with US, British, German
            // and ISO short and long patterns swapped in. The first success wins, so an ambiguous
            // day/month order is settled by the earliest attempt that accepts it. If none succeed,
            // defaultValue is returned, as it also is for null and DBNull.
            if (DateTime.TryParse($"{value}", info, DateTimeStyles.None, out DateTime dt))
            {
                return dt;
            }
            //Us English long/short date
            info.ShortDatePattern = "MM/dd/yyyy";
            info.LongDatePattern = "MM/dd/yyyy hh:mm:ss";

            if (DateTime.TryParse($"{value}", info, DateTimeStyles.None, out dt))
            {
                return dt;
            }

            //gb English long/short date
            info.ShortDatePattern = "dd/MM/yyyy";
            info.LongDatePattern = "dd/MM/yyyy hh:mm:ss";

            if (DateTime.TryParse($"{value}", info, DateTimeStyles.None, out dt))
            {
                return dt;
            }

            //de German long/short date
            info.ShortDatePattern = "dd.MM.yyyy";
            info.LongDatePattern = "dd.MM.yyyy hh:mm:ss";

            if (DateTime.TryParse($"{value}", info, DateTimeStyles.None, out dt))
            {
                return dt;
            }


            //ISO long/short date
            info.ShortDatePattern = "yyyy-MM-dd";
            info.LongDatePattern = "yyyy-MM-dd hh:mm:ss";

            if (DateTime.TryParse($"{value}", info, DateTimeStyles.None, out dt))
            {
                return dt;
            }
        }

        return defaultValue;
    }

    #endregion

    #region ToString

    /// <summary>
    /// Null and DBNull give null, and an empty string gives string.Empty, but any other value whose
    /// text is empty gives null. With max above 0 the text is cut to max characters, so "abcdef"
    /// with max 4 becomes "abcd". A max of 0 or less leaves the text whole.
    /// </summary>
    public static string? ToString(object? value, int max = -1)
    {
        if (value == null || value == DBNull.Value)
            return null;

        if (value is string s)
        {
            if (s == "")
                return string.Empty;
        }

        var returnvalue = value.ToString();
        if (returnvalue == "")
        {
            return null;
        }
        else if (max <= 0)
        {
            return returnvalue;
        }
        else
        {
            var maximum = Math.Min(max, returnvalue.Length);
            if (maximum == returnvalue.Length)
                return returnvalue;
            else
                return returnvalue.Substring(0, maximum);
        }
    }

    #endregion

    #region ToGuidNullable

    /// <summary>
    /// A Guid is returned as it is, a byte array is read as 16 raw bytes, and anything else is
    /// parsed from its text. Any exception, such as one from a byte array of the wrong length, is
    /// swallowed and defaultValue is returned.
    /// </summary>
    public static Guid? ToGuid(this object? value, Guid? defaultValue = default(Guid?))
    {
        if (value != null && value != DBNull.Value)
        {
            try
            {
                var type = value.GetType();
                if (type == typeof(Guid))
                {
                    return (Guid)value;
                }
                else if (type == typeof(byte[]))
                {
                    return new Guid((byte[])value);
                }
                else if (Guid.TryParse($"{value}", out Guid g))
                {
                    return g;
                }
            }
            catch { }
        }

        return defaultValue;
    }

    /// <summary>
    /// Gibt ein <see cref="Guid"/> zurück, wenn der Wert als GUID interpretierbar ist.
    /// Andernfalls wird <see cref="Guid.Empty"/> zurückgegeben.
    /// </summary>
    /// <param name="value">Ein beliebiger Wert (z. B. <see cref="Guid"/>, <see cref="string"/>, <see cref="DBNull"/> oder <c>null</c>)</param>
    /// <returns>Ein <see cref="Guid"/> oder <see cref="Guid.Empty"/>, wenn der Wert nicht als GUID erkannt wird.</returns>
    public static Guid ToGuidOrEmpty(this object? value)
    {
        // Unlike ToGuid, this does not decode byte arrays; their text does not parse, so they
        // yield Guid.Empty.
        if (value is null || value == DBNull.Value)
            return Guid.Empty;

        if (value is Guid guid)
            return guid;

        if (Guid.TryParse(value.ToString(), out var parsed))
            return parsed;

        return Guid.Empty;
    }

    #endregion
}
