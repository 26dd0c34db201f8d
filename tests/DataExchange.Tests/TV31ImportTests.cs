/*
 * Import tests for TV 3.1 that write a small text file by hand: a "#TVADM" line,
 * semicolon-separated rows of 37 fields, and "#SLUT". Each test then runs TV31ImportParsingHandler
 * followed by TV31ImportVxModelMappingHandler on a "TV_31" DataExchangeContext and inspects the
 * resulting ValvariaModelImport. Both set the global ApplicationRootPath and TemplateDirectory
 * before the handlers run. One test checks a row's start date, time and street. The other checks
 * how rows share or split jobs by client and reference.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.TV31.ImportHandlers;
using TORLATIX.ValvaRia.Database.Model;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>TV 3.1 import: a file's section inspection parsed and mapped onto the ValvaRia model.</summary>
    public class TV31ImportTests
    {
        [Fact]
        public void TV31ImportMapsTheSectionInspectionWithItsStartDateAndTime()
        {
            // This is static state shared with the other test classes that set the same path.
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            // no catalog templates: the project takes the configured country
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxtv31-templates")).FullName;
            // A GUID in the name keeps runs from reading each other's files.
            string file = Path.Combine(Path.GetTempPath(), "vxtv31-" + Guid.NewGuid().ToString("N") + ".txt");
            // one section inspection (#TVADM: 37 columns, the start date and time in columns 13 and 14)
            string[] adm = new string[37];
            // Every field starts as an empty string, so only the fields set below carry values and
            // the joined row always has 36 separators.
            for (int i = 0; i < adm.Length; i++) adm[i] = string.Empty;
            // The indexes are zero-based: adm[12] and adm[13] are the one-based columns 13 and 14
            // named above, and adm[9] ("Main street") is column 10.
            adm[0] = "INS1"; adm[2] = "N1"; adm[3] = "N2"; adm[8] = "Turku"; adm[9] = "Main street";
            // The date is written year-month-day and the time as hours:minutes.
            adm[12] = "2024-05-17"; adm[13] = "08:45";
            File.WriteAllLines(file, new[] { "#TVADM", string.Join(";", adm), "#SLUT" });

            var config = new DataExchangeImportConfig
            {
                ImportFilesNames = new System.Collections.Generic.List<string> { file },
                DatabaseConnection = new DbConnectionProperties { WcuserKey = "TV31", WcmetaServer = "", WcmetaDbType = DatabaseType.SQLite },
                WorkstationId = Guid.NewGuid().ToString(),
                DefaultProjectUsage = "0",
                DefaultProjectStatus = "0",
                DefaultProjectCountry = "FIN",
                ProjectRootCatalog = Path.GetTempPath(),
                ProjectName = "TV31",
            };
            // "TV_31" selects the standard; the default country "FIN" is what the project takes
            // when no catalog template applies.
            var context = new DataExchangeContext("TV_31", config);
            context.SetValvariaModel(new ValvariaModelImport());
            context.SetMediaModel(new MediaImportModel());

            // The parsing handler reads the file through PlainTextFileReader and passes it on to
            // the mapping handler; the mapping handler is given null as its successor.
            new TV31ImportParsingHandler(new TV31ImportVxModelMappingHandler(null), new PlainTextFileReader()).HandleRequest(context);

            var model = context.GetValvariaModel<ValvariaModelImport>();
            // Assert.Single proves the header and "#SLUT" lines were not taken as inspections.
            SECINSP inspection = Assert.Single(model.SectionInspections);
            Assert.Equal(new DateTime(2024, 5, 17), inspection.INS_StartDate);
            // .Value throws if no start time was mapped, so a missing time fails the test as well
            // as a wrong one.
            Assert.Equal(new TimeSpan(8, 45, 0), inspection.INS_StartTime.Value.TimeOfDay);
            // The street is reached through the inspection's section key, so this also checks that
            // the inspection points at the section built from the same row.
            Assert.Equal("Main street", model.Sections.Single(s => s.OBJ_PK == inspection.INS_Section_FK).OBJ_Street);
        }

        /// <summary>
        /// Rows share a job only when both client and reference match; rows without a client stay
        /// on separate jobs, and every job gets its own key.
        /// </summary>
        [Fact]
        public void TV31ImportSharesAJobOnlyForTheSameClientAndReferencesAndKeysEachJobApart()
        {
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxtv31-templates")).FullName;
            string file = Path.Combine(Path.GetTempPath(), "vxtv31-" + Guid.NewGuid().ToString("N") + ".txt");
            // four section inspections (#TVADM: the client reference in column 2, the client name in column 8):
            // two of the same client with the same reference, two without a client with references of their own
            var rows = new[] { new[] { "INS1", "R1", "Espoo" }, new[] { "INS2", "R1", "Espoo" }, new[] { "INS3", "R2", "" }, new[] { "INS4", "R3", "" } }.Select((r, n) =>
            {
                string[] adm = new string[37];
                for (int i = 0; i < adm.Length; i++) adm[i] = string.Empty;
                // r[1] goes to column 2 and r[2] to column 8 (zero-based 1 and 7). Row n runs from
                // node "N"+n to "N"+(n+1); for example, row 2 runs from N2 to N3.
                adm[0] = r[0]; adm[1] = r[1]; adm[2] = "N" + n; adm[3] = "N" + (n + 1); adm[7] = r[2];
                return string.Join(";", adm);
            });
            // The rows are enumerated lazily here, inside WriteAllLines, between the header and
            // "#SLUT".
            File.WriteAllLines(file, new[] { "#TVADM" }.Concat(rows).Concat(new[] { "#SLUT" }));
            var config = new DataExchangeImportConfig
            {
                ImportFilesNames = new System.Collections.Generic.List<string> { file },
                DatabaseConnection = new DbConnectionProperties { WcuserKey = "TV31", WcmetaServer = "", WcmetaDbType = DatabaseType.SQLite },
                WorkstationId = Guid.NewGuid().ToString(),
                DefaultProjectUsage = "0",
                DefaultProjectStatus = "0",
                DefaultProjectCountry = "FIN",
                ProjectRootCatalog = Path.GetTempPath(),
                ProjectName = "TV31",
            };
            var context = new DataExchangeContext("TV_31", config);
            context.SetValvariaModel(new ValvariaModelImport());
            context.SetMediaModel(new MediaImportModel());

            new TV31ImportParsingHandler(new TV31ImportVxModelMappingHandler(null), new PlainTextFileReader()).HandleRequest(context);

            var model = context.GetValvariaModel<ValvariaModelImport>();
            // the inspections in the file's order: the first two share a job, the others have one each
            var jobs = model.SectionInspections.Select(i => i.INS_Job_FK).ToList();
            Assert.Equal(4, jobs.Count);
            // INS1 and INS2 share the client "Espoo" and reference R1, so they must share a job.
            Assert.Equal(jobs[0], jobs[1]);
            // Three distinct jobs means INS3 and INS4, which have no client and different
            // references, each got their own.
            Assert.Equal(3, jobs.Distinct().Count());
            // The model holds no jobs beyond the three in use.
            Assert.Equal(3, model.Jobs.Count);
            // Distinct keys show the jobs can be told apart by key, not only by primary key.
            Assert.Equal(3, model.Jobs.Select(j => j.JOB_Key).Distinct().Count());
        }
    }
}
