/*
 * One text value tagged with a catalog identifier. The text is written as element content and the
 * identifier as an attribute, and implicit conversions turn strings into items and back.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog
{
    public class CatalogTextItem 
    {
	   public static implicit operator CatalogTextItem(String text)
	   {
		   return new CatalogTextItem { Value = text };
	   }
	   public static implicit operator String(CatalogTextItem item)
	   {
		   // A null item converts to a null string.
		   return item?.Value;
	   }
	   public static CatalogTextItem Create(Guid catalogIdentifier, String text)
	   {
		   return new CatalogTextItem { CatalogIdentifier = catalogIdentifier, Value = text };
	   }

	   [XmlAttribute]
       public Guid CatalogIdentifier { get; set; }
       [XmlText]
       public String Value { get; set; }
    }
}
