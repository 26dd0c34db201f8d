/*
 * Round trips of the Sufrib export. Each test builds an empty SQLite project with CreateProject
 * and fills it through WCUSEREntities. It then reopens the same database as a UserDatabase and
 * calls Export, which loads the tables into a ValvariaModelExport and runs
 * SufribModelCreatingHandler followed by SufribFileExportingHandler. The export path becomes a
 * folder of group subfolders, each checked to hold one .rib file. The tests either read those
 * files as text or feed one back through SufribModelParsingHandler and
 * SufribVxModelCreatingHandler. Every import first points the global TemplateDirectory at a temp
 * folder.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ImportHandlers;
using TORLATIX.ValvaRia.Database.Model;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>Sufrib export of a SQLite project: a file group per job, headed by the job's client and contractor, which the Sufrib import reads back.</summary>
    public class SufribExportTests
    {
        /// <summary>
        /// Two jobs, each with its own client, contractor and pipe, must come out as two groups
        /// that share nothing, and the Gouda group must import back with only its own participants
        /// and section.
        /// </summary>
        [Fact]
        public void EachJobsInspectionsGoToTheirOwnGroupUnderThatJobsClientAndContractor()
        {
            // the participants stand in the meta database, the jobs' links to them in the project's
            var participants = new System.Collections.Generic.List<PARTICIPANT>();
            // The folder is both the export's parent and the import's project root, so each test
            // run works in its own directory.
            var info = CreateProject(out string folder);
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1", PRJ_ID = "PRJ-7" };
                context.AddToPROJECT(project);
                // The tuples are deconstructed in place; both sections get the city "Delft", so
                // the groups can only be told apart by client, contractor and pipe key.
                foreach (var (key, client, contractor, pipe) in new[] { ("J1", "Gemeente Delft", "Rioolservice BV", "S-1"), ("J2", "Gemeente Gouda", "Kanaal NV", "S-2") })
                {
                    var job = new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = key, JOB_Type = "TVI", JOB_Project = "P1" };
                    context.AddToJOB(job);
                    // Only the JOBPX link goes into the project context; the PARTICIPANT rows
                    // exist only in the list, which is later handed to Export as the model's
                    // Participants.
                    foreach (var (type, name) in new[] { ("CLI", client), ("CON", contractor) })
                    {
                        var participant = new PARTICIPANT { P_PK = Guid.NewGuid(), P_Type = type, P_Name1 = name };
                        participants.Add(participant);
                        context.AddToJOBPX(new JOBPX { JPX_PK = Guid.NewGuid(), JPX_Job_FK = job.JOB_PK, JPX_Participant_REF = participant.P_PK });
                    }
                    // The section is not added on its own: adding the inspection brings its
                    // SECTION (and that section's PROJECT) into the context through the navigation
                    // properties.
                    var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = pipe, OBJ_City = "Delft", PROJECT = project };
                    // The inspection's JOB is what ties its section to one job, and so to that
                    // job's client and contractor in the exported group.
                    context.AddToSECINSP(new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = key + "-I", SECTION = section, JOB = job, INS_Purpose = "A", INS_Method = "A" });
                }
                // One SaveChanges writes the project, both jobs, the four participant links, the
                // sections and the inspections together.
                context.SaveChanges();
            }

            using (var userDatabase = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true)))
            {
                string exportFile = Export(userDatabase, participants, folder);

                // Each subdirectory of the export is one group. Sorting makes the order
                // repeatable, and Single fails if a group holds no .rib file or more than one.
                var groups = Directory.GetDirectories(exportFile).OrderBy(d => d).Select(d => File.ReadAllText(Directory.GetFiles(d, "*.rib").Single())).ToList();
                Assert.Equal(2, groups.Count);
                // The group is found by its client's name rather than by folder order;
                // Assert.Single fails if neither group or both groups contain it.
                string delft = Assert.Single(groups, g => g.Contains("Gemeente Delft"));
                Assert.Contains("Rioolservice BV", delft);
                Assert.Contains("S-1", delft);
                // This guards against the other job's section leaking into the Delft group.
                Assert.DoesNotContain("S-2", delft);
                string gouda = Assert.Single(groups, g => g.Contains("Gemeente Gouda"));
                Assert.Contains("Kanaal NV", gouda);
                Assert.Contains("S-2", gouda);

                // the Sufrib import reads a group back: its job's client and contractor, its section
                TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxsufrib-templates")).FullName;
                // The Gouda group's file is picked by content, for the same reason the groups were
                // not taken by folder position.
                string ribFile = Directory.GetDirectories(exportFile).Select(d => Directory.GetFiles(d, "*.rib").Single()).Single(f => File.ReadAllText(f).Contains("Gemeente Gouda"));
                // The import targets its own user key "SUFRIB" on SQLite with an empty server,
                // rooted in the test folder.
                var import = new DataExchangeContext("SUFRIB_21", new DataExchangeImportConfig
                {
                    ImportFilesNames = new System.Collections.Generic.List<string> { ribFile },
                    DatabaseConnection = new DbConnectionProperties { WcuserKey = "SUFRIB", WcmetaServer = "", WcmetaDbType = DatabaseType.SQLite },
                    WorkstationId = Guid.NewGuid().ToString(), DefaultProjectUsage = "0", DefaultProjectStatus = "0", DefaultProjectCountry = "NLD",
                    ProjectRootCatalog = folder, ProjectName = "SUFRIB",
                });
                import.SetValvariaModel(new ValvariaModelImport());
                import.SetMediaModel(new MediaImportModel());
                // PlainTextFileReader supplies the file's text to the parsing handler, which
                // passes the parsed data on to the model-creating handler; that handler is given
                // null as its successor.
                new SufribModelParsingHandler(new SufribVxModelCreatingHandler(null), new PlainTextFileReader()).HandleRequest(import);
                var imported = import.GetValvariaModel<ValvariaModelImport>();
                // Sorting the "type name" strings makes the check independent of import order:
                // exactly the Gouda job's CLI and CON, and nothing from Delft.
                Assert.Equal(new[] { "CLI Gemeente Gouda", "CON Kanaal NV" }, imported.Participants.Select(x => x.P_Type + " " + x.P_Name1).OrderBy(x => x).ToArray());
                // A single section also shows that the Delft pipe S-1 did not come back from this
                // file.
                Assert.Equal("S-2", Assert.Single(imported.Sections).OBJ_Key);
            }
        }

        /// <summary>
        /// Both start times are past noon. A round trip that wrote or read the hour on a 12-hour
        /// clock would fail here.
        /// </summary>
        [Fact]
        public void AfternoonStartTimesOfSectionAndNodeInspectionsComeBackFromTheExportedFile()
        {
            // One job with one section inspection and one node inspection, so the export produces
            // a single group.
            var info = CreateProject(out string folder);
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1", PRJ_ID = "PRJ-7" };
                var job = new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "J1", JOB_Type = "TVI", JOB_Project = "P1" };
                // The project, job, section and node are not added directly; adding each
                // inspection pulls them into the context through its navigation properties.
                var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S-1", OBJ_City = "Delft", PROJECT = project };
                // The time is stored as a full DateTime on the same day; only its TimeOfDay is
                // compared after import.
                context.AddToSECINSP(new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "S-1-I", SECTION = section, JOB = job, INS_Purpose = "A", INS_Method = "A", INS_StartDate = new DateTime(2024, 5, 6), INS_StartTime = new DateTime(2024, 5, 6, 14, 30, 0) });
                var node = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "N-1", OBJ_City = "Delft", PROJECT = project };
                context.AddToNODINSP(new NODINSP { INS_PK = Guid.NewGuid(), INS_Key = "N-1-I", NODE = node, JOB = job, INS_Purpose = "A", INS_Method = "A", INS_StartDate = new DateTime(2024, 5, 6), INS_StartTime = new DateTime(2024, 5, 6, 15, 45, 0) });
                context.SaveChanges();
            }

            using (var userDatabase = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true)))
            {
                // No participants are needed here, so an empty list stands in for them.
                string exportFile = Export(userDatabase, new System.Collections.Generic.List<PARTICIPANT>(), folder);

                TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxsufrib-templates")).FullName;
                var import = new DataExchangeContext("SUFRIB_21", new DataExchangeImportConfig
                {
                    ImportFilesNames = new System.Collections.Generic.List<string> { Directory.GetFiles(exportFile, "*.rib", SearchOption.AllDirectories).Single() },
                    DatabaseConnection = new DbConnectionProperties { WcuserKey = "SUFRIB", WcmetaServer = "", WcmetaDbType = DatabaseType.SQLite },
                    WorkstationId = Guid.NewGuid().ToString(), DefaultProjectUsage = "0", DefaultProjectStatus = "0", DefaultProjectCountry = "NLD",
                    ProjectRootCatalog = folder, ProjectName = "SUFRIB",
                });
                import.SetValvariaModel(new ValvariaModelImport());
                import.SetMediaModel(new MediaImportModel());
                new SufribModelParsingHandler(new SufribVxModelCreatingHandler(null), new PlainTextFileReader()).HandleRequest(import);
                var imported = import.GetValvariaModel<ValvariaModelImport>();
                // The null-conditional gives null if no start time came back, which then fails the
                // equality with 14:30.
                Assert.Equal(new TimeSpan(14, 30, 0), Assert.Single(imported.SectionInspections).INS_StartTime?.TimeOfDay);
                Assert.Equal(new TimeSpan(15, 45, 0), Assert.Single(imported.NodeInspections).INS_StartTime?.TimeOfDay);
            }
        }

        /// <summary>
        /// The file's blank lines must neither be taken as records nor make the reader repeat the
        /// record it read before them.
        /// </summary>
        [Fact]
        public void BlankLinesInTheImportedFileAreSkippedWithoutRepeatingTheRecordBeforeThem()
        {
            var info = CreateProject(out string folder);
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1", PRJ_ID = "PRJ-7" };
                var job = new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "J1", JOB_Type = "TVI", JOB_Project = "P1" };
                var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S-1", OBJ_City = "Delft", PROJECT = project };
                var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "S-1-I", SECTION = section, JOB = job, INS_Purpose = "A", INS_Method = "A" };
                // One observation at 1.5 with op code BAB; after import exactly one must remain.
                inspection.SECOBS.Add(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Distance = 1.5m, OBS_OpCode = "BAB" });
                context.AddToSECINSP(inspection);
                context.SaveChanges();
            }

            using (var userDatabase = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true)))
            {
                string exportFile = Export(userDatabase, new System.Collections.Generic.List<PARTICIPANT>(), folder);
                // the file as read back with a blank line before and after each record
                string ribFile = Directory.GetFiles(exportFile, "*.rib", SearchOption.AllDirectories).Single();
                // Each line l becomes "" then l, and a final "" is appended. A two-line file A, B
                // therefore becomes "", A, "", B, "" (five lines).
                File.WriteAllLines(ribFile, File.ReadAllLines(ribFile).SelectMany(l => new[] { "", l }).Concat(new[] { "" }));

                TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxsufrib-templates")).FullName;
                var import = new DataExchangeContext("SUFRIB_21", new DataExchangeImportConfig
                {
                    ImportFilesNames = new System.Collections.Generic.List<string> { ribFile },
                    DatabaseConnection = new DbConnectionProperties { WcuserKey = "SUFRIB", WcmetaServer = "", WcmetaDbType = DatabaseType.SQLite },
                    WorkstationId = Guid.NewGuid().ToString(), DefaultProjectUsage = "0", DefaultProjectStatus = "0", DefaultProjectCountry = "NLD",
                    ProjectRootCatalog = folder, ProjectName = "SUFRIB",
                });
                import.SetValvariaModel(new ValvariaModelImport());
                import.SetMediaModel(new MediaImportModel());
                new SufribModelParsingHandler(new SufribVxModelCreatingHandler(null), new PlainTextFileReader()).HandleRequest(import);
                var imported = import.GetValvariaModel<ValvariaModelImport>();
                // Assert.Single fails if a blank line caused the section record to be read twice.
                Assert.Equal("S-1", Assert.Single(imported.Sections).OBJ_Key);
                // The observation record is checked the same way: two BAB observations would mean
                // the record before a blank line was repeated.
                Assert.Equal("BAB", Assert.Single(imported.SectionObservations).OBS_OpCode);
            }
        }

        /// <summary>An empty SQLite project database in a new temporary folder.</summary>
        private static ConnectionInfo CreateProject(out string folder)
        {
            // The schema files are looked up in the test's output folder.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // ApplicationRootPath is process-wide static state, set to a shared temp install
            // folder for every test that calls this.
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            // The database definitions must be loaded before CreateSQLiteDb, which builds the
            // database from them.
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(bin, "Schemas", "UniDbDefinitions.xml"));
            // A GUID in "N" format (32 hex digits, no hyphens) gives every call its own folder, so
            // tests never share a database.
            folder = Path.Combine(Path.GetTempPath(), "vxsufrib-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The tables come from the WCUSER conceptual model under MetaResourcePath, and the
            // indexes from UniSchemaIndexesWCX.xml.
            UniDataProvider.CreateSQLiteDb(Path.Combine(folder, "Project.db3"), ConvertedSchemas.Of(
                Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCUSER.csdl"), Path.Combine(bin, "Schemas", "UniSchemaIndexesWCX.xml")));
            // Callers wrap this in DataConnector with the "WCUSER" key to reach the project
            // database.
            return new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "Project.db3" };
        }

        /// <summary>Exports the project's objects in Sufrib to the folder's "out" and returns that path.</summary>
        private static string Export(UserDatabase userDatabase, System.Collections.Generic.List<PARTICIPANT> participants, string folder)
        {
            // Every list is materialised with ToList, so the model holds the rows as loaded now,
            // not live queries.
            WCUSEREntities db = userDatabase.Entity;
            // FilteredSections and FilteredNodes are filled with the full tables, so no object is
            // filtered out of the export. Participants is the only part that does not come from
            // the database.
            var model = new ValvariaModelExport
            {
                Projects = db.PROJECT.ToList(), Jobs = db.JOB.ToList(), Jobpxs = db.JOBPX.ToList(), Participants = participants,
                Sections = db.SECTION.ToList(), FilteredSections = db.SECTION.ToList(), SectionInspections = db.SECINSP.ToList(),
                SectionObservations = db.SECOBS.ToList(), SectionObservationMedias = db.SECOBSMM.ToList(),
                Nodes = db.NODE.ToList(), FilteredNodes = db.NODE.ToList(), NodeInspections = db.NODINSP.ToList(),
                NodeObservationMedias = db.NODOBSMM.ToList(), MeasurementSectionPoints = db.SECMP.ToList(), MeasurementNodePoints = db.NODMP.ToList()
            };
            // The name "out" is given as the export file name, yet the tests afterwards read it as
            // a directory of group folders.
            string exportFile = Path.Combine(folder, "out");
            // "SUFRIB_21" selects the standard; the project folder is passed as ProjectPath.
            var exchange = new DataExchangeContext("SUFRIB_21", new DataExchangeExportConfig { ExportFileName = exportFile, ProjectPath = folder });
            exchange.SetValvariaModel(model);
            exchange.SetDatabaseContext(new ExportDatabase(userDatabase, null, null, null));
            // The model-creating handler builds the Sufrib data from the model and hands it to the
            // exporting handler, which writes through FileStreamProvider.
            new SufribModelCreatingHandler(new SufribFileExportingHandler(null, new FileStreamProvider())).HandleRequest(exchange);
            return exportFile;
        }
    }
}
