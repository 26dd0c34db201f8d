/*
 * Holds text variants, each tagged with a catalog identifier and written as repeated TextItem
 * elements. Get returns the text of the first item whose identifier matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog
{
    public class CatalogTextCollection
    {
        public CatalogTextCollection()
        { }

        public CatalogTextCollection(String text)
        {
            Add(text);
        }

        public CatalogTextCollection(String text, Guid catalogIdentifier)
        {
            Add(text, catalogIdentifier);
        }
        
        [XmlElement("TextItem")]
        public List<CatalogTextItem> Items { get; set; } = new List<CatalogTextItem>();
        
        public CatalogTextItem Add(string text)
        {
            // Uses CatalogTextItem's implicit conversion from string, so the new item has only
            // Value set.
            var item = (CatalogTextItem)text;
            Items.Add(item);
            return item;
        }

        public CatalogTextItem Add(String text, Guid catalogIdentifier)
        {
            var item = Add(text);
            item.CatalogIdentifier = catalogIdentifier;
            return item;
        }

        public String Get(Guid catalogIdentifier)
        {
            // The matching item becomes a string through the implicit conversion. With no match
            // the result is null.
            return Items.FirstOrDefault(x => x.CatalogIdentifier == catalogIdentifier);
        }
    }
}
