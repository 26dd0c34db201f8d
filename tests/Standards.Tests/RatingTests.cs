using System;
using System.Linq;
using TORLATIX.ValvaRia.Standards;
using Xunit;

namespace Standards.Tests
{
    public class RatingTests
    {
        [Fact]
        public void EvaluatorGradesTheDefectsOfASectionByTheCatalogsRatings()
        {
            using (var file = new TestCatalog("UK_ENG_TEST_PACP", (long)(CatalogStyleFlag.WellFormatted | CatalogStyleFlag.EnglishType | CatalogStyleFlag.PACPType)))
            {
                // A PACP rating: structural grade 4, operating grade 2 for the code BAB.
                file.Row("RATING", "RAT_PK", Guid.NewGuid(), "RAT_Catalog_FK", file.Key, "RAT_CodeClass", "B", "RAT_CodeMask", "BAB",
                    "RAT_Grade", "|4|2", "RAT_SortOrder", 1);
                string folder = file.Save();
                var catalogBase = new CatalogBase { CatalogPath = folder, SchemaPath = TestCatalog.SchemaFolder, MemoPath = folder };
                Assert.True(catalogBase.LoadFromFile(file.Name, true));

                var evaluator = new Evaluator();
                evaluator.Bind(catalogBase.Catalogs().Single(), null, 0);
                var section = new ObjectRecord(Guid.NewGuid(), 40m, 300m, 40m, 1);
                var crack = section.Push(new DefectRecord(Guid.NewGuid(), 12.5m, "BAB", 1));
                var unknown = section.Push(new DefectRecord(Guid.NewGuid(), 20m, "BAX", 2));
                evaluator.Push(section);
                evaluator.Rate();

                Assert.Equal(4m, crack.GradeS);
                Assert.Equal(2m, crack.GradeO);
                Assert.Equal(0m, unknown.GradeS);
                Assert.Equal(4m, section.StructuralPeak);
                Assert.Equal("4100", section.StructuralQuick);
                Assert.Equal("2100", section.OperatingQuick);
            }
        }
    }
}
