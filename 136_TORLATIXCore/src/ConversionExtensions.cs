using System;
using System.Globalization;
using System.Threading;
using TORLATIX.Common;

namespace TORLATIX.Core
{
    public static class ConversionExtensions
    {

        /// <summary>
        /// converts a decimal into an integer value - unavoidable data loss if there are digits after the decimal point
        /// </summary>
        public static Int32? ToInteger( this Decimal value )
        {
            // The explicit cast truncates toward zero (2.9 becomes 2, -2.9 becomes -2) and throws
            // OverflowException outside the Int32 range; the result is never null despite the
            // nullable return type.
            return ( Int32 )value;
        }

        /// <summary>
        /// converts a decimal into a double
        /// </summary>
        public static Double ToDouble( this Decimal value )
        {
            // Conversion to Double can lose precision for values with more than about 15
            // significant digits.
            return ( Double )value;
        }

        /// <summary>
        /// converts a decimal into an integer value if a specify flag is true - unavoidable data loss if there are digits after the decimal point
        /// </summary>
        public static Int32? ToSpecifiedInteger( this Decimal value, Boolean specified )
        {
            if ( !specified )
                return null;

            // Truncates toward zero like ToInteger and throws on Int32 overflow.
            return ( Int32 )value;
        }

        /// <summary>
        /// converts the specified string into an integer value. Returns null if cannot parse the string
        /// </summary>
        public static Int32? ToInteger( this String integerString )
        {
            // Depends on the calling thread's culture, so the same text can parse differently on
            // machines with different regional settings.
            return integerString.ToInteger( Thread.CurrentThread.CurrentCulture );
        }

        /// <summary>
        /// converts the specified string into an integer value taking into account culture. 
        /// Returns null if cannot parse the string
        /// </summary>
        public static Int32? ToInteger( this String integerString, CultureInfo culture )
        {
            if ( String.IsNullOrEmpty( integerString ) )
                return null;

            // Check if its n integer format as specified by the culture
            Int32 value;
            // NumberStyles.Number allows group separators, so with an en-US culture "1,000" parses
            // as 1000 here before the decimal fallback is reached.
            if ( Int32.TryParse( integerString, NumberStyles.Number, culture, out value ) )
                return value;

            // Not an integer format - convert to decimal and then into an integer
            // this allows us to convert -1.0 into -1 for example.
            Decimal? decimalValue = integerString.ToDecimal( culture );
            if ( decimalValue.HasValue && ( Decimal.Truncate( decimalValue.Value ) > Int32.MaxValue || Decimal.Truncate( decimalValue.Value ) < Int32.MinValue ) )
                return null;
            return decimalValue.ToInteger();
        }

        /// <summary>
        /// converts the specified string into an integer64 value. Returns null if cannot parse the string
        /// </summary>
        public static Int64? ToInteger64( this String integerString )
        {
            return integerString.ToInteger64( Thread.CurrentThread.CurrentCulture );
        }

        /// <summary>
        /// converts the specified string into an integer64 value taking into account culture. 
        /// Returns null if cannot parse the string
        /// </summary>
        public static Int64? ToInteger64( this String integerString, CultureInfo culture )
        {
            if ( String.IsNullOrEmpty( integerString ) )
                return null;

            if ( culture == null )
                return null;

            // Check if its an integer format as specified by the culture
            Int32 value;
            // Only the Int32 range is tried first; larger numbers fall through to the decimal
            // path, which handles the full Int64 range.
            if ( Int32.TryParse( integerString, NumberStyles.Number, culture, out value ) )
                return value;

            // Not an integer format - convert to decimal and then into an integer
            // this allows us to convert -1.0 into -1 for example.
            return integerString.ToDecimal( culture ).ToInteger64();
        }

        /// <summary>
        /// Converts a string to a boolean value. Returns null if cannot parse the string
        /// </summary>
        public static Boolean? ToBoolean( this String booleanString )
        {
            if ( String.IsNullOrEmpty( booleanString ) )
                return null;

            // Lowercasing lets "TRUE" and "True" match; any other text such as "yes" or "2" yields
            // null, not false.
            booleanString = booleanString.ToLowerInvariant();

            if ( booleanString == "1" || booleanString == "true" )
                return true;
            else if ( booleanString == "0" || booleanString == "false" )
                return false;
            else
                return null;
        }

        public static String NullIfEmptyString( this String textString )
        {
            return String.IsNullOrEmpty( textString ) ? null : textString;
        }

        /// <summary>
        /// converts a specified string into a decimal. Will return null if there is a parse error
        /// Treats comma and full stop as the same number
        /// </summary>
        public static Decimal? ToDecimal( this String integerString )
        {
            return integerString.ToDecimal( Thread.CurrentThread.CurrentCulture );
        }

