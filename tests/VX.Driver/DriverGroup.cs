using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// A group of jobs the driver runs in one start of VX, behind the licence check, as its user would: a class
    /// named &lt;name&gt;Group, chosen by VX_DRIVER_GROUP. The driver moves its Steps on, on VX's UI thread, one step
    /// a tick (twice a second); a step yields a Wait (ForDialog, Until) to let the program work until that has come,
    /// or null to wait one tick. What opens a modal dialog is Post-ed (a step must not block in ShowDialog); a
    /// modal dialog that no step waits for is answered with its default button, as in the start run. What a
    /// step writes down with Note is what the tests read (VxRun.Seen).
    /// </summary>
    public abstract class DriverGroup
    {
        /// <summary>VX's main window.</summary>
        public Form Main { get; internal set; }

        /// <summary>The dialog the last ForDialog waited for.</summary>
        public Form Dialog { get; internal set; }

        public abstract IEnumerable<object> Steps();

        protected static void Note(string key, string value) => VxDriver.Note(key, value ?? "(null)");

        /// <summary>Runs the action later on VX's UI thread, as a click comes; what it throws is noted ("thrown").</summary>
        protected internal void Post(Action action) => Main.BeginInvoke(new Action(() =>
        {
            try { action(); }
            catch (Exception ex) { Note("thrown", (ex.InnerException ?? ex).ToString()); }
        }));

        /// <summary>A screenshot of the screen (the run's display) into the run's folder, to be looked at.</summary>
        protected static void Shot(string name)
        {
            string file = ShotFile(name);
            try { System.Diagnostics.Process.Start("import", "-window root \"" + file + "\"")?.WaitForExit(10000); }
            catch (Exception ex) { Note("shot " + name, ex.Message); }
        }

        /// <summary>What a control and the controls on it paint, drawn into a picture in the run's folder (shot-name.png).</summary>
        protected static void Drawn(Control control, string name)
        {
            using (var picture = new System.Drawing.Bitmap(control.Width, control.Height))
            {
                DrawInto(control, picture, System.Drawing.Point.Empty);
                picture.Save(ShotFile(name));
            }
        }

        private static string ShotFile(string name) => Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT")), "shot-" + name + ".png");

        private static void DrawInto(Control control, System.Drawing.Bitmap picture, System.Drawing.Point at)
        {
            control.DrawToBitmap(picture, new System.Drawing.Rectangle(at, control.Size));
            foreach (Control child in control.Controls.Cast<Control>().Reverse().Where(c => c.Visible))
                DrawInto(child, picture, new System.Drawing.Point(at.X + child.Left, at.Y + child.Top));
        }

        /// <summary>A row added to a table of a catalog's data set, its values converted to the column types.</summary>
        protected static System.Data.DataRow Row(System.Data.DataSet data, string table, params (string Column, object Value)[] values)
        {
            System.Data.DataRow row = data.Tables[table].NewRow();
            foreach (var (column, value) in values)
            {
                Type type = data.Tables[table].Columns[column].DataType;
                row[column] = type == value.GetType() ? value : type == typeof(string) ? value.ToString() : Convert.ChangeType(value, type);
            }
            data.Tables[table].Rows.Add(row);
            return row;
        }

        /// <summary>Clicks a ribbon tool by its key (enabled or not, as the ribbon shows it: a disabled tool does nothing).</summary>
        protected void Click(string key)
        {
            ToolStripItem tool = VxDriver.Items(Main.MainMenuStrip.Items).First(i => i.Name == key);
            Note("tool " + key, tool.Text + " enabled=" + tool.Enabled);
            Post(tool.PerformClick);
        }

        /// <summary>Calls a method of an object by name, public or not (a handler of VX's main window, say).</summary>
        protected static object Call(object target, string method, params object[] args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            Type type = target as Type ?? target.GetType();
            MethodInfo info = type.GetMethods(flags).First(m => m.Name == method && m.GetParameters().Length == args.Length);
            return info.Invoke(target is Type ? null : target, args);
        }

        /// <summary>A field or property of an object, public or not.</summary>
        protected static object Get(object owner, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty(name, flags | BindingFlags.DeclaredOnly);
                if (property != null) return property.GetValue(owner);
                FieldInfo field = type.GetField(name, flags | BindingFlags.DeclaredOnly);
                if (field != null) return field.GetValue(owner);
            }
            throw new MissingMemberException(owner.GetType().FullName, name);
        }

        /// <summary>A static member of one of VX's classes ("Namespace.Type, Assembly").</summary>
        protected static object Static(string typeName, string member) => VxDriver.Static(typeName, member);

        /// <summary>The open window of a type (by its class name), or null.</summary>
        protected static Form Window(string typeName) =>
            Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == typeName && !f.IsDisposed);

        /// <summary>Types a text into a field as a user does: the field takes the focus, the text, then loses the focus.</summary>
        protected static void TypeInto(Control field, string text)
        {
            field.Focus();
            field.Text = text;
            field.Parent.SelectNextControl(field, true, true, true, true);
        }

        /// <summary>The control of that name below a control, at any depth.</summary>
        protected static Control Find(Control form, string name) => All(form).First(c => c.Name == name);

        /// <summary>The main window's ribbon tool of that key.</summary>
        protected object Tool(string key) => ((dynamic)Get(Main, "tlbrManager")).Tools[key];

        /// <summary>The button of that text below a control.</summary>
        protected static Button Button(Control form, string text) => All(form).OfType<Button>().First(b => b.Text == text);

        /// <summary>
        /// Mono's file dialog: its folder changed to the file's (as its user goes there: the dialog checks that the
        /// folder it shows exists, and it opens in the last folder of any earlier run), the name typed, Save/Open (without a
        /// button: the step clicks it). Each once the dialog shows its folder with its pictures drawn, as its user waits
        /// for them: its file view draws them on a thread that holds a lock while it waits for the dialog's thread, and a
        /// change of folder or a click of Open/Save waits for that lock (Mono's MWFFileView.ThumbnailCreator.Stop): VX hung.
        /// </summary>
        protected IEnumerable<object> ChooseInFileDialog(Form dialog, string file, string button)
        {
            var view = (ListView)All(dialog).First(c => c.GetType().Name == "MWFFileView");
            yield return Until("the file dialog's folder shown", () => Shown(view), 30);
            yield return null;
            Call(view, "ChangeDirectory", null, Path.GetDirectoryName(file));
            All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            yield return Until("the file's folder shown", () => Shown(view), 30);
            if (button != null)
                Post(All(dialog).OfType<Button>().First(b => b.Text == button).PerformClick);
        }

        /// <summary>Whether Mono's file view has listed its folder (it then has a thumbnail maker) and drawn the pictures of its image files.</summary>
        private static bool Shown(ListView view) => Get(view, "thumbCreator") != null && view.Items.Cast<ListViewItem>().Select(i => Get(i, "FSEntry"))
            .All(entry => !(bool)Call(entry, "IsImageFile") || Get(entry, "Image") != null);

        /// <summary>The controls below a control, at any depth.</summary>
        protected static IEnumerable<Control> All(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child)) yield return grandChild;
            }
        }

        /// <summary>A ribbon tool's click (ExecuteTool) on the section window.</summary>
        protected void RunTool(string key)
        {
            ((Form)Project.SectionForm).Activate();
            object tool = Tool(key);
            // (ExecuteTool runs as a task: what it throws is noted)
            Post(() => ((System.Threading.Tasks.Task)Call(Main, "ExecuteTool", tool)).ContinueWith(t => Note("thrown " + key, t.Exception.InnerException.ToString()), System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted));
        }

        /// <summary>
        /// The list's row of an object selected, as a click on it selects it; then, as its user waits for the window to
        /// show that object, until the list's window has it current (the list hands a selection to its window a moment
        /// later, on a timer: one tick of the driver's is no wait, as its looks queued while VX was busy come at once).
        /// </summary>
        protected IEnumerable<object> Select(object list, string key)
        {
            dynamic grid = Get(list, "Grid");
            yield return Until("the list's rows", () => grid.Rows.Count > 0, 20);
            Post(() =>
            {
                foreach (dynamic row in grid.Rows)
                    if (((dynamic)Get(row.ListObject, "DataObject")).OBJ_Key == key)
                    {
                        grid.ActiveRow = row;
                        row.Selected = true;
                    }
            });
            Form window = ((Control)list).FindForm();
            yield return Until(key + " current", () => (string)((dynamic)Get(window, "CurrentMainObject"))?.OBJ_Key == key, 10);
        }

        /// <summary>
        /// Waits until the project's refresh (RunFunction_ProjectRefresh, which the combine and the clean end with) has
        /// loaded the section list again: it reloads the list in the background and replaces its rows, so that a row
        /// chosen before that is gone (a group after this one would edit a row the list no longer has).
        /// </summary>
        protected static IEnumerable<object> Refreshed(object list, object first)
        {
            dynamic grid = Get(list, "Grid");
            yield return Until("the list reloaded", () => grid.Rows.Count > 1 && !ReferenceEquals(grid.Rows[0].ListObject, first), 30);
        }

        /// <summary>Whether Refresh list's read of the system database (RefreshProjectsList, on a pool thread) has ended, or none ran.</summary>
        protected bool ProjectListRead => !(Get(Main, "refreshListTask") is System.Threading.Tasks.Task read && !read.IsCompleted);

        /// <summary>The sections chosen one after the other in the section window's list, as clicks on their rows choose them.</summary>
        protected IEnumerable<object> ChooseSections(Form sectionForm, params string[] keys)
        {
            dynamic list = Get(All(sectionForm).First(c => c.GetType().Name == "SectionsControl"), "objectList");
            yield return Until("the sections listed", () => list.Grid.Rows.Count > 0, 10);
            foreach (string key in keys)
            {
                Post(() =>
                {
                    foreach (dynamic row in list.Grid.Rows)
                        row.Selected = (string)row.ListObject.DataObject.OBJ_Key == key;
                });
                yield return Until("section " + key + " current", () => (string)((dynamic)Get(sectionForm, "CurrentMainObject"))?.OBJ_Key == key, 10);
            }
        }

        /// <summary>The project database VX.Tests made for this run (VX_PROJECT), opened as File, Open project opens a .db3 file.</summary>
        protected IEnumerable<object> OpenProject()
        {
            string file = Environment.GetEnvironmentVariable("VX_PROJECT");
            // (a group run after another in the same start finds it open)
            if (Project == null)
                Post(() => Call(Main, "RunFunction_OpenDatabaseFile", file));
            yield return Until("the project open", () => Project != null);
        }

        /// <summary>The project open in VX (WCProject.CurrentProject), or null.</summary>
        protected static dynamic Project => Static("TORLATIX.ValvaRia.WCProject, TORLATIX.ValvaRia", "CurrentProject");

        /// <summary>Waits until a modal dialog of the type opens (it is not answered for the step: it is in Dialog).</summary>
        protected static Wait ForDialog(string typeName, int seconds = 60) =>
            new Wait("dialog " + typeName, seconds) { Dialog = typeName };

        /// <summary>Answers the input box that opens with the text.</summary>
        protected IEnumerable<object> Answer(string text)
        {
            yield return ForDialog("BaseInputBox");
            Form box = Dialog;
            ((TextBox)Get(box, "_input")).Text = text;
            Post(((Button)box.AcceptButton).PerformClick);
            yield return Until("input answered", () => !box.Visible);
        }

        /// <summary>Waits until the condition holds.</summary>
        protected static Wait Until(string what, Func<bool> condition, int seconds = 60) =>
            new Wait(what, seconds) { Condition = condition };

        public sealed class Wait
        {
            internal Wait(string what, int seconds)
            {
                What = what;
                Until = DateTime.Now.AddSeconds(seconds);
            }

            internal string What { get; }
            internal DateTime Until { get; }
            internal string Dialog;
            internal Func<bool> Condition;

            internal bool Done(DriverGroup group, Form[] forms, HashSet<Form> answered)
            {
                if (Condition != null)
                    return Condition();
                Form dialog = forms.FirstOrDefault(f => f.GetType().Name == Dialog && f.Visible && !answered.Contains(f));
                if (dialog == null)
                    return false;
                answered.Add(dialog);
                group.Dialog = dialog;
                return true;
            }
        }
    }

    /// <summary>Groups run one after another in one start of VX (VX_DRIVER_GROUP "A+B"): each sees the dialogs it waits for.</summary>
    internal sealed class GroupsInOne : DriverGroup
    {
        private readonly DriverGroup[] groups;

        public GroupsInOne(DriverGroup[] groups) => this.groups = groups;

        public override IEnumerable<object> Steps()
        {
            foreach (DriverGroup group in groups)
            {
                group.Main = Main;
                using (IEnumerator<object> steps = group.Steps().GetEnumerator())
                    while (steps.MoveNext())
                    {
                        yield return steps.Current;
                        group.Dialog = Dialog;
                    }
                Note("group " + group.GetType().Name.Replace("Group", ""), "done");
            }
        }
    }
}
