/*
 * Holds a catalog's identifiers, op codes, navigation items, profiles and ratings as an
 * XML-serializable object, and reads and writes it through one lazily created static
 * XmlSerializer. SaveAsXml and ReadFromXml work on files with indented UTF-8 output and, while the
 * static EncryptionEnabled flag is set, go through the encrypting serializer extensions, which
 * convert marked string properties in place. Save and Create work on a stream with default writer
 * settings and no conversion, and Clone pairs them to make a deep copy through memory. Name and
 * ValueLists are computed from other properties on each read and are not serialized.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog {
    [XmlRoot("Catalog")]
    public class WCCatalog : ICloneable
    {
        /// <summary>
        /// Default for ModelVersion on a new instance; on reading, a ModelVersion attribute in the
        /// file replaces it.
        /// </summary>
        public const string VERSION = "2.0";

        [XmlAttribute]
        public string ModelVersion { get; set; } = VERSION;

        public string Version { get; set; }

        public List<CatalogIdentifier> SupportedIdentifiers { get; set; } = new List<CatalogIdentifier>();

		/// <summary>
		/// Builds BaseStandard_CustomStandard_country_language_type, in the same field order as
		/// CatalogHeader.FullName. Example: BaseStandard "A", CustomStandard "B", first identifier
		/// Country "DE" and Language "de", ObjectType Node gives "A_B_DE_de_NOD". Null standards
		/// join as empty text.
		/// </summary>
		public string Name
        {
            get {
                string objType = null;
                switch (ObjectType) {
                    case ObjectType.Section:
                        objType = "SEC";
                        break;
                    case ObjectType.Lateral:
                        objType = "LAT";
                        break;
                    case ObjectType.Node:
                        objType = "NOD";
                        break;
                    default:
                        objType = "UNK";
                        break;
                }

                // Only the first supported identifier is read; a null list, an empty list or a
                // null value falls back to "UNK".
                string country = SupportedIdentifiers?.Select(x => x.Country).FirstOrDefault() ?? "UNK";
                string language = SupportedIdentifiers?.Select(x => x.Language).FirstOrDefault() ?? "UNK";

                return BaseStandard + "_" + CustomStandard + "_" + country + "_" + language + "_" + objType;
            }
        }

        public ObjectType ObjectType { get; set; }

        public string BaseStandard { get; set; }
        public string CustomStandard { get; set; }

        public List<CatalogOpCode> OpCodes { get; set; } = new List<CatalogOpCode>();
        public List<CatalogNavigationItem> NavigationItems { get; set; } = new List<CatalogNavigationItem>();
        public List<CatalogObservationPlaceholder> ObservationPlaceholders { get; set; } = new List<CatalogObservationPlaceholder>();
        public List<CatalogProfile> Profiles { get; set; } = new List<CatalogProfile>();

        public List<CatalogRating> Ratings { get; set; } = new List<CatalogRating>();
        public List<CatalogRatingObject> RatingObjects { get; set; } = new List<CatalogRatingObject>();
        public List<CatalogRatingParameter> RatingParameters { get; set; } = new List<CatalogRatingParameter>();

        #region not xml serialized properties
        [XmlIgnore]
        public List<CatalogValueList> ValueLists {
            // Recomputed on every access by flattening, in profile order, the value lists of
            // profiles with IsStart set into a new list, so adding to the result does not change
            // any profile.
            get {
                return Profiles
                    .Where(x => x.IsStart)
                    .SelectMany(x => x.ValueLists)
                    .ToList();
            }
        }
        #endregion

        #region ICloneable
        /// <summary>
        /// Round-trips through Save and Create, so members that are not serialized are rebuilt
        /// rather than copied, and no encryption step is applied to the copy.
        /// </summary>
        public object Clone()
        {
            WCCatalog catalogCopy = null;
            using (var stream = new MemoryStream()) {
                // Save disposes its XmlWriter, which flushes the XML into the stream; the default
                // writer settings leave the stream open so it can be read back.
                this.Save(stream);

                // Rewinds so deserialization starts at the first byte just written.
                stream.Position = 0;

                catalogCopy = Create(stream);
            }

            return catalogCopy;
        }
        #endregion

        #region Serialization

        /// <summary>
        /// Read by SaveAsXml and ReadFromXml at the time of each call; a file should be read with
        /// the same setting it was written with.
        /// </summary>
        public static bool EncryptionEnabled = true;

        private static XmlSerializer _serializer;
        private static XmlWriterSettings _writerSettings;

        /// <summary>
        /// Every save and read path calls this first, so the shared serializer and writer settings
        /// exist before use.
        /// </summary>
        private static void InitializeSerializer()
        {
            if (_serializer == null) {
                _serializer = new XmlSerializer(typeof(WCCatalog));
                _writerSettings = new XmlWriterSettings() {
                    Encoding = System.Text.Encoding.UTF8,
                    NewLineChars = Environment.NewLine,
                    Indent = true,
                    IndentChars = "    "
                };
            }
        }

        public void SaveAsXml(string file)
        {
            InitializeSerializer();

            using (XmlWriter writer = XmlWriter.Create(file, _writerSettings)) {
                // The encrypting path converts this instance's marked string properties in place
                // before they are written.
                if (EncryptionEnabled) {
                    _serializer.SerializeWithEncryption(writer, this);
                } else {
                    _serializer.Serialize(writer, this);
                }
            }
        }

        internal void Save(Stream stream)
        {
            InitializeSerializer();

            using (XmlWriter writer = XmlWriter.Create(stream))
                _serializer.Serialize(writer, this);
        }

        /// <summary>
        /// Creates a catlog from an XML file 
        /// </summary>
        /// <param name="file">Source XML File</param>
        /// <returns>WC-Catalog</returns>
        public static WCCatalog ReadFromXml(string file)
        {
            WCCatalog catalog = null;

            InitializeSerializer();
            
            using (XmlReader reader = XmlReader.Create(file)) {
                if (EncryptionEnabled) {
                    catalog = _serializer.DeserializeWithEncryption<WCCatalog>(reader);
                } else {
                    catalog = (WCCatalog)_serializer.Deserialize(reader);
                }
            }

            return catalog;
        }

        /// <summary>
        /// Stream counterpart of Save, without decryption, so it reads exactly what Save writes.
        /// </summary>
        internal static WCCatalog Create(Stream stream)
        {
            WCCatalog catalog = null;

            InitializeSerializer();

            using (XmlReader reader = XmlReader.Create(stream))
                catalog = (WCCatalog)_serializer.Deserialize(reader);

            return catalog;
        }
        #endregion
    }
}
