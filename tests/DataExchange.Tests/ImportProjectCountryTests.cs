/*
 * Checks how the PipeLogix importer and the ValvaRia format importer choose a new project's
 * country and language when the template's context row names no catalog directory. Both must land
 * on the same answer by falling back to the catalog directory whose custom type equals the
 * template's key.
 */
using System;
using System.Data;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.BLL;
using TORLATIX.ValvaRia.DataExchange.BLL.Pipelogix;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>The country and language an import gives the new project, from its template's catalog.</summary>
    public class ImportProjectCountryTests
    {
        [Fact]
        public void ATemplateWithoutCatalogDirectoryTakesThoseOfTheCatalogOfItsKeysCustomType()
        {
            string template = Guid.NewGuid().ToString();
            var contexts = new DataTable();
            contexts.Columns.Add("CTX_Template_FK");
            contexts.Columns.Add("CTX_CatalogDir_FK");
            // The empty catalog directory reference is the case under test; the columns are added
            // without a type, so every cell holds a string.
            contexts.Rows.Add(template, "");
            var catalogDirs = new DataTable();
            foreach (var column in new[] { "CDIR_PK", "CDIR_Country", "CDIR_Language", "CDIR_CustomType" })
                catalogDirs.Columns.Add(column);
            // Its primary key is a fresh Guid that no context row names, so this row can be
            // reached only through its custom type matching the template key EN13508.
            catalogDirs.Rows.Add(Guid.NewGuid().ToString(), "CHE", "de", "EN13508");
            var templates = new DataTable();
            templates.Columns.Add("TPL_PK");
            templates.Columns.Add("TPL_Key");
            templates.Rows.Add(template, "EN13508");
            var fileName = new FileName { TemplateCatalogues = templates };
            var config = new ConfigInfo { SysCtx = contexts, CatalogsVx = catalogDirs };

            // the PipeLogix import and the ValvaRia format import
            Assert.Equal(new[] { "CHE", "de" }, new PipeLogixImporter().GetCountry(fileName, config, template));
            Assert.Equal(new[] { "CHE", "de" }, new PrepareDataForValvaRiaFormat().GetCountry(fileName, config, template));
        }
    }
}
