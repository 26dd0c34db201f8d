/*
 * Drives two catalog editor dialogs against a temporary system database and a new program settings
 * file. WithSystem builds the system database in a System subfolder with one catalog directory
 * row. It puts that database into the global application environment for the test and restores the
 * old environment afterwards. The Copy/Clone test reads the catalogs the dialog's grid binds. It
 * does this once with an alternative catalog directory from a second database saved in the
 * settings, and once more after the View setting is stored. The Join test stores two joining
 * entries, deletes grid rows through the context menu and checks which entries OK leaves in the
 * settings.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.UI;
using Xunit;

namespace ValvaRiaTests
{
    /// <summary>
    /// The catalog editor's dialogs on the system database's catalog directory and the program settings: Copy/Clone
    /// (CatalogEditorCopy) and Join catalogs (TemplateJoinCatalog).
    /// </summary>
    public class CatalogEditorDialogsTests
    {
        /// <summary>A new system database (WCSYS) in the folder whose catalog directory holds the catalog.</summary>
        private static ConnectionInfo SystemWith(string folder, string catalog)
        {
            // NewDatabase creates the WCSYS database file in the folder; the nested connector then
            // opens it so the CATDIR row can be added through the entity context.
            ConnectionInfo info = ProjectTests.NewDatabase(folder, "WCSYS", "WCSYS.db3");
            using (var connector = new DataConnector(new DataConnector(info), "WCSYS", true))
            using (var context = new WCSYSEntities(connector.ToString()))
            {
                // Only the key and the name vary; the remaining values are the same for every
                // catalog these tests add.
                context.AddToCATDIR(CATDIR.CreateCATDIR(Guid.NewGuid(), catalog, "WRC", "MSCC5", "UK", "en", "SEC"));
                context.SaveChanges();
            }
            return info;
        }

        /// <summary>Runs the test with the program's system database holding the catalog and with new settings.</summary>
        private static void WithSystem(string catalog, Action<string, ProgramConfig> test)
        {
            // A unique temp root keeps runs apart; the System and User subfolders each receive a
            // database of their own.
            string root = Path.Combine(Path.GetTempPath(), "vxcatalogs-" + Guid.NewGuid().ToString("N"));
            var system = new SystemDatabase(new DataConnector(new DataConnector(SystemWith(Path.Combine(root, "System"), catalog)), "WCSYS", true), false);
            // The environment is global, so the previous one is kept and put back in finally, even
            // when the test fails.
            var before = TORLATIXCommon.Application.Environment;
            try
            {
                TORLATIXCommon.Application.Environment = new TORLATIXCommon.Environment { SystemDatabase = system };
                // Each test gets a settings file of its own under the unique root, so settings
                // written by one test never reach another.
                test(root, new ProgramConfig(null, Path.Combine(root, "Program.config")));
            }
            finally
            {
                TORLATIXCommon.Application.Environment = before;
            }
        }

        private static string[] CatalogsToCopy(BaseConfig config)
        {
            using (var dialog = new CatalogEditorCopy("Catalog Editor - Copy/Clone"))
            {
                string[] keys = null;
                // The grid is read in Shown, once the dialog is up, and the dialog is then closed
                // so ShowDialog returns.
                dialog.Shown += (s, e) =>
                {
                    // The grid is found by control name anywhere in the dialog, its DataSource is
                    // cast to the CATDIR array it binds, and only the keys are kept.
                    keys = ((CATDIR[])((AdvancedUltraGrid)dialog.Controls.Find("ultraGrid", true)[0]).DataSource).Select(c => c.CDIR_Key).ToArray();
                    dialog.Close();
                };
                dialog.ShowDialog(ShowMode.Default, PresetMode.NONE, config);
                // keys is still null if the dialog closes without Shown being raised.
                return keys;
            }
        }

        [Fact]
        public void TheUserModifiableViewListsTheCatalogsOfTheAlternativeDirectoryOnly()
        {
            WithSystem("EN13508", (root, config) =>
            {
                // Saving the User database's connection as AlternativeCatalogDirectory adds its
                // OwnCodes catalog to the list, after EN13508 from the system database.
                LoginProperties.SaveToConfig(config, SystemWith(Path.Combine(root, "User"), "OwnCodes"), "AlternativeCatalogDirectory");
                Assert.Equal(new[] { "EN13508", "OwnCodes" }, CatalogsToCopy(config));

                // Storing true as View under [CatalogEditor] switches to the user-modifiable view,
                // which, as the assertion shows, drops the system database's catalog.
                config.Set("[CatalogEditor]", "View", ConfigControl.SaveLocal, false, false, true);
                Assert.Equal(new[] { "OwnCodes" }, CatalogsToCopy(config));
            });
        }

        /// <summary>Opens Join catalogs on the settings, deletes the first rows through the grid's context menu and presses OK.</summary>
        private static void DeleteJoins(BaseConfig config, int rows)
        {
            using (var dialog = new TemplateJoinCatalog("Join catalogs"))
            {
                dialog.Shown += (s, e) =>
                {
                    // The grid editor is found by name; its context menu is made visible, and the
                    // menu item at that fixed position is then clicked once per row.
                    var editor = (BaseGridEditor)dialog.Controls.Find("editorJoin", true)[0];
                    // (the system database lists no countries or languages)
                    editor.Grid.DataError += (g, a) => { };
                    editor.ContextMenuVisible = true;
                    for (int i = 0; i < rows; i++)
                        editor.Grid.ContextMenuStrip.Items[2].PerformClick();
                    // AcceptButton is clicked inside Shown, so the dialog ends with OK without
                    // user input and ShowDialog returns.
                    dialog.AcceptButton.PerformClick();
                };
                dialog.ShowDialog(ShowMode.Default, PresetMode.NONE, config);
            }
        }

        [Fact]
        public void OkKeepsTheJoinsLeftInTheGridAndNoDeletedOne()
        {
            WithSystem("EN13508", (root, config) =>
            {
                Guid austria = Guid.NewGuid(), france = Guid.NewGuid();
                // Two joins are stored as keys under [CatalogJoining], each with a new Guid as its
                // value.
                config.Set("[CatalogJoining]", "AT_de.1", ConfigControl.SaveLocal, austria);
                config.Set("[CatalogJoining]", "CH_fr.1", ConfigControl.SaveLocal, france);

                // One deletion removes the first row, AT_de.1, so only CH_fr.1 is left, read back
                // as key=value.
                DeleteJoins(config, 1);
                Assert.Equal(new object[] { "CH_fr.1=" + france }, config.Get("[CatalogJoining]", "%", null, false, false, true, false));

                // A second run opens the dialog on what is left; deleting its single row leaves
                // the section empty.
                DeleteJoins(config, 1);
                Assert.Empty(config.Get("[CatalogJoining]", "%", null, false, false, true, false));
            });
        }
    }
}
