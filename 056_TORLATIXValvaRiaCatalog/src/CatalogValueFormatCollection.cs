/*
 * Holds format strings, each tagged with a catalog identifier and written as repeated
 * ValueFormatItem elements. Get returns the format of the first item whose identifier matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog
{
    public class CatalogValueFormatCollection 
    {
        public CatalogValueFormatCollection()
        { }

        public CatalogValueFormatCollection(String format)
        {
            Add(format);
        }

        public CatalogValueFormatCollection(String format, Guid catalogIdentifier)
        {
            Add(format, catalogIdentifier);
        }

        [XmlElement("ValueFormatItem")]
        public List<CatalogValueFormatItem> Items { get; set; } = new List<CatalogValueFormatItem>();

        public CatalogValueFormatItem Add(string format)
        {
            // Uses CatalogValueFormatItem's implicit conversion, so only Format is set and
            // CatalogIdentifier stays unassigned.
            var item = (CatalogValueFormatItem)format;
            Items.Add(item);
            return item;
        }

        public CatalogValueFormatItem Add(String format, Guid catalogIdentifier)
        {
            var item = Add(format);
            item.CatalogIdentifier = catalogIdentifier;
            return item;
        }

        public String Get(Guid catalogIdentifier)
        {
            // The implicit conversion to String gives null when no item has the identifier.
            return Items.FirstOrDefault(x => x.CatalogIdentifier == catalogIdentifier);
        }
    }
}
