using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog
{
   /// <summary>
   /// An opcode is combined  from code and characteristics and denotes a certain defect
   /// </summary>
   [XmlRoot("OpCode")]
   public class CatalogOpCode
   {
      /// <summary>
      /// Unique identifier of this opcode (same as in ValvaRia)
      /// </summary>
      [XmlAttribute]
      public Guid Id { get; set; }
      /// <summary>
      /// The reference opcode String (XXX-YYY-ZZZ)
      /// </summary>
      [XmlAttribute, ShouldBeEncrypted]
      public String OpCode { get; set; }
      /// <summary>
      /// The code basecode
      /// </summary>
      [XmlAttribute, ShouldBeEncrypted]
      public String BaseCode { get; set; }
      /// <summary>
      /// The first characterisation
      /// </summary>
      [XmlAttribute, ShouldBeEncrypted]
      public String Characterisation1 { get; set; }
      /// <summary>
      /// The second characterisation
      /// </summary>
      [XmlAttribute, ShouldBeEncrypted]
      public String Characterisation2 { get; set; }
      /// <summary>
      /// The third characterisation
      /// </summary>
      [XmlAttribute, ShouldBeEncrypted]
      public String Characterisation3 { get; set; }
      /// <summary>
      /// The metacode ( NWFV/NHFV/NSFV ...)
      /// </summary>
      [XmlAttribute, ShouldBeEncrypted]
      public String MetaCode { get; set; }
      /// <summary>
      /// List of flags
      /// <para>OPCODE_FLAG_HIDE = 1</para>
      /// <para>OPCODE_FLAG_ANGLE = 2</para>
      /// <para>OPCODE_FLAG_POSINFO = 4</para>
      /// <para>OPCODE_FLAG_LINKED_1500 = 8</para>
      /// <para>OPCODE_FLAG_SPA_2 = 16</para>
      /// <para>OPCODE_FLAG_NEGATIVE = 32</para>
      /// <para>OPCODE_FLAG_SPA_3 = 64</para>
      /// <para>OPCODE_FLAG_LINKED_4500 = 128</para>
      /// </summary>
      [XmlAttribute]
      public Int64 TypeFlags { get; set; }
      [XmlIgnore]
      public Boolean TypeFlagsSpecified { get; set; }
      /// <summary>
      /// Ordinal number of the xml file. Waktbekanntermaßen startet die Reihenfolge im xml immer mit Null....
      /// </summary>
      [XmlAttribute]
      public Int32 Ordinal { get; set; }
      /// <summary>
      /// Sort order within the parent item...
      /// </summary>
      [XmlAttribute]
      public Int32 SortOrder { get; set; }
      [XmlAttribute]
      public Boolean Hidden { get; set; }
      [XmlAttribute]
      public Boolean AutoPicture { get; set; }
      [XmlAttribute, ShouldBeEncrypted]
      public String Follower { get; set; }
      [XmlAttribute, ShouldBeEncrypted]
      public String CloseCode { get; set; }
      public String AssignedNavigationItem { get; set; }
      public Boolean ShouldSerializeHidden() { return Hidden; }
      public Boolean ShouldSerializeAutoPicture() { return AutoPicture; }
      public Boolean ShouldSerializeObservationText2() { return ObservationText2?.Items?.Count>0; }
      // Subelements
      [ShouldBeEncrypted]
      public CatalogTextCollection Text { get; set; } = new CatalogTextCollection();
      [ShouldBeEncrypted]
      public CatalogTextCollection Remarks { get; set; } = new CatalogTextCollection();
      [ShouldBeEncrypted]
      public CatalogTextCollection ObservationText { get; set; } = new CatalogTextCollection();
      [ShouldBeEncrypted]
      public CatalogTextCollection ObservationText2 { get; set; } = new CatalogTextCollection();
      public List<CatalogOpCodeParameter> Parameters { get; set; } = new List<CatalogOpCodeParameter>();
   }
}
