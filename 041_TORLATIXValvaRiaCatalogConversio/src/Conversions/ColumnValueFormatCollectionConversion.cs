/*
 * Wraps non-empty value format text with its catalog id in a CatalogValueFormatCollection,
 * returning null for null or empty text instead of an empty collection.
 */
using System;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.Catalog.Conversion.Conversions
{
    class ColumnValueFormatCollectionConversion
    {
        internal static CatalogValueFormatCollection Convert(string text, Guid catalogId)
        {
            if (!String.IsNullOrEmpty(text))
            {
                return new CatalogValueFormatCollection(text, catalogId);
            }

            return null;
        }
    }
}
