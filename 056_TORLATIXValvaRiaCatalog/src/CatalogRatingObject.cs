using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog
{
   /// <summary>
   /// Object to interpret in a rating
   /// </summary>
   [XmlRoot("RatingObject")]
   public class CatalogRatingObject
   {
      // Reference identifier of a rating. Unique within a rating catalog.
      [XmlAttribute]
      public String ReferenceId { get; set; }
      [XmlAttribute]
      public String Target_ID { get; set; }
      [XmlAttribute]
      public String TargetType { get; set; }
      [ShouldBeEncrypted]
      public String Formula { get; set; }
      [XmlAttribute]
      public Int32 Ordinal { get; set; }
   }
}
