/*
 * One entry of a value list. It holds keys, an optional colour, and H, S and O score and grade
 * pairs. Each pair is written only when its Specified flag is set.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog
{
   [XmlRoot("ValueListItem")]
   public class CatalogValueListItem
   {
      [XmlAttribute]
      public String Id { get; set; }
      [XmlAttribute]
      public String Key { get; set; }
      [XmlAttribute]
      public String InternalKey { get; set; }
      [XmlAttribute]
      public Int32 OrdinalIndex { get; set; }
      [XmlIgnore]
      public CatalogColor Color { get; set; }
      /// <summary>
      /// Links the CatalogColor to the HtmlColor attribute. On read, the implicit string conversion
      /// turns null or empty text into a null Color. On write, the attribute is left out when Color
      /// is null or empty.
      /// </summary>
      [XmlAttribute("HtmlColor")]
      public String Xml_HtmlColor
      {
         get
         {
            return Color?.Html;
         }
         set
         {
            Color = value;
         }
      }
      /// <summary>
      /// Each Score and Grade decimal is written only while its Specified flag is true, and
      /// XmlSerializer sets the flag when it reads the attribute.
      /// </summary>
      [XmlAttribute]
      public Decimal ScoreH { get; set; }
      [XmlIgnore]
      public Boolean ScoreHSpecified { get; set; }
      [XmlAttribute]
      public Decimal GradeH { get; set; }
      [XmlIgnore]
      public Boolean GradeHSpecified { get; set; }
      [XmlAttribute]
      public Decimal ScoreS { get; set; }
      [XmlIgnore]
      public Boolean ScoreSSpecified { get; set; }
      [XmlAttribute]
      public Decimal GradeS { get; set; }
      [XmlIgnore]
      public Boolean GradeSSpecified { get; set; }
      [XmlAttribute]
      public Decimal ScoreO { get; set; }
      [XmlIgnore]
      public Boolean ScoreOSpecified { get; set; }
      [XmlAttribute]
      public Decimal GradeO { get; set; }
      [XmlIgnore]
      public Boolean GradeOSpecified { get; set; }
      [XmlAttribute]
      public String Operator { get; set; }
      [XmlAttribute]
      public Int32 Construction { get; set; }
      [XmlIgnore]
      public Boolean ConstructionSpecified { get; set; }
      /// <summary>
      /// The caption texts are written under a Captions element, although the property is named
      /// Value.
      /// </summary>
      [ShouldBeEncrypted]
      [XmlElement("Captions")]
      public CatalogTextCollection Value { get; set; } = new CatalogTextCollection();
   }
}
