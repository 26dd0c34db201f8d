/*
 * One format string tagged with a catalog identifier. It converts implicitly to and from String,
 * and a null item gives null.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog
{

   public class CatalogValueFormatItem
   {
	   public static implicit operator CatalogValueFormatItem(String format)
	   {
		   return new CatalogValueFormatItem { Format = format };
	   }
	   public static implicit operator String (CatalogValueFormatItem item)
	   {
		   return item?.Format;
	   }
	   public static CatalogValueFormatItem Create(Guid templateIdentifier, String valueFormat)
	   {
		   return new CatalogValueFormatItem { CatalogIdentifier = templateIdentifier, Format = valueFormat };
	   }

	   [XmlAttribute]
       public Guid CatalogIdentifier { get; set; }
       /// <summary>
       /// Unlike CatalogTextItem, the format is an attribute, not element text.
       /// </summary>
       [XmlAttribute]
       public String Format { get; set; }
    }
}
