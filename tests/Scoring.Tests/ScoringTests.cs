using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring;
using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using Xunit;

namespace Scoring.Tests
{
    public class ScoringTests
    {
        [Fact]
        public void ScoringGradesTheObservationsOfAnInspectionByItsCatalogsRatings()
        {
            string root = Path.Combine(Path.GetTempPath(), "ScoringTests-" + Guid.NewGuid().ToString("N"));
            try
            {
                // A section catalog with ratings: the code BAB grades structural 4 and operating 2.
                Guid catalogId = Guid.NewGuid();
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
                catalog.SaveAsXml(Path.Combine(catalogFolder, catalog.Name + ".xml"));
                var toc = new WCCatalogToc();
                toc.CatalogHeaders.Add(new CatalogHeader { Id = catalogId, BaseType = "EN13508", CustomType = "TEST", Country = "D", Language = "D", ObjectType = "SEC" });
                toc.SaveAsXml(Path.Combine(catalogFolder, "WCCatalog.toc"));
                CatalogProvider.CatalogDirectory = catalogFolder;

                // The saved scoring methods route the catalog to the simple rating.
                VXRootPathsProvider.DocumentsRootPath = root;
                string config = Directory.CreateDirectory(Path.Combine(root, "Common", "Config")).FullName;
                var selector = new ScoringCatalogSelector();
                selector.ScoringMethodAssignments.Add(new ScoringCatalogSelectorMethod { Catalog = catalog.Name, CatalogPk = catalogId, Method = ScoringStandardMethod.Simple });
                selector.Save(Path.Combine(config, "ScoringCatalogSelector.xml"));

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

                List<ScoringResult> results = new TORLATIX.ValvaRia.Scoring.Scoring().EvaluateNew(new[] { section }, "EN13508_TEST_SEC", null);

                ScoringResult result = Assert.Single(results);
                Assert.Equal(inspectionId, result.PK);
                ScoringDefectResult crack = result.Defects.Single(d => d.PK == crackId);
                Assert.Equal(4m, crack.GradeS);
                Assert.Equal(2m, crack.GradeO);
                ScoringDefectResult other = result.Defects.Single(d => d.PK == otherId);
                Assert.True((other.GradeS ?? 0m) == 0m && (other.GradeO ?? 0m) == 0m);
            }
            finally
            {
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }
    }
}
