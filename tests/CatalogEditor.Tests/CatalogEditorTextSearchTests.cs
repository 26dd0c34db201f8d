/*
 * Builds a catalog holding one base code and three extension rows, one of them deleted, then
 * searches for "wide" and checks the single hit. Tables and columns are added only where
 * CatalogBase lacks them, so the setup works whether or not it already defines them. The hit must
 * name its table and carry every key from the code class down to the matching row.
 */
using System;
using System.Data;
using TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS;
using TORLATIX.ValvaRia.Standards;
using Xunit;

namespace CatalogEditor.Tests
{
    /// <summary>The catalog editor's text search: a hit carries the keys the editor walks down to show it.</summary>
    public class CatalogEditorTextSearchTests
    {
        [Fact]
        public void HitInASecondExtensionCarriesItsWholeKeyChainAndDeletedRowsAreSkipped()
        {
            Guid codeClass = Guid.NewGuid(), baseCode = Guid.NewGuid(), ext1 = Guid.NewGuid(), ext2 = Guid.NewGuid();
            var catalog = new CatalogBase();
            DataTable bc = catalog.Tables.Contains("BASECODE") ? catalog.Tables["BASECODE"] : catalog.Tables.Add("BASECODE");
            foreach (var c in new[] { "BC_PK", "BC_Class_FK" }) if (!bc.Columns.Contains(c)) bc.Columns.Add(c, typeof(Guid));
            if (!bc.Columns.Contains("BC_Item")) bc.Columns.Add("BC_Item", typeof(string));
            DataTable ce = catalog.Tables.Contains("CHAREXT") ? catalog.Tables["CHAREXT"] : catalog.Tables.Add("CHAREXT");
            foreach (var c in new[] { "CE_PK", "CE_BaseCode_FK", "CE_CharExt_REF" }) if (!ce.Columns.Contains(c)) ce.Columns.Add(c, typeof(Guid));
            if (!ce.Columns.Contains("CE_Item")) ce.Columns.Add("CE_Item", typeof(string));
            if (!ce.Columns.Contains("CE_Deleted")) ce.Columns.Add("CE_Deleted", typeof(DateTime));
            // Key chain: ext2 points to ext1 through CE_CharExt_REF, both extensions point to the
            // base code, and the base code points to the code class through BC_Class_FK.
            DataRow b = bc.NewRow(); b["BC_PK"] = baseCode; b["BC_Class_FK"] = codeClass; b["BC_Item"] = "Crack"; bc.Rows.Add(b);
            DataRow e1 = ce.NewRow(); e1["CE_PK"] = ext1; e1["CE_BaseCode_FK"] = baseCode; e1["CE_Item"] = "Longitudinal"; ce.Rows.Add(e1);
            DataRow e2 = ce.NewRow(); e2["CE_PK"] = ext2; e2["CE_BaseCode_FK"] = baseCode; e2["CE_CharExt_REF"] = ext1; e2["CE_Item"] = "Wide opening"; ce.Rows.Add(e2);
            // This row also contains "wide" but has CE_Deleted set, so the search must skip it.
            DataRow gone = ce.NewRow(); gone["CE_PK"] = Guid.NewGuid(); gone["CE_BaseCode_FK"] = baseCode; gone["CE_Item"] = "Wide old"; gone["CE_Deleted"] = DateTime.Now; ce.Rows.Add(gone);

            using (var search = new CatalogEditorTextSearch { CatalogBase = catalog })
            {
                // Lower-case "wide" is expected to find "Wide opening", so the match ignores case.
                search.Search("wide");
                DataRow hit = Assert.Single(search.Result.Select());
                Assert.Equal("CHAREXT", hit["TS_Table"]);
                // The keys run from the code class down to the hit: class, base code, first
                // extension, second extension. This is the path the editor walks to show the row.
                Assert.Equal(new object[] { codeClass, baseCode, ext1, ext2 }, new[] { hit["TS_PK1"], hit["TS_PK2"], hit["TS_PK3"], hit["TS_PK4"] });
            }
        }
    }
}
