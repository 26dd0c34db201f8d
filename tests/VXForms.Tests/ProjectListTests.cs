/*
 * Two tests over project registration. The first creates a SQLite system database in a temporary
 * folder with two projects, then drives the ProjectManager window through its buttons. It checks
 * that removal marks the row with PDIR_Deleted and reloads the list, and that Open returns OK with
 * the chosen project's id. The second writes a shared ProjectsList.xml, adds groups for one user
 * through ProjectListService, and reads them back through ProjectListXmlService for that user and
 * for another. Both tests replace the static TORLATIXCommon.Application.Environment.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using TORLATIX.App.ValvaRia.VX.LOGIC.ProjectList;
using TORLATIX.App.ValvaRia.VX;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC.ProjectList;
using Xunit;

namespace VXForms.Tests
{
    /// <summary>The main window's project list (ribbon PROJECT_LIST) over the system database's registered projects.</summary>
    public class ProjectListTests
    {
        /// <summary>
        /// The test output folder; the Schemas folder is expected to be copied there.
        /// </summary>
        static string Bin => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// The database definitions and schema path are set before the CSDL is converted and the
        /// file is created. Each project then gets its row from NewProjectDir, and all rows are
        /// committed together.
        /// </summary>
        static SystemDatabase SystemDatabaseWith(string root, params (Guid id, string key)[] projects)
        {
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(Bin, "Schemas", "UniDbDefinitions.xml"));
            DataConnector.SchemaResourcePath = Path.Combine(Bin, "Schemas");
            UniSchema schema = UniSchemaConverter.ConvertEFCSDLDefinition(Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCSYS.csdl"), Path.Combine(Bin, "Schemas", "UniSchemaIndexesWCX.xml"));
            UniDataProvider.CreateSQLiteDb(Path.Combine(root, "WCSYS.DB3"), schema);
            var system = new SystemDatabase(new DataConnector(new DataConnector(new ConnectionInfo(DatabaseType.SQLite) { DataSource = root, DatabaseName = "WCSYS.DB3" }), "WCSYS"));
            foreach (var (id, key) in projects)
            {
                var dir = system.NewProjectDir(key, "SQLite");
                // Overwrites the generated key with the caller's id, so the assertions can compare
                // against known ids.
                dir.Data.PDIR_PK = id;
                system.Insert(dir);
            }
            system.Commit();
            return system;
        }

        /// <summary>
        /// Looks only at buttons inside panels that sit directly on the form; Single throws if no
        /// button, or more than one, has that text.
        /// </summary>
        static Button ButtonOf(Form form, string text) =>
            form.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<Button>()).Single(b => b.Text == text);

        [Fact]
        public void ARemovedProjectLeavesTheListAndTheChosenOneIsOpened()
        {
            string root = Path.Combine(Path.GetTempPath(), "vxlist-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            Guid harbour = Guid.NewGuid(), mainStreet = Guid.NewGuid();
            var system = SystemDatabaseWith(root, (harbour, "Harbour"), (mainStreet, "Main Street"));
            // Only SystemDatabase is set; the window is expected to read its projects through this
            // static.
            TORLATIXCommon.Application.Environment = new TORLATIXCommon.Environment { SystemDatabase = system };

            using (var manager = new ProjectManager())
            {
                manager.Show();
                var list = manager.Controls.OfType<ListView>().Single();
                Assert.Equal(new[] { "Harbour", "Main Street" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

                // removed from the system database's list: the list reloads without it, and the main window is told
                list.Items[0].Selected = true;
                ButtonOf(manager, "Remove from list").PerformClick();
                Assert.True(manager.HasChanges);
                Assert.Equal(new[] { "Main Street" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                // Only rows with no PDIR_Deleted are compared, so a removed project may stay in
                // PROJDIR as long as it carries a deletion time.
                Assert.Equal(new[] { mainStreet }, system.Entity.PROJDIR.Where(p => p.PDIR_Deleted == null).Select(p => p.PDIR_PK).ToArray());

                // the chosen project is handed back for the main window to open
                list.Items[0].Selected = true;
                ButtonOf(manager, "Open").PerformClick();
                Assert.Equal(DialogResult.OK, manager.DialogResult);
                Assert.Equal(mainStreet, manager.CurrentProjectGuid);
            }
        }

        /// <summary>
        /// The project groups (ProjectListService, ProjectsList.xml in the config folder): a user's new groups are saved
        /// beside the shared default group stored without an owner, which stays listed once for that user and for others.
        /// </summary>
        [Fact]
        public void A_users_saved_groups_keep_the_shared_default_group_once()
        {
            var env = new TORLATIXCommon.Environment();
            env.SetDataRoot(Path.Combine(Path.GetTempPath(), "vxgroups-" + Guid.NewGuid().ToString("N")));
            env.SetConfigPath("Config");
            TORLATIXCommon.Application.Environment = env;
            var shared = new ProjectBundles();
            shared.Groups.Add(new GroupBundle("Unassigned", "", true, new Guid[0]));
            // The default group file is written before the service is created, so the service
            // finds the group with no owner already there.
            new XmlSerializationProvider<ProjectBundles>().SerializeModelToFile(shared, Path.Combine(env.ConfigPath, "ProjectsList.xml"), new XmlWriterSettings { Indent = true });

            var groups = new ProjectListService();
            // Loads one user's groups from an empty project list; the CreateGroup calls that
            // follow name no user, and the test expects their groups to go to this one.
            groups.GetUserGroupsAndProjects(new PROJDIR[0], "anna");
            groups.CreateGroup("Harbour");
            groups.CreateGroup("Main Street");

            var stored = new ProjectListXmlService();
            // Expected order: the shared default first, then the new groups in the order they were
            // created. The other user sees only the default group, and only once.
            Assert.Equal(new[] { "Unassigned", "Harbour", "Main Street" }, stored.GetGroupsWithProjectsForUser("anna").Select(g => g.Name));
            Assert.Equal(new[] { "Unassigned" }, stored.GetGroupsWithProjectsForUser("ben").Select(g => g.Name));
        }
    }
}
