/*
 * Holds the data types for cross-standard comparison and the provider that builds the comparison
 * service from a JSON file. CatalogTemplateInfo and CrossCatalogTemplateItem compare by value, so
 * the service can test whole records and single pairs with Equals. CrossStandardsConfiguration,
 * with its CrossStandardItem entries, is the shape the JSON is read into. The provider reads the
 * file at the shared static path on each CreateCrossStandardsService call and hands the result to
 * a new service.
 */
using TORLATIX.ValvaRia.Template.CrossStandards.Service;
using System.IO;
using System.Text.Json;

namespace TORLATIX.ValvaRia.Template.CrossStandards
{
    public class CatalogTemplateInfo
    {
        public System.Guid SectionTemplateId { get; set; }
        public System.Guid SectionCatalogId { get; set; }
        public System.Guid LateralTemplateId { get; set; }
        public System.Guid LateralCatalogId { get; set; }
        public System.Guid NodeTemplateId { get; set; }
        public System.Guid NodeCatalogId { get; set; }

        /// <summary>
        /// Equal only when all six ids match. Any other type, including null, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is CatalogTemplateInfo other)
            {
                return SectionTemplateId == other.SectionTemplateId
                    && SectionCatalogId == other.SectionCatalogId
                    && LateralTemplateId == other.LateralTemplateId
                    && LateralCatalogId == other.LateralCatalogId
                    && NodeTemplateId == other.NodeTemplateId
                    && NodeCatalogId == other.NodeCatalogId;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Combines the ids with the 17/23 multiply-add pattern over the same fields as Equals.
            // Unchecked lets the multiplication wrap on overflow instead of throwing.
            unchecked
            {
                int hash = 17;
                hash = (hash * 23) + SectionTemplateId.GetHashCode();
                hash = (hash * 23) + SectionCatalogId.GetHashCode();
                hash = (hash * 23) + LateralTemplateId.GetHashCode();
                hash = (hash * 23) + LateralCatalogId.GetHashCode();
                hash = (hash * 23) + NodeTemplateId.GetHashCode();
                hash = (hash * 23) + NodeCatalogId.GetHashCode();
                return hash;
            }
        }
    }
    internal class CrossCatalogTemplateItem
    {
        public System.Guid TemplateId { get; set; }
        public System.Guid CatalogId { get; set; }

        public override bool Equals(object obj)
        {
            if (obj is CrossCatalogTemplateItem other)
            {
                return TemplateId == other.TemplateId && CatalogId == other.CatalogId;
            }

            return false;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = (hash * 23) + TemplateId.GetHashCode();
                hash = (hash * 23) + CatalogId.GetHashCode();
                return hash;
            }
        }
    }

    internal class CrossStandardsConfiguration
    {
        public System.Collections.Generic.List<CrossStandardItem> CrossStandards { get; set; } = new System.Collections.Generic.List<CrossStandardItem>();
    }

    internal class CrossStandardItem
    {
        public string FromDescription { get; set; }
        public System.Guid FromTemplateId { get; set; }
        public System.Guid FromCatalogId { get; set; }
        public string ToDescription { get; set; }
        public System.Guid ToTemplateId { get; set; }
        public System.Guid ToCatalogId { get; set; }
        /// <summary>
        /// When true, the entry also links the To pair back to the From pair.
        /// </summary>
        public bool IsBidirectional { get; set; }
    }
    public class CrossStandardsServiceProvider : ICrossStandardsServiceProvider
    {
        /// <summary>
        /// Static and shared by every provider instance. It must point at the JSON file before
        /// CreateCrossStandardsService is called, or that call throws.
        /// </summary>
        public static string ConfigPath;

        public ICrossStandardsService CreateCrossStandardsService()
        {
            var configuration = ReadConfig();

            if (configuration == null)
            {
                throw new System.InvalidOperationException($"CrossStandardsConfiguration not found or invalid. Please ensure proper configuration file exists at the specified path: {ConfigPath}");
            }

            return new CrossStandardsService(configuration);
        }

        private CrossStandardsConfiguration ReadConfig()
        {
            CrossStandardsConfiguration result = null;
            // A missing file or a null ConfigPath leaves result null, which the caller turns into
            // an InvalidOperationException. Malformed JSON throws from Deserialize instead.
            if (File.Exists(ConfigPath))
            {
                using (var openStream = new FileStream(ConfigPath, FileMode.Open, FileAccess.Read))
                {
                    // System.Text.Json matches property names case-sensitively by default, so the
                    // file's keys must match the property names as written. A JSON document that
                    // is just null also yields null here.
                    result = JsonSerializer.Deserialize<CrossStandardsConfiguration>(openStream, new JsonSerializerOptions { AllowTrailingCommas = true });
                }
            }

            return result;
        }
    }
}
