/*
 * Wraps non-empty text together with its catalog id in a CatalogTextCollection. Null or empty text
 * gives null, so callers must handle a missing collection.
 */
using System;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.Catalog.Conversion.Conversions
{
    class ColumnTextCollectionConversion
    {
        internal static CatalogTextCollection Convert(string text, Guid catalogId)
        {
            if (!String.IsNullOrEmpty(text))
            {
                return new CatalogTextCollection(text, catalogId);
            }

            return null;
        }
    }
}
