/*
 * A rating parameter read from and written to a RatingParameter element. Its name and description
 * are child text collections that start empty.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog
{
   [XmlRoot("RatingParameter")]
   /// <summary>
   /// Parameter used in a rating
   /// </summary>
   public class CatalogRatingParameter
   {
      [XmlAttribute]
      public String ReferenceId { get; set; }
      [XmlAttribute]
      [ShouldBeEncrypted]
      public String Parameter { get; set; }
      /// <summary>
      /// Formula is a child element, not an attribute.
      /// </summary>
      [ShouldBeEncrypted]
      public String Formula { get; set; }
      [XmlAttribute]
      public Int32 Ordinal { get; set; }
      [ShouldBeEncrypted]
      public CatalogTextCollection Name { get; set; } = new CatalogTextCollection();
      [ShouldBeEncrypted]
      public CatalogTextCollection Description { get; set; } = new CatalogTextCollection();
   }
}
