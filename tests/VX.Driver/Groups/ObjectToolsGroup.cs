using System;
using System.Collections.Generic;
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
            string image = Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_PROJECT")), "..", "S1-symbol.png");
            using (var bitmap = new System.Drawing.Bitmap(32, 32))
                bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Png);
            Post(() => Call(Main, "ShowManholeSymbolsDialog"));
            yield return ForDialog("ManholeSymbolsDialog", 20);
            Form symbols = Dialog;
            Post(() => Button(symbols, "Add...").PerformClick());
            yield return Until("the file dialog", () => Application.OpenForms.Cast<Form>().Any(f => f.Modal && f.Visible && f != symbols && f.Owner == symbols), 20);
            Form files = Application.OpenForms.Cast<Form>().First(f => f.Modal && f.Visible && f != symbols && f.Owner == symbols);
            // the file dialog: its file name typed, then Open
            Post(() =>
            {
                All(files).OfType<ComboBox>().First(c => c.Text == "").Text = image;
                Button(files, "Open").PerformClick();
            });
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

        private static Button Button(Control form, string text) => All(form).OfType<Button>().First(b => b.Text == text);

        private IEnumerable<object> Later()
        {
            // 13. the global meta data editor (on a temporary project of its own)
            Post(() => Call(Main, "RunFunction_GlobalMetaEditor"));
            yield return ForDialog("GlobalMetaForm", 30);
            Note("global meta", string.Join("|", All(Dialog).Select(c => c.GetType().Name + ":" + c.Text).Take(40)));
            Post(() => Dialog.Close());
            yield return null;

        }

    }
}
