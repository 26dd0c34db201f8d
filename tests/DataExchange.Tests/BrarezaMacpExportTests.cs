/*
 * Runs the MACP 4.4 and 4.2 condition creators over the same small export model and checks both
 * versions' rows in one loop. Model supplies one manhole observation with quantities 1.5 and 2.5,
 * a picture on it and a video document on the inspection. Context wraps a media model, either
 * empty or holding renamings, in an export context. Each creator fills its own standard model,
 * starting from the shared inspection key.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Export.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Export.Creators;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>The MACP 4.4 and 4.2 condition rows and their media rows, built from one manhole inspection.</summary>
    public class BrarezaMacpExportTests
    {
        /// <summary>
        /// The keys are static, so each call to Model produces the same keys and its observation
        /// and document always point at the inspection every Build call asks for. They are fresh
        /// for each test run.
        /// </summary>
        private static readonly Guid InspectionPk = Guid.NewGuid();
        private static readonly Guid ObservationPk = Guid.NewGuid();

        [Fact]
        public void MacpConditionsExportTheSecondDimensionBesideTheFirst()
        {
            var macp44 = new MacpV4_4();
            // Both creators get identical arguments, so their rows can be compared in one loop.
            new MhV4_4ConditionsCreator(Model(), macp44, Context(new MediaModel())).Build(InspectionPk, 1, false);
            var macp42 = new MacpV4_2();
            new MhV4_2ConditionsCreator(Model(), macp42, Context(new MediaModel())).Build(InspectionPk, 1, false);

            foreach (var condition in macp44.Conditions.Concat(macp42.Conditions))
            {
                // Expected values are formatted with "#0.000" in the current culture. For example,
                // 1.5 gives "1.500", or "1,500" where comma is the decimal separator, so the check
                // holds in any culture.
                Assert.Equal(1.5m.ToString("#0.000"), condition.Value1StDimension);
                Assert.Equal(2.5m.ToString("#0.000"), condition.Value2NdDimension);
            }
        }

        [Fact]
        public void MacpMediaRowsNameTheFilesUnderTheirRenamedNames()
        {
            var macp44 = new MacpV4_4();
            // The media model given to each creator now carries renamings, unlike the empty one in
            // the test above.
            new MhV4_4ConditionsCreator(Model(), macp44, Context(Renamings())).Build(InspectionPk, 1, false);
            var macp42 = new MacpV4_2();
            new MhV4_2ConditionsCreator(Model(), macp42, Context(Renamings())).Build(InspectionPk, 1, false);

            foreach (var media in macp44.ConditionsMedia.Concat(macp42.ConditionsMedia))
                Assert.Equal("MH-1_crack.jpg", media.ImageReference);
            foreach (var media in macp44.InspectionsMedias.Concat(macp42.InspectionsMedias))
                Assert.Equal("MH-1_survey.mp4", media.VideoName);
        }

        /// <summary>One manhole observation with two quantities and a picture; the inspection has a video document.</summary>
        private static ValvariaModelExport Model()
        {
            return new ValvariaModelExport
            {
                NodeObservations = new[] { new NODOBS { OBS_PK = ObservationPk, OBS_Inspection_FK = InspectionPk, OBS_OpCode = "DFBR", OBS_Q1_Value = "1.5", OBS_Q2_Value = "2.5" } },
                NodeObservationMedias = new[] { new NODOBSMM { OMM_PK = Guid.NewGuid(), OMM_Observation_FK = ObservationPk, OMM_Type = "PI1", OMM_FileName = "crack.jpg" } },
                Documents = new[] { new DOCU { DOC_PK = Guid.NewGuid(), DOC_Record_REF = InspectionPk, DOC_FileName = "survey.mp4" } }
            };
        }

        private static MediaModel Renamings()
        {
            // Maps the picture and the video document from Model to names prefixed with the
            // manhole key.
            var media = new MediaModel();
            media.MediaRenamings.Add(new MediaRenamingModel { SourceName = "crack.jpg", TargetName = "MH-1_crack.jpg" });
            media.MediaRenamings.Add(new MediaRenamingModel { SourceName = "survey.mp4", TargetName = "MH-1_survey.mp4" });
            return media;
        }

        private static DataExchangeContext Context(MediaModel media)
        {
            // Every context shares one fixed folder under the temp path. The context is labelled
            // 4.4 even when the 4.2 creator uses it.
            string folder = Path.Combine(Path.GetTempPath(), "vxmacp");
            var context = new DataExchangeContext("PACP / LACP / MACP 4.4", new DataExchangeExportConfig { ExportFileName = Path.Combine(folder, "out.mdb"), ProjectPath = folder });
            context.SetMediaModel(media);
            return context;
        }
    }
}
