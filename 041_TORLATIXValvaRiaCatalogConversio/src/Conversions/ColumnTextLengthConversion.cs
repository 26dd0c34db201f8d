/*
 * Creates a text length restriction only for positive lengths. Null, zero or negative lengths fail
 * the lifted comparison and give null.
 */
using System;
using TORLATIX.ValvaRia.Catalog.ColumnRestrictions;

namespace TORLATIX.ValvaRia.Catalog.Conversion.Conversions
{
    class ColumnTextLengthConversion
    {
        internal static CatalogRestrictionTextLength Convert(int? length)
        {
            if (length > 0)
            {
                return new CatalogRestrictionTextLength(length.Value);
            }

            return null;
        }
    }
}
