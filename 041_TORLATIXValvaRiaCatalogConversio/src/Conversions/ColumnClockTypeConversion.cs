using System;

namespace TORLATIX.ValvaRia.Catalog.Conversion.Conversions
{
    class ColumnClockTypeConversion
    {
        /// <summary>
        /// Missing or unknown clock values both fall back to Unknown, so a bad legacy value never
        /// throws.
        /// </summary>
        internal static ClockDisplayType Convert(int? clockType)
        {
            if (!clockType.HasValue)
            {
                return ClockDisplayType.Unknown;
            }

            if (Enum.IsDefined(typeof(ClockDisplayType), clockType))
            {
                return (ClockDisplayType)clockType.Value;
            }

            return ClockDisplayType.Unknown;
        }
    }
}
