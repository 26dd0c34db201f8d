/*
 * Builds two SQLite meta databases in a temporary folder, a project's and a global one, both
 * holding work group North linked to procedure CCTV, and the global one also holding procedure
 * Jetting with a link to North. A MetaCommonObjectsSynchronizer is made uninitialized and given
 * only its project and global meta fields before AutoSyncGlobalToLocalMeta is called. The
 * project's database is then reopened and its links must name both CCTV and Jetting, so a new
 * procedure and link reach a project that already had links.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Xunit;
using VXApp = TORLATIX.App.ValvaRia.VX;

namespace VXForms.Tests
{
    /// <summary>The work groups and work procedures of the global meta database copied into a project's meta database.</summary>
    public class MetaSynchronizationTests
    {
        /// <summary>A project synchronised before (crew North doing CCTV) gets the procedure and link added to the central store since.</summary>
        [Fact]
        public void A_new_link_of_the_central_store_reaches_a_project_that_has_links_already()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory, folder = Path.Combine(Path.GetTempPath(), "vxmeta-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The schema definitions are loaded from the Schemas folder next to the test binaries
            // and set before any database below is created.
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(bin, "Schemas", "UniDbDefinitions.xml"));
            DataConnector.SchemaResourcePath = Path.Combine(bin, "Schemas");
            // Both databases use these same ids for North, CCTV and their link, so the project
            // looks already synchronised for them.
            Guid north = Guid.NewGuid(), cctv = Guid.NewGuid(), link = Guid.NewGuid();
            MetaDatabase Meta(string name, bool central)
            {
                // The database file is created from the meta csdl, converted together with the
                // index definitions.
                UniDataProvider.CreateSQLiteDb(Path.Combine(folder, name), UniSchemaConverter.ConvertEFCSDLDefinition(
                    Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCMETA.csdl"), Path.Combine(bin, "Schemas", "UniSchemaIndexesWCX.xml")));
                var meta = new MetaDatabase(new DataConnector(new DataConnector(new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = name }), "WCMETA", true), false);
                meta.Entity.WORKGROUP.AddObject(new WORKGROUP { WG_PK = north, WG_Key = "North", WG_Type = "UKN" });
                meta.Entity.WORKPROC.AddObject(new WORKPROC { WP_PK = cctv, WP_Key = "CCTV" });
                meta.Entity.WGWPX.AddObject(new WGWPX { WWX_PK = link, WWX_WorkGroup_REF = north, WWX_WorkProc_REF = cctv });
                if (central)
                {
                    // Jetting and its link get fresh ids only in the global store, so the project
                    // has neither before the sync.
                    Guid jetting = Guid.NewGuid();
                    meta.Entity.WORKPROC.AddObject(new WORKPROC { WP_PK = jetting, WP_Key = "Jetting" });
                    meta.Entity.WGWPX.AddObject(new WGWPX { WWX_PK = Guid.NewGuid(), WWX_WorkGroup_REF = north, WWX_WorkProc_REF = jetting });
                }
                // Saved before returning, so the rows are in the file when another connection
                // reads it.
                meta.Entity.SaveChanges();
                return meta;
            }
            // The project's database is written and closed at once; only its file is used from
            // here on.
            Meta("P_Meta.db3", false).Dispose();
            var project = (TORLATIX.ValvaRia.WCProject)FormatterServices.GetUninitializedObject(typeof(TORLATIX.ValvaRia.WCProject));
            // These fields name the folder and the P_Meta.db3 file written above as the project's
            // SQLite meta database.
            typeof(TORLATIX.ValvaRia.WCProject).GetProperty("ThisProject").SetValue(project, new PROJECT
                { PRJ_MetaDatabaseType = "SQLITE", PRJ_MetaServerOrPath = folder, PRJ_MetaDatabase = "P_Meta.db3", PRJ_MetaAuthentication = 0 });
            var synchronizer = FormatterServices.GetUninitializedObject(typeof(VXApp.LOGIC.MetaCommonObjectsSynchronizer));
            typeof(VXApp.LOGIC.MetaCommonObjectsSynchronizer).GetField("m_localWCProject", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(synchronizer, project);
            // The global database stays open and is handed over as the synchronizer's global meta.
            typeof(VXApp.LOGIC.MetaCommonObjectsSynchronizer).GetField("m_globalMeta", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(synchronizer, Meta("Global.db3", true));

            ((VXApp.LOGIC.MetaCommonObjectsSynchronizer)synchronizer).AutoSyncGlobalToLocalMeta();

            // A new connection reads what the sync wrote; links are loaded with ToList, each one's
            // procedure key is looked up, and the keys are sorted so row order does not matter.
            using (var local = new MetaDatabase(new DataConnector(new DataConnector(new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "P_Meta.db3" }), "WCMETA", true), false))
                Assert.Equal(new[] { "CCTV", "Jetting" }, local.Entity.WGWPX.ToList()
                    .Select(x => local.Entity.WORKPROC.Single(p => p.WP_PK == x.WWX_WorkProc_REF).WP_Key).OrderBy(k => k));
        }
    }
}
