using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Plugin;

namespace VX.Tests
{
    /// <summary>
    /// Lives in VX's process as a plug-in (VX creates it while its main window loads) and acts as its user: it presses the default button of every dialog
    /// that opens (the login dialog's preset operator signs in; message boxes are acknowledged), writing down
    /// what each said. When the main window is up with a user logged in and no dialog has opened for a while,
    /// it writes down what the window shows behind the licence check (key = value lines in the file named by
    /// VX_DRIVER_OUT), clicks one ribbon tool (Manage projects) or, where VX_DRIVER_GROUP names a group of jobs
    /// (a DriverGroup), runs that group's steps, and once all is quiet again closes it. It reads
    /// VX's classes by name, as the program loaded them.
    /// </summary>
    public sealed class VxDriver : BasePlugin
    {
        public override string Name => "VxDriver";
        public override string Title => "VX.Tests driver";
        protected override bool ShouldRun(PluginExecutionType pluginType) => false;
        public override void Run(PluginContext context) { }
        public override string GetStringSetting(string settingName) => null;

        private readonly HashSet<Form> answered = new HashSet<Form>();
        // the group of jobs this run works through (VX_DRIVER_GROUP: the class <name>Group of this assembly), its steps
        private readonly string group = Environment.GetEnvironmentVariable("VX_DRIVER_GROUP");
        private DriverGroup running;
        private IEnumerator<object> steps;
        private bool advancing;
        private bool stopped;
        private bool toolClicked;
        private bool observed;
        private int lookups;
        private DateTime quietSince = DateTime.Now;
        private int count;
        private System.Threading.Thread startSplash;
        // the steps moved on and the mark of the last one run
        private int marks, marked;

        /// <summary>The driver looks at VX's windows twice a second, on VX's UI thread, as a user's clicks would come.</summary>
        public VxDriver()
        {
            if (Environment.GetEnvironmentVariable("VX_DRIVER_OUT") == null)
                return;
            new System.Threading.Thread(() =>
            {
                while (!stopped)
                {
                    System.Threading.Thread.Sleep(500);
                    // every look at the windows is made on the program's UI thread
                    // the main window lives through the whole run; before it exists, the newest open window
                    Form[] open = Application.OpenForms.Cast<Form>().Where(f => f.IsHandleCreated && !f.IsDisposed).ToArray();
                    Form any = open.FirstOrDefault(f => f.GetType().FullName == "TORLATIX.App.ValvaRia.VX.MainForm") ?? open.LastOrDefault();
                    IAsyncResult look = any?.BeginInvoke(new Action(() =>
                    {
                        try { Step(); }
                        catch (Exception ex) { Note("driver", ex.ToString()); }
                    }));
                    // the next look once this one has run (or 5 s on): looks queued behind a slow one kept VX's message queue
                    // from emptying, and Mono's WinForms fires a thread's timers (VX's message queue timer, which answers the
                    // map) only when its queue is empty
                    look?.AsyncWaitHandle.WaitOne(5000);
                }
            }) { IsBackground = true }.Start();
        }

