using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// Media tools and macros (issue jobs "Video and devices", photo tools, macros, media renaming): a macro made in
    /// the macro manager, saved to the macro file and run from the macro list.
    /// </summary>
    public sealed class MediaGroup : DriverGroup
    {
        /// <summary>The macro the manager makes: wait a second, then set the device's distance.</summary>
        public const string MacroName = "Pipe start", Distance = "12.5";

        public override IEnumerable<object> Steps()
        {
            // 2. the macro manager: a new macro with two actions, saved (Save), then applied (OK: the file is written)
            ClickOrCall("MACROS_MANAGE", "RunFunction_MacroManager");
            yield return ForDialog("MacroManagerDialogView");
            Form manager = Dialog;
            ((Button)Get(manager, "cmdAddMacro")).PerformClick();
            ((TextBox)Get(manager, "tbxMacroName")).Text = MacroName;
            ((TextBox)Get(manager, "tbxToolTip")).Text = "Waits, then sets the distance";
            ((Button)Get(manager, "btnActionAdd")).PerformClick();
            ((Button)Get(manager, "btnActionAdd")).PerformClick();
            // the two rows of the action grid, filled as its cells are (action, value)
            dynamic actions = ((dynamic)Get(Get(Get(manager, "m_presenter"), "m_viewModel"), "SelectedMacro")).Actions;
            actions[0].ActionId = (int)Enum.Parse(MacroType("MacroActionType"), "Wait");
            actions[0].Value = "1";
            actions[1].ActionId = (int)Enum.Parse(MacroType("MacroActionType"), "ResetDistance");
            actions[1].Value = Distance;
            ((Button)Get(manager, "cmdSave")).PerformClick();
            yield return null;
            SessionGroup.Shot("macro-manager");
            Post(((Button)Get(manager, "cmdOk")).PerformClick);
            yield return Until("macro manager closed", () => !manager.Visible);
            string file = (string)Call(MacroType("MacroManagerDataService"), "GetDefaultMacroFile");
            Note("macro file", File.Exists(file) ? File.ReadAllText(file) : "missing " + file);
            dynamic gallery = ((dynamic)Get(Main, "tlbrManager")).Tools["MACROS_LIST"];
            var items = new List<string>();
            Guid id = Guid.Empty;
            foreach (dynamic item in gallery.Items.Items)
            {
                items.Add((string)item.Title);
                id = (Guid)item.Tag;
            }
            Note("macro list", string.Join("|", items));

            // the macro run from the list, as the gallery's click sends it
            var watch = Stopwatch.StartNew();
            Post(() =>
            {
                object from = Enum.Parse(MacroType("MacroConst+ExecuteMacroFrom"), "Key");
                Call(Main, "HandleExecuteMacroMessage", new object[] { new object[] { from, id } });
                Note("macro run", watch.ElapsedMilliseconds + " ms, device " + (Static("TORLATIX.App.ValvaRia.VX.Super, TORLATIX.App.ValvaRia.VX", "ValvaRiaCOMM") ?? "none"));
            });
            yield return Until("macro run", () => watch.ElapsedMilliseconds > 1500);

            // 4. the GIS map on the open project: VX starts the map's program (stubs/PeldeVex, the map library's
            // example) from the place it looks for it, on its message queue's port
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Main.MdiChildren.Any(f => f.GetType().Name == "SectionForm"), 40);
            Type map = Type.GetType("TORLATIX.App.ValvaRia.VX.LOGIC.Integration.ValvaRiaMap, TORLATIX.App.ValvaRia.VX", true);
            ClickOrCall("GIS_MAP", () => Call(map, "StartValvaRiaMap"));
            yield return Until("map started", () => MapCommandLine() != null, 30);
            Note("map started", MapCommandLine() + " / VX MQ port " + Static("TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQHandler, TORLATIX.App.ValvaRia.VX", "MQPort"));
            for (int tick = 0; tick < 10; tick++) yield return null;
            SessionGroup.Shot("map");
        }

        /// <summary>The command line of the map program this VX started (from its own layout), or null.</summary>
        private static string MapCommandLine()
        {
            string layout = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            foreach (string process in Directory.GetDirectories("/proc"))
            {
                string line;
                try { line = File.ReadAllText(Path.Combine(process, "cmdline")).Replace('\0', ' ').Trim(); }
                catch (Exception) { continue; }
                if (line.Contains(layout) && line.Contains("PeldeVex.exe"))
                    return line;
            }
            return null;
        }

        private static Type MacroType(string name) => Type.GetType("TORLATIX.App.ValvaRia.VX.LOGIC.Macro." + name + ", TORLATIX.App.ValvaRia.VX", true);

        /// <summary>Clicks the ribbon tool where the licence leaves it enabled, else calls the handler ExecuteTool calls for it.</summary>
        private void ClickOrCall(string key, string handler) => ClickOrCall(key, () => Call(Main, handler));

        private void ClickOrCall(string key, Action handler)
        {
            ToolStripItem tool = VxDriver.Items(Main.MainMenuStrip.Items).FirstOrDefault(i => i.Name == key);
            if (tool != null && tool.Enabled)
                Click(key);
            else
                Post(handler);
        }
    }
}
