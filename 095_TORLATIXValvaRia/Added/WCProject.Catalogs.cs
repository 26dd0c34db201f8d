using System;
using System.Linq;
using System.Threading.Tasks;
using TORLATIX.Core.Logs;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// The open project's default catalogs and the preloading of its templates and catalogs.
    /// </summary>
    public partial class WCProject
    {
        public CatalogHelper DefaultCatalogSection => DefaultCatalog(DefaultJob?.JOB_DefSectionCat_REF, CurrentTemplateSection, "SEC");

        public CatalogHelper DefaultCatalogLateral => DefaultCatalog(DefaultJob?.JOB_DefLateralCat_REF, CurrentTemplateLateral, "LAT");

        public CatalogHelper DefaultCatalogNode => DefaultCatalog(DefaultJob?.JOB_DefNodeCat_REF, CurrentTemplateNode, "NOD");

        /// <summary>
        /// The default job's catalog, else the template's catalog of that kind of object in the
        /// project's language and country.
        /// </summary>
        private CatalogHelper DefaultCatalog(Guid? catalogId, WCTemplate template, string objectType)
        {
            Guid id = catalogId ?? template?.AssignedCatalogs.FirstOrDefault(cat => cat.ObjectType == objectType
                && cat.Language == ThisProject?.PRJ_Language && cat.Country == ThisProject?.PRJ_Country)?.Id ?? Guid.Empty;
            return id == Guid.Empty ? null : CatalogHelper.GetCatalogHelper(id);
        }

        /// <summary>
        /// Starts loading the templates and catalogs of the project's default job in the background,
        /// so that they are at hand when the project opens. A failure only costs the head start.
        /// </summary>
        public static void PreLoadCatalogAndTemplates(ConnectionInfo projectConnection)
        {
            if (projectConnection == null)
                return;
            Task.Run(() =>
            {
                try
                {
                    using (var userDatabase = new UserDatabase(new DataConnector(new DataConnector(projectConnection), "WCUSER", true), true))
                    {
                        var job = DefaultJobOf(userDatabase.Entity, null);
                        foreach (var templateId in new[] { job?.JOB_DefSectionTpl_REF, job?.JOB_DefLateralTpl_REF, job?.JOB_DefNodeTpl_REF })
                            if (templateId.HasValue)
                                TemplateCatalogProvider.GetWCTemplate(templateId.Value);
                        foreach (var catalogId in new[] { job?.JOB_DefSectionCat_REF, job?.JOB_DefLateralCat_REF, job?.JOB_DefNodeCat_REF })
                            if (catalogId.HasValue)
                                CatalogHelper.GetCatalogHelper(catalogId.Value);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Get(CLASS_NAME, VXComponent.VXTemplateAndCatalog).Exception(ex, "Preloading the project's templates and catalogs failed.");
                }
            });
        }

    }
}