        /// <summary>
        /// converts a specified string into a decimal the complies with the constraints of the culture. Null if parse error
        /// Treats comma and full stop as the same number
        /// </summary>
        public static Decimal? ToDecimal( this String integerString, CultureInfo culture )
        {
            if ( String.IsNullOrEmpty( integerString ) )
                return null;

            if ( culture == null )
                return null;

            /* Replace invalid SI prefix markers (, or .) with in-culture versions */
            String invariantPrefix = culture.NumberFormat.CurrencyDecimalSeparator;
            // Both comma and full stop become the culture's decimal separator, so thousands
            // separators are not supported: with en-US, "1,234.5" becomes "1.234.5" and fails to
            // parse, returning null.
            integerString = integerString.Replace( ",", invariantPrefix );
            integerString = integerString.Replace( ".", invariantPrefix );

            Decimal value;
            if ( Decimal.TryParse( integerString, NumberStyles.Number, culture, out value ) )
                return value;
            return null;
        } // end of method ToDecimal( this String integerString, CultureInfo culture )

        public static Double? ToDouble( this String integerString, CultureInfo culture )
        {
            if ( String.IsNullOrEmpty( integerString ) )
                return null;

            if ( culture == null )
                return null;

            /* Replace invalid SI prefix markers (, or .) with in-culture versions */
            String invariantPrefix = culture.NumberFormat.CurrencyDecimalSeparator;
            integerString = integerString.Replace(",", invariantPrefix);
            integerString = integerString.Replace(".", invariantPrefix);

            Double value;
            // NaN is rejected so callers never receive a non-number; infinities are not filtered
            // here.
            if (Double.TryParse(integerString, NumberStyles.Number, culture, out value) && !Double.IsNaN(value))
                return value;
            return null;
        } // end of method ToDouble( this String integerString, CultureInfo culture )

        public static Double? ToDouble( this String integerString )
        {
            // The null check is repeated here, although the overload below also returns null for
            // null or empty text.
            if (integerString == null)
            {
                return null;
            }
            return integerString.ToDouble( Thread.CurrentThread.CurrentCulture );
        }

        /// <summary>
        /// A value type that can be null or have a value.
        /// Converts value to Nullable where the Value is only set when specified is true.
        /// </summary>
        /// <typeparam name="T">Any value type</typeparam>
        /// <param name="value">value to store or discard in Nullable</param>
        /// <param name="specified">true to store value in Nullable, false to discard value</param>
        public static T? ToValueWhenSpecified<T>( this T value, Boolean specified ) where T : struct
        {
            if ( !specified )
                return null;

            return value;
        }

        public static Int32? ToInteger( this Decimal? value )
        {
            if ( value.HasValue )
            {
                // Decimal.ToInt32 truncates toward zero and throws OverflowException outside the
                // Int32 range.
                return Decimal.ToInt32( value.Value );
            }
            return null;
        }

        public static Int64? ToInteger64( this Decimal? value )
        {
            if ( value.HasValue )
            {
                return Decimal.ToInt64( value.Value );
            }
            return null;
        }

        /// <summary>
        /// Same behaviour as ToInteger64 for nullable decimals.
        /// </summary>
        public static Int64? ToLong( this Decimal? value )
        {
            if ( value.HasValue )
            {
                return Decimal.ToInt64( value.Value );
            }
            return null;
        }

        public static String ToString( this Decimal? value, IFormatProvider provider )
        {
            if ( value.HasValue )
            {
                return value.Value.ToString( provider );
            }
            return null;
        }

        public static String ToString( this Decimal? value, String format )
        {
            if ( value.HasValue )
            {
                return value.Value.ToString( format );
            }
            return null;
        }

        public static String ToStringInvariantCulture( this Decimal? value, String format )
        {
            // Returns an empty string for null, unlike the ToString overloads above, which return
            // null.
            return value.HasValue ? value.Value.ToString( format, CultureInfo.InvariantCulture ) : String.Empty;
        }

        public static String ToString( this Decimal? value, String format, IFormatProvider formatProvider )
        {
            return value.HasValue ? value.Value.ToString( format, formatProvider ) : String.Empty;
        }

        public static Int64? ToLong( this Double value )
        {
            // Convert.ToInt64 rounds to the nearest integer with ties to even (2.5 becomes 2, 3.5
            // becomes 4), unlike the decimal casts, which truncate; NaN or values outside the
            // Int64 range throw OverflowException.
            return Convert.ToInt64( value );
        }

        public static Int64? ToLong( this Double? value )
        {
            if ( value.HasValue )
            {
                return Convert.ToInt64( value.Value );
            }
            return null;
        }
    }
}
