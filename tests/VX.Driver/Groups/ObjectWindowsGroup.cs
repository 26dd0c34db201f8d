using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The section, lateral and node windows' list and edit commands on the run's project, as the viewer
    /// licence leaves them: the section list's edit, the editor's navigation, validation panel and cancel, the section's
    /// history, the copy dialog; the node window with its entries' and parts' lists. What the refused licence blocks
    /// (new, delete, save) is noted as the window shows it, and not run.
    /// </summary>
    public sealed class ObjectWindowsGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Window("SectionForm") != null, 30);
            Form sections = Window("SectionForm");
            object list = Get(sections, "sectionsControl");
            dynamic grid = Get(list, "Grid");
            yield return Until("the list's rows", () => grid.Rows.Count > 1, 20);
            Post(() => SelectRow(grid, "H1"));
            yield return null;
            dynamic listActions = Get(Get(list, "objectList"), "ActionPanel");
            Note("section list", Commands(listActions, "ACTION_ADD", "ACTION_EDIT", "ACTION_DEL"));
            // the section's history (H1 has two entries), once the window has loaded it
            dynamic history = Get(Get(sections, "historyControl"), "Grid");
            DateTime loaded = DateTime.Now.AddSeconds(5);
            yield return Until("the section's history", () => history.Rows.Count > 0 || DateTime.Now > loaded, 10);
            Note("section history", string.Join("|", ((IEnumerable<object>)Enumerable.Cast<object>(history.Rows)).Select(r => (string)((dynamic)Get(((dynamic)r).ListObject, "DataObject")).H_ShortText)));

            // the list's edit: the editor shows H1, read-only (save blocked); next and previous move it; the validation
            // panel opens on its inspection; cancel returns to the list
            object editor = Get(sections, "sectionEditControl");
            dynamic edit = Get(editor, "sectionEdit");
            Post(() => Act(listActions, "ACTION_EDIT"));
            yield return Until("the section editor", () => ((Control)editor).Visible, 10);
            var keys = new List<string> { Key(edit) };
            // (next and previous move the editor when the window enables them)
            keys.Add(Commands(edit.ActionPanel, "ACTION_GOTO_FIRST", "ACTION_GOTO_PREVIOUS", "ACTION_GOTO_NEXT", "ACTION_GOTO_LAST"));
            foreach (var (move, to) in new[] { ("ACTION_GOTO_NEXT", "H2"), ("ACTION_GOTO_PREVIOUS", "H1") })
            {
                bool enabled = edit.ActionPanel[move].Enabled;
                DateTime until = DateTime.Now.AddSeconds(2);
                Post(() => Act(edit.ActionPanel, move));
                yield return Until("the editor on " + to, () => !enabled || Key(edit) == to || DateTime.Now > until, 5);
                keys.Add(Key(edit));
            }
            // (the list's selection follows the editor after a moment: its delayed selection change)
            DateTime settled = DateTime.Now.AddSeconds(2);
            yield return Until("the list's selection", () => DateTime.Now > settled, 5);
            Post(() => Act(edit.ActionPanel, "VALIDATION_RESULT"));
            yield return null;
            Shot("section-editor");
            Note("section editor", string.Join(">", keys) + " " + Commands(edit.ActionPanel, "ACTION_SAVE", "ACTION_CANCEL")
                + " validation shown=" + !((SplitContainer)Get(editor, "splitContainer1")).Panel1Collapsed);
            Post(() => Act(edit.ActionPanel, "ACTION_CANCEL"));
            yield return Until("the list again", () => !((Control)editor).Visible, 10);


            // the copy of a section's values (the list's copy key): its dialog, closed
            Post(() => Call(list, "OnCopyDataClick"));
            yield return ForDialog("CopyDataDialog", 10);
            Form copy = Dialog;
            Note("section copy", string.Join("|", All(copy).OfType<CheckBox>().Select(c => c.Text)));
            Post(copy.Close);
            yield return Until("the copy dialog closed", () => !copy.Visible, 10);

            // the node window (its tab, as a click on it opens it): its list, the node's entries and parts
            var lists = new List<string>();
            foreach (var (handler, window, field) in new[] { ("RunFunction_NodeEditor", "NodeForm", "nodesControl") })
            {
                Post(() => Call(Main, handler));
                yield return Until("the window " + window, () => Window(window) != null, 10);
                dynamic rows = Get(Get(Window(window), field), "Grid");
                yield return Until(window + "'s rows", () => rows.Rows.Count > 0, 10);
                lists.Add(window + ": " + string.Join(",", ((IEnumerable<object>)Enumerable.Cast<object>(rows.Rows)).Select(r => (string)((dynamic)Get(((dynamic)r).ListObject, "DataObject")).OBJ_Key)));
            }
            Form nodes = Window("NodeForm");
            foreach (string part in new[] { "nodeEntryControl", "nodePartControl" })
                lists.Add(part + ": " + string.Join(",", ((IEnumerable<object>)Enumerable.Cast<object>(((dynamic)Get(Get(Get(nodes, part), "objectList"), "Grid")).DisplayLayout.Bands[0].Columns)).Select(c => (string)((dynamic)c).Key)));
            Shot("node-window");
            Note("node window", string.Join(" | ", lists));
            // back on the section window's tab, where the groups after this one begin
            Post(() => Call(Main, "RunFunction_SectionEditor"));
            yield return Until("the section window active", () => Main.ActiveMdiChild?.GetType().Name == "SectionForm", 10);
        }

        /// <summary>An action of a window's panel clicked as its button does: only when it is enabled.</summary>
        private static void Act(dynamic panel, string code)
        {
            dynamic item = panel[code];
            if (item.Enabled)
                item.Action();
        }

        internal static string Commands(dynamic panel, params string[] codes) =>
            string.Join(",", codes.Select(c => { dynamic item = panel[c]; return c.Replace("ACTION_", "").ToLowerInvariant() + "=" + (item == null ? "none" : item.Enabled ? "on" : "off"); }));

        /// <summary>The key of the object the editor shows.</summary>
        private static string Key(dynamic edit) => (string)((dynamic)Get(edit.GetObject(), "DataObject")).OBJ_Key;

        private static void SelectRow(dynamic grid, string key)
        {
            foreach (dynamic row in grid.Rows)
                if (((dynamic)Get(row.ListObject, "DataObject")).OBJ_Key == key)
                {
                    grid.ActiveRow = row;
                    row.Selected = true;
                }
        }
    }
}
