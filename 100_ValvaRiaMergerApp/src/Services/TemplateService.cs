/*
 * Points the static template, catalog and cross-standards configuration paths at a shared folder
 * under common documents when that folder exists, or else at App_Data beside the executable. It
 * then looks up a template's name and its unit precisions by id. Because the paths are static,
 * creating this service changes where every later catalog lookup in the process reads from. Each
 * lookup runs under a per-instance lock, and any failure returns placeholder details instead of
 * throwing.
 */
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.CrossStandards;
using System;
using System.IO;
using System.Reflection;
using Valvaria.Merger.Helpers;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.App.Services
{
    internal class TemplateService
    {
        private readonly ILogger _logger = Logger.Get<TemplateService>();
        private readonly object _templateLibLock = new object();

        public TemplateService()
        {
            var commonData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "TORLATIX", "Common");
            // Only the existence of the common folder decides the branch. Both branches set all
            // three paths, so the sources are never mixed.
            if (Directory.Exists(commonData))
            {
                TemplateCatalogProvider.TemplateDirectory = Path.Combine(commonData, "Templates");
                TemplateCatalogProvider.CatalogDirectory = Path.Combine(commonData, "Catalogs", "Version4");
                CrossStandardsServiceProvider.ConfigPath = Path.Combine(commonData, "Config", "CrossStandards.json");
            }
            else
            {
                var directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                TemplateCatalogProvider.TemplateDirectory = Path.Combine(directory, "App_Data", "Templates");
                TemplateCatalogProvider.CatalogDirectory = Path.Combine(directory, "App_Data", "Catalogs", "Version4");
                CrossStandardsServiceProvider.ConfigPath = Path.Combine(directory, "App_Data", "Config", "CrossStandards.json");
            }
            
        }

        /// <summary>
        /// A null id returns placeholders without touching the catalog. Units joins the entry
        /// precision, part precision and project unit with slashes, so the values 2, 3 and X give
        /// 2/3/X.
        /// </summary>
        public TemplateDetails GetTemplateDetails(Guid? guid)
        {
            if (!guid.HasValue)
                return new TemplateDetails();

            try
            {
                // The lock object belongs to this instance, so two TemplateService objects do not
                // block each other.
                lock (_templateLibLock)
                {
                    var template = TemplateCatalogProvider.GetWCTemplate(guid.Value);
                    var unitsEntry = UnitsHelper.GetNodeEntryPrecision(guid);
                    var unitsPart = UnitsHelper.GetNodePartPrecision(guid);
                    var unitsProject = UnitsHelper.GetProjectUnit(template);
                    return new TemplateDetails
                    {
                        Name = template?.Name ?? "-",
                        Units = $"{unitsEntry}/{unitsPart}/{unitsProject}"
                    };
                }
            }
            catch (Exception e)
            {
                // The error is logged and swallowed, so a caller cannot tell a failure from a
                // missing id.
                _logger.Exception("Get Template Info", e);
                return new TemplateDetails();
            }
        }
    }

    /// <summary>
    /// Both properties default to "-", so an empty instance displays as having no data.
    /// </summary>
    internal class TemplateDetails
    {
        public string Name { get; set; } = "-";
        public string Units { get; set; } = "-";
    }
}
