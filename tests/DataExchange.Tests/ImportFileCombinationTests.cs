/*
 * Tests for the import wizard's file check and file combining, and for how the Interlis exports
 * limit their data to laterals. Each test writes small files into a fresh temp folder or builds a
 * model in code, runs one class directly, and reads back its result: the standard written into the
 * file list, the combined XML file, or the standard model in the context. SectionAndLateral builds
 * the same export model for both Interlis export tests, one inspected main section and one
 * inspected lateral, so the limit must pick the lateral's inspection.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.InterlisTransfer;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.BLL;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>The import wizard's file check: the chosen files' standard found and several files combined into one.</summary>
    public class ImportFileCombinationTests
    {
        [Fact]
        public void ASufribFileWhoseFirstLineIsItsShortHeaderIsRecognised()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxcombine-" + Guid.NewGuid().ToString("N"))).FullName;
            string file = Path.Combine(folder, "survey.txt");
            // The first line is the file's short header and the second a single data line.
            File.WriteAllLines(file, new[] { "*ALGE", "#A1=1" });
            // The list has the columns of the wizard's file list; Standard is left empty for the
            // check to fill.
            var list = new DataTable();
            foreach (var column in new[] { "fileName", "fileType", "Standard", "Licence" })
                list.Columns.Add(column, typeof(string));
            list.Rows.Add(file, ".txt");

            // TempPath ends with a directory separator.
            new CombineMultipleFilesIntoOne(new ConfigInfo { TempPath = folder + Path.DirectorySeparatorChar }, new FileName()).CheckIfTheFilesMatch(list, new ErrorLogger());

            Assert.Equal("SUFRIB_21", list.Rows[0]["Standard"]);
        }

        [Fact]
        public void CombiningDwaM150FilesAgainIntoTheSameFileReplacesIt()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxcombine-" + Guid.NewGuid().ToString("N"))).FullName;
            string first = Path.Combine(folder, "a.xml"), second = Path.Combine(folder, "b.xml"), target = Path.Combine(folder, "combined.xml");
            // Each input has one FD block and one HG block, with HG001 values telling the two
            // files apart.
            File.WriteAllLines(first, new[] { "<DATA>", "<FD>", "<FD001>first</FD001>", "</FD>", "<HG>", "<HG001>S-1</HG001>", "</HG>", "</DATA>" });
            File.WriteAllLines(second, new[] { "<DATA>", "<FD>", "<FD001>second</FD001>", "</FD>", "<HG>", "<HG001>S-2</HG001>", "</HG>", "</DATA>" });

            new DwaM150FileCombiner(new[] { first, second }, target, new ErrorLogger()).CombineFiles();
            // The second combine writes onto the existing target; the result holds two HG blocks,
            // not four, so the target is replaced rather than appended to.
            new DwaM150FileCombiner(new[] { first, second }, target, new ErrorLogger()).CombineFiles();

            // HG blocks from both inputs appear under the root in input order.
            Assert.Equal(new[] { "S-1", "S-2" }, XDocument.Load(target).Root.Elements("HG").Select(h => h.Element("HG001").Value).ToArray());
        }

        [Fact]
        public void TwoInterlisFilesImportedTogetherKeepTheDischargePointsOfBoth()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxcombine-" + Guid.NewGuid().ToString("N"))).FullName;
            string first = Path.Combine(folder, "a.xtf"), second = Path.Combine(folder, "b.xtf");
            // Both files use BID B1 and TID E1; only the status differs, so the result shows
            // whether each file's discharge point survives.
            foreach (var (file, status) in new[] { (first, "in_Betrieb"), (second, "ausser_Betrieb") })
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><TRANSFER xmlns=\"http://www.interlis.ch/INTERLIS2.3\"><HEADERSECTION SENDER=\"VSA\" VERSION=\"2.3\"><MODELS/></HEADERSECTION><DATASECTION>"
                    + "<SIA405_ABWASSER_2015_LV95.SIA405_Abwasser BID=\"B1\"><SIA405_ABWASSER_2015_LV95.SIA405_Abwasser.Einleitstelle TID=\"E1\"><Status>" + status + "</Status></SIA405_ABWASSER_2015_LV95.SIA405_Abwasser.Einleitstelle>"
                    + "</SIA405_ABWASSER_2015_LV95.SIA405_Abwasser></DATASECTION></TRANSFER>");
            // The file names are given in this order, and the result keeps it.
            var context = new DataExchangeContext("INTERLIS_2020", new DataExchangeImportConfig { ImportFilesNames = new List<string> { first, second } });

            new Interlis2020ModelParsingHandler(null, new PlainTextFileReader()).HandleRequest(context);

            // Both points are kept, the first file's before the second's.
            Assert.Equal(new[] { "in_Betrieb", "ausser_Betrieb" }, context.GetStandardModel<InterlisStandardModel>().DataSectionModel.Abwasser.Einleitstelle.Select(e => e.Status).ToArray());
        }

        /// <summary>An inspected main section and an inspected lateral, as the export loads them.</summary>
        private static ValvariaModelExport SectionAndLateral()
        {
            // One section of type SEC and one of type LAT, each with one inspection and one BCA
            // observation.
            var sections = new[] { new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_Type = "SEC" }, new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "L1", OBJ_Type = "LAT" } };
            var inspections = sections.Select(s => new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = s.OBJ_PK, SECTION = s }).ToArray();
            return new ValvariaModelExport
            {
                Projects = new PROJECT[0], Sections = sections, SectionInspections = inspections, Nodes = new NODE[0], Operators = new OPERATOR[0], Equipments = new EQUIPMENT[0],
                Participants = new PARTICIPANT[0], Jobs = new JOB[0], Jobpxs = new JOBPX[0], SectionObservationMedias = new SECOBSMM[0],
                SectionObservations = inspections.Select(i => new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = i.INS_PK, OBS_OpCode = "BCA" }).ToArray()
            };
        }

        [Fact]
        public void AnInterlis2020ExportLimitedToLateralsTakesTheLateralsInspection()
        {
            // A default DbConnectionProperties is set along with the limit.
            var context = new DataExchangeContext("INTERLIS_2020", new InterlisDataExchangeExportConfig { ConfigInfo = new ConfigInfo { LimitExportedData = LimitExportedData.OnlyLaterals }, DatabaseConnection = new DbConnectionProperties() });
            context.SetValvariaModel(SectionAndLateral());

            new Interlis2020StandardModelCreatingHandler(null).HandleRequest(context);

            // Assert.Single fails when there are no inspections or more than one, so the main
            // section's inspection must be left out.
            Assert.Equal("L1", Assert.Single(context.GetStandardModel<InterlisStandardModel>().DataSectionModel.VsaKekModel.InspectionDataModel).Key);
        }

        [Fact]
        public void AnInterlisExportLimitedToLateralsTakesTheLateralsInspection()
        {
            // The older Interlis standard uses LimitExportedData.Laterals, where the 2020 one uses
            // OnlyLaterals.
            var context = new DataExchangeContext("INTERLIS_2", new InterlisDataExchangeExportConfig { ConfigInfo = new ConfigInfo { LimitExportedData = LimitExportedData.Laterals }, DatabaseConnection = new DbConnectionProperties() });
            context.SetValvariaModel(SectionAndLateral());

            new TORLATIX.ValvaRia.DataExchange.Standards.Interlis.ExportHandlers.InterlisStandardModelCreatingHandler(null).HandleRequest(context);

            Assert.Equal("L1", Assert.Single(context.GetStandardModel<TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities.InterlisStandardModel>().DataSectionModel.VsaKekModel.InspectionDataModel).Key);
        }
    }
}
