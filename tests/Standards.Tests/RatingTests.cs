/*
 * Checks the rating of inspection data against small catalogs built on the fly. Each test writes
 * rating rows with TestCatalog, then saves the catalog and loads it through CatalogBase. It binds
 * the single catalog to an Evaluator, pushes an ObjectRecord holding DefectRecords and calls Rate.
 * It then reads the grades the evaluator wrote back onto those same records. Rating runs in the
 * order Save, LoadFromFile, Bind, Push, Rate; the overall-formula test skips Push, and one test
 * checks the record indexers under a Turkish culture instead.
 */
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
            // The style flags are combined into one long because CAT_Style holds them as a single
            // number.
            using (var file = new TestCatalog("UK_ENG_TEST_PACP", (long)(CatalogStyleFlag.WellFormatted | CatalogStyleFlag.EnglishType | CatalogStyleFlag.PACPType)))
            {
                // A PACP rating: structural grade 4, operating grade 2 for the code BAB.
                file.Row("RATING", "RAT_PK", Guid.NewGuid(), "RAT_Catalog_FK", file.Key, "RAT_CodeClass", "B", "RAT_CodeMask", "BAB",
                    "RAT_Grade", "|4|2", "RAT_SortOrder", 1);
                string folder = file.Save();
                var catalogBase = new CatalogBase { CatalogPath = folder, SchemaPath = TestCatalog.SchemaFolder, MemoPath = folder };
                // Loading must succeed before Catalogs() is read; Single() then fails the test if
                // the file yields no catalog or more than one.
                Assert.True(catalogBase.LoadFromFile(file.Name, true));

                var evaluator = new Evaluator();
                evaluator.Bind(catalogBase.Catalogs().Single(), null, 0);
                var section = new ObjectRecord(Guid.NewGuid(), 40m, 300m, 40m, 1);
                var crack = section.Push(new DefectRecord(Guid.NewGuid(), 12.5m, "BAB", 1));
                // BAX matches no RAT_CodeMask row, so it is expected to stay ungraded at 0 and to
                // leave the section's peak at the BAB grade.
                var unknown = section.Push(new DefectRecord(Guid.NewGuid(), 20m, "BAX", 2));
                evaluator.Push(section);
                evaluator.Rate();

                Assert.Equal(4m, crack.GradeS);
                Assert.Equal(2m, crack.GradeO);
                Assert.Equal(0m, unknown.GradeS);
                Assert.Equal(4m, section.StructuralPeak);
                // The quick rating traces as: highest grade 4 found once gives "41", and no second
                // graded defect (the BAX one has grade 0) gives "00"; the operating side does the
                // same with grade 2.
                Assert.Equal("4100", section.StructuralQuick);
                Assert.Equal("2100", section.OperatingQuick);
            }
        }

        [Fact]
        public void PacpQuickRatingWritesFifteenToNineteenDefectsOfAGradeAsB()
        {
            using (var file = new TestCatalog("UK_ENG_TEST_PACPB", (long)(CatalogStyleFlag.WellFormatted | CatalogStyleFlag.EnglishType | CatalogStyleFlag.PACPType)))
            {
                file.Row("RATING", "RAT_PK", Guid.NewGuid(), "RAT_Catalog_FK", file.Key, "RAT_CodeClass", "B", "RAT_CodeMask", "BAB",
                    "RAT_Grade", "|4|2", "RAT_SortOrder", 1);
                var section = new ObjectRecord(Guid.NewGuid(), 40m, 300m, 40m, 1);
                // Sixteen BAB defects, each with its own distance and sort order, put the count of
                // grade 4 into the 15–19 band, which is written as the letter B instead of a
                // count; no other grade follows, hence "00".
                for (int i = 1; i <= 16; i++)
                    section.Push(new DefectRecord(Guid.NewGuid(), i, "BAB", i));

                Rate(file, section);

                Assert.Equal("4B00", section.StructuralQuick);
                Assert.Equal("2B00", section.OperatingQuick);
            }
        }

        [Fact]
        public void JswasGivesGrade5ToAnObjectWithOnlyOtherCodes()
        {
            using (var file = new TestCatalog("JP_JPN_TEST_JSWAS", (long)(CatalogStyleFlag.WellFormatted | CatalogStyleFlag.JapanType)))
            {
                // No RATING row is written for this catalog, so AB3 matches no rating row of its
                // own.
                var section = new ObjectRecord(Guid.NewGuid(), 40m, 300m, 40m, 1);
                section.Push(new DefectRecord(Guid.NewGuid(), 5m, "AB3", 1));

                Rate(file, section);

                Assert.Equal(5m, section.Grade);
            }
        }

        [Fact]
        public void DinDefectLengthIsTheLengthOfThisRatingsContinuousDefects()
        {
            using (var file = new TestCatalog("DE_DEU_TEST_DIN", (long)(CatalogStyleFlag.WellFormatted | CatalogStyleFlag.GermanType)))
            {
                file.Row("RATING", "RAT_PK", Guid.NewGuid(), "RAT_Catalog_FK", file.Key, "RAT_CodeClass", "B", "RAT_CodeMask", "BAB",
                    "RAT_Grade", "3", "RAT_SortOrder", 1);
                var section = new ObjectRecord(Guid.NewGuid(), 40m, 300m, 40m, 1);
                // With STRTOT at 7, an answer of 7 would mean the section total was taken; the
                // expected 5 is the 15 − 10 m span between the two BAB entries below.
                section["STRTOT"] = 7m;
                section.Push(new DefectRecord(Guid.NewGuid(), 10m, "BAB", 0, 0, "A", "1", null, null, null, null, null, null, false, null, null, 1));
                section.Push(new DefectRecord(Guid.NewGuid(), 15m, "BAB", 0, 0, "B", "1", null, null, null, null, null, null, false, null, null, 2));

                Rate(file, section);

                Assert.Equal(5m, section.SysDefLength);
            }
        }

        [Fact]
        public void OverallFormulasSetTheSystemGradeAndScoreCountUnderTheirKeys()
        {
            using (var file = new TestCatalog("DE_DEU_TEST_DINSYS", (long)(CatalogStyleFlag.WellFormatted | CatalogStyleFlag.GermanType)))
            {
                // Two overall formulas with constant results: GRADE receives 3 and RPOINTSC
                // receives 7, both typed SCORE.
                file.Row("RATOVR", "RAV_PK", Guid.NewGuid(), "RAV_Catalog_FK", file.Key, "RAV_Target_ID", "GRADE", "RAV_TargetType", "SCORE",
                    "RAV_Formula", "3", "RAV_SortOrder", 1);
                file.Row("RATOVR", "RAV_PK", Guid.NewGuid(), "RAV_Catalog_FK", file.Key, "RAV_Target_ID", "RPOINTSC", "RAV_TargetType", "SCORE",
                    "RAV_Formula", "7", "RAV_SortOrder", 2);
                string folder = file.Save();
                var catalogBase = new CatalogBase { CatalogPath = folder, SchemaPath = TestCatalog.SchemaFolder, MemoPath = folder };
                Assert.True(catalogBase.LoadFromFile(file.Name, true));
                var evaluator = new Evaluator();
                evaluator.Bind(catalogBase.Catalogs().Single(), null, 0);

                // No section is pushed, so the SystemRecord returned by Rate holds only what the
                // overall formulas set.
                SystemRecord system = evaluator.Rate();

                Assert.Equal(3m, system.Grade);
                Assert.Equal(7m, system.ScoreCount);
                // RPOINTSC lands in ScoreCount, not in Score, which keeps its default 0; GRADE is
                // readable both as the Grade property and through the indexer.
                Assert.Equal(0m, system.Score);
                Assert.Equal(3m, system["GRADE"]);
            }
        }

        [Fact]
        public void RecordsFindLowerCaseKeysUnderATurkishCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under tr-TR, upper-casing "i" yields a dotted capital İ, so a culture-sensitive
            // upper-case comparison would miss "rpoints", "primarykey" and "guid"; each of these
            // keys contains an i.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
            try
            {
                var key = Guid.NewGuid();
                Assert.Equal(0m, new SystemRecord()["rpoints"]);
                Assert.Equal(key, new DefectRecord(key, 1m, "BAB", 1)["primarykey"]);
                Assert.Equal(key, new ObjectRecord(key, 40m, 300m, 40m, 1)["guid"]);
            }
            finally
            {
                // The thread's culture is restored even when an assertion fails, since it would
                // otherwise carry over to later tests run on the same thread.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// Shared path for tests that rate one section: it saves, loads, binds the only catalog,
        /// pushes the section and rates. Results are read back from the section and its defects,
        /// which the caller still holds.
        /// </summary>
        private static void Rate(TestCatalog file, ObjectRecord section)
        {
            string folder = file.Save();
            var catalogBase = new CatalogBase { CatalogPath = folder, SchemaPath = TestCatalog.SchemaFolder, MemoPath = folder };
            Assert.True(catalogBase.LoadFromFile(file.Name, true));
            var evaluator = new Evaluator();
            evaluator.Bind(catalogBase.Catalogs().Single(), null, 0);
            evaluator.Push(section);
            evaluator.Rate();
        }
    }
}
