using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>Projects and object data: the project made for the run, opened as a .db3 file.</summary>
    public sealed class ProjectsGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            Note("open project", (string)Project.ThisProject.PRJ_Key);
            // the open goes on to the project's windows (the section window) after the project is current
            var until = DateTime.Now.AddSeconds(25);
            yield return Until("the section window", () => Main.MdiChildren.Any(f => f.GetType().Name == "SectionForm") || DateTime.Now > until, 30);
            Note("windows", string.Join("|", Main.MdiChildren.Select(f => f.GetType().Name)));
            foreach (object step in ListedSections("open")) yield return step;
            // H1 made current, as a click on its row makes it: the observations list shows its inspection's observations
            Form sections = Window("SectionForm");
            foreach (object step in ChooseSections(sections, "H1")) yield return step;
            dynamic observations = ((dynamic)Get(sections, "observationsControl")).Grid;
            yield return Until("H1's observations listed", () => observations.Rows.Count > 0, 20);
            var codes = new List<string>();
            foreach (dynamic row in observations.Rows)
                codes.Add((string)row.ListObject.DataObject.OBS_OpCode);
            Note("observations shown", string.Join("|", codes));
            // P1 clicked in the project list at the top left (the explorer bar's item list): the project opens again
            object before = Project;
            dynamic bar = Get(Main, "tlbrProjectGroups");
            var items = (ListBox)Get(bar, "_items");
            yield return Until("P1 in the project list", () => ListItem(bar) != null, 20);
            Post(() =>
            {
                dynamic item = ListItem(bar);
                bar.SelectedGroup = item.Group;
                items.SelectedItem = item;
                Call(items, "OnClick", EventArgs.Empty);
            });
            yield return Until("the project opened from the list", () => Project != null && !ReferenceEquals(Project, before) && Window("SectionForm") != null, 60);
            Note("project list click", Project == null || ReferenceEquals(Project, before) ? "not opened" : (string)Project.ThisProject.PRJ_Key);
            foreach (object step in ListedSections("list")) yield return step;
        }

        /// <summary>P1's item in the project list's groups, or null.</summary>
        private static object ListItem(dynamic bar)
        {
            foreach (dynamic group in bar.Groups)
                foreach (dynamic item in group.Items)
                    if ((string)item.Text == "P1")
                        return item;
            return null;
        }

        /// <summary>Whether the open-project panel still covers the windows, and the section list's rows as its grid shows them.</summary>
        private IEnumerable<object> ListedSections(string how)
        {
            dynamic list = Get(All(Window("SectionForm")).First(c => c.GetType().Name == "SectionsControl"), "objectList");
            yield return Until("the sections listed", () => list.Grid.Rows.Count > 0 && !((Control)Get(Main, "upOpenProject")).Visible, 20);
            var rows = new List<string>();
            foreach (dynamic row in list.Grid.Rows)
                rows.Add((string)row.ListObject.DataObject.OBJ_Key);
            Note("sections shown " + how, "panel=" + ((Control)Get(Main, "upOpenProject")).Visible + " rows=" + string.Join("|", rows));
        }
    }
}
