/*
 * Turns a nullable placeholder type number into PlaceholderType. Null gives Undefined, a value
 * passing Enum.IsDefined is cast directly, and any other value gives Undefined.
 */
using System;

namespace TORLATIX.ValvaRia.Catalog.Conversion.Conversions
{
    class ColumnPlaceholderTypeConversion
    {
        internal static PlaceholderType Convert(long? type)
        {
            if (!type.HasValue)
            {
                return PlaceholderType.Undefined;
            }

            if (Enum.IsDefined(typeof(PlaceholderType), type))
            {
                return (PlaceholderType)type.Value;
            }

            return PlaceholderType.Undefined;
        }
    }
}
