/*
 * Covers four steps of the DWA M-150 export, each run on its own: moving a section's complex shape
 * onto its WKT shape, writing the export files with an optional split into separate files,
 * building observation rows with HgHiHzBuilder, and placing media files in the media model. Each
 * test builds a DataExchangeContext named "DWA M-150" and gives it only the model or config that
 * step reads. It then asserts the changed entity, the written file or the media model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>DWA M-150 export: the complex shape update, the split into files, the observation rows and the media paths.</summary>
    public class DwaM150ExportTests
    {
        /// <summary>
        /// The complex points have X 11 and 31 while the WKT line has 10 and 30, so after the
        /// handler runs the points must have moved onto 10 and 30; only X is asserted.
        /// </summary>
        [Fact]
        public void AComplexShapeOfAMovedSectionIsShiftedOntoTheSectionShape()
        {
            var complex = new ComplexGeometrieData
            {
                GeometryObjects = new List<GeometryObject>
                {
                    new GeometryObject { PointData = new List<PointData> { new PointData { X = "11", Y = "20", Z = "5" }, new PointData { X = "31", Y = "20", Z = "4" } } }
                }
            };
            // OBJ_Complex_Shape holds the shape as JSON, which is why it is serialized here and
            // deserialized again after the handler.
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "H1", OBJ_Shape_WKT = "LINESTRING Z (10 20 5, 30 20 4)", OBJ_Complex_Shape = JsonConvert.SerializeObject(complex) };
            var context = new DataExchangeContext("DWA M-150", new DataExchangeExportConfig());
            // Nodes is set to an empty array rather than being left unset.
            context.SetValvariaModel(new ValvariaModelExport { Sections = new[] { section }, Nodes = new NODE[0] });

            new DWAM150UpdateComplexGeometryShapesHandler(null).HandleRequest(context);

            var points = JsonConvert.DeserializeObject<ComplexGeometrieData>(section.OBJ_Complex_Shape).GeometryObjects[0].PointData;
            Assert.Equal(new[] { "10", "30" }, points.Select(p => p.X).ToArray());
        }

        /// <summary>
        /// With no limit and nodes split out, the KG item K-1 goes to nodes.xml in the export's
        /// folder while the HG item S-1 stays in export.xml.
        /// </summary>
        [Fact]
        public void WithoutALimitTheItemsNotSplitIntoTheirOwnFileGoIntoTheExportFile()
        {
            // A uniquely named temp folder is used, and the finally block deletes it whether or
            // not the asserts pass.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxdwam150-" + Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                var data = new DATA
                {
                    ItemsHg = new List<DATAHG> { new DATAHG { HG001 = "S-1" } },
                    ItemsKg = new List<DATAKG> { new DATAKG { KG001 = "K-1" } }
                };
                var standardModel = new DwaM150StandardModel();
                standardModel.InputFiles.Add(data);
                var config = new DataExchangeExportConfig
                {
                    ExportFileName = Path.Combine(folder, "export.xml"),
                    ConfigInfo = new ConfigInfo { LimitExportedData = LimitExportedData.None, LimitExportDataIntoSeparateData = LimitExportDataIntoSeparateData.ExportNodesIntoSeparateData }
                };
                var context = new DataExchangeContext("DWA M-150", config);
                context.SetStandardModel(standardModel);

                new DwaM150ExportingHandler(null, new FileStreamProvider()).HandleRequest(context);

                Assert.Contains("K-1", File.ReadAllText(Path.Combine(folder, "nodes.xml")));
                string export = File.ReadAllText(Path.Combine(folder, "export.xml"));
                Assert.Contains("S-1", export);
                Assert.DoesNotContain("K-1", export);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TheTechnicalFollowUpOfAnObservationIsExported()
        {
            var inspection = new SECINSP { INS_PK = Guid.NewGuid() };
            // OBS_Inspection_FK links the observation to the inspection, and its OBS_RateVisa
            // value "SA" is expected to come out as HZ205 of the one HZ row.
            var observation = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_Distance = 3.5m, OBS_OpCode = "BAB", OBS_RateVisa = "SA" };
            var hi = new DATAHGHI { HI005 = "DWAM149-2:2013" };

            new HgHiHzBuilder().BuildHz(inspection, hi, new ValvariaModelExport { SectionObservations = new[] { observation } });

            Assert.Equal("SA", Assert.Single(hi.HZ).HZ205);
        }

        /// <summary>
        /// The video named in KI116 goes to NODES/VIDEO under the folder of the export file, not
        /// under ProjectPath; the handler only builds the media model, so the folder is never
        /// created.
        /// </summary>
        [Fact]
        public void TheVideoOfANodeInspectionWithoutObservationsIsCopiedIntoTheNodesFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxdwam150-" + Guid.NewGuid().ToString("N"));
            var data = new DATA
            {
                ItemsHg = new List<DATAHG>(),
                ItemsKg = new List<DATAKG> { new DATAKG { KG001 = "K-1", KI = new List<DATAKGKI> { new DATAKGKI { KI116 = "clip.mpg" } } } }
            };
            var standardModel = new DwaM150StandardModel();
            standardModel.InputFiles.Add(data);
            var config = new DataExchangeExportConfig
            {
                ExportFileName = Path.Combine(folder, "export.xml"),
                ProjectPath = Path.Combine(folder, "project"),
                ExportingMediaFilesType = ExportingMediaFilesType.All,
                ConfigInfo = new ConfigInfo { LimitExportedData = LimitExportedData.ExportLateralsAndNodes }
            };
            var context = new DataExchangeContext("DWA M-150", config);
            context.SetStandardModel(standardModel);
            // An empty export model means the node inspection has no observations to attach media
            // to.
            context.SetValvariaModel(new ValvariaModelExport());

            new DwaM150MediaModelCreatingHandler(null).HandleRequest(context);

            var file = Assert.Single(context.GetMediaModel<MediaModel>().Files);
            Assert.Equal(Path.Combine(folder, "NODES", "VIDEO", "clip.mpg"), file.OutputFile);
        }
    }
}
