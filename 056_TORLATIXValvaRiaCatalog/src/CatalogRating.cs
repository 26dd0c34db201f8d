/*
 * A rating rule read from and written to a Rating element. The code class, mask, extension, part
 * and quantification are attributes, and Grade and Score are child elements. Several of these
 * carry the ShouldBeEncrypted marker.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog
{
   /// <summary>
   /// Represents a rating score for a specific performance measure
   /// </summary>
   [XmlRoot("Rating")]
   public class CatalogRating
   {
      // Reference identifier of a rating. Unique within a rating catalog.
      [XmlAttribute]
      public String ReferenceId { get; set; }
      [XmlAttribute, ShouldBeEncrypted]
      public String CodeClass { get; set; }
      [XmlAttribute, ShouldBeEncrypted]
      public String CodeMask { get; set; }
      [XmlAttribute, ShouldBeEncrypted]
      public String CodeExtension { get; set; }
      [XmlAttribute, ShouldBeEncrypted]
      public String Part { get; set; }
      /// <summary>
      /// Construction is written only while ConstructionSpecified is true.
      /// </summary>
      [XmlAttribute]
      public Int32 Construction { get; set; }
      [XmlIgnore]
      public Boolean ConstructionSpecified { get; set; }
      [XmlAttribute]
      public String Operator { get; set; }
      [XmlAttribute, ShouldBeEncrypted]
      public String Quantification { get; set; }
      /// <summary>
      /// Grade and Score have no XmlAttribute marker, so they are written as child elements.
      /// </summary>
      [ShouldBeEncrypted]
      public String Grade { get; set; }
      [ShouldBeEncrypted]
      public String Score { get; set; }
      /// <summary>
      /// Ordinal is always written, even when it is 0.
      /// </summary>
      [XmlAttribute]
      public Int32 Ordinal { get; set; }
   }
}
