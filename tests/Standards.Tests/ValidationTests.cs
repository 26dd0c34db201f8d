/*
 * Runs the data validator against small SQLite project databases built in temp folders.
 * CreateProjectTables makes only the tables and columns the rules read, and AddSection adds one
 * section with one inspection. Rules come from short wcvalidation XML files written beside the
 * database. The tests drive Definition, UniqueKeyRule, ProjectValidator and, through reflection,
 * the 3D geometry context, and compare what these report with the rows inserted. Each test deletes
 * its folder in finally, after clearing the connection pools.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.DataValidator.BelleRen;
using Xunit;

namespace Standards.Tests
{
    public class ValidationTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this setup runs before every test; the
        /// translation file is rewritten each time at the same temp path.
        /// </summary>
        public ValidationTests()
        {
            // The program folder as an installation gives it (the Windows default does not exist here).
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            // A language chosen as the program does at its start (a texts file with English only).
            string texts = Path.Combine(Path.GetTempPath(), "StandardsTests_VXTranslation.lng");
            File.WriteAllText(texts, "KEY;ENG\n");
            TORLATIX.Core.Translation.Initialize(texts);
            TORLATIX.Core.Translation.ChangeLanguage("ENG");
        }

        private static void Execute(SQLiteConnection connection, string sql, params object[] values)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the section key, while the inspection key comes out through inspection; failures
        /// of section rules are reported against the inspection. type lets a test store a section
        /// with no type.
        /// </summary>
        private static Guid AddSection(SQLiteConnection connection, string key, int sortOrder, out Guid inspection, int inspectionSortOrder = 1, string type = "SEC")
        {
            var section = Guid.NewGuid();
            inspection = Guid.NewGuid();
            Execute(connection, "INSERT INTO SECTION VALUES (@p0, @p1, @p2, @p3, NULL)", section, type, key, sortOrder);
            // The inspection's start day equals sortOrder, so sortOrder must lie between 1 and 31
            // or the DateTime constructor throws.
            Execute(connection, "INSERT INTO SECINSP VALUES (@p0, @p1, 'INS', @p2, @p3, NULL)", inspection, section, inspectionSortOrder, new DateTime(2024, 5, sortOrder));
            return section;
        }

        private static void CreateProjectTables(SQLiteConnection connection, string folder)
        {
            Execute(connection, "CREATE TABLE PROJECT (PRJ_Path TEXT, PRJ_Deleted DATETIME)");
            Execute(connection, "CREATE TABLE SECTION (OBJ_PK GUID, OBJ_Type TEXT, OBJ_Key TEXT, OBJ_SortOrder INT, OBJ_Deleted DATETIME)");
            Execute(connection, "CREATE TABLE SECINSP (INS_PK GUID, INS_Section_FK GUID, INS_Type TEXT, INS_SortOrder INT, INS_StartDate DATETIME, INS_Deleted DATETIME)");
            Execute(connection, "CREATE TABLE SECOBS (OBS_PK GUID, OBS_Inspection_FK GUID, OBS_OpCode TEXT, OBS_SortOrder INT, OBS_Distance NUMERIC, OBS_Deleted DATETIME)");
            Execute(connection, "CREATE TABLE NODINSP (INS_PK GUID, INS_Deleted DATETIME)");
            Execute(connection, "CREATE TABLE NODOBS (OBS_Inspection_FK GUID, OBS_OpCode TEXT, OBS_SortOrder INT, OBS_Deleted DATETIME)");
            // PROJECT gets one row pointing at the folder the database lies in.
            Execute(connection, "INSERT INTO PROJECT VALUES (@p0, NULL)", folder);
        }

        [Fact]
        public void ChecksOnEmptyTextsIntegerValueFieldsAndDatesInTextListsJudgeEveryRecord()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ValidationTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string rulesFile = Path.Combine(folder, "Test_SEC.xml");
                // Rule 301 fails a key equal to X, 302 fails when the inspection's sort order
                // differs from the section's, and 303 fails a start date given as none or unknown.
                File.WriteAllText(rulesFile,
                    "<wcvalidation><rules scope=\"sec\">" +
                    "<rule id=\"301\" description=\"Key X\"><check field=\"OBJ_Key\" compare=\"NOT\" value=\"X\"/><fail level=\"error\">key X</fail></rule>" +
                    "<rule id=\"302\" description=\"Order\"><check field=\"INS_SortOrder\" compare=\"EQUALS\" valuefield=\"OBJ_SortOrder\"/><fail level=\"error\">order differs</fail></rule>" +
                    "<rule id=\"303\" description=\"Date\"><check field=\"INS_StartDate\" compare=\"NOTIN\" value=\"none,unknown\"/><fail level=\"error\">no date</fail></rule>" +
                    "</rules></wcvalidation>");
                using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(folder, "project.db")))
                {
                    connection.Open();
                    CreateProjectTables(connection, folder);
                    // Expected per section: S1 (orders 1/1) passes all; the null key passes 301,
                    // since null is not X; X fails 301; S4 (section order 4, inspection order 5)
                    // fails 302. Every inspection has a real date, so 303 never fails.
                    AddSection(connection, "S1", 1, out _, 1);
                    AddSection(connection, null, 2, out _, 2);
                    // keyX and otherOrder receive inspection keys, not section keys, because
                    // failures carry the inspection as MainObjectId.
                    AddSection(connection, "X", 3, out var keyX, 3);
                    AddSection(connection, "S4", 4, out var otherOrder, 5);

                    // No meta connection: the rules use no meta data fields.
                    var result = new Definition(rulesFile).DataFromDbConnection(connection, sectionOnly: true);

                    // Ordering by RuleId makes the comparison independent of the order in which
                    // failures are produced.
                    Assert.Equal(new[] { (301, keyX), (302, otherOrder) },
                        result.Failures.Select(f => (f.RuleId, f.MainObjectId)).OrderBy(f => f.RuleId));
                }
            }
            finally
            {
                // Clearing the pools releases any pooled handle on project.db, so the folder can
                // be deleted.
                SQLiteConnection.ClearAllPools();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void UniqueKeyRuleMatchesTheInspectedKeyExactlyAndForgetsItOnTheNextRun()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ValidationTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(folder, "project.db")))
                {
                    connection.Open();
                    CreateProjectTables(connection, folder);
                    // A_1 differs from AB1 only where a SQL LIKE pattern would read _ as any
                    // single character; the empty result below shows the inspected key is compared
                    // exactly.
                    AddSection(connection, "A_1", 1, out var inspected);
                    // This AB1 section has a null type, yet both AB1 rows are expected among the
                    // duplicates.
                    AddSection(connection, "AB1", 2, out _, 1, null);
                    AddSection(connection, "AB1", 3, out _);
                    var rule = new UniqueKeyRule(false);

                    Assert.Empty(rule.Proceed(connection, inspected).ToList());
                    // A null inspection checks the whole project; finding both AB1 rows shows the
                    // key of the first call is not kept between calls.
                    var duplicates = rule.Proceed(connection, null).ToList();

                    Assert.Equal(2, duplicates.Count);
                    Assert.All(duplicates, d => Assert.StartsWith("Section No: ", d.MainObjectText));
                }
            }
            finally
            {
                SQLiteConnection.ClearAllPools();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ProjectValidatorReportsEachRunAfresh()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ValidationTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string rulesFile = Path.Combine(folder, "Test_SEC.xml");
                File.WriteAllText(rulesFile, "<wcvalidation><rules scope=\"sec\" infoexpr=\"{OBJ_Key}/{INS_SortOrder}\"><rule id=\"101\" description=\"Section key\"><check field=\"OBJ_Key\" compare=\"NOTEMPTY\"/><fail level=\"error\">no key</fail></rule></rules></wcvalidation>");
                using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(folder, "project.db")))
                using (var metaConnection = new SQLiteConnection("Data Source=" + Path.Combine(folder, "meta.db")))
                {
                    connection.Open();
                    CreateProjectTables(connection, folder);
                    // An empty key is what the NOTEMPTY rule 101 fails on.
                    AddSection(connection, "", 1, out _);
                    var validator = new TORLATIX.ValvaRia.DataValidator.ProjectValidator(connection, new FileInfo(rulesFile), metaConnection);

                    validator.Validate(sectionOnly: true);
                    Assert.True(validator.HasErrors);

                    // The connection is opened again before each change, as Validate leaves it
                    // closed.
                    connection.Open();
                    Execute(connection, "UPDATE SECTION SET OBJ_Key = 'S1'");
                    validator.Validate(sectionOnly: true);
                    Assert.False(validator.HasErrors);
                    // The failures of the first run are gone, because each Validate builds its
                    // result anew.
                    Assert.Empty(validator.LastValidationResult.Failures);

                    connection.Open();
                    // Without SECINSP the read fails, so HasErrors is set while
                    // LastValidationResult is null. A caller cannot assume a result exists
                    // whenever errors are reported.
                    Execute(connection, "DROP TABLE SECINSP");
                    validator.Validate(sectionOnly: true);
                    Assert.True(validator.HasErrors);
                    Assert.Null(validator.LastValidationResult);
                }
            }
            finally
            {
                SQLiteConnection.ClearAllPools();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DefinitionReportsTheInspectedSectionsThatFailARule()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ValidationTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string rulesFile = Path.Combine(folder, "Test_SEC.xml");
                File.WriteAllText(rulesFile,
                    "<wcvalidation><rules scope=\"sec\" infoexpr=\"{OBJ_Key}/{INS_SortOrder}\">" +
                    "<rule id=\"101\" description=\"Section key\"><check field=\"OBJ_Key\" compare=\"NOTEMPTY\"/><fail level=\"error\">Section without a key</fail></rule>" +
                    "</rules></wcvalidation>");
                using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(folder, "project.db")))
                using (var metaConnection = new SQLiteConnection("Data Source=" + Path.Combine(folder, "meta.db")))
                {
                    connection.Open();
                    CreateProjectTables(connection, folder);
                    AddSection(connection, "S1", 1, out _);
                    var unnamed = AddSection(connection, "", 2, out var unnamedInspection);

                    var result = new Definition(rulesFile).DataFromDbConnection(connection, sectionOnly: true, metaConnection: metaConnection);

                    var failure = Assert.Single(result.Failures);
                    // The failure names the inspection as main object and the section through
                    // SecLatNodId.
                    Assert.Equal(unnamedInspection, failure.MainObjectId);
                    Assert.Equal(unnamed, failure.SecLatNodId);
                    Assert.True(failure.RulesRow.IsError);
                    Assert.Equal("Section without a key", failure.RulesRow.FailureText);
                    // MainObjects lists only inspections with failures, so the inspection of S1 is
                    // absent.
                    var inspection = Assert.Single(result.MainObjects);
                    Assert.Equal(unnamedInspection, inspection.Id);
                    // infoexpr {OBJ_Key}/{INS_SortOrder}, with an empty key and sort order 1,
                    // gives "/1".
                    Assert.Equal("/1", inspection.Text);
                    Assert.Equal(1, inspection.ErrorsCount);
                }
            }
            finally
            {
                SQLiteConnection.ClearAllPools();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void GeometryValidationOfChosenSectionsReportsOnlyThose()
        {
            // This rules file lies directly in the temp folder, so finally deletes only the file;
            // the in-memory database needs no folder or pool cleanup.
            string rulesFile = Path.Combine(Path.GetTempPath(), "ValidationTests_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(rulesFile, "<wcvalidation><rules scope=\"PipelineGeometry\" infoexpr=\"{Name}\">" +
                "<rule id=\"1\" description=\"Name\"><check field=\"Name\" compare=\"NOTEMPTY\"/><fail level=\"ERROR\">no name</fail></rule></rules></wcvalidation>");
            try
            {
                using (var connection = new SQLiteConnection("Data Source=:memory:"))
                {
                    connection.Open();
                    // All three CREATE statements run in one command, and SQLite executes them in
                    // turn.
                    Execute(connection, @"CREATE TABLE NODE (OBJ_PK GUID, OBJ_Type TEXT, OBJ_Key TEXT, OBJ_DepthToInvert NUMERIC, OBJ_Shape_WKT TEXT, OBJ_Deleted DATETIME);
CREATE TABLE SECTION (OBJ_PK GUID, OBJ_Type TEXT, OBJ_Key TEXT, OBJ_FromNode_REF GUID, OBJ_ToNode_REF GUID, OBJ_Size1 NUMERIC, OBJ_Size2 NUMERIC, OBJ_Length NUMERIC,
  OBJ_FromNodeDepth NUMERIC, OBJ_ToNodeDepth NUMERIC, OBJ_FromNodeInvert NUMERIC, OBJ_ToNodeInvert NUMERIC, OBJ_Shape_WKT TEXT, OBJ_Deleted DATETIME);
CREATE TABLE SECOBS (OBS_LateralSection_REF GUID, OBS_Shape_WKT TEXT, OBS_Deleted DATETIME);");
                    Guid chosen = Guid.NewGuid();
                    Execute(connection, "INSERT INTO SECTION (OBJ_PK, OBJ_Type, OBJ_Key) VALUES (@p0, 'SEC', 'S1')", chosen);
                    Execute(connection, "INSERT INTO SECTION (OBJ_PK, OBJ_Type, OBJ_Key) VALUES (@p0, 'SEC', 'S2')", Guid.NewGuid());

                    // The context is reached by name through reflection. Its constructor takes the
                    // rules file, and Validate takes the connection plus the section keys to
                    // check.
                    var type = typeof(Definition).Assembly.GetType("TORLATIX.ValvaRia.DataValidator.BelleRen.Geometry3DValidationContext");
                    var context = Activator.CreateInstance(type, rulesFile);
                    type.GetMethod("Validate").Invoke(context, new object[] { connection, new[] { chosen } });

                    // S2 has a name too and would pass as well, so the single success, whose Id is
                    // the chosen section, is what shows that only chosen sections are validated.
                    var success = Assert.Single((List<CalveFen.Validation.Ruleset.RulesetValidationResult>)type.GetProperty("RuleSuccesses").GetValue(context));
                    Assert.Equal(chosen, ((CalveFen.Validation.Models.Geometry.PipelineGeometry)success.Data["PipelineGeometry"]).Id);
                    Assert.Empty((List<CalveFen.Validation.Ruleset.RulesetValidationResult>)type.GetProperty("RuleFailures").GetValue(context));
                }
            }
            finally
            {
                File.Delete(rulesFile);
            }
        }

        [Fact]
        public void DefinitionOfSeveralFilesHoldsTheRulesOfEach()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ValidationTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // The node file has no scope attribute, while the section file declares scope sec.
                string sectionFile = Path.Combine(folder, "Validation_T_SEC.xml"), nodeFile = Path.Combine(folder, "Validation_T_NOD.xml");
                File.WriteAllText(sectionFile, "<wcvalidation><rules scope=\"sec\"><rule id=\"101\" description=\"Section key\"><check field=\"OBJ_Key\" compare=\"NOTEMPTY\"/><fail level=\"error\">no key</fail></rule></rules></wcvalidation>");
                File.WriteAllText(nodeFile, "<wcvalidation><rules><rule id=\"201\" description=\"Node key\"><check field=\"OBJ_Key\" compare=\"NOTEMPTY\"/><fail level=\"error\">no key</fail></rule></rules></wcvalidation>");

                var definition = new Definition(new[] { sectionFile, nodeFile });

                Assert.Equal(new[] { 101, 201 }, definition.AllRules().Select(r => r.Id).OrderBy(id => id));
                // ValidationFile names the first file given, not the last.
                Assert.Equal(sectionFile, definition.ValidationFile);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
