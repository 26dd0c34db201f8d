/*
 * Describes an observation field for XML. DataType is written as an attribute, and the text
 * members are written as child collections that start empty.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog
{
   // Describes an observation field in valvaria...
   [XmlRoot("ObservationPlaceholder")]
   public class CatalogObservationPlaceholder
   {
      [XmlAttribute]
      public String Placeholder { get; set; }
      [XmlAttribute]
      public CatalogColumnDataType DataType { get; set; }
      /// <summary>
      /// DefaultValue means the serializer leaves out PlaceholderType while it equals Undefined.
      /// </summary>
      [DefaultValue(PlaceholderType.Undefined) ]
      public PlaceholderType PlaceholderType { get; set; }
      [ShouldBeEncrypted]
      public CatalogTextCollection Text { get; set; } = new CatalogTextCollection();
      [ShouldBeEncrypted]
      public CatalogTextCollection Prefix { get; set; } = new CatalogTextCollection();
      [ShouldBeEncrypted]
      public CatalogTextCollection Suffix { get; set; } = new CatalogTextCollection();
      /// <summary>
      /// Unit is the only text collection here without the ShouldBeEncrypted marker.
      /// </summary>
      public CatalogTextCollection Unit { get; set; } = new CatalogTextCollection();
      [ShouldBeEncrypted]
      public CatalogTextCollection ToolTip { get; set; } = new CatalogTextCollection();
   }
}
