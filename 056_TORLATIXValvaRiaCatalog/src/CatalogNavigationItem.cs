/*
 * A navigation tree node read from and written to a NavigationItem element. Scalar members become
 * attributes, while Text and Remarks become child collections. Several text members carry the
 * ShouldBeEncrypted marker.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog
{
   /// <summary>
   /// Contains generic information of a navigation tree item
   /// </summary>
   [XmlRoot("NavigationItem")]
   public class CatalogNavigationItem
   {
      [XmlAttribute]
      public String Id { get; set; }
      [XmlAttribute]
      public String ParentId { get; set; }
      [XmlAttribute, ShouldBeEncrypted]
      public String Code { get; set; }
      [XmlAttribute]
      public Boolean IsVirtual { get; set; }
      [XmlAttribute]
      public Int32 SortOrder { get; set; }
      [XmlAttribute]
      public Int64 TypeFlags { get; set; }
      [XmlIgnore]
      public Boolean TypeFlagsSpecified { get; set; }
      [XmlAttribute]
      public Boolean AutoPicture { get; set; }
      [XmlAttribute, ShouldBeEncrypted]
      public String ObsText { get; set; }
      [XmlAttribute, ShouldBeEncrypted]
      public String ObsText2 { get; set; }
      [XmlAttribute, ShouldBeEncrypted]
      public String Follower { get; set; }
      [XmlAttribute, ShouldBeEncrypted]
      public String CloseCode { get; set; }
      /// <summary>
      /// Contains the icon identifier
      /// </summary>
      [XmlAttribute]
      public String IconId { get; set; }
      /// <summary>
      /// Contains the meta code of the item...
      /// </summary>
      [XmlIgnore]
      public String MetaCode { get; set; }

      /// <summary>
      /// XmlSerializer calls these ShouldSerialize methods. IsVirtual and AutoPicture are written
      /// only when true, and TypeFlags only when TypeFlagsSpecified is set.
      /// </summary>
      public Boolean ShouldSerializeIsVirtual() { return IsVirtual; }
      public Boolean ShouldSerializeAutoPicture() { return AutoPicture; }
      public Boolean ShouldSerializeTypeFlags() { return TypeFlagsSpecified; }
      /// <summary>
      /// Text and Remarks start as empty collections, so callers can add items without checking for
      /// null.
      /// </summary>
      [ShouldBeEncrypted]
      public CatalogTextCollection Text { get; set; } = new CatalogTextCollection();
      [ShouldBeEncrypted]
      public CatalogTextCollection Remarks { get; set; } = new CatalogTextCollection();
   }
}
