/*
 * Builds a fresh SQLite project for each test, seeded through the entity context, then runs the
 * duplicates-finder Resolver against a UserDatabase over the same file. Each test checks the
 * stored outcome through a new context. NewProject writes two sections whose keys differ only in
 * case and a third with another key; each of the first two has one inspection keyed A. The tests
 * differ in what they add before the Resolver runs. The static constructor sets the schema
 * locations once, ahead of any test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Moq;
using PluginDuplicatesFinder;
using PluginDuplicatesFinder.Views;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using Xunit;

namespace DuplicatesFinder.Tests
{
    /// <summary>
    /// The duplicates finder's "resolve all": sections of one key are merged into the kept one
    /// (the others soft-deleted, their inspections moved and renumbered) in a SQLite project.
    /// </summary>
    public class ResolverTests
    {
        /// <summary>
        /// Schema files are looked up next to the test assembly.
        /// </summary>
        private static string Bin => Path.GetDirectoryName(typeof(ResolverTests).Assembly.Location);

        /// <summary>
        /// Runs once for the class, before any test, so the definitions and the schema folder are
        /// in place when NewProject and the connectors use them.
        /// </summary>
        static ResolverTests()
        {
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(Bin, "Schemas", "UniDbDefinitions.xml"));
            DataConnector.SchemaResourcePath = Path.Combine(Bin, "Schemas");
        }

        /// <summary>
        /// Returns the new project's connection info and, through the out parameters, the keys of
        /// the section to keep, its duplicate and an unrelated section.
        /// </summary>
        private static ConnectionInfo NewProject(out Guid keptPk, out Guid duplicatePk, out Guid otherPk)
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxdup-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            UniSchema schema = ConvertedSchemas.Of(Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCUSER.csdl"), Path.Combine(Bin, "Schemas", "UniSchemaIndexesWCX.xml"));
            UniDataProvider.CreateSQLiteDb(Path.Combine(folder, "Project.db3"), schema);
            var info = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "Project.db3" };
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities((System.Data.Entity.Core.EntityClient.EntityConnection)connector.Connection))
            {
                var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P" };
                // kept and duplicate share the key S1 apart from case. kept has the smaller
                // OBJ_SysData, which the first test's name calls the earliest.
                var kept = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_Type = "SEC", OBJ_SysData = 20200101m, PROJECT = project };
                var duplicate = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "s1", OBJ_Type = "SEC", OBJ_SysData = 20210101m, PROJECT = project };
                var other = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S2", OBJ_Type = "SEC", OBJ_SysData = 20200101m, PROJECT = project };
                // Both sections carry an inspection keyed A, so after the merge the kept section
                // would hold two A keys if they were not renumbered.
                kept.SECINSP.Add(new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "A", INS_SysData = 20200201m });
                duplicate.SECINSP.Add(new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "A", INS_SysData = 20210201m });
                context.AddToSECTION(kept);
                context.AddToSECTION(duplicate);
                context.AddToSECTION(other);
                context.SaveChanges();
                keptPk = kept.OBJ_PK; duplicatePk = duplicate.OBJ_PK; otherPk = other.OBJ_PK;
            }
            return info;
        }

        [Fact]
        public void ResolveAllKeepsTheEarliestSectionOfAKeyAndMovesTheOthersInspections()
        {
            ConnectionInfo info = NewProject(out Guid keptPk, out Guid duplicatePk, out Guid otherPk);
            using (var userDb = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false))
            {
                // no filter active in VX: the whole project is searched; keys match whatever their case
                var resolver = new Resolver(userDb, new Mock<IVxFilter>().Object);
                // The progress callback just adds one. Two empty guid lists and false are passed,
                // and the two selectors pick the key each section or node is compared by.
                resolver.ResolveAllBySql((current, all) => current + 1, FindDuplicatesStrategy.Sections, new List<Guid>(), new List<Guid>(), false, s => s.OBJ_Key, n => n.OBJ_Key);
                Assert.True(resolver.WasLaunched);
            }

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // Only the duplicate is soft-deleted: its row stays, and OBJ_Deleted gets a value.
                Assert.Null(context.SECTION.Single(s => s.OBJ_PK == keptPk).OBJ_Deleted);
                Assert.Null(context.SECTION.Single(s => s.OBJ_PK == otherPk).OBJ_Deleted);
                Assert.NotNull(context.SECTION.Single(s => s.OBJ_PK == duplicatePk).OBJ_Deleted);
                // The duplicate's inspection now belongs to the kept section, and in sort order
                // the two are renumbered 0 and 1, replacing both A keys.
                var inspections = context.SECINSP.Where(i => i.INS_Section_FK == keptPk).OrderBy(i => i.INS_SortOrder).ToList();
                Assert.Equal(2, inspections.Count);
                Assert.Equal(new[] { "0", "1" }, inspections.Select(i => i.INS_Key).ToArray());
            }
        }

        [Fact]
        public void ResolveAllWithAssetTypeMergesTheSectionsOfOneTypeWhenAnEarlierSectionOfAnotherTypeSharesTheKey()
        {
            ConnectionInfo info = NewProject(out Guid keptPk, out Guid duplicatePk, out _);
            Guid surPk = Guid.NewGuid();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // A SUR section keyed S1 with a smaller OBJ_SysData than both SEC sections. With
                // the flag set to true below, the SEC pair is still merged into the kept SEC
                // section and the SUR section stays undeleted.
                context.AddToSECTION(new SECTION { OBJ_PK = surPk, OBJ_Key = "S1", OBJ_Type = "SUR", OBJ_SysData = 20190101m, PROJECT = context.PROJECT.First() });
                context.SaveChanges();
            }
            using (var userDb = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false))
                new Resolver(userDb, new Mock<IVxFilter>().Object).ResolveAllBySql((current, all) => current + 1, FindDuplicatesStrategy.Sections, new List<Guid>(), new List<Guid>(), true, s => s.OBJ_Key, n => n.OBJ_Key);

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                Assert.Null(context.SECTION.Single(s => s.OBJ_PK == surPk).OBJ_Deleted);
                Assert.Null(context.SECTION.Single(s => s.OBJ_PK == keptPk).OBJ_Deleted);
                Assert.NotNull(context.SECTION.Single(s => s.OBJ_PK == duplicatePk).OBJ_Deleted);
            }
        }

        [Fact]
        public void RenameStoresTheNewKeyOfTheNode()
        {
            ConnectionInfo info = NewProject(out _, out _, out _);
            Guid nodePk = Guid.NewGuid();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // A node keyed N1 is added to the same project. Rename gets its key, the item type
                // and the new key, is expected to return true, and the stored key is read back
                // afterwards.
                context.AddToNODE(new NODE { OBJ_PK = nodePk, OBJ_Key = "N1", OBJ_Type = "MAN", PROJECT = context.PROJECT.First() });
                context.SaveChanges();
            }
            using (var userDb = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false))
                Assert.True(new Resolver(userDb, new Mock<IVxFilter>().Object).Rename(nodePk, TORLATIX.Core.SewerItemType.Node, "N7"));

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
                Assert.Equal("N7", context.NODE.Single(n => n.OBJ_PK == nodePk).OBJ_Key);
        }
    }
}
