using TORLATIX.Core;
using TORLATIX.Core.Logs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Scoring
{
    /// <summary>
    /// 
    /// After the scoring formulas were modified or built several weeks later no one understood some of the rules
    /// Ex:
    /// "If the inspection was performed with catalog XYZ" - well does the inspection have a relation with the catalog or not?
    /// "Use formulas of catalog X for catalog Y"
    /// "Do not score catalog A B C D but need a score - use formulas of catalog E"
    /// 
    /// </summary>
    public class ScoringCatalogSelector
    {
        private static XmlSerializer _serializer = new XmlSerializer(typeof(ScoringCatalogSelector));
        private static XmlSerializerNamespaces _serializerNamespaces = null;
        private static XmlWriterSettings _writerSettings = new XmlWriterSettings() { Indent = true, IndentChars = "    ", NewLineChars = Environment.NewLine };


        /// <summary>
        /// Reads the selector from the common config folder; a missing file is logged as a warning
        /// and yields an empty selector, so every lookup then returns null rather than throwing.
        /// </summary>
        public static ScoringCatalogSelector Load()
        {
            string fileXml = Path.Combine(TORLATIX.Core.VXRootPathsProvider.DocumentsRootPath, "Common", "Config", $"{nameof(ScoringCatalogSelector)}.xml");
            if (!File.Exists(fileXml))
            {
                Scoring.Log<ScoringCatalogSelector>(LogLevel.Warning, $"File \"{Path.GetFileName(fileXml)}\" in \"{Path.GetDirectoryName(fileXml)}\" is missing", VXComponent.Scoring);
                return new ScoringCatalogSelector();
            }
            return Load(fileXml);
        }

        public static ScoringCatalogSelector Load(string fileXml)
        {
            using (XmlReader xr = XmlReader.Create(fileXml))
            {
                return (ScoringCatalogSelector)_serializer.Deserialize(xr);
            }
        }

        public void Save(string fileXml)
        {
            // Any existing file is removed before writing so the output never keeps content from
            // the previous save.
            if (File.Exists(fileXml)) { File.Delete(fileXml); }

            // Sorting before writing keeps the file order stable by catalog name between saves; it
            // also reorders the lists held by this instance.
            InspectionCatalogRoutes = InspectionCatalogRoutes.OrderBy(t => t.InspectionCatalog).ToList();
            UnscoredCatalogs = UnscoredCatalogs.OrderBy(t => t.InspectionCatalog).ToList();
            ScoringMethodAssignments = ScoringMethodAssignments.OrderBy(t => t.Catalog).ToList();
            if (_serializerNamespaces == null)
            {
                _serializerNamespaces = new XmlSerializerNamespaces();
                // An empty prefix and namespace suppress the default xsi and xsd declarations on
                // the root element.
                _serializerNamespaces.Add("", "");
            }

            using (XmlWriter xw = XmlWriter.Create(fileXml, _writerSettings))
            {
                _serializer.Serialize(xw, this, _serializerNamespaces);
            }
        }
        public List<ScoringCatalogSelectorEntry> InspectionCatalogRoutes { get; set; } = new List<ScoringCatalogSelectorEntry>();
        public List<ScoringCatalogSelectorMethod> ScoringMethodAssignments { get; set; } = new List<ScoringCatalogSelectorMethod>();
        public List<ScoringCatalogSelectorEntry> UnscoredCatalogs { get; set; } = new List<ScoringCatalogSelectorEntry>();


        // Gets and sets go hand in hand, because this is a xml serializable model and this type is just there to show
        // the users the available options in the Scoring.xml.
        // It turns out that properties like the one below still get serialized, but XmlSerializer is able to tell
        // that there are no good values, so it won't serialize the element or attribute.
        // A cleaner method would be to get rid of any getter-restrictions, just implement it as an enum and serialize it,
        // so that the value shows up as Scoring.xml - but this will result in different Scoring.xml output and has the 
        // chance of a bug occuring due to incorrectly naming a property.
        public string AvailableScoringMethods
        {
            // strip the first entry called "undefined"
            get => string.Join(", ", Enum.GetNames(typeof(ScoringStandardMethod)).Skip(1));
            // The empty setter exists only so XmlSerializer accepts the property; read values are
            // discarded.
            set { }
        }
        /// <summary>
        /// A route entry takes precedence; when one exists its UseCatalogPk alone is looked up,
        /// with no fall back to the inspection catalog itself. Returns null when nothing matches.
        /// </summary>
        public ScoringCatalogSelectorMethod GetMethodForInspectionCatalogPk(Guid inspectionCatalogPk)
        {
            ScoringCatalogSelectorEntry route = InspectionCatalogRoutes.FirstOrDefault(t => t.InspectionCatalogPk == inspectionCatalogPk);
            
            if (route != null)
            {
                return ScoringMethodAssignments.FirstOrDefault(t => t.CatalogPk == route.UseCatalogPk);
            }
            else // maybe there is no "UseCatalog" entry for the inspection catalog, so try to use the catalog itself for routing to a scoring method.
            {
                return ScoringMethodAssignments.FirstOrDefault(t => t.CatalogPk == inspectionCatalogPk);
            }
        }
    }

    [XmlType("Entry")]
    public class ScoringCatalogSelectorEntry
    {
        [XmlAttribute]
        public string InspectionCatalog { get; set; }
        [XmlAttribute]
        public Guid InspectionCatalogPk { get; set; }

        /// <summary>
        /// An empty GUID is left out of the file, so entries may be identified by name only.
        /// </summary>
        public bool ShouldSerializeInspectionCatalogPk()
        {
            return InspectionCatalogPk != Guid.Empty;
        }

        [XmlAttribute]
        public string UseCatalog { get; set; }
        [XmlAttribute]
        public Guid UseCatalogPk { get; set; }

        public bool ShouldSerializeUseCatalogPk()
        {
            return UseCatalogPk != Guid.Empty;
        }
    }

    [XmlType("ScoringMethodAssignment")]
    public class ScoringCatalogSelectorMethod
    {
        /// <summary>
        /// This should be the lhs catalog of a System.Data.DataRow in TORLATIX.Database.Local.VX.WP.WP_RATING_FORMULARowCollection
        /// where the column "ISControlCatalog" is marked true. This is called "ScoringCatalog" in the ValvaRia database schema.
        /// </summary>
        [XmlAttribute]
        public string Catalog { get; set; }
        /// <summary>
        /// Corresponds to the lhs catalog GUID of a System.Data.DataRow in TORLATIX.Database.Local.VX.WP.WP_RATING_FORMULARowCollection
        /// where the column "ISControlCatalog" is marked true. This is called "ScoringCatalog" in the ValvaRia database schema.
        /// </summary>
        [XmlAttribute]
        public Guid CatalogPk { get; set; }
        /// <summary>
        /// Maps to one of the IScoringTemplate data providers.
        /// </summary>
        [XmlAttribute]
        public ScoringStandardMethod Method { get; set; }
        [XmlAttribute]
        public bool MergeMultipleRatings { get; set; }
        [XmlAttribute]
        public bool UseOldScoringMethod { get; set; }
        [XmlAttribute]
        public bool CalculateDefectLength { get; set; }
        [XmlAttribute]
        public bool CalculateDefectDensity { get; set; }

        /// <summary>
        /// False flags are omitted from the file, which keeps the config short; a missing attribute
        /// reads back as false.
        /// </summary>
        public bool ShouldSerializeCalculateDefectLength()
        {
            return CalculateDefectLength;
        }
        public bool ShouldSerializeCalculateDefectDensity()
        {
            return CalculateDefectDensity;
        }

        public bool ShouldSerializeUseOldScoringMethod()
        {
            return UseOldScoringMethod;
        }
    }




}