        private void Step()
        {
            // the thread of the splash VX shows at its start (the login shows another one after it)
            const string splashType = "TORLATIX.ValvaRia.SplashScreen.SplashScreen, TORLATIX.ValvaRia.SplashScreen";
            if (startSplash == null && Type.GetType(splashType) != null)
                startSplash = (System.Threading.Thread)Static(splashType, "SplashScreenThread");
            Form[] forms = Application.OpenForms.Cast<Form>().ToArray();
            // a group's step waiting for a dialog takes it before it is answered
            if (running != null && !advancing)
                Advance(forms);
            // a dialog of the type the group's step waits for is left to the step, which takes it at the next look; a
            // window with neither a button nor a close box (a progress window) is waited out, as its user would
            string awaited = running != null ? (steps?.Current as DriverGroup.Wait)?.Dialog : null;
            // (or the data converter's start window, when tests/DX.Driver starts the converter with this driver)
            Form main = forms.FirstOrDefault(f => f.GetType().FullName == "TORLATIX.App.ValvaRia.VX.MainForm" || f.GetType().FullName == "ValvaRia.DataExchange.App.MainWindow");
            // the start is over when the main window's Shown handler (login, licence check, project list) has returned: a
            // look made from a message loop it runs (a dialog, a progress refresh) waits; once the group's steps have begun it
            // is over (a sign-in of theirs that failed leaves nobody signed in, and VX is closed all the same)
            bool Starting() => steps == null && (main == null || new System.Diagnostics.StackTrace().GetFrames().Any(f => f.GetMethod()?.Name == "MainForm_Shown")
                || Static("TORLATIX.ValvaRia.Database.TORLATIXCommon+Application, TORLATIX.ValvaRia.Database", "CurrentUser") == null);
            // the licence notice (modal to the start splash, behind VX's windows) is answered as its user does, after the start
            Form[] dialogs = forms.Where(f => f.Modal && f.Visible && !answered.Contains(f) && f.GetType().Name != awaited && (f.ControlBox || HasButton(f))
                && !(f.GetType().Name == "NotificationForm" && Starting())).Reverse().ToArray();
            foreach (Form dialog in dialogs)
            {
                quietSince = DateTime.Now;
                answered.Add(dialog);
                Note("dialog " + ++count, dialog.GetType().Name + ": " + dialog.Text + " " + string.Join(" ", Texts(dialog)));
                if (toolClicked) Note("ribbon tool dialog", dialog.GetType().Name);
                // the login dialog signs in through its OK button; any other dialog is acknowledged (once the main window
                // is being closed, a question is answered Yes, as its user leaving VX would: an editor asks before it closes)
                bool leaving = stopped && dialog.GetType().GetProperty("MessageBoxButtons")?.GetValue(dialog)?.ToString().StartsWith("YesNo") == true;
                dialog.BeginInvoke(new Action(() =>
                {
                    if (dialog.GetType().Name == "LoginDialogView") dialog.AcceptButton.PerformClick();
                    else dialog.DialogResult = leaving ? DialogResult.Yes : DialogResult.OK;
                }));
            }
            // the start has settled when it is over and all is quiet
            if (stopped || running != null || dialogs.Length > 0 || DateTime.Now - quietSince < TimeSpan.FromSeconds(8) || Starting())
                return;
            if (group != null)
            {
                if (!observed)
                {
                    observed = true;
                    try { if (main.MainMenuStrip != null) Observe(main); }
                    finally { Note("settled", "yes"); }
                }
                if (running == null && steps == null)
                {
                    // the toolbars rebuild their menu items when idle (late on a busy machine): the steps begin when they are there
                    if (main.MainMenuStrip != null && !Items(main.MainMenuStrip.Items).Any(i => i.Name == "PROJECT_LIST") && ++lookups < 40)
                        return;
                    // the group's steps, run on VX's main window behind the licence check
                    // several groups joined by '+' run one after another in this start
                    running = new GroupsInOne(group.Split('+').Select(name => (DriverGroup)Activator.CreateInstance(GetType().Assembly.GetType("VX.Tests." + name + "Group"))).ToArray());
                    running.Main = main;
                    steps = running.Steps().GetEnumerator();
                    quietSince = DateTime.Now;
                    return;
                }
                if (running != null)
                    return;
                stopped = true;
                main.BeginInvoke(new Action(main.Close));
                return;
            }
            if (!toolClicked)
            {
                // behind the check, as a user: what the window shows, then the ribbon's "Manage projects" tool
                if (!observed)
                {
                    observed = true;
                    try { Observe(main); }
                    finally { Note("settled", "yes"); }
                }
                // the toolbars rebuild their menu items when idle: the tool is looked for until it is there
                ToolStripItem tool = Items(main.MainMenuStrip.Items).FirstOrDefault(i => i.Name == "PROJECT_LIST");
                if (tool == null && ++lookups < 40)
                    return;
                toolClicked = true;
                quietSince = DateTime.Now;
                Note("ribbon tool", tool == null ? "missing among " + string.Join(",", Items(main.MainMenuStrip.Items).Select(i => i.Name))
                    : tool.Text + " enabled=" + tool.Enabled);
                tool?.PerformClick();
                return;
            }
            stopped = true;
            main.BeginInvoke(new Action(main.Close));
        }

