/*
 * Builds a numeric range restriction from nullable decimal bounds, step and precision, cast to
 * double. It returns null when both bounds equal zero or all four inputs are null.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Catalog.ColumnRestrictions;

namespace TORLATIX.ValvaRia.Catalog.Conversion.Conversions
{
    class ColumnNumericRangeConversion
    {
        internal static CatalogRestrictionNumericRange Convert(decimal? from, decimal? to, decimal? steps, int? precision)
        {
            if ((from == 0 && to == 0) || (!from.HasValue && !to.HasValue && !steps.HasValue && !precision.HasValue))
            {
                return null;
            }

            return new CatalogRestrictionNumericRange((double?)from, (double?)to, (double?)steps, precision);
        }
    }
}
