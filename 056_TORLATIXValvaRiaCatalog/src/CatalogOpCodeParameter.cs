/*
 * One parameter of an opcode, read from and written to XML. Most members are attributes, and the
 * DefaultValue markers keep default settings out of the output. Caption, Unit, Prefix, Suffix and
 * the two restrictions start as null, while the two format collections start empty.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog
{
   // Parameter for certain opcode
   [XmlRoot("OpCodeParameter")]
   public class CatalogOpCodeParameter
   {
      [XmlAttribute]
      public Boolean IsMandatory { get; set; }
      /// <summary>
      /// Derived from IsMandatory, so the IsMandatory attribute is written only when it is true.
      /// </summary>
      [XmlIgnore]
      public Boolean IsMandatorySpecified { get { return IsMandatory; } }
      [XmlAttribute]
      public String ColumnId { get; set; }
      [XmlAttribute]
      public String Placeholder { get; set; }
      [XmlAttribute]
      public PlaceholderType PlaceholderType { get; set; }
      [XmlAttribute, DefaultValue(CatalogColumnDataType.Unknown)]
      public CatalogColumnDataType DataType { get; set; }
      [XmlAttribute]
      public String ListClassId { get; set; }
      [XmlAttribute, DefaultValue(ClockDisplayType.Unknown)]
      public ClockDisplayType ClockType { get; set; }
      /// <summary>
      /// Has no XmlAttribute marker, so it is serialized as a child element.
      /// </summary>
      public String DefaultValue { get; set; }
      [XmlAttribute]
      public Int32 Ordinal { get; set; }
      [XmlAttribute]
      public Int32 SortOrder { get; set; }
      /// <summary>
      /// Caption, Unit, Prefix and Suffix have no initializer and stay null unless XML or a caller
      /// sets them.
      /// </summary>
      [ShouldBeEncrypted]
      public CatalogTextCollection Caption { get; set; }
      public CatalogTextCollection Unit { get; set; }
      [ShouldBeEncrypted]
      public CatalogTextCollection Prefix { get; set; }
      [ShouldBeEncrypted]
      public CatalogTextCollection Suffix { get; set; }
      /// <summary>
      /// Starts as true, and because of the DefaultValue(true) marker it is written only when
      /// false.
      /// </summary>
      [XmlAttribute, DefaultValue(true)]
      public Boolean IsVisible { get; set; } = true;
      public CatalogValueFormatCollection DisplayFormat { get; set; } = new CatalogValueFormatCollection();
      public CatalogValueFormatCollection InputFormat { get; set; } = new CatalogValueFormatCollection();
      /// <summary>
      /// Both restrictions stay null when the XML has no matching element.
      /// </summary>
      public ColumnRestrictions.CatalogRestrictionTextLength TextLengthRestriction { get; set; }
      public ColumnRestrictions.CatalogRestrictionNumericRange NumericRangeRestriction { get; set; }
   }
}
