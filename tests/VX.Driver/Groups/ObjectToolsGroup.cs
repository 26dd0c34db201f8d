using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// Tools on a project's objects (issue jobs "Projects and object data"): the node wizard and manhole drawings, auto
    /// laterals, coordinates and levels, filters and grouping, documents and meta data, backup and restore.
    /// </summary>
    public sealed class ObjectToolsGroup : DriverGroup
    {
        private static readonly string[] Keys =
        {
            "MANHOLE_SYMBOLS", "MANHOLE_NORTH_UP", "AUTOLATERALS", "AUTO_CREATE_CONNECTIONS_EXECUTE", "AUTO_CREATE_CONNECTIONS_SETTINGS",
            "ADMIN_CLEAR_NODE_COORDINATE", "COORDINATE_CHANGE_PROJECTION", "ADMIN_UPDATE_3D_MEASUREMENT", "ADMIN_UPDATE_Z_OF_NODES_BASED_ON_MEASUREMENT",
            "CALCULATE_INVERT_LEVELS", "SNAP_PIPES_TO_NODES", "FILTER_EDIT_FILTER", "FILTER_APPLY_USER_FILTER", "FILTER_SHOW_INSPECTED_ONLY",
            "DATAVIEWS_SIMPLEGROUPING", "DATAVIEWS_CUSTOMGROUPINGFORM", "REPORT_DOCUMENT_BROWSER", "MAIN_GLOBALMETA", "PROJECT_METADATA_EDIT",
            "MAIN_METADBUPDATE", "MENU_BACKUP_PROJECT_NOW", "MENU_BACKUP_PROJECT_RESTORE"
        };

        public override IEnumerable<object> Steps()
        {
            foreach (string key in Keys)
            {
                ToolStripItem tool = VxDriver.Items(Main.MainMenuStrip.Items).FirstOrDefault(i => i.Name == key);
                Note("tool " + key, tool == null ? "missing" : tool.Text + " enabled=" + tool.Enabled);
            }

            // 7. the manhole symbols (no project needed): a symbol image added for the manholes named S1
            string image = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_PROJECT")), "..", "S1-symbol.png"));
            using (var bitmap = new System.Drawing.Bitmap(32, 32))
                bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Png);
            Post(() => Call(Main, "ShowManholeSymbolsDialog"));
            yield return ForDialog("ManholeSymbolsDialog", 20);
            Form symbols = Dialog;
            Post(() => Button(symbols, "Add...").PerformClick());
            // Mono's file dialog, taken before the driver answers it
            yield return ForDialog("DialogForm", 20);
            Form files = Dialog;
            yield return null;
            // the file dialog: its folder typed and opened, then the file's name (Mono's dialog starts in the folder it
            // was last left in, which may be a virtual one)
            foreach (object step in ChooseFile(files, image)) yield return step;
            yield return Until("the symbol added", () => ((ListBox)All(symbols).OfType<ListBox>().First()).Items.Count > 0, 20);
            Post(() =>
            {
                TextBox conditions = All(symbols).OfType<TextBox>().First(t => t.Multiline);
                conditions.Focus();
                conditions.Text = "S1";
                Button(symbols, "OK").PerformClick();
            });
            yield return Until("the symbols saved", () => !symbols.Visible, 20);
            string store = Path.Combine((string)Static("TORLATIX.ValvaRia.CommonBase.Helpers.ManholeSymbolStore, TORLATIX.ValvaRia.CommonBase", "SYMBOLS_DIR"), "custom_symbols.xml");
            Note("manhole symbols", File.Exists(store) ? File.ReadAllText(store) : "no " + store);

            foreach (object step in OpenProject()) yield return step;
            Note("open project", (string)Project.ThisProject.PRJ_Key);
            foreach (object step in Later()) yield return step;
        }

        private IEnumerable<object> ChooseFile(Form files, string file)
        {
            foreach (string name in new[] { Path.GetDirectoryName(file), Path.GetFileName(file) })
            {
                yield return null;
                Post(() =>
                {
                    All(files).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = name;
                    Button(files, "Open").PerformClick();
                });
            }
        }

        private static Button Button(Control form, string text) => All(form).OfType<Button>().First(b => b.Text == text);

        private IEnumerable<object> Later()
        {
            // 11. the nodes' and a pipe's geometry as the map or an import gives it (no window of VX enters a node's
            // point): S1-S3 on a line, S1 2.5 m deep, H1 2 m below S1's cover and drawn off its nodes
            Execute("UPDATE NODE SET OBJ_Shape_WKT = @p0 WHERE OBJ_Key = 'S1'", "POINT Z (1000 2000 105)");
            Execute("UPDATE NODE SET OBJ_Shape_WKT = @p0 WHERE OBJ_Key = 'S2'", "POINT Z (1030 2000 104)");
            Execute("UPDATE NODE SET OBJ_Shape_WKT = @p0 WHERE OBJ_Key = 'S3'", "POINT Z (1070 2000 103)");
            Execute("UPDATE NODE SET OBJ_DepthToInvert = @p0 WHERE OBJ_Key = 'S1'", 2.5m);
            Execute("UPDATE SECTION SET OBJ_FromNodeDepth = @p0, OBJ_Shape_WKT = @p1 WHERE OBJ_Key = 'H1'", 2m, "LINESTRING Z (1000.5 2000.4 103, 1029.6 1999.7 102)");
            Post(() => Call(Main, "RunFunction_ProjectRefresh"));
            yield return For("the project refreshed", () => Project != null, 20);

            // 14. backup now: the project's database files copied into a "Manual" backup folder
            string backups = Path.Combine((string)Project.ThisProject.PRJ_Path, "Misc", "Backup");
            Post(() => Call(Main, "RunFunction_BackupProjectNow"));
            yield return For("the manual backup", () => Directory.Exists(backups) && Directory.GetDirectories(backups).Any(d => d.EndsWith(" Manual")), 20);
            Note("backup now", Directory.Exists(backups) ? string.Join("|", Directory.GetDirectories(backups).Select(d => Path.GetFileName(d) + ":" + string.Join(",", Directory.GetFiles(d).Select(Path.GetFileName)))) : "no " + backups);

            // 11. invert levels from the nodes' cover levels and depths
            Post(() => Call(Main, "CalculateInvertLevels", new object[] { new Guid[0] }));
            yield return For("the invert levels", () => Rows("SELECT OBJ_NodeInvert FROM NODE WHERE OBJ_Key = 'S1'") != "null", 20);
            Note("invert levels", Rows("SELECT OBJ_Key, OBJ_NodeInvert FROM NODE WHERE OBJ_Key = 'S1'") + " " + Rows("SELECT OBJ_Key, OBJ_FromNodeInvert FROM SECTION WHERE OBJ_Key = 'H1'"));

            // 11. the pipes snapped to their nodes
            Post(() => Call(Main, "SnapPipesToNodes"));
            yield return For("the pipes snapped", () => Rows("SELECT OBJ_Shape_WKT FROM SECTION WHERE OBJ_Key = 'H1'").Contains("1000 2000"), 20);
            Note("snap pipes", Rows("SELECT OBJ_Key, OBJ_Shape_WKT FROM SECTION ORDER BY OBJ_Key"));

            // 11. the node coordinates cleared (the tool's question answered Yes)
            Type clearType = Type.GetType("TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate.ClearCoordinateType, TORLATIX.App.ValvaRia.VX", true);
            Post(() => Call(Main, "HandleClearCoordinate", Enum.Parse(clearType, "Node")));
            yield return ForDialog("VXMessageBox", 20);
            Post(() => Dialog.DialogResult = DialogResult.Yes);
            yield return For("the node coordinates cleared", () => Rows("SELECT COUNT(*) FROM NODE WHERE OBJ_Shape_WKT IS NOT NULL") == "0", 20);
            Note("clear node coordinates", Rows("SELECT OBJ_Key, OBJ_Shape_WKT FROM NODE ORDER BY OBJ_Key") + " sections " + Rows("SELECT COUNT(*) FROM SECTION WHERE OBJ_Shape_WKT IS NOT NULL"));

            // 12. filters: inspected only on the nodes (none has an inspection), then off again
            Post(() => Call(Main, "RunFunction_NodeEditor"));
            yield return For("the node window", () => Project.NodeForm != null, 20);
            Note("nodes listed", GridRows(Project.NodeForm));
            Post(() => Call(Main, "ShowInspectedOnly", true));
            yield return For("the inspected nodes only", () => GridRows(Project.NodeForm) == "0", 20);
            Note("nodes inspected only", GridRows(Project.NodeForm));
            Post(() => Call(Main, "ShowInspectedOnly", false));
            yield return For("all nodes again", () => GridRows(Project.NodeForm) != "0", 20);

            // 12. the user filter editor
            Post(() => Call(Main, "EditUserFilter"));
            yield return For("the filter editor", () => Window("VXFilterDialog") != null, 20);
            Note("filter editor", Try(() => string.Join("|", All(Window("VXFilterDialog")).Where(c => c.Visible && !string.IsNullOrEmpty(c.Text)).Select(c => c.GetType().Name + ":" + c.Text).Take(30))));
            Post(() => Window("VXFilterDialog")?.Close());
            yield return null;

            // 12. simple grouping of the node list
            Post(() => Call(Project.NodeForm, "ToggleSimpleGrouping", true));
            yield return null;
            Note("simple grouping", Try(() => Get(Get(Get(Get(Project.NodeForm, "nodesControl"), "Grid"), "DisplayLayout"), "ViewStyleBand")));

            // 10. auto laterals on H1's inspection: its observations make none (the program says so), then the
            // settings of the connections made automatically
            Post(() => Call(Main, "RunFunction_SectionEditor"));
            yield return For("the section window", () => Project.SectionForm != null, 20);
            Post(() => Call(Project.SectionForm, "AutoLaterals", false, false));
            yield return For("the auto laterals answer", () => Window("VXMessageBox") != null, 20);
            Note("auto laterals", Try(() => string.Join(" ", All(Window("VXMessageBox")).Select(c => c.Text))));
            Post(() => Window("VXMessageBox")?.Close());
            yield return null;
            Type settings = Type.GetType("TORLATIX.App.ValvaRia.VX.UI.AutoCreateLateral.SettingsForm, TORLATIX.App.ValvaRia.VX", true);
            Post(() => { using (var form = (Form)Activator.CreateInstance(settings)) form.ShowDialog(Main); });
            yield return ForDialog("SettingsForm", 20);
            Note("auto connections settings", string.Join("|", All(Dialog).Where(c => c.Visible && !string.IsNullOrEmpty(c.Text)).Select(c => c.GetType().Name + ":" + c.Text).Take(30)));
            Post(() => Dialog.Close());
            yield return null;

            // 7. the node wizard on S1: a part added
            Post(() => Call(Get(Project.NodeForm, "nodesControl"), "OnEditClick"));
            yield return ForDialog("NodeWizard", 30);
            Form wizard = Dialog;
            Note("node wizard", string.Join("|", All(wizard).Where(c => c.Visible && !string.IsNullOrEmpty(c.Text)).Select(c => c.GetType().Name + ":" + c.Text).Take(40)));
            Post(() => wizard.Close());
            yield return For("the node wizard closed", () => !wizard.Visible, 20);

            // 7. north up for the manhole drawings
            Post(() => Call(Project.NodeForm, "ToggleManhole2DNorthUp", true));
            yield return null;
            Note("north up", Try(() => Get(Get(Get(Project.NodeForm, "manhole2DControl"), "DataProvider"), "NorthUp")));

            // 13. the documents of the project: a file added through the browser's file dialog
            string document = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_PROJECT")), "..", "..", "Permit.txt"));
            File.WriteAllText(document, "permit");
            Post(() => Call(Main, "ShowProjectDocumentBrowserDialog"));
            yield return ForDialog("ProjectDocumentsBrowserDialog", 20);
            Form documents = Dialog;
            Post(() => Call(Get(documents, "cmdOpenFile"), "PerformClick"));
            yield return ForDialog("DialogForm", 20);
            Form documentFiles = Dialog;
            foreach (object step in ChooseFile(documentFiles, document)) yield return step;
            yield return For("the document listed", () => ((ListView)Get(documents, "lvProjectDocuments")).Items.Count > 0, 20);
            Note("documents", string.Join("|", ((ListView)Get(documents, "lvProjectDocuments")).Items.Cast<ListViewItem>().Select(i => i.Text)) + " in " + Try(() => Project.Directory.MiscDocuPath));
            Post(() => documents.Close());
            yield return null;

            // 13. the project's participants (the global meta data editor)
            Post(() => Call(Main, "RunFunction_GlobalMetaEditor"));
            yield return ForDialog("GlobalMetaForm", 30);
            Form meta = Dialog;
            Note("global meta", string.Join("|", All(meta).Where(c => c.Visible && !string.IsNullOrEmpty(c.Text)).Select(c => c.GetType().Name + ":" + c.Text).Take(40)));
            Post(() => meta.Close());
            yield return For("the meta editor closed", () => !meta.Visible, 20);

            // 14. restore the manual backup: the node coordinates cleared above come back
            Post(() => Call(Main, "RunFunction_BackupProjectRestore"));
            yield return ForDialog("BackupRestore", 20);
            Form restore = Dialog;
            Post(() =>
            {
                DataGridView grid = All(restore).OfType<DataGridView>().First();
                grid.ClearSelection();
                grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[2].Value) == "Manual").Selected = true;
                Button(restore, "OK").PerformClick();
            });
            yield return For("the project reopened", () => !restore.Visible && Project != null && Rows("SELECT COUNT(*) FROM NODE WHERE OBJ_Shape_WKT IS NOT NULL") == "3", 40);
            Note("restore", Rows("SELECT OBJ_Key, OBJ_Shape_WKT FROM NODE ORDER BY OBJ_Key"));
        }

        /// <summary>A wait that lets the group go on when its time is up (noted as such).</summary>
        private static Wait For(string what, Func<bool> condition, int seconds)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            return Until(what, () =>
            {
                bool done;
                try { done = condition(); }
                catch (Exception) { done = false; }
                if (!done && DateTime.Now > until)
                    Note("not reached", what);
                return done || DateTime.Now > until;
            }, seconds + 5);
        }

        private static string Try(Func<object> read)
        {
            try { return Convert.ToString(read(), CultureInfo.InvariantCulture); }
            catch (Exception ex) { return (ex.InnerException ?? ex).GetType().Name + ": " + (ex.InnerException ?? ex).Message; }
        }

        /// <summary>The rows the node window lists.</summary>
        private static string GridRows(object nodeForm) => Try(() => ((dynamic)Get(Get(nodeForm, "nodesControl"), "Grid")).Rows.Count);

        /// <summary>The open project's database connection (its store's, under the program's entity context).</summary>
        private static DbConnection Connection => (DbConnection)((dynamic)Project.UserDatabase.Entity).Connection.StoreConnection;

        /// <summary>The rows a query of the project database answers, one "a;b" a row, "|" between rows (exceptions as text).</summary>
        private static string Rows(string sql) => Try(() => Command(sql, new object[0], command =>
        {
            var rows = new List<string>();
            using (DbDataReader reader = command.ExecuteReader())
                while (reader.Read())
                    rows.Add(string.Join(";", Enumerable.Range(0, reader.FieldCount).Select(i => reader.IsDBNull(i) ? "null" : Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture))));
            return string.Join("|", rows);
        }));

        private static void Execute(string sql, params object[] values) => Note("set " + sql, Try(() => Command(sql, values, command => command.ExecuteNonQuery())));

        private static object Command(string sql, object[] values, Func<DbCommand, object> run)
        {
            DbConnection connection = Connection;
            bool open = connection.State == ConnectionState.Open;
            if (!open) connection.Open();
            try
            {
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                    {
                        DbParameter parameter = command.CreateParameter();
                        parameter.ParameterName = "@p" + i;
                        parameter.Value = values[i];
                        command.Parameters.Add(parameter);
                    }
                    return run(command);
                }
            }
            finally
            {
                if (!open) connection.Close();
            }
        }
    }
}
