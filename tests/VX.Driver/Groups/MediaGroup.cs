using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// Media tools, macros and the map on the run's project, run first in
    /// the start of the Session group: the map's example program receives the project and selects a section in VX,
    /// H1's photo is resized, a macro made in the macro manager adds a start observation.
    /// </summary>
    public sealed class MediaGroup : DriverGroup
    {
        /// <summary>The macro the manager makes: wait a second, then set a start observation.</summary>
        public const string MacroName = "Pipe start";

        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Main.MdiChildren.Any(f => f.GetType().Name == "SectionForm"), 40);

            // 4. the GIS map on the open project: VX starts the map's program (stubs/PeldeVex, the map library's
            // example) from the place it looks for it, on its message queue's port; it lists the project's objects,
            // and the section picked in its list is selected in VX
            Type map = Type.GetType("TORLATIX.App.ValvaRia.VX.LOGIC.Integration.ValvaRiaMap, TORLATIX.App.ValvaRia.VX", true);
            ClickOrCall("GIS_MAP", () => Call(map, "StartValvaRiaMap"));
            yield return Until("map started", () => MapCommandLine() != null, 30);
            Note("map started", MapCommandLine() + " / VX MQ port " + Static("TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQHandler, TORLATIX.App.ValvaRia.VX", "MQPort"));
            yield return Until("the map shows the project", () => (Xdotool("getwindowname") ?? "").Contains("Section"), 20);
            Note("map shows", Xdotool("getwindowname") + " / VX shows " + SectionShown);
            Shot("map");
            // the list's second row (Section H2) clicked
            Xdotool("mousemove --window %1 60 24 click 1");
            yield return Until("the map's selection shown", () => SectionShown == "H2", 10);
            Note("map selected", SectionShown);

            // 3. photo resize: the section pictures' folder chosen; H1's BAB photo (1200 x 900) made smaller
            string pictures = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_PROJECT"))), "Picture", "Sec");
            ClickOrCall("MISC_PHOTORESIZE", "RunFunction_PhotoResize");
            yield return ForDialog("DialogForm");
            Form folders = Dialog;
            ((FolderBrowserDialog)Get(folders, "owner")).SelectedPath = pictures;
            Shot("photo-folder");
            Post(() => folders.DialogResult = DialogResult.OK);
            yield return ForDialog("VXMessageBox");
            Form question = Dialog;
            Note("photo resize asks", string.Join(" ", All(question).Select(c => c.Text)));
            Post(() => question.DialogResult = DialogResult.Yes);
            yield return Until("photo resized", () => Photos(pictures).Contains("1000x750"), 15);
            Note("photos resized", Photos(pictures));

            // 2. the macro manager: a new macro of two actions that need no device, saved (Save), then applied (OK:
            // the file is written); run from the macro list on H2's inspection
            ClickOrCall("MACROS_MANAGE", "RunFunction_MacroManager");
            yield return ForDialog("MacroManagerDialogView");
            Form manager = Dialog;
            ((Button)Get(manager, "cmdAddMacro")).PerformClick();
            ((TextBox)Get(manager, "tbxMacroName")).Text = MacroName;
            ((TextBox)Get(manager, "tbxToolTip")).Text = "Waits, then sets the start observation";
            ((Button)Get(manager, "btnActionAdd")).PerformClick();
            ((Button)Get(manager, "btnActionAdd")).PerformClick();
            // the two rows of the action grid, filled as its cells are (action, value: the catalog's first start code)
            dynamic actions = ((dynamic)Get(Get(Get(manager, "m_presenter"), "m_viewModel"), "SelectedMacro")).Actions;
            // (the installed catalog's start code: BCD, the start node)
            string startCode = ((System.Collections.IEnumerable)Call(MacroType("MacroConst"), "GetAvailableStartingOpCodes")).Cast<dynamic>().FirstOrDefault()?.Code ?? "Ask";
            actions[0].ActionId = (int)Enum.Parse(MacroType("MacroActionType"), "Wait");
            actions[0].Value = "1";
            actions[1].ActionId = (int)Enum.Parse(MacroType("MacroActionType"), "SetObservation");
            actions[1].Value = startCode;
            ((Button)Get(manager, "cmdSave")).PerformClick();
            yield return null;
            Shot("macro-manager");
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
            Note("macro list", string.Join("|", items) + " / start code " + startCode);

            // the macro run from the list, as the gallery's click sends it: after its second, the observation action
            // adds the start code's observation to H2's inspection at the distance entered (first a distance that is no
            // number: the dialog stays)
            var watch = Stopwatch.StartNew();
            Post(() =>
            {
                object from = Enum.Parse(MacroType("MacroConst+ExecuteMacroFrom"), "Key");
                Call(Main, "HandleExecuteMacroMessage", new object[] { new object[] { from, id } });
            });
            yield return ForDialog("DistanceDialog", 10);
            Form distance = Dialog;
            Note("macro waited", watch.ElapsedMilliseconds.ToString());
            TypeInto(Find(distance, "txtBoxDistance"), "1.7.5");
            ((Button)Find(distance, "btnOk")).PerformClick();
            Note("macro distance refused", distance.Visible + " " + Find(distance, "txtBoxDistance").Text);
            TypeInto(Find(distance, "txtBoxDistance"), "1.75");
            Shot("macro-distance");
            Post(((Button)Find(distance, "btnOk")).PerformClick);
            string h2 = "from SECOBS o join SECINSP i on i.INS_PK = o.OBS_Inspection_FK where i.INS_Key = 'I-H2' and o.OBS_Deleted is null";
            yield return Until("macro observation saved", () => ObjectDialogsGroup.Rows("select count(*) " + h2 + " and o.OBS_CodeTypeFlags is not null and o.OBS_Distance is not null") == "1", 15);
            Note("macro run", ObjectDialogsGroup.Rows("select o.OBS_OpCode || '@' || o.OBS_Distance || ' ' || ifnull(o.OBS_CodeTypeFlags, '') || ' ' || ifnull(o.OBS_Observation, '') " + h2 + " order by o.OBS_Distance, o.OBS_OpCode"));
            Shot("macro-run");
        }

        /// <summary>The key of the section the active window shows.</summary>
        private static string SectionShown => (string)((dynamic)Static("TORLATIX.App.ValvaRia.VX.FormBase, TORLATIX.App.ValvaRia.VX", "ActiveForm"))?.CurrentMainObject?.OBJ_Key;

        /// <summary>The photos in the folder: name and size.</summary>
        internal static string Photos(string folder) => string.Join("|", Directory.GetFiles(folder).Select(photo =>
        {
            try
            {
                using (var image = System.Drawing.Image.FromFile(photo))
                    return Path.GetFileName(photo) + " " + image.Width + "x" + image.Height;
            }
            catch (Exception ex) { return Path.GetFileName(photo) + " " + ex.Message; }
        }));

        /// <summary>xdotool's command on the map's window (or the window of the title given), as a user works the display; its answer or null.</summary>
        internal static string Xdotool(string command, string title = "^ValvaRia Map")
        {
            var start = new ProcessStartInfo("xdotool", "search --name \"" + title + "\" " + command) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process xdotool = Process.Start(start))
            {
                string answer = xdotool.StandardOutput.ReadToEnd().Trim();
                xdotool.WaitForExit();
                return answer.Length > 0 ? answer : null;
            }
        }

        /// <summary>The command line of the map program this VX started (from its own layout), or null.</summary>
        private static string MapCommandLine() => Started("PeldeVex.exe")?.Value;

        /// <summary>The process id and command line of a program this VX started (naming its own layout, or the folder given), or null.</summary>
        internal static KeyValuePair<int, string>? Started(string program, string folder = null)
        {
            string layout = folder ?? Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            foreach (string process in Directory.GetDirectories("/proc"))
            {
                string line;
                try { line = File.ReadAllText(Path.Combine(process, "cmdline")).Replace('\0', ' ').Trim(); }
                catch (Exception) { continue; }
                if (line.Contains(layout) && line.Contains(program))
                    return new KeyValuePair<int, string>(int.Parse(Path.GetFileName(process)), line);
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
