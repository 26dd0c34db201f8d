using System;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Model;
using TORLATIX.ValvaRia.Standards;
using System.Data;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    using System.Runtime.CompilerServices;

    using TORLATIX.ValvaRia.DataExchange.config;

    using Common = TORLATIX.ValvaRia.Database.TORLATIXCommon;

    /// <summary>
    /// CatalogHelper decorator-class, that provides certain functions to avoid code repetition.
    /// </summary>
    public class CatalogHelperRelation
    {
        /// <summary>
        /// Gets the key from the internal data-table that belongs to the catalog-code.
        /// </summary>
        /// <param name="catalogPk">catalog code (database)</param>
        /// <param name="configInfo">helper object that provides the needed catalog-tables</param>
        /// <returns>key of catalog entry</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetCatalogKey(string catalogPk, ConfigInfo configInfo)
        {
            // catalogPk is put into the filter unquoted, so it must parse as a filter value; "42"
            // gives "fkey_pk_keyname = 42 AND fkey_table = 'extraitem'". Only rows of the
            // extraitem table are searched.
            DataRow[] selectedCatalogs = configInfo.CatalogsVx.Select
                ("fkey_pk_keyname = " + catalogPk + " AND fkey_table = 'extraitem'");

            // Returns null when no row matches; if several rows match, only the first one's key is
            // used.
            return selectedCatalogs.Select(dataRow => dataRow["fkey_key_value"].ToString()).FirstOrDefault();
        }

        /// <summary>
        /// Prepares the catalog helper with the needed paths.
        /// </summary>
        /// <param name="id">the id for the catalog helper</param>
        /// <param name="backgroundLoad">default true, starts a thread to load in bg</param>
        /// <returns>background initiated catalog helper, instance is cached and globally accessible via the Singleton pattern.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CatalogHelper PrepareCatalogHelper(string id, bool backgroundLoad = true)
        {
            // Only unset folders are filled in, so paths set earlier are kept. Each default is a
            // subfolder of the shared public documents folder.
            if (Common.Application.Environment.CatalogPath == null)
            {
                Common.Application.Environment.CatalogPath = System.IO.Path.Combine(
               Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "Catalogues");
            }
            if (Common.Application.Environment.SchemaPath == null)
            {
                Common.Application.Environment.SchemaPath = System.IO.Path.Combine(
           Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "Standards");
            }
            if (Common.Application.Environment.MemoPath == null)
            {
                Common.Application.Environment.MemoPath = System.IO.Path.Combine(
               Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "Memofields");
            }

            // All three paths must be set before this point because the helper receives them at
            // construction. Later changes to the environment paths do not reach this instance.
            var catalogHelper = new CatalogHelper(id, Common.Application.Environment.CatalogPath, Common.Application.Environment.SchemaPath, Common.Application.Environment.MemoPath, backgroundLoad);
            return catalogHelper;
        }
    }
}
