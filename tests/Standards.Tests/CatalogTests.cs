/*
 * Builds small catalog files with TestCatalog: code classes, base codes, characteristic extensions
 * and raw table rows. Each file is saved to a folder and loaded through CatalogHelper or
 * CatalogBase, and the tests check what those expose. Each test uses its own catalog name, so
 * entries in CatalogHelper's static caches from one test do not answer another. The TestCatalog is
 * disposed by a using block at the end of each test. Two tests load a catalog from a name or
 * folder where no file was saved. One shows the helper then stays empty and uncached; the other
 * shows a later load succeeds once the file exists.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Standards;
using Xunit;

namespace Standards.Tests
{
    public class CatalogTests
    {
        [Fact]
        public void CatalogHelperListsTheOperationCodesOfALoadedCatalogFile()
        {
            // The style flags are combined with a bitwise OR and passed as a long.
            using (var file = new TestCatalog("UK_ENG_TEST_HELPER", (long)(CatalogStyleFlag.WellFormatted | CatalogStyleFlag.EnglishType)))
            {
                var structural = file.CodeClass("Structural");
                var crack = file.BaseCode(structural, "BA");
                file.CharExt(crack, "BAB");
                file.CharExt(crack, "BAC");
                file.BaseCode(structural, "BD");
                // BV is virtual, and XX sits in a virtual class. Neither appears among the op
                // codes below, and neither does BA, which has characteristic extensions. BD, with
                // none, does.
                file.BaseCode(structural, "BV", isVirtual: true);
                file.BaseCode(file.CodeClass("Hidden", isVirtual: true), "XX");
                string folder = file.Save();

                // With backgroundLoad false the catalog is loaded before the constructor returns,
                // so IsReady can be asserted at once.
                var helper = new CatalogHelper(file.Name, folder, TestCatalog.SchemaFolder, folder, backgroundLoad: false);

                Assert.True(helper.IsReady);
                Assert.Equal(file.Key, helper.Id);
                Assert.Equal(new[] { "BAB", "BAC", "BD" }, helper.OpCodes.Select(o => o.Code).OrderBy(c => c).ToArray());
                // An op code's text joins its parent's item and its own: "Item BA, Item BAB".
                Assert.Equal("Item BA, Item BAB", helper.GetOpCode("BAB").Text);
                // The helper is cached statically under the catalog key, and lookup returns the
                // same instance.
                Assert.Same(helper, CatalogHelper.GetCatalogHelper(file.Key));
            }
        }

        [Fact]
        public void CatalogHelperOfAMissingCatalogFileStaysEmptyAndUncached()
        {
            using (var file = new TestCatalog("UK_ENG_TEST_PRESENT", (long)CatalogStyleFlag.WellFormatted))
            {
                string folder = file.Save();

                // Only UK_ENG_TEST_PRESENT was saved, so this name finds no file.
                var helper = new CatalogHelper("UK_ENG_TEST_MISSING", folder, TestCatalog.SchemaFolder, folder, backgroundLoad: false);

                Assert.False(helper.IsReady);
                Assert.Equal(System.Guid.Empty, helper.Id);
                Assert.Empty(helper.OpCodes);
                // A failed load adds no entry to the static file-name cache.
                Assert.False(CatalogHelper.LoadedCatalogsFileName.Keys.Any(k => k.Contains("UK_ENG_TEST_MISSING")));
            }
        }

        [Fact]
        public void CodesAndCharacteristicsAreIndexedAndCountedPerParent()
        {
            using (var file = new TestCatalog("UK_ENG_TEST_CHILDREN", (long)CatalogStyleFlag.WellFormatted))
            {
                var structural = file.CodeClass("Structural");
                var crack = file.BaseCode(structural, "BA");
                file.CharExt(crack, "BAB");
                var deformed = file.BaseCode(structural, "BD");
                var bdA = file.CharExt(deformed, "BDA");
                var operational = file.CodeClass("Operational");
                file.BaseCode(operational, "OA");
                // A raw CHAREXT row whose CE_CharExt_REF is BDA. This makes BDAA a child of BDA,
                // so BD's own CharExtCount stays 1.
                file.Row("CHAREXT", "CE_PK", Guid.NewGuid(), "CE_Catalog_FK", file.Key, "CE_BaseCode_FK", deformed, "CE_CharExt_REF", bdA,
                    "CE_Code", "BDAA", "CE_Item", "Item BDAA", "CE_SortOrder", 1);
                string folder = file.Save();
                var catalogBase = new CatalogBase { CatalogPath = folder, SchemaPath = TestCatalog.SchemaFolder, MemoPath = folder };

                // LoadFromFile returns true when the saved file is found and read.
                Assert.True(catalogBase.LoadFromFile(file.Name, true));
                var catalog = catalogBase.Catalogs().Single();

                BaseCode bd = catalog.BaseCodeByKey(deformed);
                Assert.Equal(1, bd.CharExtCount);
                Assert.Equal("BDA", bd.CharExtByIndex(0).Code);
                // An index past the last characteristic gives null rather than an exception.
                Assert.Null(bd.CharExtByIndex(1));
                CharExt bda = catalog.CharExtByKey(bdA);
                Assert.Equal(1, bda.ChildCount);
                Assert.Equal("BDAA", bda.CharExtByIndex(0).Code);
                Assert.Equal("OA", catalog.CodeClassByKey(operational).BaseCodeByIndex(0).Code);
            }
        }

        [Fact]
        public void ReadingTheParametersOfACodeKeepsAnUnsavedAssignmentToSave()
        {
            using (var file = new TestCatalog("UK_ENG_TEST_PARAMS", (long)CatalogStyleFlag.WellFormatted))
            {
                var crack = file.BaseCode(file.CodeClass("Structural"), "BA");
                var width = file.Row("PARAM", "PARAM_PK", Guid.NewGuid(), "PARAM_Catalog_FK", file.Key, "PARAM_ID", "Q1", "PARAM_Unit", "mm",
                    "PARAM_SortOrder", 1);
                string folder = file.Save();
                var catalogBase = new CatalogBase { CatalogPath = folder, SchemaPath = TestCatalog.SchemaFolder, MemoPath = folder };
                Assert.True(catalogBase.LoadFromFile(file.Name, true));
                // The PARAMX assignment is added only in memory and never saved.
                var assignments = catalogBase.Tables["PARAMX"];
                var added = assignments.NewRow();
                added["PX_PK"] = Guid.NewGuid();
                added["PX_BaseCode_FK"] = crack;
                added["PX_Param_FK"] = width;
                assignments.Rows.Add(added);

                var parameters = catalogBase.Catalogs().Single().BaseCodeByKey(crack).Params();

                Assert.Equal("mm", parameters.Single().Unit);
                // Reading Params() found the unsaved assignment and left its row in the Added
                // state, so it is still saved later.
                Assert.Equal(System.Data.DataRowState.Added, added.RowState);
            }
        }

        [Fact]
        public void ALoadThatFoundNoFileIsNotRememberedAsLoaded()
        {
            using (var file = new TestCatalog("UK_ENG_TEST_LATER", (long)CatalogStyleFlag.WellFormatted))
            {
                file.BaseCode(file.CodeClass("Structural"), "BA");
                // Folder is used before Save, so no catalog file exists there yet.
                var catalogBase = new CatalogBase { CatalogPath = file.Folder, SchemaPath = TestCatalog.SchemaFolder, MemoPath = file.Folder };

                Assert.False(catalogBase.LoadFromFile(file.Name, true));
                file.Save();
                // The same CatalogBase loads the name once the file exists, so the first, failed
                // load was not recorded as loaded.
                Assert.True(catalogBase.LoadFromFile(file.Name, true));
                Assert.Equal(file.Key, catalogBase.Catalogs().Single().Key);
            }
        }
    }
}
