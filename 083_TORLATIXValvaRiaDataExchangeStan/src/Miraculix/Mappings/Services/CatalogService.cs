/*
 * Supplies the lists a mapping editor offers to choose from: the catalog directories held in the
 * system database, and the columns of one named catalog. Both queries go through the application
 * environment. Catalogs come from the database, while columns come from a CatalogHelper built from
 * the environment's catalog, schema and memo paths.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using TORLATIX.ValvaRia.Standards;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services
{
    public class CatalogService
       : ICatalogService
    {
        /// <summary>
        /// Загрузка каталогов
        /// </summary>
        /// <returns>Список каталогов</returns>
        public List<CatalogInfo> LoadCatalogs()
        {
            // Entries with any CDIR_Deleted value are excluded. The rest are sorted by CDIR_Key,
            // which becomes the display name.
            return TORLATIXCommon.Application.Environment.SystemDatabase.CATDIRS("", "", 0, 0)
            .Where(x => !x.CDIR_Deleted.HasValue)
            .OrderBy(x => x.CDIR_Key)
            .Select(x => new CatalogInfo()
            {
                Name = x.CDIR_Key,
                Pk = x.CDIR_PK
            }
            ).ToList();
            
        }

        /// <summary>
        /// Загрузка колонок каталога
        /// </summary>
        /// <param name="catalogName">Имя каталога</param>
        /// <returns>Список колонок</returns>
        public List<CatalogColumnInfo> LoadCatalogColumns(string catalogName)
        {
            var result = new List<CatalogColumnInfo>();

            // An unknown catalog name gives a helper whose Catalog is null, and the method then
            // returns an empty list rather than failing.
            var catalogHelper = new CatalogHelper(catalogName, TORLATIXCommon.Application.Environment.CatalogPath,
                TORLATIXCommon.Application.Environment.SchemaPath, TORLATIXCommon.Application.Environment.MemoPath, false);

            if (catalogHelper.Catalog == null)
                return result;

            // Columns from every profile are flattened into one list, in profile order and then
            // column order, both ByItem. Columns that repeat across profiles are kept.
            foreach (var profile in catalogHelper.Catalog.Profiles(CatalogSortOrder.ByItem))
            {
                result.AddRange(profile.Columns(CatalogSortOrder.ByItem).Select(x => new CatalogColumnInfo()
                {
                    Column_ID = x.Column_ID,
                    Export_ID = x.Export_ID,
                    Key = x.Key,
                    Caption = x.Caption
                }));
            }

            return result;
        }
    }
}
