/*
 * Defines the XML model of a template: identifiers, localized text and format items, value lists
 * with their items, views with their columns, and the WCTemplate root. XmlSerializer attributes
 * fix the element and attribute names. Xml_Sorting and Xml_HtmlColor act as proxy properties that
 * turn a typed value into attribute text and back. ShouldSerialize methods, a pattern
 * XmlSerializer recognises, leave out attributes holding their default. MergeModification combines
 * a base template with a modification template through MergeTemplates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template
{
    public class TemplateIdentifier
    {
        [XmlAttribute] public Guid Id { get; set; }

        [XmlAttribute] public string Language { get; set; }

        /// <summary>
        /// Measurement System (US or Metric)
        /// </summary>
        [XmlAttribute] public TemplateSystemOfUnits SystemOfUnits { get; set; }

        /// <summary>
        /// User-defined description (might contain the province, the region or something similiar)
        /// </summary>
        [XmlAttribute] public string Description { get; set; }
    }

    public class TemplateTextCollection
    {
        [XmlElement("TextItem")] public List<TemplateTextItem> Items { get; set; } = new List<TemplateTextItem>();

        /// <summary>
        /// Converts through the implicit string operator, so the new item has only Value set and
        /// keeps an empty TemplateIdentifier unless one is assigned later.
        /// </summary>
        public TemplateTextItem Add(string text)
        {
            var result = (TemplateTextItem)text;
            Items.Add(result);
            return result;
        }

        public TemplateTextItem Add(string text, Guid templateIdentifier)
        {
            // The item is already in Items when its identifier is set. Because it is a reference,
            // the stored entry gets the id as well.
            var result = Add(text);
            result.TemplateIdentifier = templateIdentifier;
            return result;
        }
    }

    public class TemplateTextItem
    {
        [XmlAttribute] public Guid TemplateIdentifier { get; set; }
        [XmlText] public string Value { get; set; }

        public static implicit operator TemplateTextItem(string text)
        {
            return new TemplateTextItem
            {
                Value = text
            };
        }

        /// <summary>
        /// A null item gives null instead of throwing.
        /// </summary>
        public static implicit operator string(TemplateTextItem item)
        {
            return item?.Value;
        }


        public static TemplateTextItem Create(Guid templateIdentifier, string text)
        {
            return new TemplateTextItem
            {
                TemplateIdentifier = templateIdentifier,
                Value = text
            };
        }
    }

    public class TemplateValueFormatCollection
    {
        [XmlElement("ValueFormatItem")] public List<TemplateValueFormatItem> Items { get; set; } = new List<TemplateValueFormatItem>();

        public TemplateValueFormatItem Add(string format)
        {
            // Uses the implicit conversion, so only Format is set here.
            var result = (TemplateValueFormatItem)format;
            Items.Add(result);

            return result;
        }

        public TemplateValueFormatItem Add(string format, Guid templateIdentifier)
        {
            var result = Add(format);
            result.TemplateIdentifier = templateIdentifier;

            return result;
        }
    }

    public class TemplateValueFormatItem
    {
        [XmlAttribute] public Guid TemplateIdentifier { get; set; }
        [XmlAttribute] public string Format { get; set; }

        public static implicit operator TemplateValueFormatItem(string format)
        {
            return new TemplateValueFormatItem
            {
                Format = format
            };
        }

        public static implicit operator string(TemplateValueFormatItem item)
        {
            return item?.Format;
        }


        public static TemplateValueFormatItem Create(Guid templateIdentifier, string valueFormat)
        {
            return new TemplateValueFormatItem
            {
                TemplateIdentifier = templateIdentifier,
                Format = valueFormat
            };
        }
    }

    [XmlType("ValueList")]
    public class TemplateValueList
    {
        [XmlElement("ValueListItem")] public List<TemplateValueListItem> Items { get; set; } = new List<TemplateValueListItem>();

        [XmlAttribute] public string Name { get; set; }

        [XmlAttribute] public TemplateValueListType ListType { get; set; }

        /// <summary>
        /// Held as flags and written through Xml_Sorting. XmlIgnore keeps the enum from being
        /// serialized directly.
        /// </summary>
        [XmlIgnore] public TemplateValueListSorting Sorting { get; set; }

        [XmlAttribute("Sorting")]
        public string Xml_Sorting
        {
            get
            {
                var result = new List<string>();
                // Writes each set flag by name, separated by commas. Unknown and Ascending are
                // never written, because the setter restores Ascending whenever Descending is
                // absent.
                foreach (TemplateValueListSorting currentValue in Enum.GetValues(typeof(TemplateValueListSorting)))
                {
                    if (currentValue != TemplateValueListSorting.Unknown &&
                        currentValue != TemplateValueListSorting.Ascending &&
                        Sorting.HasFlag(currentValue))
                    {
                        result.Add(Convert.ToString(currentValue));
                    }
                }

                // Returning null leaves the Sorting attribute out of the XML altogether.
                if (result.Count == 0)
                {
                    return null;
                }

                return string.Join(",", result);
            }
            set
            {
                // Starts from Unknown, so each assignment replaces the earlier flags instead of
                // adding to them.
                Sorting = TemplateValueListSorting.Unknown;
                if (!string.IsNullOrEmpty(value))
                {
                    foreach (var currentSortingRaw in value.Split(','))
                    {
                        // Parts that fail to parse are skipped without error.
                        if (Enum.TryParse(currentSortingRaw.Trim(), out TemplateValueListSorting currentSorting))
                        {
                            Sorting |= currentSorting;
                        }
                    }

                    // Example: "Descending" gives Descending without Ascending. Any other
                    // non-empty text, even text with no valid part, gets Ascending added. A null
                    // or empty value leaves Unknown.
                    if (!Sorting.HasFlag(TemplateValueListSorting.Descending))
                    {
                        Sorting |= TemplateValueListSorting.Ascending;
                    }
                }
            }
        }

        [XmlAttribute]
        public int CompatibleListClassType { get; set; }
        /// <summary>
        /// XmlSerializer calls this to decide whether to write the attribute, so a zero value is
        /// left out and reads back as zero.
        /// </summary>
        public bool ShouldSerializeCompatibleListClassType()
        {
            return CompatibleListClassType != 0;
        }

        public override string ToString()
        {
            return $"{Name ?? "{NameNotSpecified}"}, ListType = {ListType}";
        }
    }

    [XmlRoot("ValueListItem")]
    public class TemplateValueListItem
    {
        [XmlAttribute] public string Key { get; set; }

        [XmlAttribute] public string InternalKey { get; set; }

        [XmlAttribute] public int OrdinalIndex { get; set; }

        [XmlIgnore] public TemplateColor Color { get; set; }
        /// <summary>
        /// Proxy attribute for Color. Reading gives Color's Html text, or null when there is no
        /// color. Writing relies on a conversion from string to TemplateColor.
        /// </summary>
        [XmlAttribute("HtmlColor")]
        public string Xml_HtmlColor
        {
            get { return Color?.Html; }
            set { Color = value; }
        }

        /// <summary>
        /// Captions are kept in a text collection, and the value-translation methods in WCTemplate
        /// read only its first item.
        /// </summary>
        [XmlElement("Captions")] public TemplateTextCollection Value { get; set; } = new TemplateTextCollection();
    }

    [XmlType("View")]
    public class TemplateView
    {
        [XmlAttribute] public string Name { get; set; }

        public TemplateBoundObject BoundObject { get; set; } = new TemplateBoundObject();

        [XmlElement("Column")] public List<TemplateColumn> Columns { get; set; } = new List<TemplateColumn>();

        [XmlAttribute] public TemplateViewKind Kind { get; set; }

        [XmlAttribute] public Guid Id { get; set; }

        /// <summary>
        /// User-defined text
        /// </summary>
        [XmlAttribute] public string Description { get; set; }

        [XmlAttribute]
        public bool IsModified { get; set; }
        /// <summary>
        /// A false IsModified is not written, and a missing attribute reads back as false.
        /// </summary>
        public bool ShouldSerializeIsModified()
        {
            return IsModified;
        }

        public override string ToString()
        {
            return $"{Name ?? "{NameNotSpecified}" }, BoundObject = { (BoundObject?.ObjectName ?? "{NotSpecified}")}";
        }
    }

    /// <summary>
    /// Flat record of one value-list entry. Its nullable fields can stay unset when a source has no
    /// value for them.
    /// </summary>
    public class ValueListItemDto
    {
        public Guid LIST_PK { get; set; }
        public string LIST_Name { get; set; }
        public string LIST_Item { get; set; }
        public string LIST_Caption { get; set; }
        public string LIST_Description { get; set; }
        public bool? LIST_Comment { get; set; }
        public string LIST_Internal { get; set; }
        public int? LIST_Color { get; set; }
        public string LIST_Icon_ID { get; set; }
        public int? LIST_SortOrder { get; set; }
    }

    [XmlRoot("Template")]
    public partial class WCTemplate : ICloneable
    {
        /// <summary>
        /// Default for ModelVersion. A file that omits the attribute keeps this value after
        /// loading, because XmlSerializer only overwrites members present in the XML.
        /// </summary>
        public const string VERSION = "3.0";

        [XmlAttribute] public string ModelVersion { get; set; } =  VERSION;

        [XmlAttribute]
        public Guid BaseTemplateIdentifier { get; set; }
        
        [XmlAttribute]
        public bool IsModification { get; set; }

        /// <summary>
        /// Never written to XML and privately set. Clone sets it to true on the copy it returns.
        /// </summary>
        [XmlIgnore]
        public bool IsCloned { get; private set; }

        public List<TemplateIdentifier> SupportedIdentifiers { get; set; } = new List<TemplateIdentifier>();

        public List<TemplateAssignedCatalog> AssignedCatalogs { get; set; } = new List<TemplateAssignedCatalog>();

        public List<TemplateClassificationColorPreset> ClassificationColorPresets { get; set; } = new List<TemplateClassificationColorPreset>();

        /// <summary>
        /// Views are written as repeated View elements directly under the root, not inside a
        /// wrapping list element. ValueLists are written the same way.
        /// </summary>
        [XmlElement("View")] public List<TemplateView> Views { get; set; } = new List<TemplateView>();

        public List<TemplateClassificationColorScope> ClassificationColorScopes { get; set; } = new List<TemplateClassificationColorScope>();

        [XmlElement("ValueList")] public List<TemplateValueList> ValueLists { get; set; } = new List<TemplateValueList>();

        public TemplateDefaultValueCollection DefaultValues { get; set; } = new TemplateDefaultValueCollection();

        public string Version { get; set; }

        public string Name { get; set; }

        public string AutonamingPreset { get; set; }

        /// <summary>
        /// Only a template that is not itself a modification can take a modification. Calling this
        /// on a modification, or passing a template whose IsModification is false, throws before
        /// MergeTemplates runs.
        /// </summary>
        public WCTemplate MergeModification(WCTemplate modification)
        {
            if (IsModification)
                throw new NotSupportedException("This is a modification template. It can be merged with another modification");
            if (!modification.IsModification)
                throw new ArgumentException("Template is not a modification. It can be merged.", nameof(modification));
            return MergeTemplates.Execute(this, modification);
        }
        /// <summary>
        /// Leaves BaseTemplateIdentifier out when it is Guid.Empty. The method below leaves
        /// IsModification out when it is false.
        /// </summary>
        public bool ShouldSerializeBaseTemplateIdentifier()
        {
            return BaseTemplateIdentifier != Guid.Empty;
        }
        public bool ShouldSerializeIsModification()
        {
            return IsModification;
        }
    }
}
