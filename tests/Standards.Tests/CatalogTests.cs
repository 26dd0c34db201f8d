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
            using (var file = new TestCatalog("UK_ENG_TEST_HELPER", (long)(CatalogStyleFlag.WellFormatted | CatalogStyleFlag.EnglishType)))
            {
                var structural = file.CodeClass("Structural");
                var crack = file.BaseCode(structural, "BA");
                file.CharExt(crack, "BAB");
                file.CharExt(crack, "BAC");
                file.BaseCode(structural, "BD");
                file.BaseCode(structural, "BV", isVirtual: true);
                file.BaseCode(file.CodeClass("Hidden", isVirtual: true), "XX");
                string folder = file.Save();

                var helper = new CatalogHelper(file.Name, folder, TestCatalog.SchemaFolder, folder, backgroundLoad: false);

                Assert.True(helper.IsReady);
                Assert.Equal(file.Key, helper.Id);
                Assert.Equal(new[] { "BAB", "BAC", "BD" }, helper.OpCodes.Select(o => o.Code).OrderBy(c => c).ToArray());
                Assert.Equal("Item BA, Item BAB", helper.GetOpCode("BAB").Text);
                Assert.Same(helper, CatalogHelper.GetCatalogHelper(file.Key));
            }
        }

        [Fact]
        public void CatalogHelperOfAMissingCatalogFileStaysEmptyAndUncached()
        {
            using (var file = new TestCatalog("UK_ENG_TEST_PRESENT", (long)CatalogStyleFlag.WellFormatted))
            {
                string folder = file.Save();

                var helper = new CatalogHelper("UK_ENG_TEST_MISSING", folder, TestCatalog.SchemaFolder, folder, backgroundLoad: false);

                Assert.False(helper.IsReady);
                Assert.Equal(System.Guid.Empty, helper.Id);
                Assert.Empty(helper.OpCodes);
                Assert.False(CatalogHelper.LoadedCatalogsFileName.Keys.Any(k => k.Contains("UK_ENG_TEST_MISSING")));
            }
        }
    }
}
