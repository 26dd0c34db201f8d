/*
 * Identifies one catalog through XML attributes. XmlSerializer writes Style only while
 * StyleSpecified is true.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog
{
   public class CatalogIdentifier
   {
      [XmlAttribute]
      public Guid Id { get; set; }
      [XmlAttribute]
      public String Description { get; set; }
      [XmlAttribute]
      public String Country { get; set; }
      [XmlAttribute]
      public String Language { get; set; }
      [XmlAttribute]
      public Int64 Style { get; set; }
      [XmlIgnore]
      public Boolean StyleSpecified { get; set; }
   }
}
