/*
 * Resolves catalog keys either from a configuration table or from a template's assigned catalogs.
 * It also builds a CatalogHelper after making sure the shared catalog, schema and memo folder
 * paths are set, filling each missing one with a folder under the common documents directory.
 */
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using System;
using System.Data;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Base.BLL
{
    public  class CatalogHelperRelation : ICatalogHelperRelation
    {
        /// <summary>
        /// Filters the CatalogsVx table with a DataTable.Select expression on CDIR_PK. Single
        /// quotes are doubled so that a key containing a quote stays a valid literal. Returns
        /// CDIR_Key of the first matching row, or null if no row matches. A null catalogPk becomes
        /// an empty literal.
        /// </summary>
        public string GetCatalogKey(string catalogPk, ConfigInfo configInfo)
        {
            var test = configInfo.CatalogsVx.Select("CDIR_PK ='" + catalogPk?.Replace("'", "''") + "'")
                .Select(dataRow => dataRow["CDIR_Key"].ToString()).FirstOrDefault();
            return test;
        }

        /// <summary>
        /// Returns the name of the template's assigned catalog whose Id equals catalogPk, or null
        /// if none matches.
        /// </summary>
        public string GetCatalogKey(Guid templatePk, Guid catalogPk)
        {
            return TemplateCatalogProvider.GetWCTemplate(templatePk).AssignedCatalogs
                .Where(x => x.Id == catalogPk)
                .Select(x => x.Name).FirstOrDefault();
        }

        /// <summary>
        /// Only paths that are still null get a default, so paths set elsewhere win. The defaults
        /// are written back to the shared environment and stay in place for later calls.
        /// </summary>
        public CatalogHelper PrepareCatalogHelper(string id, bool backgroundLoad = true)
        {
            if (TORLATIXCommon.Application.Environment.CatalogPath == null)
                TORLATIXCommon.Application.Environment.CatalogPath = Path.Combine
                    (Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "TORLATIX\\Common\\Catalogs");
            if (TORLATIXCommon.Application.Environment.SchemaPath == null)
                TORLATIXCommon.Application.Environment.SchemaPath = Path.Combine
                    (Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "TORLATIX\\Common\\Schemas");
            if (TORLATIXCommon.Application.Environment.MemoPath == null)
                TORLATIXCommon.Application.Environment.MemoPath = Path.Combine
                    (Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "TORLATIX\\Common\\Memos");

            return new CatalogHelper(id, TORLATIXCommon.Application.Environment.CatalogPath,
                TORLATIXCommon.Application.Environment.SchemaPath, TORLATIXCommon.Application.Environment.MemoPath,
                backgroundLoad);
        }
    }
}
