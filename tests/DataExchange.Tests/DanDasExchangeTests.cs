/*
 * Exercises DanDas 2.6 import and export handlers on hand-built reports. Report and Obs build
 * inspection reports with start and end node numbers and observation codes. Import wraps them in a
 * DanDas model, sets up a context with standard, VX and media models, runs the VX mapping handler
 * and returns the mapped model. Import points the template directory at a temporary folder and
 * deletes that folder afterwards, even when the handler throws. The export test writes into a
 * fresh folder and removes it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using TORLATIX.Data;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas260.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas260.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas260.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Infrastructure;
using TORLATIX.ValvaRia.Database.Model;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>DanDas 2.6: the section reports' import mapping, the video position and the per-report files of the export.</summary>
    public class DanDasExchangeTests
    {
        private static TVObs Obs(string code, string remark = null) => new TVObs { TVObsKode = code, TVBemaerk = remark };

        private static TVInspektionType Report(string number, string from, string to, params TVObs[] observations) =>
            new TVInspektionType { Rapportnr = number, Startpunktnr = from, Slutpunktnr = to, TVObsItems = observations.ToList() };

        private static ValvariaModelImport Import(params TVInspektionType[] reports)
        {
            // Both are static settings, so they stay set for later tests in the same process.
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxdandas-templates")).FullName;
            var config = new DataExchangeImportConfig
            {
                ImportFilesNames = new List<string> { Path.Combine(Path.GetTempPath(), "dandas.xml") },
                DatabaseConnection = new DbConnectionProperties { WcuserKey = "DANDAS", WcmetaServer = "", WcmetaDbType = DatabaseType.SQLite },
                WorkstationId = Guid.NewGuid().ToString(),
                DefaultProjectUsage = "0",
                DefaultProjectStatus = "0",
                DefaultProjectCountry = "DNK",
                ProjectRootCatalog = Path.GetTempPath(),
                ProjectName = "DANDAS",
            };
            var context = new DataExchangeContext("DANDAS 2.6", config);
            context.SetStandardModel(new DanDasModel260 { TVInspektionLedningGroup = new TVInspektionGroup260 { TVInspektion = reports.ToList() } });
            context.SetValvariaModel(new ValvariaModelImport());
            context.SetMediaModel(new MediaImportModel());
            try
            {
                new DanDas260ImportVxModelMappingHandler(null).HandleRequest(context);
            }
            finally
            {
                Directory.Delete(TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory, true);
            }
            return context.GetValvariaModel<ValvariaModelImport>();
        }

        [Fact]
        public void ImportMarksAnInspectionStoppedByItsLastObservationAsAbandoned()
        {
            // Of the three observations, the last VA carries a remark. The test expects it to be
            // mapped to the code S3-- and the inspection to be marked abandoned, not completed.
            var model = Import(Report("R1", "N1", "N2", Obs("VA"), Obs("RB"), Obs("VA", "Stop ved rod")));

            Assert.Equal("S3--", model.SectionObservations.Last().OBS_OpCode);
            Assert.True(model.SectionInspections.Single().V_INS_Abandoned);
            Assert.False(model.SectionInspections.Single().V_INS_Completed);
        }

        [Fact]
        public void ImportReusesTheSectionOfARepeatedInspectionWhenAnotherSectionSharesItsStartNode()
        {
            // R2 and R3 both run from N1 to N3, while R1 runs from N1 to N2. Two expected sections
            // mean R3 reuses R2's section even though N1 also starts R1's, and each report still
            // yields its own inspection.
            var model = Import(Report("R1", "N1", "N2", Obs("VA")), Report("R2", "N1", "N3", Obs("VA")), Report("R3", "N1", "N3", Obs("VA")));

            Assert.Equal(2, model.Sections.Count);
            Assert.Equal(3, model.SectionInspections.Count);
        }

        [Fact]
        public void VideoPositionKeepsTheWholeSecondsUnderADanishCulture()
        {
            // The culture is saved here and restored in finally, so the Danish setting does not
            // carry over to other tests on this thread.
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("da-DK");
            try
            {
                // Under da-DK the decimal separator is a comma. The expected 001207 drops the .9
                // fraction rather than rounding up to 001208.
                Assert.Equal("001207", new DanDasModel260CreatingHandler(null).GetPositionFromVideoTimeCounter("00:12:07.9"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ExportWritesOneFileForReportsSharingAReportNumber()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxdandas-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var config = new DataExchangeExportConfigDanDas(new DataExchangeExportConfig { ExportFileName = Path.Combine(folder, "Export.xml") }) { ExportLaterals = true };
                // Two reports share the number R7. After the export both Tekstfil values are
                // expected to read R7.xml, the single per-report file.
                var group = new TVInspektionGroup260 { TVInspektion = new List<TVInspektionType> { Report("R7", "N1", "N2"), Report("R7", "N2", "N3") } };
                group.TVInspektion.ForEach(r => r.Tekstfil = "x");
                var context = new DataExchangeContext("DANDAS 2.6", config);
                context.SetStandardModel(new DanDasModel260 { TVInspektionLedningGroup = group });

                new DanDasFileExportingHandler(null).HandleRequest(context);

                // The ordinal sort fixes the order of the expected names. Only two files means the
                // second R7 report shares the first report's file.
                Assert.Equal(new[] { "Export_Ledning.xml", "R7.xml" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray());
                var combined = new XmlDocument();
                combined.Load(Path.Combine(folder, "Export_Ledning.xml"));
                Assert.Equal(new[] { "R7.xml", "R7.xml" }, combined.GetElementsByTagName("Tekstfil").Cast<XmlElement>().Select(e => e.InnerText).ToArray());
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
