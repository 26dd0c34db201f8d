using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// Tools on a project's objects: the manhole symbols.
    /// </summary>
    public sealed class ObjectToolsGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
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
            // the file dialog taken to the picture's folder, its name typed, Open (see ChooseInFileDialog)
            foreach (object step in ChooseInFileDialog(files, image, "Open")) yield return step;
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

            // 7. the node wizard on S1, as the node list's Edit opens it (the refused licence leaves it in viewer mode:
            // no parts or entries added, OK greyed); S1's part and entries (the run's project) saved as a preset, once
            // without a name (the wizard asks for one) and once named; then the 2D manhole view north up
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Window("SectionForm") != null, 60);
            Post(() => Call(Main, "RunFunction_NodeEditor"));
            yield return Until("the node window", () => Window("NodeForm") != null, 30);
            Form nodes = Window("NodeForm");
            object list = Get(nodes, "nodesControl");
            dynamic grid = Get(list, "Grid");
            yield return Until("the nodes listed", () => grid.Rows.Count > 0, 60);
            Post(() =>
            {
                foreach (dynamic row in grid.Rows)
                    if (((dynamic)Get(row.ListObject, "DataObject")).OBJ_Key == "S1")
                    {
                        grid.ActiveRow = row;
                        row.Selected = true;
                    }
            });
            yield return Until("S1 current", () => (Guid)Get(Get(list, "_model"), "NodeId") != Guid.Empty, 10);
            Post(() => Call(list, "OnEditClick"));
            yield return ForDialog("NodeWizard", 30);
            Form wizard = Dialog;
            yield return null;
            dynamic tree = Get(wizard, "treeDataView");
            Note("node wizard", Tree(tree.Nodes) + " ok=" + ((Control)Get(wizard, "buttonOK")).Enabled);
            string presets = Path.Combine((string)((dynamic)Static("TORLATIX.ValvaRia.Database.TORLATIXCommon+Application, TORLATIX.ValvaRia.Database", "Environment")).ConfigPath, "Presets", "ManholePresets.xml");
            Post(() => ((Button)Get(wizard, "btnSavePreset")).PerformClick());
            yield return ForDialog("VXMessageBox", 20);
            Form asked = Dialog;
            Note("node preset unnamed", string.Join("|", All(asked).Where(c => c is Label && !string.IsNullOrEmpty(c.Text)).Select(c => c.Text)));
            Post(asked.Close);
            yield return Until("the question closed", () => !asked.Visible, 10);
            Post(() =>
            {
                TypeInto((Control)Get(wizard, "txtPresetName"), "Two inlets");
                ((Button)Get(wizard, "btnSavePreset")).PerformClick();
            });
            yield return Until("the preset saved", () => File.Exists(presets) && File.ReadAllText(presets).Contains("Two inlets"), 20);
            Note("node preset", File.Exists(presets) ? File.ReadAllText(presets) : "no " + presets);
            // S1's outlet made a second inlet at 3 o'clock (its row in the wizard's tree chosen, the values entered as
            // its edit grid enters them), then OK: the wizard saves S1's entries into the project database
            dynamic outlet = null;
            foreach (dynamic node in tree.GetNodeByKey("NODENTRY").Nodes)
                if (node.Text.EndsWith("Clock: 12")) outlet = node;
            Post(() =>
            {
                outlet.Selected = true;
                outlet.Tag.SetValue("NOE_Type", "INL");
                outlet.Tag.SetValue("NOE_ClockPosition", 3);
            });
            yield return null;
            yield return null;
            Shot("node-wizard");
            Post(() => ((Button)Get(wizard, "buttonOK")).PerformClick());
            yield return Until("the node wizard closed", () => !wizard.Visible, 30);
            Note("node entries", ObjectDialogsGroup.Rows("SELECT e.NOE_SortOrder || ':' || e.NOE_Type || '@' || e.NOE_ClockPosition FROM NODENTRY e JOIN NODE n ON n.OBJ_PK = e.NOE_Node_FK WHERE n.OBJ_Key = 'S1' AND e.NOE_Deleted IS NULL ORDER BY e.NOE_SortOrder"));
            // back on the section window's tab, where the groups after this one begin
            Post(() => Call(Main, "RunFunction_SectionEditor"));
            yield return Until("the section window active", () => Main.ActiveMdiChild?.GetType().Name == "SectionForm", 20);
        }

        private static string Tree(dynamic nodes) =>
            string.Join(",", ((IEnumerable<object>)Enumerable.Cast<object>(nodes)).Select(n => { dynamic node = n; return node.Text + (node.Nodes.Count > 0 ? "[" + Tree(node.Nodes) + "]" : ""); }));

    }
}
