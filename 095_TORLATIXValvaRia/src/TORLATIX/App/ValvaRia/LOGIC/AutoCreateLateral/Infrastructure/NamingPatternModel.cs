/*
 * Defines a named naming pattern with one or more connection variants, and reads and writes it as
 * XML through custom IXmlSerializable code. Reading accepts either a Variants block or flat
 * elements that fill a first variant. Writing always emits the Variants form. Lookups choose a
 * variant by node type and fall back to the last variant, or to a new empty one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Infrastructure
{
    [XmlRoot("Pattern")]
    [XmlType("Pattern")]
    [XmlInclude(typeof (NamingPatternModel))]
    [Serializable]
    public class NamingPatternModel : IXmlSerializable
    {
        public string Name { get; set; }

        [XmlArray("Variants")]
        public List<ConnectionVariant> Variants { get; set; } = new List<ConnectionVariant>();


        /// <summary>
        /// True when at least one variant has a non-empty lower node pattern. An empty Variants
        /// list gives false.
        /// </summary>
        public bool HasLowerNodePattern()
        {
            return Variants.Any(variant => !string.IsNullOrEmpty(variant.LowerNodeNamePattern));
        }

        public bool HasUpperNodePattern()
        {
            return Variants.Any(variant => !string.IsNullOrEmpty(variant.UpperNodeNamePattern));
        }

        /// <summary>
        /// Matches on LowerNodeType when matchWithLowerNode is set, otherwise on UpperNodeNodeType.
        /// For example, with variants A (LowerNodeType "BR") and B (LowerNodeType "CN"), a lookup
        /// of "XX" with matchWithLowerNode true finds no match and returns B.
        /// </summary>
        public ConnectionVariant GetConnectionVariantByType(
            string nodeType,
            bool matchWithLowerNode = false)
        {
            var variant = Variants.FirstOrDefault(candidate => matchWithLowerNode 
                                                              ? candidate.LowerNodeType == nodeType
                                                              : candidate.UpperNodeNodeType == nodeType);
            if (variant == null)
            {
                if (!Variants.Any())
                {
                    // With no variants, a new empty variant is added to Variants and returned, so
                    // this lookup can change the model.
                    return GetFirstVariantOrCreateNew();
                }
                else
                {
                    variant = Variants.Last();
                }
            }

            return variant;
        }

        #region Deserialization

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Expects the reader to be on the Pattern start tag. The loop stops at EOF or at the next
        /// node named Pattern, which includes the Pattern end tag.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            reader.Read();
            while (!reader.EOF && reader.Name != "Pattern")
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Read();
                    continue;
                }
                var name = reader.Name;
                // An unknown element name matches no case and is skipped whole.
                switch (name)
                {
                    case "Name":
                        Name = reader.ReadElementContentAsString();
                        break;
                    case "UpperNodeNamePattern":
                        // The flat elements all write into the first variant, creating it if none
                        // exists. A Variants element read later replaces the list and discards
                        // those values.
                        GetFirstVariantOrCreateNew().UpperNodeNamePattern = reader.ReadElementContentAsString();
                        break;
                    case "ConnectionNodeNamePattern":
                        GetFirstVariantOrCreateNew().LowerNodeNamePattern = reader.ReadElementContentAsString();
                        break;
                    case "ConnectionNodeNodeType":
                        GetFirstVariantOrCreateNew().LowerNodeType = reader.ReadElementContentAsString();
                        break;
                    case "Variants":
                        // ReadOuterXml returns the whole Variants element and moves the reader
                        // past it. The text is then parsed again by a serializer whose root is
                        // named Variants.
                        using (var stringReader = new StringReader(reader.ReadOuterXml()))
                        {
                            var variantsSerializer = new XmlSerializer(Variants.GetType(), new XmlRootAttribute("Variants"));
                            Variants = (List<ConnectionVariant>) variantsSerializer.Deserialize(stringReader);
                        }
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }
            // Moves past the Pattern end tag so that the caller's reader continues after this
            // element.
            reader.Read();
        }
        #endregion

        #region Serialization

        /// <summary>
        /// XmlSerializer writes the enclosing Pattern element itself, so only Name and Variants are
        /// written here. Flat elements are never written, so a model read from them is saved in the
        /// Variants form.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            var variantSerializer = new XmlSerializer(typeof(ConnectionVariant));
            writer.WriteElementString("Name", Name);
            writer.WriteStartElement("Variants");

            // Passing an empty prefix-to-namespace pair stops each serialized variant from
            // carrying xmlns attributes.
            var emptyNamespaces = new XmlSerializerNamespaces(new XmlQualifiedName[1] {new XmlQualifiedName("", "")});
            foreach (var variant in Variants)
            {
                variantSerializer.Serialize(writer, variant, emptyNamespaces);
            }
            writer.WriteEndElement();
        }
        #endregion

        /// <summary>
        /// Gives the flat XML elements a single target. It adds an empty variant when the list is
        /// empty.
        /// </summary>
        private ConnectionVariant GetFirstVariantOrCreateNew()
        {
            if (!Variants.Any())
            {
                Variants.Add(new ConnectionVariant());
            }

            return Variants[0];
        }

        /// <summary>
        /// Shows the pattern by its Name. This is null when no Name was read or set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