        /// <summary>
        /// Moves the running group on by one step when the thing its last step waits for has come (a dialog, a
        /// condition); a group that throws, or whose wait times out, is ended with a note.
        /// </summary>
        private void Advance(Form[] forms)
        {
            // (the looks VX's thread was too busy for come one after another: the next step waits until the last step's
            // mark, posted after what that step Posted, has run)
            if (marked != marks)
                return;
            advancing = true;
            try
            {
                DriverGroup.Wait wait = steps.Current as DriverGroup.Wait;
                if (wait != null && !wait.Done(running, forms, answered))
                {
                    if (DateTime.Now < wait.Until)
                        return;
                    Note("timeout " + group, wait.What + " (open: " + string.Join(",", forms.Select(f => f.Name)) + ")");
                    Stop();
                    return;
                }
                if (!steps.MoveNext())
                {
                    Note("group " + group, "done");
                    running = null;
                }
                else
                {
                    int mark = ++marks;
                    running.Main.BeginInvoke(new Action(() => marked = mark));
                }
            }
            catch (Exception ex)
            {
                Note("error " + group, ex.ToString());
                Stop();
            }
            finally
            {
                advancing = false;
                quietSince = DateTime.Now;
            }
        }

        /// <summary>
        /// Ends the running group; a dialog its steps took and left open (a wizard whose step timed out) is answered
        /// as any other, so that VX can end (the main window does not close under an open modal dialog).
        /// </summary>
        private void Stop()
        {
            running = null;
            answered.RemoveWhere(f => f.Visible);
        }

        /// <summary>What the main window shows behind the licence check.</summary>
        private void Observe(Form main)
        {
            object environment = Static("TORLATIX.ValvaRia.ValvaRiaCommon+Application, TORLATIX.ValvaRia", "Environment");
            object license = environment.GetType().GetProperty("CurrentLicense").GetValue(environment);
            Note("licence mode", license.GetType().GetProperty("KeyMode").GetValue(license).ToString());
            Note("licence valid", Static("TORLATIX.Core.Core+Application, TORLATIX.Core", "LicenseIsValid").ToString());
            dynamic status = Field(main, "barStatus");
            Note("status licence", (string)status.Panels["LICENSE"].Text);
            Note("status system database", (string)status.Panels["WCSYS"].Text);
            var projects = new List<string>();
            foreach (dynamic group in ((dynamic)Field(main, "tlbrProjectGroups")).Groups)
                foreach (dynamic item in group.Items)
                    projects.Add((string)item.Text);
            Note("projects", string.Join("|", projects));
            Note("title", main.Text);
            Note("visible", main.Visible.ToString());
            // the start splash's own thread, once its window and the licence notice modal to it are gone
            Note("splash thread", startSplash == null ? "none" : startSplash.IsAlive ? "running" : "ended");
        }

        internal static void Note(string key, string value)
        {
            System.IO.File.AppendAllText(Environment.GetEnvironmentVariable("VX_DRIVER_OUT"), key + " = " + value.Replace("\r", " ").Replace("\n", " ") + "\n");
        }

        /// <summary>The ribbon's items, the tools under each tab included (Mono's Find does not look into drop-downs).</summary>
        internal static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                if (item is ToolStripDropDownItem dropDown)
                    foreach (ToolStripItem child in Items(dropDown.DropDownItems)) yield return child;
            }
        }

        private static bool HasButton(Control control) =>
            control.Controls.Cast<Control>().Any(c => c is IButtonControl || HasButton(c));

        /// <summary>What a dialog shows: its labels and buttons, and the report of a read-only text box (not what a user types).</summary>
        private static IEnumerable<string> Texts(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (!string.IsNullOrWhiteSpace(child.Text) && !(child is TextBoxBase box && !box.ReadOnly)) yield return child.Text.Trim();
                foreach (string text in Texts(child)) yield return text;
            }
        }

        internal static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        /// <summary>A static member of one of VX's classes, named with its assembly as VX loaded it.</summary>
        internal static object Static(string typeName, string member)
        {
            Type type = Type.GetType(typeName, true);
            const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            PropertyInfo property = type.GetProperty(member, flags);
            return property != null ? property.GetValue(null) : type.GetField(member, flags).GetValue(null);
        }
    }
}
