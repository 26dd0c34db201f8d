/*
 * CreateProject builds a user and a meta SQLite database from their CSDL schemas and fills them
 * with a small project. It returns the connection properties that the reader and the preparation
 * steps take; other test classes reuse it and NewConfig. Two ways of reading are tested. One picks
 * sections through ReadJobs, ReadSections and ReadDataForSections. The other reads the whole
 * project with Read, which needs VxFilterProvider.VxFilter set to NoFilter first.
 * PrepareDataForExport then adds frame numbers and the settings table, and UpdatePipeEndPosition
 * places observation points. Root paths, database definitions and the filter are process-wide,
 * which is why these classes share one collection.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.BLL;
using TORLATIX.ValvaRia.DataExchange.Database;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>
    /// The export wizard's old workflow on a SQLite project: ReadDataFromDatabase reads the project
    /// into the exchange data set, PrepareDataForExport adds the frames and the settings table.
    /// </summary>
    [Collection("Old export and import")] // the entity cloner's adapter cache is not for parallel readers of one type
    public class OldExportWorkflowTests
    {
                /// <summary>
        /// A project (user and meta database) with manholes MH1, MH2, MH3, sections S1 (MH1-MH2, job J1,
        /// finished: its last observation has the end flag, at 00:01:10, and a video) and S2 (MH2-MH3,
        /// job J2, not finished), operator OP7 in the meta database, and a node inspection of MH1.
        /// </summary>
        internal static DbConnectionProperties CreateProject(string folder)
        {
            // Schema files are looked up in the Schemas folder under the test's base directory.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // A fixed install root under the temp folder; RibxExchangeTests sets the same path.
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            // The definitions are loaded again on every call, so the project can be built whatever
            // state another class left.
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(bin, "Schemas", "UniDbDefinitions.xml"));
            Directory.CreateDirectory(folder);
            foreach (var schema in new[] { "WCUSER", "WCMETA" })
            {
                // Each database is created empty from its CSDL plus the shared index file.
                UniDataProvider.CreateSQLiteDb(Path.Combine(folder, schema + ".db3"), ConvertedSchemas.Of(
                    Path.Combine(DataConnector.MetaResourcePath, "SQLite", schema + ".csdl"), Path.Combine(bin, "Schemas", "UniSchemaIndexesWCX.xml")));
            }
            // The operator lives in the meta database while inspections in the user database refer
            // to it only by this key, so the reader has to join across the two databases.
            var operatorPk = Guid.NewGuid();
            var meta = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "WCMETA.db3" };
            using (var connector = new DataConnector(new DataConnector(meta), "WCMETA", true))
            using (var context = new WCMETAEntities(connector.ToString()))
            {
                context.AddToOPERATOR(new OPERATOR { OP_PK = operatorPk, OP_Key = "OP7", OP_Name1 = "Muster" });
                context.SaveChanges();
            }
            var user = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "WCUSER.db3" };
            using (var connector = new DataConnector(new DataConnector(user), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1" };
                context.AddToPROJECT(project);
                // Three manholes with WKT points; their sort order follows their index, 0 to 2.
                var nodes = new[] { ("MH1", "POINT (0 0)"), ("MH2", "POINT (10 0)"), ("MH3", "POINT (10 20)") }
                    .Select((n, i) => new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = n.Item1, OBJ_Shape_WKT = n.Item2, OBJ_Type = "NOD", OBJ_SortOrder = i, PROJECT = project }).ToArray();
                // Only J1 has a date.
                var jobRows = new[] { new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "J1", JOB_Date = new DateTime(2026, 3, 1) }, new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "J2" } };
                // S1 runs MH1 to MH2 and is finished; S2 runs MH2 to MH3 and is not. The finished
                // flag sets the inspection direction (1 or 2) and the last observation's flags (4
                // or 0).
                foreach (var (jobRow, key, from, to, finished) in new[] { (jobRows[0], "S1", nodes[0], nodes[1], true), (jobRows[1], "S2", nodes[1], nodes[2], false) })
                {
                    var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = key, OBJ_Type = "SEC", OBJ_FromNode_REF = from.OBJ_PK, OBJ_ToNode_REF = to.OBJ_PK, PROJECT = project };
                    var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = key + "-I", SECTION = section, JOB = jobRow, INS_Operator_REF = operatorPk, INS_StartDate = new DateTime(2026, 3, 2), INS_InspectionDir = finished ? 1 : 2 };
                    context.AddToSECINSP(inspection);
                    // The start observation is at 00:00:05 and the last at 00:01:10, which is 70
                    // seconds; the frame assertions build on that.
                    var start = new SECOBS { OBS_PK = Guid.NewGuid(), SECINSP = inspection, OBS_OpCode = "BCD", OBS_SortOrder = 1, OBS_Distance = 0, OBS_TimeCtr = "00:00:05", OBS_CodeTypeFlags = 2 };
                    var last = new SECOBS { OBS_PK = Guid.NewGuid(), SECINSP = inspection, OBS_OpCode = "BDC", OBS_SortOrder = 2, OBS_Distance = 30, OBS_TimeCtr = "00:01:10", OBS_CodeTypeFlags = finished ? 4 : 0 };
                    context.AddToSECOBS(start);
                    context.AddToSECOBS(last);
                    // Each section's video is attached to its start observation; its end frame
                    // later comes from the last observation's counter.
                    context.AddToSECOBSMM(new SECOBSMM { OMM_PK = Guid.NewGuid(), SECOBS = start, OMM_Type = "CLI", OMM_FileName = key + ".mpg" });
                }
                // One node inspection of MH1 under J1, with a single observation.
                var nodeInspection = new NODINSP { INS_PK = Guid.NewGuid(), INS_Key = "MH1-I", NODE = nodes[0], JOB = jobRows[0] };
                context.AddToNODOBS(new NODOBS { OBS_PK = Guid.NewGuid(), NODINSP = nodeInspection, OBS_OpCode = "DAB", OBS_SortOrder = 1, OBS_TimeCtr = "00:00:20" });
                context.SaveChanges();
            }
            // Both databases sit in the same folder; the user database's path is also given.
            return new DbConnectionProperties
            {
                WcuserDbType = DatabaseType.SQLite, WcuserServer = folder, WcuserDatabase = "WCUSER.db3", WcuserPath = folder,
                WcmetaDbType = DatabaseType.SQLite, WcmetaServer = folder, WcmetaDatabase = "WCMETA.db3",
            };
        }

        internal static ConfigInfo NewConfig(string folder)
        {
            // DefaultFrameRate 25 is the rate the frame assertions multiply by.
            return new ConfigInfo { TempPath = folder + Path.DirectorySeparatorChar, DefaultFrameRate = 25, MediaFilesSettings = MediaFilesOptions.UseSourcePath };
        }

        [Fact]
        public void ExportOfChosenSectionsReadsTheirInspectionsAndAddsFramesAndSettings()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxoldexport-" + Guid.NewGuid().ToString("N"));
            var connection = CreateProject(folder);
            var config = NewConfig(folder);
            var fileName = new FileName { ExportFilename = Path.Combine(folder, "export.xml") };
            var logger = new ErrorLogger();

            // the wizard lists the jobs, then the sections of the jobs chosen, and exports those checked
            var reader = new ReadDataFromDatabase();
            // Both jobs come back; their order is not fixed, so the keys are sorted before
            // comparing.
            DataTable jobs = reader.ReadJobs(connection);
            Assert.Equal(new[] { "J1", "J2" }, jobs.Rows.Cast<DataRow>().Select(r => (string)r["JOB_Key"]).OrderBy(k => k).ToArray());
            // Only J1's row is passed, so only its section S1 is listed.
            DataTable sections = reader.ReadSections(connection, jobs.Select("JOB_Key = 'J1'"));
            DataRow s1 = Assert.Single(sections.Rows.Cast<DataRow>());
            // Up and Down are the node keys, OP_Key comes from the meta database, S1 is completed,
            // and check starts false.
            Assert.Equal(new object[] { "S1", "MH1", "MH2", "OP7", "J1", true, false },
                new[] { "OBJ_Key", "Up", "Down", "OP_Key", "JOB_Key", "V_INS_Completed", "check" }.Select(c => s1[c]).ToArray());
            // With no jobs passed, every section is listed, and S2 shows as not completed.
            Assert.False((bool)reader.ReadSections(connection, null).Select("OBJ_Key = 'S2'").Single()["V_INS_Completed"]);
            // The row is checked in the table itself, so the "check= true" selection below picks
            // it up.
            s1["check"] = true;
            reader.ReadDataForSections(fileName, config, connection, logger, sections.Select("check= true"), true);

            DataSet data = fileName.ExportDataSet;
            // Only what belongs to S1 is read: the one section, its two manholes, its two
            // observations and its operator.
            Assert.Equal("S1", Assert.Single(data.Tables["SECTION"].Rows.Cast<DataRow>())["OBJ_Key"]);
            Assert.Equal(new[] { "MH1", "MH2" }, data.Tables["NODE"].Rows.Cast<DataRow>().Select(r => (string)r["OBJ_Key"]).OrderBy(k => k).ToArray());
            Assert.Equal(2, data.Tables["SECOBS"].Rows.Count);
            Assert.Equal("OP7", Assert.Single(data.Tables["OPERATOR"].Rows.Cast<DataRow>())["OP_Key"]);

            var prepare = new PrepareDataForExport();
            // The frames are calculated before the settings table is created; the temp data file
            // read back below then holds the section.
            prepare.CalculateFrameRate(fileName, config, connection, logger, false);
            prepare.CreateSettingsTableInExport(fileName, config, logger);

            DataRow last = data.Tables["SECOBS"].Select("OBS_SortOrder = 2").Single();
            // 00:01:10 is 70 seconds × 25 = 1750; the single video row's end frame is the same
            // 1750.
            Assert.Equal(70 * 25, Convert.ToInt32(last["tcFrameNr"]));
            Assert.Equal(70.0 * 25, Convert.ToDouble(Assert.Single(data.Tables["SECOBSMM"].Rows.Cast<DataRow>())["endFrame"]));
            // SET_FileName holds only the name of ExportFilename, without its folder.
            Assert.Equal("export.xml", Assert.Single(data.Tables["SETTINGS"].Rows.Cast<DataRow>())["SET_FileName"]);
            var written = new DataSet();
            // The temp data file is XML that reads back into a DataSet with the SECTION table.
            written.ReadXml(fileName.TmpDataFilename);
            Assert.Equal("S1", written.Tables["SECTION"].Rows[0]["OBJ_Key"]);
        }

        [Fact]
        public void ExportOfTheWholeProjectReadsEverySectionAndNodeWithTheirInspections()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxoldexport-" + Guid.NewGuid().ToString("N"));
            var connection = CreateProject(folder);
            var fileName = new FileName();
            // Read takes its queries from the process-wide filter, so it is set first.
            VxFilterProvider.VxFilter = new NoFilter();

            new ReadDataFromDatabase().Read(fileName, NewConfig(folder), connection, new ErrorLogger());

            DataSet data = fileName.ExportDataSet;
            Assert.Equal(new[] { "S1", "S2" }, data.Tables["SECTION"].Rows.Cast<DataRow>().Select(r => (string)r["OBJ_Key"]).OrderBy(k => k).ToArray());
            // Two observations per section give 4; all three manholes and the single node
            // inspection with its observation come with them.
            Assert.Equal(4, data.Tables["SECOBS"].Rows.Count);
            Assert.Equal(3, data.Tables["NODE"].Rows.Count);
            Assert.Equal("MH1-I", Assert.Single(data.Tables["NODINSP"].Rows.Cast<DataRow>())["INS_Key"]);
            Assert.Equal("DAB", Assert.Single(data.Tables["NODOBS"].Rows.Cast<DataRow>())["OBS_OpCode"]);
            Assert.Equal(new[] { "J1", "J2" }, data.Tables["JOB"].Rows.Cast<DataRow>().Select(r => (string)r["JOB_Key"]).OrderBy(k => k).ToArray());
            Assert.Equal("OP7", Assert.Single(data.Tables["OPERATOR"].Rows.Cast<DataRow>())["OP_Key"]);
            // The entity-state column does not reach the exported tables.
            Assert.False(data.Tables["SECINSP"].Columns.Contains("EntityState"));
            // The temp data file lies under the config's TempPath, the project folder.
            Assert.StartsWith(folder, fileName.TmpDataFilename);
        }

        [Fact]
        public void PipeStartsOfAnIsyBauExportLieTheManholeOffsetBeforeTheManholeInspectedTowards()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxoldexport-" + Guid.NewGuid().ToString("N"));
            var connection = CreateProject(folder);
            var fileName = new FileName();
            VxFilterProvider.VxFilter = new NoFilter();
            var reader = new ReadDataFromDatabase();
            reader.Read(fileName, NewConfig(folder), connection, new ErrorLogger());

            // Places each section's pipe-end point 1.0 before the manhole it is inspected towards.
            reader.UpdatePipeEndPosition(1.0);

            // S1 is inspected from MH1 (0 0) to MH2 (10 0): its last calibration point 1 before MH2;
            // S2 against the flow, from MH3 (10 20) to MH2 (10 0): 1 before MH2 again, without a height (the manholes have none)
            var observations = fileName.ExportDataSet.Tables["SECOBS"];
            // S1 goes from MH1 (0 0) to MH2 (10 0), so 1 before MH2 on that line is (9 0); only
            // S1's last observation carries flag 4.
            Assert.Equal("POINT (9 0)", observations.Select("OBS_OpCode = 'BDC' AND OBS_CodeTypeFlags = 4").Single()["OBS_Shape_WKT"]);
            // Of the two BCD rows only one holds a string shape; OfType<string> skips the other,
            // non-string value.
            Assert.Equal("POINT (10 1)", observations.Select("OBS_OpCode = 'BCD'").Select(o => o["OBS_Shape_WKT"]).OfType<string>().Single());
        }

        /// <summary>The main window's filter with nothing filtered: every section and node that is not deleted (the program hands its filter in).</summary>
        internal sealed class NoFilter : IVxFilter
        {
            public VXFilterQueryDefinition PrepareQueryForSelected() => null;
            public bool IsSectionFilterActive => false;
            public bool IsLateralFilterActive => false;
            public bool IsNodeFilterActive => false;
            /// <summary>
            /// Builds all four queries from the user context alone; sections and section
            /// inspections are limited to type SEC, and nodes and node inspections to those not
            /// deleted.
            /// </summary>
            public object PrepareExportQueries(TORLATIX.Core.SewerItemType tab, object userEntities, object metaEntities, VXFilterQueryDefinition def = null)
            {
                var user = (WCUSEREntities)userEntities;
                return new TORLATIX.ValvaRia.DataExchange.Base.Filter.VxFilterExportQueries
                {
                    SectionQuery = new VxFilterQuery<SECTION>(user.SECTION.Where(s => s.OBJ_Deleted == null && s.OBJ_Type == "SEC")),
                    SectionInspectionQuery = new VxFilterQuery<SECINSP>(user.SECINSP.Where(i => i.INS_Deleted == null && i.SECTION.OBJ_Type == "SEC")),
                    NodeQuery = new VxFilterQuery<NODE>(user.NODE.Where(n => n.OBJ_Deleted == null)),
                    NodeInspectionQuery = new VxFilterQuery<NODINSP>(user.NODINSP.Where(i => i.INS_Deleted == null)),
                };
            }
            /// <summary>
            /// Both steps hand the queries back unchanged, so the reader gets exactly the four
            /// queries above.
            /// </summary>
            public object PrepareInspectedObjectExportQueries(object configInfo, object exportQueries, object userEntities) => exportQueries;
            public object ApplyExportConditionsToQueries(object configInfo, object exportQueries, object userEntities, object metaEntities) => exportQueries;
            /// <summary>
            /// The members below throw, so any call to them fails the test instead of quietly
            /// returning a default.
            /// </summary>
            public System.Collections.Generic.List<string> GetAvaliableFilterOptions(string query, VXFilterDatabaseType databaseType) => throw new NotSupportedException();
            public VXFilterQueryDefinition SectionActiveFilter => throw new NotSupportedException();
            public VXFilterQueryDefinition LateralActiveFilter => throw new NotSupportedException();
            public VXFilterQueryDefinition NodeActiveFilter => throw new NotSupportedException();
            public VXFilterQueryDefinition ActiveTabQuery => throw new NotSupportedException();
            public object PrepareExportQueries(System.Collections.Generic.IEnumerable<Guid> ids, TORLATIX.Core.SewerItemType tab, object userEntities, object metaEntities) => throw new NotSupportedException();
            public object PrepareExportQueries(VxFilterExportQueriesDefinition filterQueryDefinitions, object userEntities, object metaEntities) => throw new NotSupportedException();
            public void PrepareSqlQuery(string rootTable, VXFilterQueryDefinition vxQuery, out string joins, out string conditions) => throw new NotSupportedException();
            public bool IsFilterActive => throw new NotSupportedException();
            public bool IsActiveTabFilterActive => throw new NotSupportedException();
            public VXFilterQueryDefinition EmptyQuery => throw new NotSupportedException();
            public void ApplyFilterToActiveTab(VXFilterQueryDefinition query) => throw new NotSupportedException();
            public VXFilterConfiguration Config { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
            public void SetTabFilter(TORLATIX.Core.SewerItemType tab, VXFilterQueryDefinition filter) => throw new NotSupportedException();
            public void AddCustomQueryDefinition(VXFilterQueryDefinition definition) => throw new NotSupportedException();
            public System.Collections.Generic.List<VXFilterQueryDefinition> Queries => throw new NotSupportedException();
            public void UpdateFilter(VXFilterQueryDefinition query, int selectedOption, string value = "") => throw new NotSupportedException();
            public VxFilterQuery<T> PrepareQuery<T>(string rootTable, VXFilterQueryDefinition queryDef, WCUSEREntities customEntity = null) => throw new NotSupportedException();
            public bool IsAnyConnectedFilterActive() => throw new NotSupportedException();
        }
    }
}
