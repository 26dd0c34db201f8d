/*
 * Each test builds in-memory catalogs whose ratings map an observation code to grades, saves them
 * with a table of contents and a scoring-method selector into a fresh temp folder, and points the
 * static CatalogProvider.CatalogDirectory and VXRootPathsProvider.DocumentsRootPath at that
 * folder. It then scores section data with Scoring.EvaluateNew and checks the grades per
 * observation or per section. The Catalog, Section and Score helpers share that setup. Score also
 * clears CatalogProvider's private static _catalogToc through reflection before and after each
 * run. The order matters: the files must exist before the paths are set and before scoring reads
 * them. The Netherlands test instead calls ScoringBase.New with the catalog object directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using TORLATIX.ValvaRia.Scoring.Standards;
using Xunit;

namespace Scoring.Tests
{
    public class ScoringTests
    {
        [Fact]
        public void ScoringGradesTheObservationsOfAnInspectionByItsCatalogsRatings()
        {
            // A new GUID-named root keeps runs apart; the finally block deletes the whole tree
            // even when an assertion fails.
            string root = Path.Combine(Path.GetTempPath(), "ScoringTests-" + Guid.NewGuid().ToString("N"));
            try
            {
                // A section catalog with ratings: the code BAB grades structural 4 and operating 2.
                Guid catalogId = Guid.NewGuid();
                // The HasRatings style flag and the Ratings list go together: the one rule grades
                // code BAB, and any other code has no rating.
                var catalog = new WCCatalog
                {
                    ObjectType = ObjectType.Section,
                    BaseStandard = "EN13508",
                    CustomStandard = "TEST",
                    SupportedIdentifiers = { new CatalogIdentifier { Id = catalogId, Country = "D", Language = "D", StyleSpecified = true,
                        Style = (long)(CatalogStyleFlag.WellFormatted | CatalogStyleFlag.GermanType | CatalogStyleFlag.EN13508Type | CatalogStyleFlag.HasRatings) } },
                    Profiles = { new CatalogProfile { Id = Guid.NewGuid(), Format = "TEST", IsStart = true, IsStartSpecified = true } },
                    Ratings = { new CatalogRating { ReferenceId = "B", CodeClass = "B", CodeMask = "BAB", Grade = "|4|2", Ordinal = 1 } }
                };
                string catalogFolder = Directory.CreateDirectory(Path.Combine(root, "Catalogs")).FullName;
                // The file is named after catalog.Name, and the selector assignment below refers
                // to the catalog by that same name.
                catalog.SaveAsXml(Path.Combine(catalogFolder, catalog.Name + ".xml"));
                var toc = new WCCatalogToc();
                // The header Id is the same catalogId that the inspection names in Catalog_REF;
                // this shared id is how the scored inspection reaches this catalog.
                toc.CatalogHeaders.Add(new CatalogHeader { Id = catalogId, BaseType = "EN13508", CustomType = "TEST", Country = "D", Language = "D", ObjectType = "SEC" });
                toc.SaveAsXml(Path.Combine(catalogFolder, "WCCatalog.toc"));
                // This is set only after the catalog XML and the toc are on disk.
                CatalogProvider.CatalogDirectory = catalogFolder;

                // The saved scoring methods route the catalog to the simple rating.
                VXRootPathsProvider.DocumentsRootPath = root;
                // The selector file goes under Common/Config below the root just set as
                // DocumentsRootPath.
                string config = Directory.CreateDirectory(Path.Combine(root, "Common", "Config")).FullName;
                var selector = new ScoringCatalogSelector();
                // The assignment carries both the catalog name and its primary key, and it routes
                // the catalog to ScoringStandardMethod.Simple.
                selector.ScoringMethodAssignments.Add(new ScoringCatalogSelectorMethod { Catalog = catalog.Name, CatalogPk = catalogId, Method = ScoringStandardMethod.Simple });
                selector.Save(Path.Combine(config, "ScoringCatalogSelector.xml"));

                // The ids are kept so the single result and each observation's grades can be
                // picked out after scoring.
                Guid inspectionId = Guid.NewGuid(), crackId = Guid.NewGuid(), otherId = Guid.NewGuid();
                var section = new ScoringData
                {
                    Asset = new ScoringAssetData { PK = Guid.NewGuid(), Key = "S1", Length = 40m, Size1 = 300m, SortOrder = 1 },
                    Inspection = new ScoringInspectionData { PK = inspectionId, Catalog_REF = catalogId, Completed = true, InspectedLength = 40m },
                    Defects = new List<ScoringDefectData>
                    {
                        new ScoringDefectData { PK = crackId, OpCode = "BAB", Distance = 12.5m, SortOrder = 1 },
                        new ScoringDefectData { PK = otherId, OpCode = "BAX", Distance = 20m, SortOrder = 2 }
                    }
                };

                // The key joins the toc header's base type, custom type and object type with
                // underscores: EN13508, TEST and SEC.
                List<ScoringResult> results = new TORLATIX.ValvaRia.Scoring.Scoring().EvaluateNew(new[] { section }, "EN13508_TEST_SEC", null);

                // One section gives exactly one result, and that result carries the inspection's
                // PK, not the asset's.
                ScoringResult result = Assert.Single(results);
                Assert.Equal(inspectionId, result.PK);
                ScoringDefectResult crack = result.Defects.Single(d => d.PK == crackId);
                Assert.Equal(4m, crack.GradeS);
                Assert.Equal(2m, crack.GradeO);
                ScoringDefectResult other = result.Defects.Single(d => d.PK == otherId);
                // BAX matches no rating, so its grades may come back as null or as zero; the ?? 0m
                // accepts both.
                Assert.True((other.GradeS ?? 0m) == 0m && (other.GradeO ?? 0m) == 0m);
            }
            finally
            {
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }

        /// <summary>
        /// Both catalogs rate BAB but grade it 4 and 1, so each result's grade shows which catalog
        /// scored it.
        /// </summary>
        [Fact]
        public void InspectionsOfTwoCatalogsAreScoredOnceEachByTheirOwnCatalog()
        {
            WCCatalog a = Catalog("A", CatalogStyleFlag.GermanType | CatalogStyleFlag.EN13508Type, new CatalogRating { CodeClass = "B", CodeMask = "BAB", Grade = "|4|2", Ordinal = 1 });
            WCCatalog b = Catalog("B", CatalogStyleFlag.GermanType | CatalogStyleFlag.EN13508Type, new CatalogRating { CodeClass = "B", CodeMask = "BAB", Grade = "|1|1", Ordinal = 1 });
            ScoringData inA = Section(a, new ScoringDefectData { PK = Guid.NewGuid(), OpCode = "BAB", Distance = 12.5m, SortOrder = 1 });
            ScoringData inB = Section(b, new ScoringDefectData { PK = Guid.NewGuid(), OpCode = "BAB", Distance = 12.5m, SortOrder = 1 });

            // The two catalogs are saved side by side in one folder and one selector, and both
            // sections are scored in a single call.
            List<ScoringResult> results = Score(new[] { inA, inB }, (a, ScoringStandardMethod.Simple), (b, ScoringStandardMethod.Simple));

            Assert.Equal(2, results.Count);
            Assert.Equal(4m, results.Single(r => r.PK == inA.Inspection.PK).Defects.Single().GradeS);
            // A 1 here, and a 4 above, show that neither inspection was graded by the other's
            // catalog.
            Assert.Equal(1m, results.Single(r => r.PK == inB.Inspection.PK).Defects.Single().GradeS);
        }

        [Fact]
        public void ARatingWithACodeExtensionGradesTheObservationsWhoseMemoMatchesIt()
        {
            // The extension rule comes first; the rule without extension grades the other memos.
            WCCatalog catalog = Catalog("EXT", CatalogStyleFlag.GermanType | CatalogStyleFlag.EN13508Type,
                new CatalogRating { CodeClass = "B", CodeMask = "BAB", CodeExtension = "[A,C,D]", Grade = "|4|2", Ordinal = 1 },
                new CatalogRating { CodeClass = "B", CodeMask = "BAB", Grade = "|1|1", Ordinal = 2 });
            Guid atJoint = Guid.NewGuid(), other = Guid.NewGuid();
            ScoringData section = Section(catalog,
                new ScoringDefectData { PK = atJoint, OpCode = "BAB", Distance = 12.5m, Memo = "D at joint", SortOrder = 1 },
                new ScoringDefectData { PK = other, OpCode = "BAB", Distance = 20m, Memo = "root", SortOrder = 2 });

            ScoringResult result = Assert.Single(Score(new[] { section }, (catalog, ScoringStandardMethod.Simple)));

            // The memo "D at joint" gets the extension rule's structural grade 4.
            Assert.Equal(4m, result.Defects.Single(d => d.PK == atJoint).GradeS);
            // The memo "root" falls through to the Ordinal 2 rule without an extension and gets
            // grade 1.
            Assert.Equal(1m, result.Defects.Single(d => d.PK == other).GradeS);
        }

        [Fact]
        public void ADomesticDrainIsGradedByTheHighestSeverityOfItsDefects()
        {
            // This catalog has no ratings: the domestic method takes each defect's severity from
            // its RateValue.
            WCCatalog catalog = Catalog("DOM", CatalogStyleFlag.EnglishType | CatalogStyleFlag.WRCDomesticDrain);
            ScoringData drain = Section(catalog,
                new ScoringDefectData { PK = Guid.NewGuid(), OpCode = "CL", Distance = 3m, RateValue = 7m, SortOrder = 1 },
                new ScoringDefectData { PK = Guid.NewGuid(), OpCode = "CC", Distance = 8m, RateValue = 3m, SortOrder = 2 });

            // With RateValue 7 and 3, the highest grade expected is 7, not their sum of 10.
            ScoringResult result = Assert.Single(Score(new[] { drain }, (catalog, ScoringStandardMethod.WRCDomestic)));

            Assert.Equal(7m, result.HighestGrade);
        }

        [Fact]
        public void ADanDasSectionWithAProfileCodeOfThreeCharactersIsScored()
        {
            // The grade "2" has no pipe-separated parts, unlike the EN13508 ratings; the code
            // class P with the three-character mask PF2 is the case under test.
            WCCatalog catalog = Catalog("DANDAS", CatalogStyleFlag.DanishType | CatalogStyleFlag.DanDasType,
                new CatalogRating { CodeClass = "P", CodeMask = "PF2", Grade = "2", Ordinal = 1 });
            ScoringData section = Section(catalog, new ScoringDefectData { PK = Guid.NewGuid(), OpCode = "PF2", Distance = 5m, SortOrder = 1 });

            ScoringResult result = Assert.Single(Score(new[] { section }, (catalog, ScoringStandardMethod.DanDas)));

            // The section's statistics hold an entry of type "DEF" whose peak score is the
            // rating's 2.
            Assert.Equal(2m, result.Statistics.Single(t => t.Type == "DEF").PeakScore);
        }

        [Fact]
        public void ANetherlandsSectionAddsUpTheHighestScoreOfEachDefect()
        {
            // Score "|10|5" sits next to Grade "|4|2"; with two BAB defects at 10 each, the
            // expected section total is 10 + 10 = 20.
            WCCatalog catalog = Catalog("NEN", CatalogStyleFlag.NetherlandENType | CatalogStyleFlag.EN13508Type,
                new CatalogRating { CodeClass = "B", CodeMask = "BAB", Grade = "|4|2", Score = "|10|5", Ordinal = 1 });
            ScoringData section = Section(catalog,
                new ScoringDefectData { PK = Guid.NewGuid(), OpCode = "BAB", Distance = 5m, SortOrder = 1 },
                new ScoringDefectData { PK = Guid.NewGuid(), OpCode = "BAB", Distance = 9m, SortOrder = 2 });
            // No files or selector are written here: the method, the catalog object and its first
            // profile go straight to ScoringBase.New.
            var scoring = ScoringBase.New(new ScoringCatalogSelectorMethod { Method = ScoringStandardMethod.EN13508_NEN }, catalog, catalog.Profiles[0]);

            ObjectRecord record = Assert.Single(scoring.GenerateObjectRecords(new[] { section }));
            // Rate fills the record produced by GenerateObjectRecords, so it must come after that
            // call.
            scoring.Rate(record);

            Assert.Equal(20m, record.SysMaxScore);
        }

        /// <summary>
        /// Every catalog built here has BaseStandard "TEST" and object type section. This is why
        /// Score can evaluate all of them under the key "TEST_SEC" whatever their custom names.
        /// </summary>
        private static WCCatalog Catalog(string name, CatalogStyleFlag style, params CatalogRating[] ratings)
        {
            var catalog = new WCCatalog
            {
                ObjectType = ObjectType.Section,
                BaseStandard = "TEST",
                CustomStandard = name,
                SupportedIdentifiers = { new CatalogIdentifier { Id = Guid.NewGuid(), Country = "D", Language = "D", StyleSpecified = true,
                    Style = (long)(style | CatalogStyleFlag.WellFormatted | CatalogStyleFlag.HasRatings) } },
                Profiles = { new CatalogProfile { Id = Guid.NewGuid(), Format = "TEST", IsStart = true, IsStartSpecified = true } }
            };
            // The ratings go in after the initializer because they arrive as a params array, which
            // may be empty, as for the domestic catalog.
            catalog.Ratings.AddRange(ratings);
            return catalog;
        }

        /// <summary>
        /// The inspection's Catalog_REF is the catalog's first identifier id, the same id Score
        /// writes into the toc header and the selector.
        /// </summary>
        private static ScoringData Section(WCCatalog catalog, params ScoringDefectData[] defects) => new ScoringData
        {
            Asset = new ScoringAssetData { PK = Guid.NewGuid(), Key = catalog.CustomStandard, Length = 40m, Size1 = 300m, SortOrder = 1 },
            Inspection = new ScoringInspectionData { PK = Guid.NewGuid(), Catalog_REF = catalog.SupportedIdentifiers[0].Id, Completed = true, InspectedLength = 40m },
            Defects = defects.ToList()
        };

        /// <summary>
        /// Saves the catalogs and their scoring methods in a new folder and scores the sections there.
        /// </summary>
        private static List<ScoringResult> Score(ScoringData[] sections, params (WCCatalog Catalog, ScoringStandardMethod Method)[] catalogs)
        {
            string root = Path.Combine(Path.GetTempPath(), "ScoringTests-" + Guid.NewGuid().ToString("N"));
            // The catalog list is read once a process: it is read again for this folder and after it.
            FieldInfo toc = typeof(CatalogProvider).GetField("_catalogToc", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                // Clearing the cached list first makes the provider read the toc from the folder
                // written below rather than from an earlier test's.
                toc.SetValue(null, null);
                string catalogFolder = Directory.CreateDirectory(Path.Combine(root, "Catalogs")).FullName;
                string config = Directory.CreateDirectory(Path.Combine(root, "Common", "Config")).FullName;
                var headers = new WCCatalogToc();
                var selector = new ScoringCatalogSelector();
                // Each catalog gets three entries: its XML file, a toc header, and a selector
                // assignment to its method.
                foreach (var (catalog, method) in catalogs)
                {
                    CatalogIdentifier id = catalog.SupportedIdentifiers[0];
                    catalog.SaveAsXml(Path.Combine(catalogFolder, catalog.Name + ".xml"));
                    // The header's id, country and language come from the catalog's first
                    // identifier, which is the one Section references.
                    headers.CatalogHeaders.Add(new CatalogHeader { Id = id.Id, BaseType = catalog.BaseStandard, CustomType = catalog.CustomStandard, Country = id.Country, Language = id.Language, ObjectType = "SEC" });
                    selector.ScoringMethodAssignments.Add(new ScoringCatalogSelectorMethod { Catalog = catalog.Name, CatalogPk = id.Id, Method = method });
                }
                // The toc and all catalogs are saved before CatalogDirectory points at the folder.
                headers.SaveAsXml(Path.Combine(catalogFolder, "WCCatalog.toc"));
                CatalogProvider.CatalogDirectory = catalogFolder;
                VXRootPathsProvider.DocumentsRootPath = root;
                selector.Save(Path.Combine(config, "ScoringCatalogSelector.xml"));
                return new TORLATIX.ValvaRia.Scoring.Scoring().EvaluateNew(sections, "TEST_SEC", null);
            }
            finally
            {
                // The cache is cleared again so no later test keeps a list that describes this
                // folder, which is deleted next.
                toc.SetValue(null, null);
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }
    }
}
