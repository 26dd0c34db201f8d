/*
 * Declares catalog key lookup, by configuration table or by template, and the creation of a
 * CatalogHelper. CatalogHelperRelation implements it.
 */
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.Standards;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    public interface ICatalogHelperRelation
    {
        string GetCatalogKey(string catalogPk, ConfigInfo configInfo);
        string GetCatalogKey(Guid templatePk, Guid catalogPk);

        CatalogHelper PrepareCatalogHelper(string id, bool backgroundLoad = true);
    }
}
