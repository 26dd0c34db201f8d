/*
 * Declares loading of the catalog list and, for one catalog named by a string, its column
 * descriptions.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services
{
    public interface ICatalogService
    {
        List<CatalogInfo> LoadCatalogs();
        List<CatalogColumnInfo> LoadCatalogColumns(String catalogName);
    }
}
