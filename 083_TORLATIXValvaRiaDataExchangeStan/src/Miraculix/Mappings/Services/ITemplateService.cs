/*
 * Declares template lookups. It gets the templates for a catalog Guid, a template's fields and
 * columns, and the names of its columns that have an internal value list. It also lists the
 * TABLEDIR entries.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services
{
    public interface ITemplateService
    {
        List<TemplateInfo> LoadTemplateListForCatalog(Guid catalog);
        List<TemplateField> LoadTempateColumns(Guid template);
        List<TABLEDIR> LoadTableNames();
        List<TemplateColumn> LoadColumns(Guid template);
        string[] LoadColumnsWithInternalValueList(Guid template);
    }
}
